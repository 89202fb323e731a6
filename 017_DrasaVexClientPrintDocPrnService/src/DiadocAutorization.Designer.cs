namespace DrasaVex.Client.PrintDoc.PrnServices
{
	partial class DiadocAutorization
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiadocAutorization));
			this.lblTitle = new DevExpress.XtraEditors.LabelControl();
			this.lblLogin = new DevExpress.XtraEditors.LabelControl();
			this.lblPassword = new DevExpress.XtraEditors.LabelControl();
			this.theLogin = new DevExpress.XtraEditors.TextEdit();
			this.thePassword = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.theDiadocKey = new DevExpress.XtraEditors.TextEdit();
			this.theButtomAutorization = new DevExpress.XtraEditors.SimpleButton();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theViewPassword = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.theLogin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thePassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDiadocKey.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewPassword.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Appearance.Options.UseFont = true;
			this.lblTitle.Appearance.Options.UseTextOptions = true;
			this.lblTitle.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblTitle.Location = new System.Drawing.Point(20, 14);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(378, 30);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Для создания печатных форм с помощью Диадок API необходимо авторизоваться в Диадок";
			// 
			// lblLogin
			// 
			this.lblLogin.Location = new System.Drawing.Point(20, 56);
			this.lblLogin.Name = "lblLogin";
			this.lblLogin.Size = new System.Drawing.Size(30, 13);
			this.lblLogin.TabIndex = 1;
			this.lblLogin.Text = "Логин";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(213, 56);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(37, 13);
			this.lblPassword.TabIndex = 2;
			this.lblPassword.Text = "Пароль";
			// 
			// theLogin
			// 
			this.theLogin.Location = new System.Drawing.Point(20, 76);
			this.theLogin.Name = "theLogin";
			this.theLogin.Size = new System.Drawing.Size(181, 20);
			this.theLogin.TabIndex = 3;
			// 
			// thePassword
			// 
			this.thePassword.Location = new System.Drawing.Point(213, 76);
			this.thePassword.Name = "thePassword";
			this.thePassword.Properties.PasswordChar = '*';
			this.thePassword.Size = new System.Drawing.Size(197, 20);
			this.thePassword.TabIndex = 4;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(20, 128);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(90, 13);
			this.labelControl1.TabIndex = 6;
			this.labelControl1.Text = "Ключ Диадок API";
			// 
			// theDiadocKey
			// 
			this.theDiadocKey.Location = new System.Drawing.Point(114, 125);
			this.theDiadocKey.Name = "theDiadocKey";
			this.theDiadocKey.Size = new System.Drawing.Size(296, 20);
			this.theDiadocKey.TabIndex = 7;
			// 
			// theButtomAutorization
			// 
			this.theButtomAutorization.Location = new System.Drawing.Point(51, 177);
			this.theButtomAutorization.Name = "theButtomAutorization";
			this.theButtomAutorization.Size = new System.Drawing.Size(129, 33);
			this.theButtomAutorization.TabIndex = 8;
			this.theButtomAutorization.Text = "Авторизоваться";
			this.theButtomAutorization.Click += new System.EventHandler(this.theButtomAutorization_Click);
			// 
			// theCancel
			// 
			this.theCancel.Location = new System.Drawing.Point(254, 177);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(120, 33);
			this.theCancel.TabIndex = 9;
			this.theCancel.Text = "Отмена";
			this.theCancel.Click += new System.EventHandler(this.theCancel_Click);
			// 
			// theViewPassword
			// 
			this.theViewPassword.Location = new System.Drawing.Point(213, 94);
			this.theViewPassword.Name = "theViewPassword";
			this.theViewPassword.Properties.Caption = "показать пароль";
			this.theViewPassword.Size = new System.Drawing.Size(124, 19);
			this.theViewPassword.TabIndex = 5;
			this.theViewPassword.CheckedChanged += new System.EventHandler(this.theViewPassword_CheckedChanged);
			// 
			// DiadocAutorization
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(435, 232);
			this.Controls.Add(this.theViewPassword);
			this.Controls.Add(this.theCancel);
			this.Controls.Add(this.theButtomAutorization);
			this.Controls.Add(this.theDiadocKey);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.thePassword);
			this.Controls.Add(this.theLogin);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblLogin);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DiadocAutorization";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "diadoc-api.kontur.ru";
			((System.ComponentModel.ISupportInitialize)(this.theLogin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thePassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDiadocKey.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewPassword.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.LabelControl lblTitle;
		private DevExpress.XtraEditors.LabelControl lblLogin;
		private DevExpress.XtraEditors.LabelControl lblPassword;
		private DevExpress.XtraEditors.TextEdit theLogin;
		private DevExpress.XtraEditors.TextEdit thePassword;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.TextEdit theDiadocKey;
		private DevExpress.XtraEditors.SimpleButton theButtomAutorization;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.CheckEdit theViewPassword;
	}
}
