/*
 * Shows a fixed-size modal dialog: a warning that nothing will be imported, the given error text
 * in a memo, and a button that closes it.
 */
namespace DrasaVex.Client.Desktop
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ImportExcelErrors : XtraForm
    {
        private IContainer components = null;
        private LabelControl labelControl1;
        private SimpleButton simpleButton1;
        private MemoEdit error_text;

        public ImportExcelErrors()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills the memo before ShowDialog, which blocks until the dialog closes.
        /// </summary>
        public void execute(string text)
        {
            this.error_text.Text = text;
            // OpenForms gives null when no form named MainForm is open, and the dialog then has no
            // owner.
            base.ShowDialog(Application.OpenForms["MainForm"]);
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.simpleButton1 = new SimpleButton();
            this.error_text = new MemoEdit();
            ((ISupportInitialize)this.error_text.Properties).BeginInit();
            base.SuspendLayout();
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl1.Location = new Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(0x16c, 0x2d);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Данные не будут импортированы, так как при их проверке обнаружены критические ошибки!";
            this.simpleButton1.Location = new Point(0x88, 0x13a);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(0x87, 0x1b);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "Закрыть";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.error_text.Location = new Point(12, 0x38);
            this.error_text.Name = "error_text";
            this.error_text.Size = new Size(0x182, 0xfc);
            this.error_text.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(410, 0x161);
            base.Controls.Add(this.error_text);
            base.Controls.Add(this.simpleButton1);
            base.Controls.Add(this.labelControl1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ImportExcelErrors";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ошибки во входных данных";
            ((ISupportInitialize)this.error_text.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
