/*
 * Dialog whose client area is filled by a docked UCB2WImportDoc control; it attaches itself to the
 * open form named MainForm.
 */
using System.ComponentModel;
using System.Drawing;
using RENBERIO.Report;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using System.Windows.Forms;
using SevenZipExtractor;


namespace DrasaVex.Client.Desktop.WizardImportB2W
{
    public class B2WImportDoc : XtraForm
    {
        private System.ComponentModel.IContainer components;

        public B2WImportDoc()
        {
            InitializeComponent();
            // If no open form has that name, Owner is null and the dialog has no owner.
            this.Owner = Application.OpenForms["MainForm"];
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(B2WImportDoc));
            this.ucB2WImportDoc2 = new DrasaVex.Client.Desktop.WizardImportB2W.UCB2WImportDoc();
            this.SuspendLayout();
            // 
            // ucB2WImportDoc2
            // 
            this.ucB2WImportDoc2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucB2WImportDoc2.Location = new System.Drawing.Point(0, 0);
            this.ucB2WImportDoc2.Name = "ucB2WImportDoc2";
            this.ucB2WImportDoc2.Size = new System.Drawing.Size(858, 598);
            this.ucB2WImportDoc2.TabIndex = 0;
            // 
            // B2WImportDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 598);
            this.Controls.Add(this.ucB2WImportDoc2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "B2WImportDoc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Перенос документов из B2W";
            this.ResumeLayout(false);

        }

        private UCB2WImportDoc ucB2WImportDoc2;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
