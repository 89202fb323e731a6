namespace DrasaVex.Client.Main.Pfr.Import.RawPersons
{
	partial class RawPersCollisionsForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RawPersCollisionsForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theSaveToFile = new DevExpress.XtraEditors.SimpleButton();
			this.theCopyToClipboard = new DevExpress.XtraEditors.SimpleButton();
			this.theOpenInBrowser = new DevExpress.XtraEditors.SimpleButton();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.theText = new DevExpress.XtraEditors.MemoEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theText.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theSaveToFile);
			this.theBottomPanel.Controls.Add(this.theCopyToClipboard);
			this.theBottomPanel.Controls.Add(this.theOpenInBrowser);
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 528);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(934, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theSaveToFile
			// 
			this.theSaveToFile.Location = new System.Drawing.Point(339, 16);
			this.theSaveToFile.Name = "theSaveToFile";
			this.theSaveToFile.Size = new System.Drawing.Size(138, 31);
			this.theSaveToFile.TabIndex = 6;
			this.theSaveToFile.Text = "Сохранить в файл";
			this.theSaveToFile.Click += new System.EventHandler(this.theSaveToFile_Click);
			// 
			// theCopyToClipboard
			// 
			this.theCopyToClipboard.Location = new System.Drawing.Point(156, 16);
			this.theCopyToClipboard.Name = "theCopyToClipboard";
			this.theCopyToClipboard.Size = new System.Drawing.Size(177, 31);
			this.theCopyToClipboard.TabIndex = 5;
			this.theCopyToClipboard.Text = "Скопировать в буфер обмена";
			this.theCopyToClipboard.Click += new System.EventHandler(this.theCopyToClipboard_Click);
			// 
			// theOpenInBrowser
			// 
			this.theOpenInBrowser.Location = new System.Drawing.Point(12, 16);
			this.theOpenInBrowser.Name = "theOpenInBrowser";
			this.theOpenInBrowser.Size = new System.Drawing.Size(138, 31);
			this.theOpenInBrowser.TabIndex = 4;
			this.theOpenInBrowser.Text = "Открыть в браузере";
			this.theOpenInBrowser.Click += new System.EventHandler(this.theOpenInBrowser_Click);
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(761, 16);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(161, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Отменить загрузку";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point(578, 16);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(177, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "Продолжить загрузку";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(934, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(12, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(910, 42);
			this.labelControl1.TabIndex = 3;
			this.labelControl1.Text = "Не удаётся загрузить сведения о некоторых сотрудниках из-за наличия неоднозначностей в импортируемых сведениях и уже имеющихся сведениях в базе данных.";
			// 
			// theText
			// 
			this.theText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theText.EditValue = "";
			this.theText.Location = new System.Drawing.Point(12, 60);
			this.theText.Name = "theText";
			this.theText.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 12F);
			this.theText.Properties.Appearance.Options.UseFont = true;
			this.theText.Properties.ReadOnly = true;
			this.theText.Size = new System.Drawing.Size(910, 389);
			this.theText.TabIndex = 4;
			// 
			// labelControl2
			// 
			this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl2.Location = new System.Drawing.Point(12, 455);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(910, 67);
			this.labelControl2.TabIndex = 5;
			this.labelControl2.Text = resources.GetString("labelControl2.Text");
			// 
			// RawPersCollisionsForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(934, 587);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.theText);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Импорт справочника сотрудников";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theText.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.MemoEdit theText;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.SimpleButton theSaveToFile;
		private DevExpress.XtraEditors.SimpleButton theCopyToClipboard;
		private DevExpress.XtraEditors.SimpleButton theOpenInBrowser;
	}
}
