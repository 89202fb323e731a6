namespace DrasaVex.Client.ExternalComm.FatcaContainer
{
	public partial class FatcaForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FatcaForm));
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgOpenFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.lblLoadXML = new System.Windows.Forms.Label();
			this.txtXmlFile = new System.Windows.Forms.TextBox();
			this.btnBrowseXml = new System.Windows.Forms.Button();
			this.btnSignXML = new System.Windows.Forms.Button();
			this.btnBrowseCert = new System.Windows.Forms.Button();
			this.txtSenderCert = new System.Windows.Forms.TextBox();
			this.lblCert = new System.Windows.Forms.Label();
			this.btnBrowseKeyCert = new System.Windows.Forms.Button();
			this.txtReceiverCert = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnSenderCert = new System.Windows.Forms.Button();
			this.btnReceiverCert = new System.Windows.Forms.Button();
			this.linkIrsPublicKey = new System.Windows.Forms.LinkLabel();
			this.cbValidateXml = new System.Windows.Forms.CheckBox();
			this.btnReportFileView = new System.Windows.Forms.Button();
			this.cbDeleteWorkFiles = new System.Windows.Forms.CheckBox();
			this.txtOutputFolder = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOutupFolderDialog = new System.Windows.Forms.Button();
			this.btnOutputFolderOpen = new System.Windows.Forms.Button();
			this.cbMakeFileTest = new System.Windows.Forms.CheckBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// dlgOpen
			// 
			this.dlgOpen.Title = "Открыть файл";
			// 
			// dlgOpenFolder
			// 
			this.dlgOpenFolder.RootFolder = System.Environment.SpecialFolder.MyComputer;
			// 
			// lblLoadXML
			// 
			this.lblLoadXML.AutoSize = true;
			this.lblLoadXML.Location = new System.Drawing.Point(14, 283);
			this.lblLoadXML.Name = "lblLoadXML";
			this.lblLoadXML.Size = new System.Drawing.Size(166, 13);
			this.lblLoadXML.TabIndex = 38;
			this.lblLoadXML.Text = "XML- файл с отчетом по FATCA";
			this.lblLoadXML.Visible = false;
			// 
			// txtXmlFile
			// 
			this.txtXmlFile.Location = new System.Drawing.Point(14, 299);
			this.txtXmlFile.Name = "txtXmlFile";
			this.txtXmlFile.Size = new System.Drawing.Size(166, 20);
			this.txtXmlFile.TabIndex = 0;
			this.txtXmlFile.Visible = false;
			// 
			// btnBrowseXml
			// 
            this.btnBrowseXml.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowseXml.Location = new System.Drawing.Point(186, 296);
			this.btnBrowseXml.Name = "btnBrowseXml";
			this.btnBrowseXml.Size = new System.Drawing.Size(30, 25);
			this.btnBrowseXml.TabIndex = 40;
			this.btnBrowseXml.Text = "...";
			this.btnBrowseXml.UseVisualStyleBackColor = true;
			this.btnBrowseXml.Visible = false;
			this.btnBrowseXml.Click += new System.EventHandler(this.btnBrowseXml_Click);
			// 
			// btnSignXML
			// 
			this.btnSignXML.Location = new System.Drawing.Point(240, 318);
			this.btnSignXML.Name = "btnSignXML";
			this.btnSignXML.Size = new System.Drawing.Size(238, 25);
			this.btnSignXML.TabIndex = 6;
			this.btnSignXML.Text = "Сформировать транспортный контейнер";
			this.btnSignXML.UseVisualStyleBackColor = true;
			this.btnSignXML.Click += new System.EventHandler(this.btnSignXML_Click);
			// 
			// btnBrowseCert
			// 
            this.btnBrowseCert.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowseCert.Location = new System.Drawing.Point(444, 75);
			this.btnBrowseCert.Name = "btnBrowseCert";
			this.btnBrowseCert.Size = new System.Drawing.Size(30, 25);
			this.btnBrowseCert.TabIndex = 48;
			this.btnBrowseCert.Text = "...";
			this.btnBrowseCert.UseVisualStyleBackColor = true;
			this.btnBrowseCert.Click += new System.EventHandler(this.btnBrowseCert_Click_1);
			// 
			// txtSenderCert
			// 
			this.txtSenderCert.Location = new System.Drawing.Point(17, 78);
			this.txtSenderCert.Name = "txtSenderCert";
			this.txtSenderCert.ReadOnly = true;
			this.txtSenderCert.Size = new System.Drawing.Size(417, 20);
			this.txtSenderCert.TabIndex = 1;
			// 
			// lblCert
			// 
			this.lblCert.AutoSize = true;
			this.lblCert.Location = new System.Drawing.Point(14, 62);
			this.lblCert.Name = "lblCert";
			this.lblCert.Size = new System.Drawing.Size(338, 13);
			this.lblCert.TabIndex = 47;
			this.lblCert.Text = "Подписать сертификатом отправителя (из хранилища «Личное»)";
	
			// 
			// btnBrowseKeyCert
			// 
            this.btnBrowseKeyCert.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowseKeyCert.Location = new System.Drawing.Point(444, 132);
			this.btnBrowseKeyCert.Name = "btnBrowseKeyCert";
			this.btnBrowseKeyCert.Size = new System.Drawing.Size(30, 25);
			this.btnBrowseKeyCert.TabIndex = 53;
			this.btnBrowseKeyCert.Text = "...";
			this.btnBrowseKeyCert.UseVisualStyleBackColor = true;
			this.btnBrowseKeyCert.Click += new System.EventHandler(this.btnBrowseKeyCert_Click_1);
			// 
			// txtReceiverCert
			// 
			this.txtReceiverCert.Location = new System.Drawing.Point(17, 135);
			this.txtReceiverCert.Name = "txtReceiverCert";
			this.txtReceiverCert.ReadOnly = true;
			this.txtReceiverCert.Size = new System.Drawing.Size(417, 20);
			this.txtReceiverCert.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 119);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(420, 13);
			this.label3.TabIndex = 52;
			this.label3.Text = "Зашифровать сертификатом получателя (из хранилища «Другие пользователи»)";
			// 
			// btnSenderCert
			// 
			this.btnSenderCert.Enabled = false;
			this.btnSenderCert.Location = new System.Drawing.Point(484, 75);
			this.btnSenderCert.Name = "btnSenderCert";
			this.btnSenderCert.Size = new System.Drawing.Size(100, 25);
			this.btnSenderCert.TabIndex = 64;
			this.btnSenderCert.Text = "Просмотр";
			this.btnSenderCert.UseVisualStyleBackColor = true;
			this.btnSenderCert.Click += new System.EventHandler(this.btnSenderCert_Click);
			// 
			// btnReceiverCert
			// 
			this.btnReceiverCert.Enabled = false;
			this.btnReceiverCert.Location = new System.Drawing.Point(484, 132);
			this.btnReceiverCert.Name = "btnReceiverCert";
			this.btnReceiverCert.Size = new System.Drawing.Size(100, 25);
			this.btnReceiverCert.TabIndex = 65;
			this.btnReceiverCert.Text = "Просмотр";
			this.btnReceiverCert.UseVisualStyleBackColor = true;
			this.btnReceiverCert.Click += new System.EventHandler(this.btnReceiverCert_Click);
			// 
			// linkIrsPublicKey
			// 
			this.linkIrsPublicKey.AutoSize = true;
			this.linkIrsPublicKey.Location = new System.Drawing.Point(383, 170);
			this.linkIrsPublicKey.Name = "linkIrsPublicKey";
			this.linkIrsPublicKey.Size = new System.Drawing.Size(204, 13);
			this.linkIrsPublicKey.TabIndex = 66;
			this.linkIrsPublicKey.TabStop = true;
			this.linkIrsPublicKey.Text = "Получить сертификат получателя - IRS";
			this.linkIrsPublicKey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkIrsPublicKey_LinkClicked);
			// 
			// cbValidateXml
			// 
			this.cbValidateXml.AutoSize = true;
			this.cbValidateXml.Checked = true;
			this.cbValidateXml.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbValidateXml.Location = new System.Drawing.Point(17, 202);
			this.cbValidateXml.Name = "cbValidateXml";
			this.cbValidateXml.Size = new System.Drawing.Size(329, 17);
			this.cbValidateXml.TabIndex = 67;
			this.cbValidateXml.Text = "Проверить содержимое XML-файла на соответствие схеме";
			this.cbValidateXml.UseVisualStyleBackColor = true;
			this.cbValidateXml.CheckedChanged += new System.EventHandler(this.cbValidateXml_CheckedChanged);
			// 
			// btnReportFileView
			// 
			this.btnReportFileView.Enabled = false;
			this.btnReportFileView.Location = new System.Drawing.Point(17, 325);
			this.btnReportFileView.Name = "btnReportFileView";
			this.btnReportFileView.Size = new System.Drawing.Size(100, 25);
			this.btnReportFileView.TabIndex = 68;
			this.btnReportFileView.Text = "Просмотр";
			this.btnReportFileView.UseVisualStyleBackColor = true;
			this.btnReportFileView.Visible = false;
			this.btnReportFileView.Click += new System.EventHandler(this.btnReportFileView_Click);
			// 
			// cbDeleteWorkFiles
			// 
			this.cbDeleteWorkFiles.AutoSize = true;
			this.cbDeleteWorkFiles.Checked = true;
			this.cbDeleteWorkFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbDeleteWorkFiles.Location = new System.Drawing.Point(17, 229);
			this.cbDeleteWorkFiles.Name = "cbDeleteWorkFiles";
			this.cbDeleteWorkFiles.Size = new System.Drawing.Size(421, 17);
			this.cbDeleteWorkFiles.TabIndex = 69;
			this.cbDeleteWorkFiles.Text = "Удалить служебные файлы после  формирования транспортного контейнера";
			this.cbDeleteWorkFiles.UseVisualStyleBackColor = true;
			// 
			// txtOutputFolder
			// 
			this.txtOutputFolder.Location = new System.Drawing.Point(17, 24);
			this.txtOutputFolder.Name = "txtOutputFolder";
			this.txtOutputFolder.Size = new System.Drawing.Size(417, 20);
			this.txtOutputFolder.TabIndex = 70;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(296, 13);
			this.label2.TabIndex = 71;
			this.label2.Text = "Папка, в которой будет создан транспортный контейнер";
			// 
			// btnOutupFolderDialog
			// 
            this.btnOutupFolderDialog.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOutupFolderDialog.Location = new System.Drawing.Point(445, 21);
			this.btnOutupFolderDialog.Name = "btnOutupFolderDialog";
			this.btnOutupFolderDialog.Size = new System.Drawing.Size(30, 25);
			this.btnOutupFolderDialog.TabIndex = 72;
			this.btnOutupFolderDialog.Text = "...";
			this.btnOutupFolderDialog.UseVisualStyleBackColor = true;
			this.btnOutupFolderDialog.Click += new System.EventHandler(this.btnOutupFolderDialog_Click);
			// 
			// btnOutputFolderOpen
			// 
			this.btnOutputFolderOpen.Enabled = false;
			this.btnOutputFolderOpen.Location = new System.Drawing.Point(486, 21);
			this.btnOutputFolderOpen.Name = "btnOutputFolderOpen";
			this.btnOutputFolderOpen.Size = new System.Drawing.Size(100, 25);
			this.btnOutputFolderOpen.TabIndex = 73;
			this.btnOutputFolderOpen.Text = "Открыть";
			this.btnOutputFolderOpen.UseVisualStyleBackColor = true;
			this.btnOutputFolderOpen.Click += new System.EventHandler(this.btnOutputFolderOpen_Click);
			// 
			// cbMakeFileTest
			// 
			this.cbMakeFileTest.AutoSize = true;
			this.cbMakeFileTest.Location = new System.Drawing.Point(17, 256);
			this.cbMakeFileTest.Name = "cbMakeFileTest";
			this.cbMakeFileTest.Size = new System.Drawing.Size(217, 17);
			this.cbMakeFileTest.TabIndex = 74;
			this.cbMakeFileTest.Text = "Создать файл для тестовой отправки";
			this.cbMakeFileTest.UseVisualStyleBackColor = true;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(484, 318);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(100, 25);
			this.btnExit.TabIndex = 48;
			this.btnExit.Text = "Закрыть";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// FatcaForm
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(599, 361);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.cbMakeFileTest);
			this.Controls.Add(this.txtReceiverCert);
			this.Controls.Add(this.btnSignXML);
			this.Controls.Add(this.linkIrsPublicKey);
			this.Controls.Add(this.btnOutputFolderOpen);
			this.Controls.Add(this.btnReceiverCert);
			this.Controls.Add(this.lblLoadXML);
			this.Controls.Add(this.cbValidateXml);
			this.Controls.Add(this.btnOutupFolderDialog);
			this.Controls.Add(this.btnSenderCert);
			this.Controls.Add(this.btnBrowseXml);
			this.Controls.Add(this.btnReportFileView);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnBrowseCert);
			this.Controls.Add(this.cbDeleteWorkFiles);
			this.Controls.Add(this.txtOutputFolder);
			this.Controls.Add(this.btnBrowseKeyCert);
			this.Controls.Add(this.txtXmlFile);
			this.Controls.Add(this.lblCert);
			this.Controls.Add(this.txtSenderCert);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FatcaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Формирование транспортного контейнера для передачи через IDES";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FatcaForm_FormClosing);
			this.Load += new System.EventHandler(this.FatcaForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private  System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.FolderBrowserDialog dlgOpenFolder;
        private System.Windows.Forms.Label lblLoadXML;
		private System.Windows.Forms.TextBox txtXmlFile;
		private System.Windows.Forms.Button btnBrowseXml;
		private System.Windows.Forms.Button btnSignXML;
		private System.Windows.Forms.Button btnBrowseCert;
		private System.Windows.Forms.TextBox txtSenderCert;
		private System.Windows.Forms.Label lblCert;
		private System.Windows.Forms.Button btnBrowseKeyCert;
		private System.Windows.Forms.TextBox txtReceiverCert;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnSenderCert;
		private System.Windows.Forms.Button btnReceiverCert;
		private System.Windows.Forms.LinkLabel linkIrsPublicKey;
		private System.Windows.Forms.CheckBox cbValidateXml;
		private System.Windows.Forms.Button btnReportFileView;
		private System.Windows.Forms.CheckBox cbDeleteWorkFiles;
		private System.Windows.Forms.TextBox txtOutputFolder;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnOutupFolderDialog;
		private System.Windows.Forms.Button btnOutputFolderOpen;
		private System.Windows.Forms.CheckBox cbMakeFileTest;
		private System.Windows.Forms.Button btnExit;
	}
}
