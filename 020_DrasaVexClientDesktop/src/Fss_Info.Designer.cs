namespace DrasaVex.Client.Desktop
{
    partial class Fss_Info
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fss_Info));
            this.info_tab = new DevExpress.XtraTab.XtraTabControl();
            this.Tab2 = new DevExpress.XtraTab.XtraTabPage();
            this.xml_memo = new DevExpress.XtraEditors.MemoEdit();
            this.Tab1 = new DevExpress.XtraTab.XtraTabPage();
            this.line3 = new DevExpress.XtraEditors.LabelControl();
            this.line2 = new DevExpress.XtraEditors.LabelControl();
            this.line1 = new DevExpress.XtraEditors.LabelControl();
            this.picture_failure = new System.Windows.Forms.PictureBox();
            this.picture_ok = new System.Windows.Forms.PictureBox();
            this.picture_warning = new System.Windows.Forms.PictureBox();
            this.change_id_btn = new DevExpress.XtraEditors.SimpleButton();
            this.gate_label = new DevExpress.XtraEditors.LabelControl();
            this.goto_fss_gate = new DevExpress.XtraEditors.SimpleButton();
            this.Srv_ID_Text = new DevExpress.XtraEditors.TextEdit();
            this.Server_Address_Combo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.Status_Long_Label = new DevExpress.XtraEditors.LabelControl();
            this.Status_Short_Label = new DevExpress.XtraEditors.LabelControl();
            this.Send_Date_Text = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.image1 = new System.Windows.Forms.PictureBox();
            this.image3 = new System.Windows.Forms.PictureBox();
            this.image6 = new System.Windows.Forms.PictureBox();
            this.image5 = new System.Windows.Forms.PictureBox();
            this.image4 = new System.Windows.Forms.PictureBox();
            this.image2 = new System.Windows.Forms.PictureBox();
            this.Tab3 = new DevExpress.XtraTab.XtraTabPage();
            this.Status_Browser = new System.Windows.Forms.WebBrowser();
            this.Tab4 = new DevExpress.XtraTab.XtraTabPage();
            this.Errors_Memo = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.Save_Ticket_Button = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.info_tab)).BeginInit();
            this.info_tab.SuspendLayout();
            this.Tab2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xml_memo.Properties)).BeginInit();
            this.Tab1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_failure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_warning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Srv_ID_Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Server_Address_Combo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image2)).BeginInit();
            this.Tab3.SuspendLayout();
            this.Tab4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Errors_Memo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // info_tab
            // 
            this.info_tab.Location = new System.Drawing.Point(12, 12);
            this.info_tab.Name = "info_tab";
            this.info_tab.PaintStyleName = "WindowsXP";
            this.info_tab.SelectedTabPage = this.Tab2;
            this.info_tab.Size = new System.Drawing.Size(728, 346);
            this.info_tab.TabIndex = 0;
            this.info_tab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.Tab1,
            this.Tab2,
            this.Tab3,
            this.Tab4});
            // 
            // Tab2
            // 
            this.Tab2.Controls.Add(this.xml_memo);
            this.Tab2.Name = "Tab2";
            this.Tab2.Size = new System.Drawing.Size(720, 318);
            this.Tab2.Text = "4-ФСС";
            // 
            // xml_memo
            // 
            this.xml_memo.Location = new System.Drawing.Point(-4, 13);
            this.xml_memo.Name = "xml_memo";
            this.xml_memo.Size = new System.Drawing.Size(725, 309);
            this.xml_memo.TabIndex = 0;
            // 
            // Tab1
            // 
            this.Tab1.AllowTouchScroll = true;
            this.Tab1.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Menu;
            this.Tab1.Appearance.PageClient.Options.UseBackColor = true;
            this.Tab1.Controls.Add(this.line3);
            this.Tab1.Controls.Add(this.line2);
            this.Tab1.Controls.Add(this.line1);
            this.Tab1.Controls.Add(this.picture_failure);
            this.Tab1.Controls.Add(this.picture_ok);
            this.Tab1.Controls.Add(this.picture_warning);
            this.Tab1.Controls.Add(this.change_id_btn);
            this.Tab1.Controls.Add(this.gate_label);
            this.Tab1.Controls.Add(this.goto_fss_gate);
            this.Tab1.Controls.Add(this.Srv_ID_Text);
            this.Tab1.Controls.Add(this.Server_Address_Combo);
            this.Tab1.Controls.Add(this.labelControl2);
            this.Tab1.Controls.Add(this.labelControl8);
            this.Tab1.Controls.Add(this.labelControl7);
            this.Tab1.Controls.Add(this.labelControl6);
            this.Tab1.Controls.Add(this.labelControl5);
            this.Tab1.Controls.Add(this.labelControl4);
            this.Tab1.Controls.Add(this.labelControl3);
            this.Tab1.Controls.Add(this.Status_Long_Label);
            this.Tab1.Controls.Add(this.Status_Short_Label);
            this.Tab1.Controls.Add(this.Send_Date_Text);
            this.Tab1.Controls.Add(this.labelControl1);
            this.Tab1.Controls.Add(this.image1);
            this.Tab1.Controls.Add(this.image3);
            this.Tab1.Controls.Add(this.image6);
            this.Tab1.Controls.Add(this.image5);
            this.Tab1.Controls.Add(this.image4);
            this.Tab1.Controls.Add(this.image2);
            this.Tab1.Name = "Tab1";
            this.Tab1.Size = new System.Drawing.Size(720, 318);
            this.Tab1.Text = "Общие";
            // 
            // line3
            // 
            this.line3.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.line3.Appearance.Options.UseFont = true;
            this.line3.Location = new System.Drawing.Point(519, 285);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(6, 19);
            this.line3.TabIndex = 10;
            this.line3.Text = "|";
            // 
            // line2
            // 
            this.line2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.line2.Appearance.Options.UseFont = true;
            this.line2.Location = new System.Drawing.Point(422, 285);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(6, 19);
            this.line2.TabIndex = 10;
            this.line2.Text = "|";
            // 
            // line1
            // 
            this.line1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.line1.Appearance.Options.UseFont = true;
            this.line1.Location = new System.Drawing.Point(321, 285);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(6, 19);
            this.line1.TabIndex = 10;
            this.line1.Text = "|";
            // 
            // picture_failure
            // 
            this.picture_failure.Image = ((System.Drawing.Image)(resources.GetObject("picture_failure.Image")));
            this.picture_failure.Location = new System.Drawing.Point(14, 238);
            this.picture_failure.Name = "picture_failure";
            this.picture_failure.Size = new System.Drawing.Size(64, 64);
            this.picture_failure.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picture_failure.TabIndex = 7;
            this.picture_failure.TabStop = false;
            // 
            // picture_ok
            // 
            this.picture_ok.Image = ((System.Drawing.Image)(resources.GetObject("picture_ok.Image")));
            this.picture_ok.Location = new System.Drawing.Point(14, 238);
            this.picture_ok.Name = "picture_ok";
            this.picture_ok.Size = new System.Drawing.Size(64, 64);
            this.picture_ok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picture_ok.TabIndex = 7;
            this.picture_ok.TabStop = false;
            // 
            // picture_warning
            // 
            this.picture_warning.Image = ((System.Drawing.Image)(resources.GetObject("picture_warning.Image")));
            this.picture_warning.Location = new System.Drawing.Point(14, 238);
            this.picture_warning.Name = "picture_warning";
            this.picture_warning.Size = new System.Drawing.Size(64, 64);
            this.picture_warning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picture_warning.TabIndex = 6;
            this.picture_warning.TabStop = false;
            // 
            // change_id_btn
            // 
            this.change_id_btn.Location = new System.Drawing.Point(458, 18);
            this.change_id_btn.Name = "change_id_btn";
            this.change_id_btn.Size = new System.Drawing.Size(132, 20);
            this.change_id_btn.TabIndex = 5;
            this.change_id_btn.Text = "Изменить";
            this.change_id_btn.Click += new System.EventHandler(this.change_id_btn_Click);
            // 
            // gate_label
            // 
            this.gate_label.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gate_label.Appearance.Options.UseForeColor = true;
            this.gate_label.Location = new System.Drawing.Point(243, 74);
            this.gate_label.Name = "gate_label";
            this.gate_label.Size = new System.Drawing.Size(63, 13);
            this.gate_label.TabIndex = 4;
            this.gate_label.Text = "labelControl3";
            // 
            // goto_fss_gate
            // 
            this.goto_fss_gate.Image = ((System.Drawing.Image)(resources.GetObject("goto_fss_gate.Image")));
            this.goto_fss_gate.Location = new System.Drawing.Point(458, 48);
            this.goto_fss_gate.Name = "goto_fss_gate";
            this.goto_fss_gate.Size = new System.Drawing.Size(132, 30);
            this.goto_fss_gate.TabIndex = 3;
            this.goto_fss_gate.Text = "Шлюз ФСС";
            this.goto_fss_gate.Click += new System.EventHandler(this.goto_fss_gate_Click);
            // 
            // Srv_ID_Text
            // 
            this.Srv_ID_Text.Location = new System.Drawing.Point(238, 18);
            this.Srv_ID_Text.Name = "Srv_ID_Text";
            this.Srv_ID_Text.Size = new System.Drawing.Size(213, 20);
            this.Srv_ID_Text.TabIndex = 2;
            // 
            // Server_Address_Combo
            // 
            this.Server_Address_Combo.Location = new System.Drawing.Point(238, 48);
            this.Server_Address_Combo.Name = "Server_Address_Combo";
            this.Server_Address_Combo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Server_Address_Combo.Properties.Items.AddRange(new object[] {
            "Рабочий режим",
            "Тестовый режим"});
            this.Server_Address_Combo.Size = new System.Drawing.Size(214, 20);
            this.Server_Address_Combo.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 50);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(165, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Шлюз приема отчетности в ФСС";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl8.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Location = new System.Drawing.Point(599, 238);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(87, 41);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Формирование квитанции о приеме";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl7.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Location = new System.Drawing.Point(498, 242);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(65, 30);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "Логический контроль";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Location = new System.Drawing.Point(405, 242);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(65, 30);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "Форматный контроль";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(272, 242);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(107, 30);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Расшифровка файла и проверка ЭЦП";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Location = new System.Drawing.Point(165, 242);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(82, 30);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Отчет получен ФСС";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl3.Location = new System.Drawing.Point(286, 208);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(247, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Стадии обработки расчета на шлюзе ФСС:";
            // 
            // Status_Long_Label
            // 
            this.Status_Long_Label.Appearance.Options.UseTextOptions = true;
            this.Status_Long_Label.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.Status_Long_Label.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.Status_Long_Label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.Status_Long_Label.Location = new System.Drawing.Point(14, 134);
            this.Status_Long_Label.Name = "Status_Long_Label";
            this.Status_Long_Label.Size = new System.Drawing.Size(689, 42);
            this.Status_Long_Label.TabIndex = 0;
            this.Status_Long_Label.Text = "Документ не прошел форматный контроль в ФСС";
            // 
            // Status_Short_Label
            // 
            this.Status_Short_Label.Location = new System.Drawing.Point(14, 134);
            this.Status_Short_Label.Name = "Status_Short_Label";
            this.Status_Short_Label.Size = new System.Drawing.Size(0, 13);
            this.Status_Short_Label.TabIndex = 0;
            // 
            // Send_Date_Text
            // 
            this.Send_Date_Text.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Send_Date_Text.Appearance.Options.UseForeColor = true;
            this.Send_Date_Text.Location = new System.Drawing.Point(14, 99);
            this.Send_Date_Text.Name = "Send_Date_Text";
            this.Send_Date_Text.Size = new System.Drawing.Size(282, 13);
            this.Send_Date_Text.TabIndex = 0;
            this.Send_Date_Text.Text = "Документ отправлен из Баланс-2Н 23.07.3023 12:13:14";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(190, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Идентификатор, присвоенный в ФСС";
            // 
            // image1
            // 
            this.image1.Image = ((System.Drawing.Image)(resources.GetObject("image1.Image")));
            this.image1.Location = new System.Drawing.Point(195, 289);
            this.image1.Name = "image1";
            this.image1.Size = new System.Drawing.Size(429, 13);
            this.image1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.image1.TabIndex = 9;
            this.image1.TabStop = false;
            // 
            // image3
            // 
            this.image3.Image = ((System.Drawing.Image)(resources.GetObject("image3.Image")));
            this.image3.Location = new System.Drawing.Point(195, 289);
            this.image3.Name = "image3";
            this.image3.Size = new System.Drawing.Size(429, 13);
            this.image3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.image3.TabIndex = 9;
            this.image3.TabStop = false;
            // 
            // image6
            // 
            this.image6.Image = ((System.Drawing.Image)(resources.GetObject("image6.Image")));
            this.image6.Location = new System.Drawing.Point(195, 289);
            this.image6.Name = "image6";
            this.image6.Size = new System.Drawing.Size(429, 13);
            this.image6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.image6.TabIndex = 9;
            this.image6.TabStop = false;
            // 
            // image5
            // 
            this.image5.Image = ((System.Drawing.Image)(resources.GetObject("image5.Image")));
            this.image5.Location = new System.Drawing.Point(195, 289);
            this.image5.Name = "image5";
            this.image5.Size = new System.Drawing.Size(429, 13);
            this.image5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.image5.TabIndex = 9;
            this.image5.TabStop = false;
            // 
            // image4
            // 
            this.image4.Image = ((System.Drawing.Image)(resources.GetObject("image4.Image")));
            this.image4.Location = new System.Drawing.Point(195, 289);
            this.image4.Name = "image4";
            this.image4.Size = new System.Drawing.Size(429, 13);
            this.image4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.image4.TabIndex = 9;
            this.image4.TabStop = false;
            // 
            // image2
            // 
            this.image2.Image = ((System.Drawing.Image)(resources.GetObject("image2.Image")));
            this.image2.Location = new System.Drawing.Point(195, 289);
            this.image2.Name = "image2";
            this.image2.Size = new System.Drawing.Size(429, 13);
            this.image2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.image2.TabIndex = 9;
            this.image2.TabStop = false;
            // 
            // Tab3
            // 
            this.Tab3.Controls.Add(this.Status_Browser);
            this.Tab3.Name = "Tab3";
            this.Tab3.Size = new System.Drawing.Size(720, 318);
            this.Tab3.Text = "Состояние отчета";
            // 
            // Status_Browser
            // 
            this.Status_Browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Status_Browser.Location = new System.Drawing.Point(0, 0);
            this.Status_Browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.Status_Browser.Name = "Status_Browser";
            this.Status_Browser.Size = new System.Drawing.Size(720, 318);
            this.Status_Browser.TabIndex = 0;
            // 
            // Tab4
            // 
            this.Tab4.Controls.Add(this.Errors_Memo);
            this.Tab4.Name = "Tab4";
            this.Tab4.Size = new System.Drawing.Size(720, 318);
            this.Tab4.Text = "Протокол ошибок";
            // 
            // Errors_Memo
            // 
            this.Errors_Memo.Location = new System.Drawing.Point(-4, 12);
            this.Errors_Memo.Name = "Errors_Memo";
            this.Errors_Memo.Size = new System.Drawing.Size(728, 310);
            this.Errors_Memo.TabIndex = 0;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.Location = new System.Drawing.Point(15, 372);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(149, 30);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "Обновить";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // Save_Ticket_Button
            // 
            this.Save_Ticket_Button.Image = ((System.Drawing.Image)(resources.GetObject("Save_Ticket_Button.Image")));
            this.Save_Ticket_Button.Location = new System.Drawing.Point(296, 372);
            this.Save_Ticket_Button.Name = "Save_Ticket_Button";
            this.Save_Ticket_Button.Size = new System.Drawing.Size(173, 30);
            this.Save_Ticket_Button.TabIndex = 1;
            this.Save_Ticket_Button.Text = "Сохранить квитанцию";
            this.Save_Ticket_Button.Click += new System.EventHandler(this.Save_Ticket_Button_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton3.Image")));
            this.simpleButton3.Location = new System.Drawing.Point(588, 372);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(149, 30);
            this.simpleButton3.TabIndex = 1;
            this.simpleButton3.Text = "Закрыть";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Файлы квитанций|*.ef4";
            // 
            // Fss_Info
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 413);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.Save_Ticket_Button);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.info_tab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Fss_Info";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Сведения о документообороте с ФСС";
            ((System.ComponentModel.ISupportInitialize)(this.info_tab)).EndInit();
            this.info_tab.ResumeLayout(false);
            this.Tab2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xml_memo.Properties)).EndInit();
            this.Tab1.ResumeLayout(false);
            this.Tab1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_failure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_warning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Srv_ID_Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Server_Address_Combo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image2)).EndInit();
            this.Tab3.ResumeLayout(false);
            this.Tab4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Errors_Memo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl info_tab;
        private DevExpress.XtraTab.XtraTabPage Tab1;
        private DevExpress.XtraTab.XtraTabPage Tab2;
        private DevExpress.XtraTab.XtraTabPage Tab3;
        private DevExpress.XtraTab.XtraTabPage Tab4;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton Save_Ticket_Button;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit Srv_ID_Text;
        private DevExpress.XtraEditors.ComboBoxEdit Server_Address_Combo;
        private DevExpress.XtraEditors.LabelControl Send_Date_Text;
        private DevExpress.XtraEditors.LabelControl Status_Long_Label;
        private DevExpress.XtraEditors.LabelControl Status_Short_Label;
        private System.Windows.Forms.WebBrowser Status_Browser;
        private DevExpress.XtraEditors.MemoEdit Errors_Memo;
        private DevExpress.XtraEditors.MemoEdit xml_memo;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.SimpleButton goto_fss_gate;
        private DevExpress.XtraEditors.LabelControl gate_label;
        private DevExpress.XtraEditors.SimpleButton change_id_btn;
        private System.Windows.Forms.PictureBox picture_warning;
        private System.Windows.Forms.PictureBox picture_ok;
        private System.Windows.Forms.PictureBox picture_failure;
        private System.Windows.Forms.PictureBox image6;
        private System.Windows.Forms.PictureBox image5;
        private System.Windows.Forms.PictureBox image4;
        private System.Windows.Forms.PictureBox image3;
        private System.Windows.Forms.PictureBox image2;
        private System.Windows.Forms.PictureBox image1;
        private DevExpress.XtraEditors.LabelControl line1;
        private DevExpress.XtraEditors.LabelControl line3;
        private DevExpress.XtraEditors.LabelControl line2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
    }
}
