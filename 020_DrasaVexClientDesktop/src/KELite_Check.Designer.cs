namespace DrasaVex.Client.Desktop
{
    partial class KELite_Check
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_Check));
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.use_system_warrant_chk = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.FLK_Check = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.senderControl1 = new DrasaVex.Client.Main.Export.Controls.SenderControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.currentSignDate_check = new DevExpress.XtraEditors.CheckEdit();
            this.txt_guid_rosstat = new System.Windows.Forms.TextBox();
            this.lbl_guid_rosstat = new DevExpress.XtraEditors.LabelControl();
            this.lbl_inn_doverit = new DevExpress.XtraEditors.LabelControl();
            this.lbl_inn_pred = new DevExpress.XtraEditors.LabelControl();
            this.txt_inn_doverit = new System.Windows.Forms.TextBox();
            this.txt_inn_pred = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.use_system_warrant_chk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FLK_Check.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentSignDate_check.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.Location = new System.Drawing.Point(524, 517);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(91, 33);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Отмена";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.Image")));
            this.simpleButton2.Location = new System.Drawing.Point(354, 517);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(164, 33);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "Отправить";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(47, 23);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.ZoomAccelerationFactor = 1D;
            this.pictureEdit1.Size = new System.Drawing.Size(49, 49);
            this.pictureEdit1.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(130, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(463, 18);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Вы собираетесь проверить и отправить документ через Контур.Экстерн.";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(130, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(463, 31);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Пожалуйста, убедитесь, что соединение с интернетом установлено, а носитель с секретным ключом подключен к компьютеру.";
            // 
            // use_system_warrant_chk
            // 
            this.use_system_warrant_chk.Location = new System.Drawing.Point(130, 78);
            this.use_system_warrant_chk.Name = "use_system_warrant_chk";
            this.use_system_warrant_chk.Properties.Caption = "Использовать настройки доверенности Контур Экстерн-Лайт";
            this.use_system_warrant_chk.Size = new System.Drawing.Size(432, 19);
            this.use_system_warrant_chk.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = System.Drawing.Color.White;
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl3.Appearance.Options.UseBackColor = true;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl3.Location = new System.Drawing.Point(12, 104);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(606, 47);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = resources.GetString("labelControl3.Text");
            // 
            // separatorControl1
            // 
            this.separatorControl1.Location = new System.Drawing.Point(12, 157);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new System.Drawing.Size(615, 19);
            this.separatorControl1.TabIndex = 6;
            // 
            // FLK_Check
            // 
            this.FLK_Check.Location = new System.Drawing.Point(130, 182);
            this.FLK_Check.Name = "FLK_Check";
            this.FLK_Check.Properties.Caption = "Перед отправкой на сервер провести собственный форматно-логический контроль";
            this.FLK_Check.Size = new System.Drawing.Size(488, 19);
            this.FLK_Check.TabIndex = 4;
            // 
            // simpleButton3
            // 
            this.simpleButton3.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton3.Image")));
            this.simpleButton3.Location = new System.Drawing.Point(16, 22);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(23, 21);
            this.simpleButton3.TabIndex = 8;
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton4.Image")));
            this.simpleButton4.Location = new System.Drawing.Point(16, 47);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(23, 21);
            this.simpleButton4.TabIndex = 8;
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(65, 26);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(88, 13);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "XML-файл отчета";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(66, 51);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(123, 13);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Печатная форма отчета";
            // 
            // senderControl1
            // 
            this.senderControl1.Location = new System.Drawing.Point(12, 233);
            this.senderControl1.Name = "senderControl1";
            this.senderControl1.Size = new System.Drawing.Size(606, 214);
            this.senderControl1.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButton3);
            this.groupBox1.Controls.Add(this.labelControl5);
            this.groupBox1.Controls.Add(this.simpleButton4);
            this.groupBox1.Controls.Add(this.labelControl4);
            this.groupBox1.Location = new System.Drawing.Point(12, 442);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 77);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Просмотреть перед подписанием и отправкой";
            // 
            // currentSignDate_check
            // 
            this.currentSignDate_check.Location = new System.Drawing.Point(130, 208);
            this.currentSignDate_check.Name = "currentSignDate_check";
            this.currentSignDate_check.Properties.Caption = "Изменить Дату документа на текущую";
            this.currentSignDate_check.Size = new System.Drawing.Size(488, 19);
            this.currentSignDate_check.TabIndex = 4;
            // 
            // txt_guid_rosstat
            // 
            this.txt_guid_rosstat.Location = new System.Drawing.Point(382, 450);
            this.txt_guid_rosstat.Name = "txt_guid_rosstat";
            this.txt_guid_rosstat.Size = new System.Drawing.Size(233, 21);
            this.txt_guid_rosstat.TabIndex = 11;
            // 
            // lbl_guid_rosstat
            // 
            this.lbl_guid_rosstat.Appearance.Options.UseTextOptions = true;
            this.lbl_guid_rosstat.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lbl_guid_rosstat.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_guid_rosstat.Location = new System.Drawing.Point(275, 442);
            this.lbl_guid_rosstat.Name = "lbl_guid_rosstat";
            this.lbl_guid_rosstat.Size = new System.Drawing.Size(107, 34);
            this.lbl_guid_rosstat.TabIndex = 13;
            this.lbl_guid_rosstat.Text = "GUID МЧД в Росстат";
            // 
            // lbl_inn_doverit
            // 
            this.lbl_inn_doverit.Location = new System.Drawing.Point(275, 475);
            this.lbl_inn_doverit.Name = "lbl_inn_doverit";
            this.lbl_inn_doverit.Size = new System.Drawing.Size(85, 13);
            this.lbl_inn_doverit.TabIndex = 14;
            this.lbl_inn_doverit.Text = "ИНН доверителя";
            // 
            // lbl_inn_pred
            // 
            this.lbl_inn_pred.Location = new System.Drawing.Point(274, 496);
            this.lbl_inn_pred.Name = "lbl_inn_pred";
            this.lbl_inn_pred.Size = new System.Drawing.Size(102, 13);
            this.lbl_inn_pred.TabIndex = 15;
            this.lbl_inn_pred.Text = "ИНН представителя";
            // 
            // txt_inn_doverit
            // 
            this.txt_inn_doverit.Location = new System.Drawing.Point(382, 472);
            this.txt_inn_doverit.Name = "txt_inn_doverit";
            this.txt_inn_doverit.Size = new System.Drawing.Size(233, 21);
            this.txt_inn_doverit.TabIndex = 16;
            // 
            // txt_inn_pred
            // 
            this.txt_inn_pred.Location = new System.Drawing.Point(382, 493);
            this.txt_inn_pred.Name = "txt_inn_pred";
            this.txt_inn_pred.Size = new System.Drawing.Size(233, 21);
            this.txt_inn_pred.TabIndex = 17;
            // 
            // KELite_Check
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 557);
            this.ControlBox = false;
            this.Controls.Add(this.txt_inn_pred);
            this.Controls.Add(this.txt_inn_doverit);
            this.Controls.Add(this.lbl_inn_pred);
            this.Controls.Add(this.lbl_inn_doverit);
            this.Controls.Add(this.lbl_guid_rosstat);
            this.Controls.Add(this.txt_guid_rosstat);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.senderControl1);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.currentSignDate_check);
            this.Controls.Add(this.FLK_Check);
            this.Controls.Add(this.use_system_warrant_chk);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KELite_Check";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Проверка и отправка документа через Контур.Экстерн";
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.use_system_warrant_chk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FLK_Check.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentSignDate_check.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit use_system_warrant_chk;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.CheckEdit FLK_Check;
        private DrasaVex.Client.Main.Export.Controls.SenderControl senderControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.CheckEdit currentSignDate_check;
        private System.Windows.Forms.TextBox txt_guid_rosstat;
        private DevExpress.XtraEditors.LabelControl lbl_guid_rosstat;
        private DevExpress.XtraEditors.LabelControl lbl_inn_doverit;
        private DevExpress.XtraEditors.LabelControl lbl_inn_pred;
        private System.Windows.Forms.TextBox txt_inn_doverit;
        private System.Windows.Forms.TextBox txt_inn_pred;
    }
}
