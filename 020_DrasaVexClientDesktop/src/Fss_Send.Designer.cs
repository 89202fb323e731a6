namespace DrasaVex.Client.Desktop
{
    partial class Fss_Send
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fss_Send));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gate_type_combo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gate_type_label = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.sender_cert_edit = new DevExpress.XtraEditors.TextEdit();
            this.choose_sender_cert_button = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.receiver_cert_edit = new DevExpress.XtraEditors.TextEdit();
            this.choose_receiver_cert_button = new DevExpress.XtraEditors.SimpleButton();
            this.download_certs_button = new DevExpress.XtraEditors.SimpleButton();
            this.send_button = new DevExpress.XtraEditors.SimpleButton();
            this.exit_button = new DevExpress.XtraEditors.SimpleButton();
            this.sign_cypher_button = new DevExpress.XtraEditors.SimpleButton();
            this.Save_Dialog1 = new System.Windows.Forms.SaveFileDialog();
            this.currentSignDate_check = new DevExpress.XtraEditors.CheckEdit();
            this.view_sender_cert_button = new DevExpress.XtraEditors.SimpleButton();
            this.view_receiver_cert_button = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gate_type_combo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sender_cert_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiver_cert_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentSignDate_check.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(165, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Шлюз приема отчетности в ФСС";
            // 
            // gate_type_combo
            // 
            this.gate_type_combo.Location = new System.Drawing.Point(224, 29);
            this.gate_type_combo.Name = "gate_type_combo";
            this.gate_type_combo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gate_type_combo.Properties.Items.AddRange(new object[] {
            "Рабочий режим",
            "Тестовый режим"});
            this.gate_type_combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.gate_type_combo.Size = new System.Drawing.Size(301, 20);
            this.gate_type_combo.TabIndex = 1;
            this.gate_type_combo.SelectedIndexChanged += new System.EventHandler(this.gate_type_combo_SelectedIndexChanged);
            // 
            // gate_type_label
            // 
            this.gate_type_label.Location = new System.Drawing.Point(229, 55);
            this.gate_type_label.Name = "gate_type_label";
            this.gate_type_label.Size = new System.Drawing.Size(142, 13);
            this.gate_type_label.TabIndex = 0;
            this.gate_type_label.Text = "Адрес шлюза ФСС: f4.fss.ru";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(50, 111);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(377, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Сертификат отправителя: сертификат лица, подписывающего документ";
            // 
            // sender_cert_edit
            // 
            this.sender_cert_edit.Location = new System.Drawing.Point(50, 130);
            this.sender_cert_edit.Name = "sender_cert_edit";
            this.sender_cert_edit.Properties.ReadOnly = true;
            this.sender_cert_edit.Size = new System.Drawing.Size(500, 20);
            this.sender_cert_edit.TabIndex = 2;
            // 
            // choose_sender_cert_button
            // 
            this.choose_sender_cert_button.Image = DrasaVex.Client.Desktop.Properties.Resources.InsertPage;
            this.choose_sender_cert_button.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.choose_sender_cert_button.Location = new System.Drawing.Point(556, 129);
            this.choose_sender_cert_button.Name = "choose_sender_cert_button";
            this.choose_sender_cert_button.Size = new System.Drawing.Size(29, 21);
            this.choose_sender_cert_button.TabIndex = 3;
            this.choose_sender_cert_button.Click += new System.EventHandler(this.choose_sender_cert_button_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(50, 175);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(427, 13);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Сертификат получателя: сертификат уполномоченного лица ФСС для шифрования";
            // 
            // receiver_cert_edit
            // 
            this.receiver_cert_edit.Location = new System.Drawing.Point(50, 194);
            this.receiver_cert_edit.Name = "receiver_cert_edit";
            this.receiver_cert_edit.Properties.ReadOnly = true;
            this.receiver_cert_edit.Size = new System.Drawing.Size(500, 20);
            this.receiver_cert_edit.TabIndex = 2;
            // 
            // choose_receiver_cert_button
            // 
            this.choose_receiver_cert_button.Image = DrasaVex.Client.Desktop.Properties.Resources.InsertPage;
            this.choose_receiver_cert_button.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.choose_receiver_cert_button.Location = new System.Drawing.Point(556, 193);
            this.choose_receiver_cert_button.Name = "choose_receiver_cert_button";
            this.choose_receiver_cert_button.Size = new System.Drawing.Size(29, 21);
            this.choose_receiver_cert_button.TabIndex = 3;
            this.choose_receiver_cert_button.Click += new System.EventHandler(this.choose_receiver_cert_button_Click);
            // 
            // download_certs_button
            // 
            this.download_certs_button.Location = new System.Drawing.Point(15, 229);
            this.download_certs_button.Name = "download_certs_button";
            this.download_certs_button.Size = new System.Drawing.Size(570, 25);
            this.download_certs_button.TabIndex = 4;
            this.download_certs_button.Text = "Скачать и установить сертификаты ФСС";
            this.download_certs_button.Click += new System.EventHandler(this.download_certs_button_Click);
            // 
            // send_button
            // 
            this.send_button.Image = ((System.Drawing.Image)(resources.GetObject("send_button.Image")));
            this.send_button.Location = new System.Drawing.Point(15, 272);
            this.send_button.Name = "send_button";
            this.send_button.Size = new System.Drawing.Size(159, 32);
            this.send_button.TabIndex = 5;
            this.send_button.Text = "Отправить на шлюз";
            this.send_button.Click += new System.EventHandler(this.send_button_Click);
            // 
            // exit_button
            // 
            this.exit_button.Image = ((System.Drawing.Image)(resources.GetObject("exit_button.Image")));
            this.exit_button.Location = new System.Drawing.Point(441, 272);
            this.exit_button.Name = "exit_button";
            this.exit_button.Size = new System.Drawing.Size(144, 32);
            this.exit_button.TabIndex = 5;
            this.exit_button.Text = "Отмена";
            this.exit_button.Click += new System.EventHandler(this.exit_button_Click);
            // 
            // sign_cypher_button
            // 
            this.sign_cypher_button.Image = ((System.Drawing.Image)(resources.GetObject("sign_cypher_button.Image")));
            this.sign_cypher_button.Location = new System.Drawing.Point(224, 272);
            this.sign_cypher_button.Name = "sign_cypher_button";
            this.sign_cypher_button.Size = new System.Drawing.Size(181, 32);
            this.sign_cypher_button.TabIndex = 5;
            this.sign_cypher_button.Text = "Подписать и зашифровать";
            this.sign_cypher_button.Click += new System.EventHandler(this.sign_cypher_button_Click);
            // 
            // currentSignDate_check
            // 
            this.currentSignDate_check.Location = new System.Drawing.Point(50, 86);
            this.currentSignDate_check.Name = "currentSignDate_check";
            this.currentSignDate_check.Properties.Caption = "Изменить Дату подписания на текущую";
            this.currentSignDate_check.Size = new System.Drawing.Size(488, 19);
            this.currentSignDate_check.TabIndex = 6;
            // 
            // view_sender_cert_button
            // 
            this.view_sender_cert_button.Image = DrasaVex.Client.Desktop.Properties.Resources.Info_16x16;
            this.view_sender_cert_button.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.view_sender_cert_button.Location = new System.Drawing.Point(15, 129);
            this.view_sender_cert_button.Name = "view_sender_cert_button";
            this.view_sender_cert_button.Size = new System.Drawing.Size(29, 21);
            this.view_sender_cert_button.TabIndex = 3;
            this.view_sender_cert_button.Click += new System.EventHandler(this.view_sender_cert_button_Click);
            // 
            // view_receiver_cert_button
            // 
            this.view_receiver_cert_button.Image = DrasaVex.Client.Desktop.Properties.Resources.Info_16x16;
            this.view_receiver_cert_button.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.view_receiver_cert_button.Location = new System.Drawing.Point(15, 193);
            this.view_receiver_cert_button.Name = "view_receiver_cert_button";
            this.view_receiver_cert_button.Size = new System.Drawing.Size(29, 21);
            this.view_receiver_cert_button.TabIndex = 3;
            this.view_receiver_cert_button.Click += new System.EventHandler(this.view_receiver_cert_button_Click);
            // 
            // Fss_Send
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 314);
            this.Controls.Add(this.currentSignDate_check);
            this.Controls.Add(this.exit_button);
            this.Controls.Add(this.sign_cypher_button);
            this.Controls.Add(this.send_button);
            this.Controls.Add(this.download_certs_button);
            this.Controls.Add(this.view_receiver_cert_button);
            this.Controls.Add(this.choose_receiver_cert_button);
            this.Controls.Add(this.view_sender_cert_button);
            this.Controls.Add(this.choose_sender_cert_button);
            this.Controls.Add(this.receiver_cert_edit);
            this.Controls.Add(this.sender_cert_edit);
            this.Controls.Add(this.gate_type_combo);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.gate_type_label);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Fss_Send";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Отправка отчетности на шлюз ФСС";
            ((System.ComponentModel.ISupportInitialize)(this.gate_type_combo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sender_cert_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiver_cert_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentSignDate_check.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit gate_type_combo;
        private DevExpress.XtraEditors.LabelControl gate_type_label;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit sender_cert_edit;
        private DevExpress.XtraEditors.SimpleButton choose_sender_cert_button;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit receiver_cert_edit;
        private DevExpress.XtraEditors.SimpleButton choose_receiver_cert_button;
        private DevExpress.XtraEditors.SimpleButton download_certs_button;
        private DevExpress.XtraEditors.SimpleButton send_button;
        private DevExpress.XtraEditors.SimpleButton exit_button;
        private DevExpress.XtraEditors.SimpleButton sign_cypher_button;
        private System.Windows.Forms.SaveFileDialog Save_Dialog1;
        private DevExpress.XtraEditors.CheckEdit currentSignDate_check;
        private DevExpress.XtraEditors.SimpleButton view_sender_cert_button;
        private DevExpress.XtraEditors.SimpleButton view_receiver_cert_button;
    }
}
