namespace DrasaVex.Client.Main.Controller.UserInterface
{
    partial class CalcCell
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcCell));
            this.me = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.me.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // me
            // 
            this.me.Dock = System.Windows.Forms.DockStyle.Fill;
            this.me.Location = new System.Drawing.Point(0, 0);
            this.me.Name = "me";
            this.me.Properties.Appearance.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.me.Properties.Appearance.Options.UseFont = true;
            this.me.Properties.ReadOnly = true;
            this.me.Size = new System.Drawing.Size(854, 717);
            this.me.TabIndex = 0;
            // 
            // CalcCell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 717);
            this.Controls.Add(this.me);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "CalcCell";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CalcCell";
            ((System.ComponentModel.ISupportInitialize)(this.me.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.MemoEdit me;
    }
}
