/*
 * Modal dialog that collects an ELN number, a SNILS, a sender certificate and a receiver
 * certificate, and hands the ELN number and SNILS back to its caller. On load it restores both
 * certificates from serials kept in LocalSettings through B2NCertificateHelper; the "..." buttons
 * pick new ones. OK runs all four checks and shows the first failing field's message by tab order.
 * Only when every check passes does it save both serials back to LocalSettings and close with
 * DialogResult.OK. The ELN and SNILS checks also run as focus leaves those boxes.
 */
namespace DrasaVex.Client.ExternalComm.Eln
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Desktop.Module.Interface.LocalSettings;
    using Helpers;

    public partial class GetPrivateLnForm : XtraForm
    {
        public GetPrivateLnForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Serial of the chosen sender certificate; the text box shows only the name, so this is
        /// what ValidateSenderCert and SaveSettings use.
        /// </summary>
        public string SenderCertSerialNumber { get; private set; }
        public string ReceiverCertSerialNumber { get; private set; }

        public string Snils
        {
            // Reads EditValue directly, so it is meant to be read after the dialog closed with OK,
            // when ValidateSnils has required a non-blank value matching the mask.
            get { return tedSnils.EditValue.ToString(); }
        }

        public string ElnNumber
        {
            get { return tedLnNumber.EditValue.ToString(); }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Errors are cleared first so a field fixed since the last attempt no longer counts.
            dxErrorProvider.ClearErrors();
            ValidateElNumber();
            ValidateSnils();
            ValidateSenderCert();
            ValidateReceiverCert();
            if (dxErrorProvider.HasErrors)
            {
                // Ordering by TabIndex picks which message to show: ELN number is 0, SNILS 1,
                // receiver cert 13, sender cert 14. So with both certificates missing, the
                // receiver message appears even though the sender is checked first.
                var errList = dxErrorProvider.GetControlsWithError().OrderBy(c => c.TabIndex);
                var err = dxErrorProvider.GetError(errList.First());
                XtraMessageBox.Show(err, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Settings are saved only after every check passed, so both stored serials are
            // non-blank.
            SaveSettings();
            DialogResult = DialogResult.OK;
        }

        private void ValidateReceiverCert()
        {
            if (string.IsNullOrWhiteSpace(ReceiverCertSerialNumber))
            {
                const string warnMess = "Не указан сертификат получателя: сертификат уполномоченного лица ФСС для шифрования.";
                dxErrorProvider.SetError(tedReceiverCert, warnMess);
                return;
            }
            dxErrorProvider.SetError(tedReceiverCert, null);
        }

        private void SaveSettings()
        {
            LocalSettings.Instance.ElnInsurerCertSerial = SenderCertSerialNumber;
            LocalSettings.Instance.ElnReceiverCertSerial = ReceiverCertSerialNumber;
        }

        private void ValidateSenderCert()
        {
            if (string.IsNullOrWhiteSpace(SenderCertSerialNumber))
            {
                const string warnMess = "Не указан сертификат отправителя: сертификат лица, подписывающего документ.";
                dxErrorProvider.SetError(tedSenderCert, warnMess);
                return;
            }
            dxErrorProvider.SetError(tedSenderCert, null);
        }

        private void ValidateElNumber()
        {
            // Blank text and a mask mismatch get separate messages; the mask requires exactly 12
            // digits.
            if (string.IsNullOrWhiteSpace(tedLnNumber.Text))
            {
                dxErrorProvider.SetError(tedLnNumber, "Укажите номер ЭЛН");
                return;
            }
            if (!tedLnNumber.MaskBox.IsMatch)
            {
                dxErrorProvider.SetError(tedLnNumber, "Неверный формат номера ЭЛН");
                return;
            }
            dxErrorProvider.SetError(tedLnNumber, null);
        }

        private void ValidateSnils()
        {
            if (string.IsNullOrWhiteSpace(tedSnils.Text))
            {
                dxErrorProvider.SetError(tedSnils, "Укажите СНИЛС");
                return;
            }
            // The SNILS mask is three groups of three digits joined by hyphens, then a space and
            // two digits, which is why MaxLength is 14.
            if (!tedSnils.MaskBox.IsMatch)
            {
                dxErrorProvider.SetError(tedSnils, "Неверный формат СНИЛС");
                return;
            }
            dxErrorProvider.SetError(tedSnils, null);
        }

        /// <summary>
        /// Runs as focus leaves the box and never sets e.Cancel; with AutoValidate
        /// EnableAllowFocusChange the user can move on while the error icon stays.
        /// </summary>
        private void tedLnNumber_Validating(object sender, CancelEventArgs e)
        {
            ValidateElNumber();
        }

        private void tedSnils_Validating(object sender, CancelEventArgs e)
        {
            ValidateSnils();
        }

        /// <summary>
        /// Closing comes from the button's DialogResult Cancel set in InitializeComponent;
        /// CausesValidation false lets it close without running the field checks.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        private void GetPrivateLnForm_Load(object sender, EventArgs e)
        {
            var certificateName = string.Empty;
            var serial = string.Empty;
            var certSender = LocalSettings.Instance.ElnInsurerCertSerial;
            if (!string.IsNullOrWhiteSpace(certSender))
            {
                // Looks up the certificate by the saved serial; if nothing was saved, the name and
                // serial stay empty and ValidateSenderCert will flag the field.
                B2NCertificateHelper.GetCertificate(out certificateName, out serial, true, false, certSender);
            }
            tedSenderCert.Text = certificateName;
            SenderCertSerialNumber = serial;

            certificateName = string.Empty;
            serial = string.Empty;
            var certRecver = LocalSettings.Instance.ElnReceiverCertSerial;
            if (!string.IsNullOrWhiteSpace(certRecver))
            {
                B2NCertificateHelper.GetCertificate(out certificateName, out serial, false, false, certRecver);
            }
            tedReceiverCert.Text = certificateName;
            ReceiverCertSerialNumber = serial;
        }

        private void btnChooseReceiverCert_Click(object sender, EventArgs e)
        {
            string cert;
            string serial;
            // Same helper as in Load but with the second flag true and no serial; whatever serial
            // comes back replaces the old one, and the check runs at once so the error icon
            // updates.
            B2NCertificateHelper.GetCertificate(out cert, out serial, false, true, "");
            tedReceiverCert.Text = cert;
            ReceiverCertSerialNumber = serial;
            ValidateReceiverCert();
        }

        private void btnChooseSenderCert_Click(object sender, EventArgs e)
        {
            string cert;
            string serial;
            B2NCertificateHelper.GetCertificate(out cert, out serial, true, true, "");
            tedSenderCert.Text = cert;
            SenderCertSerialNumber = serial;
            ValidateSenderCert();
        }
    }

    partial class GetPrivateLnForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.tedSnils = new DevExpress.XtraEditors.TextEdit();
            this.labelControl48 = new DevExpress.XtraEditors.LabelControl();
            this.tedLnNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.btnChooseReceiverCert = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnChooseSenderCert = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tedReceiverCert = new DevExpress.XtraEditors.TextEdit();
            this.tedSenderCert = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSnils.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLnNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedReceiverCert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSenderCert.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tedSnils
            // 
            this.tedSnils.Location = new System.Drawing.Point(72, 38);
            this.tedSnils.Name = "tedSnils";
            this.tedSnils.Properties.Mask.EditMask = "\\d{3}-\\d{3}-\\d{3} \\d{2}";
            this.tedSnils.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedSnils.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tedSnils.Properties.MaxLength = 14;
            this.tedSnils.Size = new System.Drawing.Size(182, 20);
            this.tedSnils.TabIndex = 1;
            this.tedSnils.Validating += new System.ComponentModel.CancelEventHandler(this.tedSnils_Validating);
            // 
            // labelControl48
            // 
            this.labelControl48.Location = new System.Drawing.Point(30, 41);
            this.labelControl48.Name = "labelControl48";
            this.labelControl48.Size = new System.Drawing.Size(35, 13);
            this.labelControl48.TabIndex = 8;
            this.labelControl48.Text = "СНИЛС";
            // 
            // tedLnNumber
            // 
            this.tedLnNumber.Location = new System.Drawing.Point(72, 12);
            this.tedLnNumber.Name = "tedLnNumber";
            this.tedLnNumber.Properties.Mask.EditMask = "\\d{12}";
            this.tedLnNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tedLnNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tedLnNumber.Properties.MaxLength = 12;
            this.tedLnNumber.Size = new System.Drawing.Size(182, 20);
            this.tedLnNumber.TabIndex = 0;
            this.tedLnNumber.Validating += new System.ComponentModel.CancelEventHandler(this.tedLnNumber_Validating);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "Номер ЭЛН";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(241, 183);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(150, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Получить данные ЭЛН";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnClose
            // 
            this.btnClose.CausesValidation = false;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(397, 183);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(105, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Закрыть";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // btnChooseReceiverCert
            // 
            this.btnChooseReceiverCert.Location = new System.Drawing.Point(470, 141);
            this.btnChooseReceiverCert.Name = "btnChooseReceiverCert";
            this.btnChooseReceiverCert.Size = new System.Drawing.Size(30, 21);
            this.btnChooseReceiverCert.TabIndex = 15;
            this.btnChooseReceiverCert.Text = "...";
            this.btnChooseReceiverCert.Click += new System.EventHandler(this.btnChooseReceiverCert_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 67);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(377, 13);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "Сертификат отправителя: сертификат лица, подписывающего документ";
            // 
            // btnChooseSenderCert
            // 
            this.btnChooseSenderCert.Location = new System.Drawing.Point(470, 87);
            this.btnChooseSenderCert.Name = "btnChooseSenderCert";
            this.btnChooseSenderCert.Size = new System.Drawing.Size(30, 21);
            this.btnChooseSenderCert.TabIndex = 16;
            this.btnChooseSenderCert.Text = "...";
            this.btnChooseSenderCert.Click += new System.EventHandler(this.btnChooseSenderCert_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(8, 124);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(427, 13);
            this.labelControl4.TabIndex = 11;
            this.labelControl4.Text = "Сертификат получателя: сертификат уполномоченного лица ФСС для шифрования";
            // 
            // tedReceiverCert
            // 
            this.tedReceiverCert.Location = new System.Drawing.Point(10, 142);
            this.tedReceiverCert.Name = "tedReceiverCert";
            this.tedReceiverCert.Properties.ReadOnly = true;
            this.tedReceiverCert.Size = new System.Drawing.Size(454, 20);
            this.tedReceiverCert.TabIndex = 13;
            // 
            // tedSenderCert
            // 
            this.tedSenderCert.Location = new System.Drawing.Point(10, 88);
            this.tedSenderCert.Name = "tedSenderCert";
            this.tedSenderCert.Properties.ReadOnly = true;
            this.tedSenderCert.Size = new System.Drawing.Size(454, 20);
            this.tedSenderCert.TabIndex = 14;
            // 
            // GetPrivateLnForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(508, 216);
            this.Controls.Add(this.btnChooseReceiverCert);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.btnChooseSenderCert);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.tedReceiverCert);
            this.Controls.Add(this.tedSenderCert);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tedLnNumber);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.tedSnils);
            this.Controls.Add(this.labelControl48);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetPrivateLnForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Получение ЭЛН";
            this.Load += new System.EventHandler(this.GetPrivateLnForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tedSnils.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLnNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedReceiverCert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedSenderCert.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TextEdit tedSnils;
        private LabelControl labelControl48;
        private TextEdit tedLnNumber;
        private LabelControl labelControl1;
        private SimpleButton btnOk;
        private SimpleButton btnClose;
        /// <summary>
        /// Holds the per-control errors that btnOk_Click reads back to decide whether to close.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private SimpleButton btnChooseReceiverCert;
        private LabelControl labelControl3;
        private SimpleButton btnChooseSenderCert;
        private LabelControl labelControl4;
        private TextEdit tedReceiverCert;
        private TextEdit tedSenderCert;
    }
}
