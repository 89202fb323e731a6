namespace DrasaVex.Client.Desktop
{
    partial class Saved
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Saved));
            this.Close_btn = new DevExpress.XtraEditors.SimpleButton();
            this.faed_btn = new DevExpress.XtraEditors.SimpleButton();
            this.open_btn = new DevExpress.XtraEditors.SimpleButton();
            this.path_lbl = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // Close_btn
            // 
            this.Close_btn.Image = ((System.Drawing.Image)(resources.GetObject("Close_btn.Image")));
            this.Close_btn.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.Close_btn.Location = new System.Drawing.Point(403, 111);
            this.Close_btn.Name = "Close_btn";
            this.Close_btn.Size = new System.Drawing.Size(125, 84);
            this.Close_btn.TabIndex = 0;
            this.Close_btn.Text = "Закрыть";
            this.Close_btn.Click += new System.EventHandler(this.Close_btn_Click);
            // 
            // faed_btn
            // 
            this.faed_btn.Image = ((System.Drawing.Image)(resources.GetObject("faed_btn.Image")));
            this.faed_btn.Location = new System.Drawing.Point(12, 161);
            this.faed_btn.Name = "faed_btn";
            this.faed_btn.Size = new System.Drawing.Size(377, 34);
            this.faed_btn.TabIndex = 1;
            this.faed_btn.Text = "Открыть в Баланс-2: Файловый архив электронных документов";
            this.faed_btn.Click += new System.EventHandler(this.faed_btn_Click);
            // 
            // open_btn
            // 
            this.open_btn.Image = ((System.Drawing.Image)(resources.GetObject("open_btn.Image")));
            this.open_btn.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.open_btn.Location = new System.Drawing.Point(12, 111);
            this.open_btn.Name = "open_btn";
            this.open_btn.Size = new System.Drawing.Size(377, 34);
            this.open_btn.TabIndex = 1;
            this.open_btn.Text = "Открыть папку проводником";
            this.open_btn.Click += new System.EventHandler(this.open_btn_Click);
            // 
            // path_lbl
            // 
            this.path_lbl.Appearance.Options.UseTextOptions = true;
            this.path_lbl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.path_lbl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.path_lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.path_lbl.Location = new System.Drawing.Point(12, 26);
            this.path_lbl.Name = "path_lbl";
            this.path_lbl.Size = new System.Drawing.Size(516, 69);
            this.path_lbl.TabIndex = 2;
            this.path_lbl.Text = "Сохранено в папке:";
            // 
            // Saved
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 207);
            this.ControlBox = false;
            this.Controls.Add(this.path_lbl);
            this.Controls.Add(this.open_btn);
            this.Controls.Add(this.faed_btn);
            this.Controls.Add(this.Close_btn);
            this.Name = "Saved";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выгрузка документов на диск";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton Close_btn;
        private DevExpress.XtraEditors.SimpleButton faed_btn;
        private DevExpress.XtraEditors.SimpleButton open_btn;
        private DevExpress.XtraEditors.LabelControl path_lbl;
    }
}
