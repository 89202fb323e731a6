namespace DrasaVex.Client.Solver.Common
{
    partial class LicLimitationForm
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theOrderInfo;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private System.Windows.Forms.PictureBox theImage;
        private DevExpress.XtraEditors.LabelControl theMessage;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicLimitationForm));
            theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            theOrderInfo = new DevExpress.XtraEditors.SimpleButton();
            theOK = new DevExpress.XtraEditors.SimpleButton();
            theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            theImage = new System.Windows.Forms.PictureBox();
            theMessage = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(theBottomPanel)).BeginInit();
            theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theImage)).BeginInit();
            SuspendLayout();
            // 
            // theBottomPanel
            // 
            theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            theBottomPanel.Controls.Add(theOrderInfo);
            theBottomPanel.Controls.Add(theOK);
            theBottomPanel.Controls.Add(theBottomSeparator);
            theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            theBottomPanel.Location = new System.Drawing.Point(0, 137);
            theBottomPanel.Name = "theBottomPanel";
            theBottomPanel.Size = new System.Drawing.Size(747, 59);
            theBottomPanel.TabIndex = 2;
            // 
            // theOrderInfo
            // 
            theOrderInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            theOrderInfo.Image = ((System.Drawing.Image)(resources.GetObject("theOrderInfo.Image")));
            theOrderInfo.Location = new System.Drawing.Point(305, 15);
            theOrderInfo.Name = "theOrderInfo";
            theOrderInfo.Size = new System.Drawing.Size(299, 32);
            theOrderInfo.TabIndex = 1;
            theOrderInfo.Text = "Как перейти в полнофункциональный режим";
            theOrderInfo.Click += new System.EventHandler(theOrderInfo_Click);
            // 
            // theOK
            // 
            theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            theOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            theOK.Location = new System.Drawing.Point(620, 15);
            theOK.Name = "theOK";
            theOK.Size = new System.Drawing.Size(115, 32);
            theOK.TabIndex = 0;
            theOK.Text = "ОК";
            theOK.Click += new System.EventHandler(theOK_Click);
            // 
            // theBottomSeparator
            // 
            theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            theBottomSeparator.Name = "theBottomSeparator";
            theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            theBottomSeparator.Size = new System.Drawing.Size(747, 10);
            theBottomSeparator.TabIndex = 3;
            theBottomSeparator.TabStop = false;
            // 
            // theImage
            // 
            theImage.Image = ((System.Drawing.Image)(resources.GetObject("theImage.Image")));
            theImage.Location = new System.Drawing.Point(29, 39);
            theImage.Name = "theImage";
            theImage.Size = new System.Drawing.Size(64, 64);
            theImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            theImage.TabIndex = 3;
            theImage.TabStop = false;
            // 
            // theMessage
            // 
            theMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            theMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            theMessage.Appearance.Options.UseFont = true;
            theMessage.Appearance.Options.UseTextOptions = true;
            theMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            theMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            theMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            theMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theMessage.Location = new System.Drawing.Point(117, 12);
            theMessage.Name = "theMessage";
            theMessage.Size = new System.Drawing.Size(613, 119);
            theMessage.TabIndex = 4;
            theMessage.Text = "(Текст сообщения)";
            // 
            // LicLimitationForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = theOK;
            ClientSize = new System.Drawing.Size(747, 196);
            Controls.Add(theMessage);
            Controls.Add(theImage);
            Controls.Add(theBottomPanel);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(475, 220);
            Name = cFormName;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Ограничение базового режима";
            ((System.ComponentModel.ISupportInitialize)(theBottomPanel)).EndInit();
            theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theImage)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
