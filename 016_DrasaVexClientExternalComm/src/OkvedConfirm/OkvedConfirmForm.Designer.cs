namespace DrasaVex.Client.ExternalComm.OkvedConfirm
{
    partial class OkvedConfirmForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OkvedConfirmForm));
            this.lbHeader = new DevExpress.XtraEditors.LabelControl();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.ilButton = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnChooseReceiverCert = new DevExpress.XtraEditors.SimpleButton();
            this.btnChooseSenderCert = new DevExpress.XtraEditors.SimpleButton();
            this.tedReceiverCert = new DevExpress.XtraEditors.TextEdit();
            this.tedSenderCert = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tabPane = new DevExpress.XtraBars.Navigation.TabPane();
            this.tabConfirm = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.lbTaxPayerName = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.btnReceiverCertView = new DevExpress.XtraEditors.SimpleButton();
            this.btnSenderCertView = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownloadFssCert = new DevExpress.XtraEditors.SimpleButton();
            this.ceValidateSchema = new DevExpress.XtraEditors.CheckEdit();
            this.lbGateName = new DevExpress.XtraEditors.LabelControl();
            this.cbFssGate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.tabResult = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.btnSaveResponse = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.tedStatusLong = new DevExpress.XtraEditors.LabelControl();
            this.lbGateNameResult = new DevExpress.XtraEditors.LabelControl();
            this.cbFssGateResult = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.lbStatusShort = new DevExpress.XtraEditors.LabelControl();
            this.tedSendDate = new DevExpress.XtraEditors.LabelControl();
            this.btnChange = new DevExpress.XtraEditors.SimpleButton();
            this.tedSrvId = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnReceiverCertViewRes = new DevExpress.XtraEditors.SimpleButton();
            this.btnSenderCertViewRes = new DevExpress.XtraEditors.SimpleButton();
            this.tedReceiverCertResult = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tedSenderCertResult = new DevExpress.XtraEditors.TextEdit();
            this.btnChooseSenderCertResult = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.btnChooseReceiverCertResult = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.tabLog = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.logBox = new System.Windows.Forms.RichTextBox();
            this.tabContent = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.btnSaveXmlAfterSign = new DevExpress.XtraEditors.SimpleButton();
            this.meContent = new DevExpress.XtraEditors.MemoEdit();
            this.dlgOpenFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.tedReceiverCert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSenderCert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane)).BeginInit();
            this.tabPane.SuspendLayout();
            this.tabConfirm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceValidateSchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFssGate.Properties)).BeginInit();
            this.tabResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFssGateResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSrvId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedReceiverCertResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSenderCertResult.Properties)).BeginInit();
            this.tabLog.SuspendLayout();
            this.tabContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meContent.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbHeader
            // 
            this.lbHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbHeader.Appearance.Options.UseFont = true;
            this.lbHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbHeader.Location = new System.Drawing.Point(9, 24);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(491, 15);
            this.lbHeader.TabIndex = 4;
            this.lbHeader.Text = "Отправка документа Подтверждение кода ОКВЭД за 1 квартал 2019";
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSend.ImageIndex = 1;
            this.btnSend.ImageList = this.ilButton;
            this.btnSend.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnSend.Location = new System.Drawing.Point(16, 499);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(100, 25);
            this.btnSend.TabIndex = 0;
            this.btnSend.Text = "Обновить";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // ilButton
            // 
            this.ilButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilButton.ImageStream")));
            this.ilButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ilButton.Images.SetKeyName(0, "Up2_16x16.png");
            this.ilButton.Images.SetKeyName(1, "Refresh_16x16.png");
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnCancel.Location = new System.Drawing.Point(561, 499);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Закрыть";
            // 
            // btnChooseReceiverCert
            // 
            this.btnChooseReceiverCert.Location = new System.Drawing.Point(475, 105);
            this.btnChooseReceiverCert.Name = "btnChooseReceiverCert";
            this.btnChooseReceiverCert.Size = new System.Drawing.Size(30, 23);
            this.btnChooseReceiverCert.TabIndex = 3;
            this.btnChooseReceiverCert.Text = "...";
            this.btnChooseReceiverCert.Click += new System.EventHandler(this.btnChooseReceiverCert_Click);
            // 
            // btnChooseSenderCert
            // 
            this.btnChooseSenderCert.Location = new System.Drawing.Point(475, 51);
            this.btnChooseSenderCert.Name = "btnChooseSenderCert";
            this.btnChooseSenderCert.Size = new System.Drawing.Size(30, 23);
            this.btnChooseSenderCert.TabIndex = 1;
            this.btnChooseSenderCert.Text = "...";
            this.btnChooseSenderCert.Click += new System.EventHandler(this.btnChooseSenderCert_Click);
            // 
            // tedReceiverCert
            // 
            this.tedReceiverCert.Location = new System.Drawing.Point(15, 107);
            this.tedReceiverCert.Name = "tedReceiverCert";
            this.tedReceiverCert.Properties.ReadOnly = true;
            this.tedReceiverCert.Size = new System.Drawing.Size(454, 20);
            this.tedReceiverCert.TabIndex = 2;
            // 
            // tedSenderCert
            // 
            this.tedSenderCert.Location = new System.Drawing.Point(15, 53);
            this.tedSenderCert.Name = "tedSenderCert";
            this.tedSenderCert.Properties.ReadOnly = true;
            this.tedSenderCert.Size = new System.Drawing.Size(454, 20);
            this.tedSenderCert.TabIndex = 0;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(13, 89);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(452, 13);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "Сертификат получателя: сертификат уполномоченного лица СФР/ФСС для шифрования";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(13, 32);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(377, 13);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Сертификат отправителя: сертификат лица, подписывающего документ";
            // 
            // tabPane
            // 
            this.tabPane.Controls.Add(this.tabConfirm);
            this.tabPane.Controls.Add(this.tabResult);
            this.tabPane.Controls.Add(this.tabLog);
            this.tabPane.Controls.Add(this.tabContent);
            this.tabPane.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabPane.Location = new System.Drawing.Point(0, 0);
            this.tabPane.Name = "tabPane";
            this.tabPane.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabConfirm,
            this.tabContent,
            this.tabResult,
            this.tabLog});
            this.tabPane.RegularSize = new System.Drawing.Size(675, 493);
            this.tabPane.SelectedPage = this.tabConfirm;
            this.tabPane.Size = new System.Drawing.Size(675, 493);
            this.tabPane.TabIndex = 2;
            this.tabPane.Text = "tabPane1";
            // 
            // tabConfirm
            // 
            this.tabConfirm.Caption = "Подтверждение ОВЭД";
            this.tabConfirm.Controls.Add(this.lbTaxPayerName);
            this.tabConfirm.Controls.Add(this.groupControl3);
            this.tabConfirm.Controls.Add(this.ceValidateSchema);
            this.tabConfirm.Controls.Add(this.lbGateName);
            this.tabConfirm.Controls.Add(this.cbFssGate);
            this.tabConfirm.Controls.Add(this.labelControl8);
            this.tabConfirm.Controls.Add(this.lbHeader);
            this.tabConfirm.Name = "tabConfirm";
            this.tabConfirm.Size = new System.Drawing.Size(657, 448);
            // 
            // lbTaxPayerName
            // 
            this.lbTaxPayerName.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbTaxPayerName.Appearance.Options.UseFont = true;
            this.lbTaxPayerName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbTaxPayerName.Location = new System.Drawing.Point(9, 3);
            this.lbTaxPayerName.Name = "lbTaxPayerName";
            this.lbTaxPayerName.Size = new System.Drawing.Size(643, 15);
            this.lbTaxPayerName.TabIndex = 20;
            this.lbTaxPayerName.Text = "<Название налогоплательщика>";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.btnReceiverCertView);
            this.groupControl3.Controls.Add(this.btnSenderCertView);
            this.groupControl3.Controls.Add(this.btnDownloadFssCert);
            this.groupControl3.Controls.Add(this.tedSenderCert);
            this.groupControl3.Controls.Add(this.tedReceiverCert);
            this.groupControl3.Controls.Add(this.labelControl4);
            this.groupControl3.Controls.Add(this.btnChooseSenderCert);
            this.groupControl3.Controls.Add(this.labelControl3);
            this.groupControl3.Controls.Add(this.btnChooseReceiverCert);
            this.groupControl3.Location = new System.Drawing.Point(7, 101);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(642, 178);
            this.groupControl3.TabIndex = 19;
            this.groupControl3.Text = "Сертификаты отправителя и получателя";
            // 
            // btnReceiverCertView
            // 
            this.btnReceiverCertView.Enabled = false;
            this.btnReceiverCertView.Location = new System.Drawing.Point(511, 105);
            this.btnReceiverCertView.Name = "btnReceiverCertView";
            this.btnReceiverCertView.Size = new System.Drawing.Size(75, 23);
            this.btnReceiverCertView.TabIndex = 9;
            this.btnReceiverCertView.Text = "Просмотр";
            this.btnReceiverCertView.Click += new System.EventHandler(this.btnReceiverCertView_Click);
            // 
            // btnSenderCertView
            // 
            this.btnSenderCertView.Enabled = false;
            this.btnSenderCertView.Location = new System.Drawing.Point(511, 51);
            this.btnSenderCertView.Name = "btnSenderCertView";
            this.btnSenderCertView.Size = new System.Drawing.Size(75, 23);
            this.btnSenderCertView.TabIndex = 8;
            this.btnSenderCertView.Text = "Просмотр";
            this.btnSenderCertView.Click += new System.EventHandler(this.btnSenderCertView_Click);
            // 
            // btnDownloadFssCert
            // 
            this.btnDownloadFssCert.Location = new System.Drawing.Point(15, 144);
            this.btnDownloadFssCert.Name = "btnDownloadFssCert";
            this.btnDownloadFssCert.Size = new System.Drawing.Size(258, 23);
            this.btnDownloadFssCert.TabIndex = 7;
            this.btnDownloadFssCert.Text = "Скачать и установить сертификаты СФР/ФСС";
            this.btnDownloadFssCert.Click += new System.EventHandler(this.btnDownloadFssCert_Click);
            // 
            // ceValidateSchema
            // 
            this.ceValidateSchema.EditValue = true;
            this.ceValidateSchema.Location = new System.Drawing.Point(7, 285);
            this.ceValidateSchema.Name = "ceValidateSchema";
            this.ceValidateSchema.Properties.Caption = "Выполнить форматно-логический контроль перед отправкой на шлюз СФР/ФСС ";
            this.ceValidateSchema.Size = new System.Drawing.Size(427, 19);
            this.ceValidateSchema.TabIndex = 18;
            // 
            // lbGateName
            // 
            this.lbGateName.Location = new System.Drawing.Point(442, 62);
            this.lbGateName.Name = "lbGateName";
            this.lbGateName.Size = new System.Drawing.Size(63, 13);
            this.lbGateName.TabIndex = 17;
            this.lbGateName.Text = "labelControl2";
            // 
            // cbFssGate
            // 
            this.cbFssGate.Location = new System.Drawing.Point(161, 59);
            this.cbFssGate.Name = "cbFssGate";
            this.cbFssGate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFssGate.Properties.Items.AddRange(new object[] {
            "Рабочий режим",
            "Тестовый режим"});
            this.cbFssGate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFssGate.Size = new System.Drawing.Size(275, 20);
            this.cbFssGate.TabIndex = 16;
            this.cbFssGate.SelectedIndexChanged += new System.EventHandler(this.cbFssGate_SelectedIndexChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Location = new System.Drawing.Point(9, 53);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(140, 29);
            this.labelControl8.TabIndex = 15;
            this.labelControl8.Text = "Шлюз отправки отчетности в СФР/ФСС";
            // 
            // tabResult
            // 
            this.tabResult.Caption = "Общие";
            this.tabResult.Controls.Add(this.groupControl2);
            this.tabResult.Controls.Add(this.groupControl1);
            this.tabResult.Controls.Add(this.labelControl6);
            this.tabResult.Name = "tabResult";
            this.tabResult.Size = new System.Drawing.Size(657, 448);
            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.Controls.Add(this.btnSaveResponse);
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.tedStatusLong);
            this.groupControl2.Controls.Add(this.lbGateNameResult);
            this.groupControl2.Controls.Add(this.cbFssGateResult);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.lbStatusShort);
            this.groupControl2.Controls.Add(this.tedSendDate);
            this.groupControl2.Controls.Add(this.btnChange);
            this.groupControl2.Controls.Add(this.tedSrvId);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Location = new System.Drawing.Point(7, 3);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(645, 233);
            this.groupControl2.TabIndex = 0;
            this.groupControl2.Text = "Сведения о документообороте с СФР/ФСС";
            // 
            // btnSaveResponse
            // 
            this.btnSaveResponse.Location = new System.Drawing.Point(437, 193);
            this.btnSaveResponse.Name = "btnSaveResponse";
            this.btnSaveResponse.Size = new System.Drawing.Size(192, 25);
            this.btnSaveResponse.TabIndex = 3;
            this.btnSaveResponse.Text = "Сохранить ответ шлюза СФР/ФСС";
            this.btnSaveResponse.Click += new System.EventHandler(this.btnSaveResponse_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Location = new System.Drawing.Point(82, 108);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(94, 24);
            this.labelControl7.TabIndex = 28;
            this.labelControl7.Text = "Статус документа\r\nв СФР/ФСС";
            // 
            // tedStatusLong
            // 
            this.tedStatusLong.Appearance.Options.UseTextOptions = true;
            this.tedStatusLong.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tedStatusLong.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tedStatusLong.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tedStatusLong.Location = new System.Drawing.Point(185, 108);
            this.tedStatusLong.Name = "tedStatusLong";
            this.tedStatusLong.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tedStatusLong.Size = new System.Drawing.Size(444, 55);
            this.tedStatusLong.TabIndex = 27;
            this.tedStatusLong.Text = "labelControl7";
            // 
            // lbGateNameResult
            // 
            this.lbGateNameResult.Location = new System.Drawing.Point(359, 70);
            this.lbGateNameResult.Name = "lbGateNameResult";
            this.lbGateNameResult.Size = new System.Drawing.Size(63, 13);
            this.lbGateNameResult.TabIndex = 26;
            this.lbGateNameResult.Text = "labelControl2";
            // 
            // cbFssGateResult
            // 
            this.cbFssGateResult.Enabled = false;
            this.cbFssGateResult.Location = new System.Drawing.Point(185, 67);
            this.cbFssGateResult.Name = "cbFssGateResult";
            this.cbFssGateResult.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFssGateResult.Properties.Items.AddRange(new object[] {
            "Рабочий режим",
            "Тестовый режим"});
            this.cbFssGateResult.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFssGateResult.Size = new System.Drawing.Size(168, 20);
            this.cbFssGateResult.TabIndex = 2;
            this.cbFssGateResult.SelectedIndexChanged += new System.EventHandler(this.cbFssGateResult_SelectedIndexChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl9.Location = new System.Drawing.Point(11, 70);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(165, 26);
            this.labelControl9.TabIndex = 24;
            this.labelControl9.Text = "Шлюз приема отчетности в СФР/ФСС";
            // 
            // lbStatusShort
            // 
            this.lbStatusShort.Location = new System.Drawing.Point(82, 186);
            this.lbStatusShort.Name = "lbStatusShort";
            this.lbStatusShort.Size = new System.Drawing.Size(77, 13);
            this.lbStatusShort.TabIndex = 23;
            this.lbStatusShort.Text = "lbStatusShort    ";
            // 
            // tedSendDate
            // 
            this.tedSendDate.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tedSendDate.Appearance.Options.UseForeColor = true;
            this.tedSendDate.Location = new System.Drawing.Point(82, 205);
            this.tedSendDate.Name = "tedSendDate";
            this.tedSendDate.Size = new System.Drawing.Size(282, 13);
            this.tedSendDate.TabIndex = 22;
            this.tedSendDate.Text = "Документ отправлен из Баланс-2Н 23.07.3023 12:13:14";
            this.tedSendDate.Visible = false;
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(506, 22);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(123, 25);
            this.btnChange.TabIndex = 1;
            this.btnChange.Text = "Изменить";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // tedSrvId
            // 
            this.tedSrvId.Location = new System.Drawing.Point(185, 25);
            this.tedSrvId.Name = "tedSrvId";
            this.tedSrvId.Properties.MaxLength = 50;
            this.tedSrvId.Size = new System.Drawing.Size(315, 20);
            this.tedSrvId.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(11, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(165, 42);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Идентификатор запроса, присвоенный в СФР/ФСС";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnReceiverCertViewRes);
            this.groupControl1.Controls.Add(this.btnSenderCertViewRes);
            this.groupControl1.Controls.Add(this.tedReceiverCertResult);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.tedSenderCertResult);
            this.groupControl1.Controls.Add(this.btnChooseSenderCertResult);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.btnChooseReceiverCertResult);
            this.groupControl1.Location = new System.Drawing.Point(8, 241);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(644, 137);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Сертификаты отправителя и получателя";
            // 
            // btnReceiverCertViewRes
            // 
            this.btnReceiverCertViewRes.Enabled = false;
            this.btnReceiverCertViewRes.Location = new System.Drawing.Point(505, 102);
            this.btnReceiverCertViewRes.Name = "btnReceiverCertViewRes";
            this.btnReceiverCertViewRes.Size = new System.Drawing.Size(75, 23);
            this.btnReceiverCertViewRes.TabIndex = 4;
            this.btnReceiverCertViewRes.Text = "Просмотр";
            this.btnReceiverCertViewRes.Click += new System.EventHandler(this.btnReceiverCertViewRes_Click);
            // 
            // btnSenderCertViewRes
            // 
            this.btnSenderCertViewRes.Enabled = false;
            this.btnSenderCertViewRes.Location = new System.Drawing.Point(505, 46);
            this.btnSenderCertViewRes.Name = "btnSenderCertViewRes";
            this.btnSenderCertViewRes.Size = new System.Drawing.Size(75, 23);
            this.btnSenderCertViewRes.TabIndex = 1;
            this.btnSenderCertViewRes.Text = "Просмотр";
            this.btnSenderCertViewRes.Click += new System.EventHandler(this.btnSenderCertViewRes_Click);
            // 
            // tedReceiverCertResult
            // 
            this.tedReceiverCertResult.Location = new System.Drawing.Point(9, 103);
            this.tedReceiverCertResult.Name = "tedReceiverCertResult";
            this.tedReceiverCertResult.Properties.ReadOnly = true;
            this.tedReceiverCertResult.Size = new System.Drawing.Size(454, 20);
            this.tedReceiverCertResult.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(7, 28);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(377, 13);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "Сертификат отправителя: сертификат лица, подписывающего документ";
            // 
            // tedSenderCertResult
            // 
            this.tedSenderCertResult.Location = new System.Drawing.Point(9, 49);
            this.tedSenderCertResult.Name = "tedSenderCertResult";
            this.tedSenderCertResult.Properties.ReadOnly = true;
            this.tedSenderCertResult.Size = new System.Drawing.Size(454, 20);
            this.tedSenderCertResult.TabIndex = 0;
            // 
            // btnChooseSenderCertResult
            // 
            this.btnChooseSenderCertResult.Location = new System.Drawing.Point(469, 46);
            this.btnChooseSenderCertResult.Name = "btnChooseSenderCertResult";
            this.btnChooseSenderCertResult.Size = new System.Drawing.Size(30, 23);
            this.btnChooseSenderCertResult.TabIndex = 1;
            this.btnChooseSenderCertResult.Text = "...";
            this.btnChooseSenderCertResult.Click += new System.EventHandler(this.btnChooseSenderCertResult_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(7, 85);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(452, 13);
            this.labelControl5.TabIndex = 13;
            this.labelControl5.Text = "Сертификат получателя: сертификат уполномоченного лица СФР/ФСС для шифрования";
            // 
            // btnChooseReceiverCertResult
            // 
            this.btnChooseReceiverCertResult.Location = new System.Drawing.Point(469, 102);
            this.btnChooseReceiverCertResult.Name = "btnChooseReceiverCertResult";
            this.btnChooseReceiverCertResult.Size = new System.Drawing.Size(30, 23);
            this.btnChooseReceiverCertResult.TabIndex = 3;
            this.btnChooseReceiverCertResult.Text = "...";
            this.btnChooseReceiverCertResult.Click += new System.EventHandler(this.btnChooseReceiverCertResult_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Location = new System.Drawing.Point(8, 384);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(504, 20);
            this.labelControl6.TabIndex = 24;
            this.labelControl6.Text = "Для проверки текущего состояния документооборота нажмите кнопку \"Обновить\"";
            // 
            // tabLog
            // 
            this.tabLog.Caption = "Протокол";
            this.tabLog.Controls.Add(this.logBox);
            this.tabLog.Name = "tabLog";
            this.tabLog.Size = new System.Drawing.Size(657, 448);
            // 
            // logBox
            // 
            this.logBox.BackColor = System.Drawing.SystemColors.Window;
            this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.logBox.Location = new System.Drawing.Point(0, 0);
            this.logBox.Name = "logBox";
            this.logBox.ReadOnly = true;
            this.logBox.Size = new System.Drawing.Size(657, 448);
            this.logBox.TabIndex = 0;
            this.logBox.Text = "";
            // 
            // tabContent
            // 
            this.tabContent.Caption = "ПОВЭД";
            this.tabContent.Controls.Add(this.btnSaveXmlAfterSign);
            this.tabContent.Controls.Add(this.meContent);
            this.tabContent.Name = "tabContent";
            this.tabContent.PageVisible = false;
            this.tabContent.Size = new System.Drawing.Size(657, 448);
            // 
            // btnSaveXmlAfterSign
            // 
            this.btnSaveXmlAfterSign.Location = new System.Drawing.Point(552, 410);
            this.btnSaveXmlAfterSign.Name = "btnSaveXmlAfterSign";
            this.btnSaveXmlAfterSign.Size = new System.Drawing.Size(100, 25);
            this.btnSaveXmlAfterSign.TabIndex = 2;
            this.btnSaveXmlAfterSign.Text = "Сохранить";
            this.btnSaveXmlAfterSign.Click += new System.EventHandler(this.btnSaveXmlAfterSign_Click);
            // 
            // meContent
            // 
            this.meContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.meContent.Location = new System.Drawing.Point(0, 0);
            this.meContent.Name = "meContent";
            this.meContent.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.meContent.Properties.Appearance.Options.UseBackColor = true;
            this.meContent.Properties.ReadOnly = true;
            this.meContent.Size = new System.Drawing.Size(657, 400);
            this.meContent.TabIndex = 1;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(205, 506);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(262, 13);
            this.linkLabel1.TabIndex = 25;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Личный кабинет страхователя на сайте СФР/ФСС";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // OkvedConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(675, 541);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.tabPane);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OkvedConfirmForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отправка данных в СФР/ФСС";
            this.Load += new System.EventHandler(this.OkvedConfirmForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tedReceiverCert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSenderCert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane)).EndInit();
            this.tabPane.ResumeLayout(false);
            this.tabConfirm.ResumeLayout(false);
            this.tabConfirm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceValidateSchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFssGate.Properties)).EndInit();
            this.tabResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFssGateResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSrvId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tedReceiverCertResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSenderCertResult.Properties)).EndInit();
            this.tabLog.ResumeLayout(false);
            this.tabContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.meContent.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lbHeader;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnChooseReceiverCert;
        private DevExpress.XtraEditors.SimpleButton btnChooseSenderCert;
        private DevExpress.XtraEditors.TextEdit tedReceiverCert;
        private DevExpress.XtraEditors.TextEdit tedSenderCert;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraBars.Navigation.TabPane tabPane;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabConfirm;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabResult;
        private DevExpress.XtraEditors.SimpleButton btnChooseReceiverCertResult;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnChooseSenderCertResult;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit tedReceiverCertResult;
        private DevExpress.XtraEditors.TextEdit tedSenderCertResult;
        private DevExpress.XtraEditors.TextEdit tedSrvId;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl tedSendDate;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabLog;
        private System.Windows.Forms.RichTextBox logBox;
        private DevExpress.XtraEditors.SimpleButton btnChange;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.ImageList ilButton;
        private DevExpress.XtraEditors.LabelControl lbGateName;
        private DevExpress.XtraEditors.ComboBoxEdit cbFssGate;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl lbStatusShort;
        private DevExpress.XtraEditors.LabelControl lbGateNameResult;
        private DevExpress.XtraEditors.ComboBoxEdit cbFssGateResult;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabContent;
        private DevExpress.XtraEditors.MemoEdit meContent;
        private DevExpress.XtraEditors.LabelControl tedStatusLong;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CheckEdit ceValidateSchema;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.SimpleButton btnDownloadFssCert;
        private DevExpress.XtraEditors.SimpleButton btnReceiverCertView;
        private DevExpress.XtraEditors.SimpleButton btnSenderCertView;
        private DevExpress.XtraEditors.SimpleButton btnReceiverCertViewRes;
        private DevExpress.XtraEditors.SimpleButton btnSenderCertViewRes;
        private System.Windows.Forms.FolderBrowserDialog dlgOpenFolder;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraEditors.SimpleButton btnSaveResponse;
        private DevExpress.XtraEditors.SimpleButton btnSaveXmlAfterSign;
        private DevExpress.XtraEditors.LabelControl lbTaxPayerName;
    }
}
