namespace DrasaVex.Client.Main.Export.Forms
{
    partial class ExportManyOptionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportManyOptionsForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theSelectedInfo = new DevExpress.XtraEditors.LabelControl();
            this.theSender = new DrasaVex.Client.Main.Export.Controls.SenderControl();
            this.theCleanupFolder = new DevExpress.XtraEditors.CheckEdit();
            this.theCheckSchema = new DevExpress.XtraEditors.CheckEdit();
            this.theBrowseExportFolder = new DevExpress.XtraEditors.SimpleButton();
            this.theExportFolder = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theList = new DrasaVex.Client.Main.Common.Controls.OiDocListControl();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCleanupFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCheckSchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theExportFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 711);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(943, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(816, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 7;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(686, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 6;
            this.theOK.Text = "Выгрузить";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(943, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theSelectedInfo
            // 
            this.theSelectedInfo.Location = new System.Drawing.Point(12, 12);
            this.theSelectedInfo.Name = "theSelectedInfo";
            this.theSelectedInfo.Size = new System.Drawing.Size(286, 13);
            this.theSelectedInfo.TabIndex = 33;
            this.theSelectedInfo.Text = "Отметьте документы, которые необходимо выгрузить:";
            // 
            // theSender
            // 
            this.theSender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theSender.Location = new System.Drawing.Point(12, 483);
            this.theSender.Name = "theSender";
            this.theSender.Size = new System.Drawing.Size(919, 222);
            this.theSender.TabIndex = 5;
            // 
            // theCleanupFolder
            // 
            this.theCleanupFolder.Location = new System.Drawing.Point(130, 446);
            this.theCleanupFolder.Name = "theCleanupFolder";
            this.theCleanupFolder.Properties.Caption = "Очищать папку перед выгрузкой";
            this.theCleanupFolder.Size = new System.Drawing.Size(587, 19);
            this.theCleanupFolder.TabIndex = 4;
            this.theCleanupFolder.Visible = false;
            // 
            // theCheckSchema
            // 
            this.theCheckSchema.Location = new System.Drawing.Point(130, 419);
            this.theCheckSchema.Name = "theCheckSchema";
            this.theCheckSchema.Properties.Caption = "Производить форматно-логический контроль выгружаемого файла (если предусмотрено форматом)";
            this.theCheckSchema.Size = new System.Drawing.Size(630, 19);
            this.theCheckSchema.TabIndex = 3;
            // 
            // theBrowseExportFolder
            // 
            this.theBrowseExportFolder.Image = ((System.Drawing.Image)(resources.GetObject("theBrowseExportFolder.Image")));
            this.theBrowseExportFolder.Location = new System.Drawing.Point(664, 378);
            this.theBrowseExportFolder.Name = "theBrowseExportFolder";
            this.theBrowseExportFolder.Size = new System.Drawing.Size(96, 26);
            this.theBrowseExportFolder.TabIndex = 2;
            this.theBrowseExportFolder.Text = "Выбор ...";
            this.theBrowseExportFolder.Click += new System.EventHandler(this.theBrowseExportFolder_Click);
            // 
            // theExportFolder
            // 
            this.theExportFolder.Location = new System.Drawing.Point(130, 381);
            this.theExportFolder.Name = "theExportFolder";
            this.theExportFolder.Size = new System.Drawing.Size(528, 20);
            this.theExportFolder.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 384);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(111, 13);
            this.labelControl1.TabIndex = 40;
            this.labelControl1.Text = "Папка для выгрузки: ";
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(12, 31);
            this.theList.MinimumSize = new System.Drawing.Size(464, 180);
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(919, 346);
            this.theList.TabIndex = 0;
            this.theList.XAllowChecks = true;
            this.theList.XButtonsVisible = true;
            this.theList.XColumnSet = DrasaVex.Client.Main.Common.Controls.OiDocListControl.EnColumnSet.None;
            // 
            // ExportManyOptionsForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(943, 770);
            this.Controls.Add(this.theList);
            this.Controls.Add(this.theSender);
            this.Controls.Add(this.theCleanupFolder);
            this.Controls.Add(this.theCheckSchema);
            this.Controls.Add(this.theBrowseExportFolder);
            this.Controls.Add(this.theExportFolder);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.theSelectedInfo);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выгрузка документов на диск";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCleanupFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCheckSchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theExportFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.LabelControl theSelectedInfo;
        private DrasaVex.Client.Main.Export.Controls.SenderControl theSender;
        private DevExpress.XtraEditors.CheckEdit theCleanupFolder;
        private DevExpress.XtraEditors.CheckEdit theCheckSchema;
        private DevExpress.XtraEditors.SimpleButton theBrowseExportFolder;
        private DevExpress.XtraEditors.TextEdit theExportFolder;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DrasaVex.Client.Main.Common.Controls.OiDocListControl theList;
    }
}
