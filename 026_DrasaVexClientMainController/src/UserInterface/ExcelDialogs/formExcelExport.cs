/*
 * A DevExpress dialog that collects a document name and an export folder for an Excel file, plus
 * two check boxes. Pressing OK runs the checks in btOK_Click in order: the folder is not empty,
 * the folder can be written to, and an existing file is overwritten only after the user confirms.
 * The form returns DialogResult.OK only when every check passes. When a folder check fails, the
 * folder browser opens, and the user must press OK again so the new folder is checked too.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs
{
    /// <summary>
    /// Форма выбора варианта выгрузки в Excel
    /// </summary>
    public class formExcelExport : XtraForm
    {
        private const string XLSX_EXT = ".xlsx";

        private IContainer components;
        private SimpleButton btCancel;
        private SimpleButton btOK;
        private SimpleButton btFolderChoice;
        private TextEdit edExportFolder;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private TextEdit edDocName;
        private CheckEdit ceRunExcel;
        private CheckEdit ceAskRewritePermit;

        public formExcelExport()
        {
            InitializeComponent();
        }

        private void theBrowseExportFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.RootFolder = Environment.SpecialFolder.MyComputer;
                fbd.SelectedPath = edExportFolder.Text;
                fbd.Description = setXLFolderPath;
                fbd.ShowNewFolderButton = true;
                if (fbd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    edExportFolder.Text = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Returns true (bad) when the folder is missing or a test write into it fails. The test
        /// creates a file with a random name, writes to it and deletes it. Any exception, including
        /// one from File.Delete, makes the result true.
        /// </summary>
        private bool wrongPath()
        {
            // Если указанный путь не существует или не доступен для записи - ошибка
            bool result = true;
            if (Directory.Exists(edExportFolder.Text))
            {
                try
                {
                    var fi = new FileInfo(Path.Combine(edExportFolder.Text, Path.GetRandomFileName()));
                    // FileMode.CreateNew never opens an existing file in the export folder, and
                    // File.Delete then removes the new probe.
                    using (var writer = new StreamWriter(new FileStream(fi.FullName, FileMode.CreateNew), Encoding.GetEncoding(866)))
                    {
                        writer.WriteLine("===");
                    }
                    File.Delete(fi.FullName);
                    result = false;
                }
                catch
                {
                    result = true;
                }
            }
            return result;
        }

        private bool fileExists(string aFileName)
        {
            return File.Exists(aFileName);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
         // Проверить выбрана ли папка для выгрузки:
            if (edExportFolder.Text.Equals(string.Empty))
            {
                MessageBox.Show(setXLFolderPath, "Папка выгрузки не указана", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The browse handler ignores its arguments, so null is passed. The return that
                // follows stops the dialog from closing until the chosen folder passes these
                // checks on the next OK.
                theBrowseExportFolder_Click(null, null);
                return;
            }
            if (wrongPath())                          // Может ли в указанную папку выгружаться Excel-файл
            {
                MessageBox.Show(string.Format("Указанная папка выгрузки \"{0}\" не найдена либо недоступна для записи. \n " + setXLFolderPath,
                                edExportFolder.Text), "Не найдена папка выгрузки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                theBrowseExportFolder_Click(null, null);
                return;
            }

            // The checked path uses the cleaned name. For example, folder "C:\x" and name "a/b"
            // give "C:\x\a_b.xlsx". An empty name gives "C:\x\.xlsx".
            string aFilePath = createXLFullPath(edExportFolder.Text, validFileName(edDocName.Text));
            // If the check box is cleared, an existing file is not reported here.
            if (ceAskRewritePermit.Checked && fileExists(aFilePath))
                if (MessageBox.Show(string.Format("Указанный файл выгрузки \"{0}\" уже существует и будет перезаписан. Продолжить?",
                                aFilePath), "Файл уже существует", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    return;

            // Всё ОК, закрыть форму
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private static string createXLFullPath(string aPath, string aDocName)
        {
            return Path.Combine(aPath, aDocName + XLSX_EXT); 
        }

        /// <summary>
        /// Builds a regex character class from Path.GetInvalidFileNameChars and adds a backslash to
        /// it. Each invalid character becomes one "_", so the length does not change. For example,
        /// "a:b?c" becomes "a_b_c".
        /// </summary>
        public static string validFileName(string fileName)
        {
            string invalidChars = String.Format(@"[\{0}\\]",
                                String.Join("", Path.GetInvalidFileNameChars()));
            Regex regex = new Regex(invalidChars);
            return regex.Replace(fileName, "_");
        }

        /// <summary>
        /// Used both as the folder browser's description and as text in the error messages.
        /// </summary>
        private string setXLFolderPath = "Укажите папку для выгрузки";

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btCancel carries DialogResult.Cancel and is the CancelButton, so Esc closes the form.
        /// btOK has no DialogResult, so Enter and clicks go through the btOK_Click checks.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(formExcelExport));
            this.btCancel = new SimpleButton();
            this.btOK = new SimpleButton();
            this.btFolderChoice = new SimpleButton();
            this.edExportFolder = new TextEdit();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.edDocName = new TextEdit();
            this.ceRunExcel = new CheckEdit();
            this.ceAskRewritePermit = new CheckEdit();
            ((ISupportInitialize)(this.edExportFolder.Properties)).BeginInit();
            ((ISupportInitialize)(this.edDocName.Properties)).BeginInit();
            ((ISupportInitialize)(this.ceRunExcel.Properties)).BeginInit();
            ((ISupportInitialize)(this.ceAskRewritePermit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Image = (Image)resources.GetObject("btCancel.Image");
            this.btCancel.Location = new Point(569, 147);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(95, 28);
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = "Отменить";
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOK.Image = (Image)resources.GetObject("btOK.Image");
            this.btOK.Location = new Point(468, 147);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(95, 28);
            this.btOK.TabIndex = 5;
            this.btOK.Text = "Выгрузить";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btFolderChoice
            // 
            this.btFolderChoice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btFolderChoice.Image = (Image)resources.GetObject("btFolderChoice.Image");
            this.btFolderChoice.Location = new Point(569, 71);
            this.btFolderChoice.Name = "btFolderChoice";
            this.btFolderChoice.Size = new Size(95, 28);
            this.btFolderChoice.TabIndex = 2;
            this.btFolderChoice.Text = "Выбор ...";
            this.btFolderChoice.Click += new EventHandler(this.theBrowseExportFolder_Click);
            // 
            // edExportFolder
            // 
            this.edExportFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.edExportFolder.Location = new Point(10, 77);
            this.edExportFolder.Name = "edExportFolder";
            this.edExportFolder.Size = new Size(553, 20);
            this.edExportFolder.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(12, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(54, 13);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Документ:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(12, 55);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(131, 13);
            this.labelControl2.TabIndex = 21;
            this.labelControl2.Text = "Будет выгружен в папку:";
            // 
            // edDocName
            // 
            this.edDocName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.edDocName.Location = new Point(10, 27);
            this.edDocName.Name = "edDocName";
            this.edDocName.Size = new Size(656, 20);
            this.edDocName.TabIndex = 0;
            // 
            // ceRunExcel
            // 
            this.ceRunExcel.Location = new Point(10, 103);
            this.ceRunExcel.Name = "ceRunExcel";
            this.ceRunExcel.Properties.Caption = "Открывать файл после выгрузки";
            this.ceRunExcel.Size = new Size(196, 19);
            this.ceRunExcel.TabIndex = 3;
            // 
            // ceAskRewritePermit
            // 
            this.ceAskRewritePermit.Location = new Point(10, 128);
            this.ceAskRewritePermit.Name = "ceAskRewritePermit";
            this.ceAskRewritePermit.Properties.Caption = "Спрашивать разрешение на перезапись файла";
            this.ceAskRewritePermit.Size = new Size(266, 19);
            this.ceAskRewritePermit.TabIndex = 4;
            // 
            // formExcelExport
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(676, 185);
            this.Controls.Add(this.ceAskRewritePermit);
            this.Controls.Add(this.ceRunExcel);
            this.Controls.Add(this.edDocName);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.edExportFolder);
            this.Controls.Add(this.btFolderChoice);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formExcelExport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Параметры выгрузки в Excel";
            this.TopMost = true;
            ((ISupportInitialize)(this.edExportFolder.Properties)).EndInit();
            ((ISupportInitialize)(this.edDocName.Properties)).EndInit();
            ((ISupportInitialize)(this.ceRunExcel.Properties)).EndInit();
            ((ISupportInitialize)(this.ceAskRewritePermit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
