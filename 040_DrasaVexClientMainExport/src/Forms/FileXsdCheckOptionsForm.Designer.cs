namespace DrasaVex.Client.Main.Export.Forms
{
    internal partial class FileXsdCheckOptionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileXsdCheckOptionsForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theRenameMeHelp = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theBrowseFileName = new DevExpress.XtraEditors.SimpleButton();
            this.theFileName = new DevExpress.XtraEditors.TextEdit();
            this.theXsdGroup = new DevExpress.XtraEditors.GroupControl();
            this.theBrowseCustomSchema = new DevExpress.XtraEditors.SimpleButton();
            this.theCustomSchema = new DevExpress.XtraEditors.TextEdit();
            this.theBrowseProgramSchema = new DevExpress.XtraEditors.SimpleButton();
            this.theProgramSchema = new DevExpress.XtraEditors.TextEdit();
            this.theIsCustom = new DevExpress.XtraEditors.CheckEdit();
            this.theIsProgram = new DevExpress.XtraEditors.CheckEdit();
            this.theIsAuto = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theXsdGroup)).BeginInit();
            this.theXsdGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theCustomSchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theProgramSchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCustom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsProgram.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsAuto.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 249);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1081, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(954, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(824, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 0;
            this.theOK.Text = "Проверить";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1081, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theRenameMeHelp
            // 
            this.theRenameMeHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theRenameMeHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.theRenameMeHelp.Appearance.Options.UseForeColor = true;
            this.theRenameMeHelp.Appearance.Options.UseTextOptions = true;
            this.theRenameMeHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theRenameMeHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theRenameMeHelp.Location = new System.Drawing.Point(12, 12);
            this.theRenameMeHelp.Name = "theRenameMeHelp";
            this.theRenameMeHelp.Size = new System.Drawing.Size(1057, 23);
            this.theRenameMeHelp.TabIndex = 9;
            this.theRenameMeHelp.Text = "Данный инструмент позволяет провести форматно-логический контроль указанного xml-файла по указанной xsd-схеме.";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(73, 47);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(173, 13);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Проверяемый XML-файл:";
            // 
            // theBrowseFileName
            // 
            this.theBrowseFileName.Image = ((System.Drawing.Image)(resources.GetObject("theBrowseFileName.Image")));
            this.theBrowseFileName.Location = new System.Drawing.Point(954, 41);
            this.theBrowseFileName.Name = "theBrowseFileName";
            this.theBrowseFileName.Size = new System.Drawing.Size(96, 26);
            this.theBrowseFileName.TabIndex = 12;
            this.theBrowseFileName.Text = "Выбор ...";
            this.theBrowseFileName.Click += new System.EventHandler(this.theBrowseFileName_Click);
            // 
            // theFileName
            // 
            this.theFileName.Location = new System.Drawing.Point(252, 44);
            this.theFileName.Name = "theFileName";
            this.theFileName.Size = new System.Drawing.Size(696, 20);
            this.theFileName.TabIndex = 11;
            // 
            // theXsdGroup
            // 
            this.theXsdGroup.Controls.Add(this.labelControl1);
            this.theXsdGroup.Controls.Add(this.theBrowseCustomSchema);
            this.theXsdGroup.Controls.Add(this.theCustomSchema);
            this.theXsdGroup.Controls.Add(this.theBrowseProgramSchema);
            this.theXsdGroup.Controls.Add(this.theProgramSchema);
            this.theXsdGroup.Controls.Add(this.theIsCustom);
            this.theXsdGroup.Controls.Add(this.theIsProgram);
            this.theXsdGroup.Controls.Add(this.theIsAuto);
            this.theXsdGroup.Location = new System.Drawing.Point(12, 87);
            this.theXsdGroup.Name = "theXsdGroup";
            this.theXsdGroup.Size = new System.Drawing.Size(1057, 143);
            this.theXsdGroup.TabIndex = 13;
            this.theXsdGroup.Text = "XSD-схема проверки";
            // 
            // theBrowseCustomSchema
            // 
            this.theBrowseCustomSchema.Image = ((System.Drawing.Image)(resources.GetObject("theBrowseCustomSchema.Image")));
            this.theBrowseCustomSchema.Location = new System.Drawing.Point(942, 101);
            this.theBrowseCustomSchema.Name = "theBrowseCustomSchema";
            this.theBrowseCustomSchema.Size = new System.Drawing.Size(96, 26);
            this.theBrowseCustomSchema.TabIndex = 16;
            this.theBrowseCustomSchema.Text = "Выбор ...";
            this.theBrowseCustomSchema.Click += new System.EventHandler(this.theBrowseCustomSchema_Click);
            // 
            // theCustomSchema
            // 
            this.theCustomSchema.Location = new System.Drawing.Point(240, 104);
            this.theCustomSchema.Name = "theCustomSchema";
            this.theCustomSchema.Size = new System.Drawing.Size(696, 20);
            this.theCustomSchema.TabIndex = 15;
            // 
            // theBrowseProgramSchema
            // 
            this.theBrowseProgramSchema.Image = ((System.Drawing.Image)(resources.GetObject("theBrowseProgramSchema.Image")));
            this.theBrowseProgramSchema.Location = new System.Drawing.Point(942, 64);
            this.theBrowseProgramSchema.Name = "theBrowseProgramSchema";
            this.theBrowseProgramSchema.Size = new System.Drawing.Size(96, 26);
            this.theBrowseProgramSchema.TabIndex = 14;
            this.theBrowseProgramSchema.Text = "Выбор ...";
            this.theBrowseProgramSchema.Click += new System.EventHandler(this.theBrowseProgramSchema_Click);
            // 
            // theProgramSchema
            // 
            this.theProgramSchema.Location = new System.Drawing.Point(240, 67);
            this.theProgramSchema.Name = "theProgramSchema";
            this.theProgramSchema.Size = new System.Drawing.Size(696, 20);
            this.theProgramSchema.TabIndex = 13;
            // 
            // theIsCustom
            // 
            this.theIsCustom.Location = new System.Drawing.Point(17, 104);
            this.theIsCustom.Name = "theIsCustom";
            this.theIsCustom.Properties.Caption = "Указать свой XSD-файл";
            this.theIsCustom.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theIsCustom.Properties.RadioGroupIndex = 1;
            this.theIsCustom.Size = new System.Drawing.Size(217, 19);
            this.theIsCustom.TabIndex = 7;
            this.theIsCustom.TabStop = false;
            this.theIsCustom.CheckedChanged += new System.EventHandler(this.theIsCustom_CheckedChanged);
            // 
            // theIsProgram
            // 
            this.theIsProgram.Location = new System.Drawing.Point(17, 67);
            this.theIsProgram.Name = "theIsProgram";
            this.theIsProgram.Properties.Caption = "Выбрать из библиотеки программы";
            this.theIsProgram.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theIsProgram.Properties.RadioGroupIndex = 1;
            this.theIsProgram.Size = new System.Drawing.Size(217, 19);
            this.theIsProgram.TabIndex = 6;
            this.theIsProgram.TabStop = false;
            this.theIsProgram.CheckedChanged += new System.EventHandler(this.theIsProgram_CheckedChanged);
            // 
            // theIsAuto
            // 
            this.theIsAuto.Location = new System.Drawing.Point(17, 30);
            this.theIsAuto.Name = "theIsAuto";
            this.theIsAuto.Properties.Caption = "Определить автоматически";
            this.theIsAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theIsAuto.Properties.RadioGroupIndex = 1;
            this.theIsAuto.Size = new System.Drawing.Size(217, 19);
            this.theIsAuto.TabIndex = 5;
            this.theIsAuto.TabStop = false;
            this.theIsAuto.CheckedChanged += new System.EventHandler(this.theIsAuto_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(240, 29);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(798, 21);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "Программа попытается автоматически определить XSD-схему по содержимому XML-файла. Если это не удастся, схему придется указать вручную.";
            // 
            // FileXsdCheckOptionsForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(1081, 308);
            this.Controls.Add(this.theXsdGroup);
            this.Controls.Add(this.theBrowseFileName);
            this.Controls.Add(this.theFileName);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.theRenameMeHelp);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Проверка файла по схеме";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theXsdGroup)).EndInit();
            this.theXsdGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theCustomSchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theProgramSchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCustom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsProgram.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsAuto.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.LabelControl theRenameMeHelp;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton theBrowseFileName;
        private DevExpress.XtraEditors.TextEdit theFileName;
        private DevExpress.XtraEditors.GroupControl theXsdGroup;
        private DevExpress.XtraEditors.CheckEdit theIsCustom;
        private DevExpress.XtraEditors.CheckEdit theIsProgram;
        private DevExpress.XtraEditors.CheckEdit theIsAuto;
        private DevExpress.XtraEditors.SimpleButton theBrowseCustomSchema;
        private DevExpress.XtraEditors.TextEdit theCustomSchema;
        private DevExpress.XtraEditors.SimpleButton theBrowseProgramSchema;
        private DevExpress.XtraEditors.TextEdit theProgramSchema;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
