/*
 * Shows a fixed-size confirmation dialog before an XML file of account data is imported into a
 * document. The constructor builds the label text from the file name, the account count and the
 * old-version flag. A count of zero disables the Import button, so the only way out is Exit. After
 * the dialog closes, the caller reads GetResult to learn whether the user chose to add the
 * accounts without clearing the document.
 */
using DrasaVex.Client.UserInterface;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Export.Forms
{
    public class ImportToCrs : XtraForm
    {
        private IContainer components;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private LabelControl labelControl1;
        private CheckEdit checkEdit1;

        public ImportToCrs(int numAcc, String fileName, String currVer, Boolean isOld)
        {
            InitializeComponent();
            labelControl1.Text =  "Файл для импорта: " + Environment.NewLine + fileName + Environment.NewLine + "Количество счетов: " + numAcc + Environment.NewLine + Environment.NewLine;
            // The version warning is added only for a non-empty file, because an empty file gets
            // the "import impossible" text instead.
            if (isOld && numAcc > 0)
                labelControl1.Text = labelControl1.Text + "Выбран файл устаревшей версии " + currVer + ". Возможно не все данные будут импортированы." + Environment.NewLine + Environment.NewLine; 
            if (numAcc == 0)
            { labelControl1.Text = labelControl1.Text + "Импорт невозможен. Выберите непустой файл правильного формата."; simpleButton1.Enabled = false; }
            else { simpleButton1.Enabled = true; labelControl1.Text = labelControl1.Text + "Для добавления информации по счетам к уже имеющейся в документе выберите соответствующую опцию ниже."; }
            // If no open form is named "MainForm", the indexer returns null and the dialog has no
            // owner.
            this.Owner = Application.OpenForms["MainForm"];

        }

        public bool GetResult() { return checkEdit1.Checked;  }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportToCrs));
            panelControl1 = new PanelControl();
            labelControl1 = new LabelControl();
            checkEdit1 = new CheckEdit();
            panelControl2 = new PanelControl();
            simpleButton2 = new SimpleButton();
            simpleButton1 = new SimpleButton();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)checkEdit1.Properties).BeginInit();
            ((ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(labelControl1);
            panelControl1.Controls.Add(checkEdit1);
            panelControl1.Dock = DockStyle.Top;
            panelControl1.Location = new Point(0, 0);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(626, 254);
            panelControl1.TabIndex = 0;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl1.Appearance.Image = (Image)resources.GetObject("labelControl1.Appearance.Image");
            labelControl1.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Appearance.Options.UseImage = true;
            labelControl1.Appearance.Options.UseImageAlign = true;
            labelControl1.Appearance.Options.UseTextOptions = true;
            labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl1.Dock = DockStyle.Top;
            labelControl1.ImageAlignToText = ImageAlignToText.LeftTop;
            labelControl1.Location = new Point(2, 2);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(622, 220);
            labelControl1.TabIndex = 2;
            labelControl1.Text = "вввв";
            // 
            // checkEdit1
            // 
            checkEdit1.Location = new Point(12, 228);
            checkEdit1.Name = "checkEdit1";
            checkEdit1.Properties.Caption = "Добавить информацию по счетам без очистки документа";
            checkEdit1.Size = new Size(584, 19);
            checkEdit1.TabIndex = 1;
            // 
            // panelControl2
            // 
            panelControl2.Controls.Add(simpleButton2);
            panelControl2.Controls.Add(simpleButton1);
            panelControl2.Dock = DockStyle.Fill;
            panelControl2.Location = new Point(0, 254);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new Size(626, 66);
            panelControl2.TabIndex = 1;
            // 
            // simpleButton2
            // 
            simpleButton2.DialogResult = DialogResult.Cancel;
            simpleButton2.Image = (Image)resources.GetObject("simpleButton2.Image");
            simpleButton2.Location = new Point(381, 17);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Size = new Size(152, 36);
            simpleButton2.TabIndex = 1;
            simpleButton2.Text = "Выход";
            // 
            // simpleButton1
            // 
            simpleButton1.DialogResult = DialogResult.OK;
            simpleButton1.Image = (Image)resources.GetObject("simpleButton1.Image");
            simpleButton1.Location = new Point(99, 17);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(152, 36);
            simpleButton1.TabIndex = 0;
            simpleButton1.Text = "Импорт";
            // 
            // ImportToCrs
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(626, 320);
            Controls.Add(panelControl2);
            Controls.Add(panelControl1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImportToCrs";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Импорт XML-файла в документ с информацией по счетам ОЭСР";
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((ISupportInitialize)checkEdit1.Properties).EndInit();
            ((ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
