namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    partial class DeletePersonsCollisionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeletePersonsCollisionForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theDeleteAll = new DevExpress.XtraEditors.SimpleButton();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theDeleteNonUsed = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theInfo = new DevExpress.XtraEditors.LabelControl();
            this.thePersonsText = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePersonsText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theDeleteAll);
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theDeleteNonUsed);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 400);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1092, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theDeleteAll
            // 
            this.theDeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theDeleteAll.Appearance.Options.UseTextOptions = true;
            this.theDeleteAll.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theDeleteAll.Location = new System.Drawing.Point(414, 15);
            this.theDeleteAll.Name = "theDeleteAll";
            this.theDeleteAll.Size = new System.Drawing.Size(245, 32);
            this.theDeleteAll.TabIndex = 4;
            this.theDeleteAll.Text = "[Отладка] Отвязать и удалить всех";
            this.theDeleteAll.Click += new System.EventHandler(this.theDeleteAll_Click);
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(965, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Отменить";
            // 
            // theDeleteNonUsed
            // 
            this.theDeleteNonUsed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theDeleteNonUsed.Appearance.Options.UseTextOptions = true;
            this.theDeleteNonUsed.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theDeleteNonUsed.Image = ((System.Drawing.Image)(resources.GetObject("theDeleteNonUsed.Image")));
            this.theDeleteNonUsed.Location = new System.Drawing.Point(674, 15);
            this.theDeleteNonUsed.Name = "theDeleteNonUsed";
            this.theDeleteNonUsed.Size = new System.Drawing.Size(276, 32);
            this.theDeleteNonUsed.TabIndex = 0;
            this.theDeleteNonUsed.Text = "Удалить только тех, на кого нет ссылок";
            this.theDeleteNonUsed.Click += new System.EventHandler(this.theDeleteNonUsed_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1092, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theInfo
            // 
            this.theInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.theInfo.Appearance.Options.UseFont = true;
            this.theInfo.Appearance.Options.UseTextOptions = true;
            this.theInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theInfo.Location = new System.Drawing.Point(12, 12);
            this.theInfo.Name = "theInfo";
            this.theInfo.Size = new System.Drawing.Size(1068, 42);
            this.theInfo.TabIndex = 3;
            this.theInfo.Text = "labelControl1";
            // 
            // thePersonsText
            // 
            this.thePersonsText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thePersonsText.Location = new System.Drawing.Point(12, 60);
            this.thePersonsText.Name = "thePersonsText";
            this.thePersonsText.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.thePersonsText.Properties.Appearance.Options.UseFont = true;
            this.thePersonsText.Properties.ReadOnly = true;
            this.thePersonsText.Size = new System.Drawing.Size(1068, 334);
            this.thePersonsText.TabIndex = 4;
            // 
            // DeletePersonsCollisionForm
            // 
            this.AcceptButton = this.theDeleteNonUsed;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(1092, 459);
            this.Controls.Add(this.thePersonsText);
            this.Controls.Add(this.theInfo);
            this.Controls.Add(this.theBottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "DeletePersonsCollisionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Удаление сотрудников";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePersonsText.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theDeleteNonUsed;
        private DevExpress.XtraEditors.LabelControl theInfo;
        private DevExpress.XtraEditors.MemoEdit thePersonsText;
        private DevExpress.XtraEditors.SimpleButton theDeleteAll;
    }
}
