/*
 * A modal form that signs and encrypts a report document, then uploads it to the FSS gateway; in
 * debug mode it can instead save the encrypted packet to disk. Execute loads the saved certificate
 * serials and flags, fills the sender from the personal store and the receiver from the
 * AddressBook store, and offers to install certificates when the serial_best one is missing. It
 * then shows the form and returns whether a send completed. The serial-number fields,
 * MainFileContent and native_filename are the shared state: set_cert and download_certs fill the
 * serials, Fss_Make_Packet fills the file content and name, and the send and save handlers read
 * all of them afterwards. Every packet-building step signals failure by returning an empty string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Csla;
using System.Xml.Linq;
using DrasaVex.Domain.Enums;
using static System.Convert;
using static System.Environment;
using System.Drawing.Design;
using System.Xml;
using Unity;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using CommonServiceLocator;
using DrasaVex.CoreLib;


namespace DrasaVex.Client.Desktop
{
    public partial class Fss_Send : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Serial number searched for in the AddressBook store: Execute and download_certs check
        /// for it, and set_cert tries it before any saved receiver serial.
        /// </summary>
        private const string serial_best = "18ceb58abd87ae47ffdfc78620824d7b7b3c9f9f";
        /// <summary>
        /// Taken from the service locator when the form is created; set_cert resolves the
        /// IX509Cert2UI certificate picker from it.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        /// Report slot passed to Execute and assigned before ShowDialog, so every button handler
        /// sees it set; check_form_data and send_button_Click read its TaxPayerId and DocumentId.
        /// </summary>
        private DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo Doc_Slot;

        /// <summary>
        /// Certificate and gateway addresses come from OuterHosts; gate_type_combo index 0 selects
        /// the real gateway and any other index selects the test gateway.
        /// </summary>
        private string FssCertAdr = OuterHosts.CertAddress;
        private string FssRootCertAdr = OuterHosts.RootCertAddress;
        private string FssRealServerAddr = OuterHosts.Real;
        private string FssTestServerAddr = OuterHosts.Test;
        /// <summary>
        /// An empty serial means no certificate has been resolved on that side; check_form_data
        /// refuses to build a packet while either one is empty.
        /// </summary>
        private string sender_cert_serial_number = "";
        private string receiver_cert_serial_number = "";
        /// <summary>
        /// Filled by B2Utils.getMainFileContent inside Fss_Make_Packet; its name without extension
        /// plus ".ef4" names both the saved packet and the uploaded file.
        /// </summary>
        private string native_filename = "";
        private byte[] MainFileContent;
        /// <summary>
        /// Returned by Execute after the dialog closes; only a completed send sets it to true.
        /// </summary>
        private bool send_result = false;
        /// <summary>
        /// True once the signing-date question has been shown, loaded from Current_SignDate_Q, so
        /// send_button_Click asks it at most once across sessions.
        /// </summary>
        private bool current_signdate_asked = false;

        public Fss_Send()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resolves one certificate and shows it in the sender edit (my true, personal store) or
        /// the receiver edit (my false, AddressBook store), storing its serial. The candidates
        /// start as the whole store, become the picker's result when choose is true, and become a
        /// serial search when serial is non-empty; the first remaining item wins. With neither
        /// option, the first certificate in the store is taken. An empty result or any exception
        /// leaves both the edit and the serial unchanged.
        /// </summary>
        private void set_cert(bool my, bool choose = false, string serial = "")
        {
            try
            {
                X509Store store = new X509Store(my ? StoreName.My : StoreName.AddressBook);
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection signingCertificates = store.Certificates;
                if (choose)
                {
                    IX509Cert2UI x509SelectUI = _container.Resolve<IX509Cert2UI>();
                    signingCertificates = x509SelectUI.SelectFromCollection(store.Certificates, "Выберите сертификат отправителя", string.Empty, X509SelectionFlag.SingleSelection, null);
                }
                string sender_info = "";
                if (serial != "")
                {
                    if (my)
                    {
                        signingCertificates = store.Certificates.Find(X509FindType.FindBySerialNumber, serial, false);
                    }
                    else
                    {
                        // serial_best is searched first, so whenever it is installed it replaces
                        // whatever receiver serial was saved; the passed serial is only a
                        // fallback.
                        signingCertificates = store.Certificates.Find(X509FindType.FindBySerialNumber, serial_best, false);
                        if (signingCertificates.Count == 0)
                        {
                            signingCertificates = store.Certificates.Find(X509FindType.FindBySerialNumber, serial, false);
                        }
                    }
                }
                if (signingCertificates.Count > 0)
                {
                    // The display text is the simple name, then " до ", then the expiry date and
                    // time; download_certs builds the same format.
                    sender_info = signingCertificates[0].GetNameInfo(X509NameType.SimpleName, false) + " до " + signingCertificates[0].NotAfter.ToShortDateString() + " " + signingCertificates[0].NotAfter.ToLongTimeString();
                    if (my)
                    {
                        sender_cert_edit.Text = sender_info;
                        sender_cert_serial_number = signingCertificates[0].GetSerialNumberString();
                    }
                    else
                    {
                        receiver_cert_edit.Text = sender_info;
                        receiver_cert_serial_number = signingCertificates[0].GetSerialNumberString();
                    }
                    store.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prepares the form for one document and shows it modally over the open form named
        /// MainForm. send_result and current_signdate_asked are reset first, so a call that closes
        /// without sending returns false.
        /// </summary>
        public bool Execute(DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo Doc_Slot_)
        {
            send_result = false;
            Doc_Slot = Doc_Slot_;
            // After Clear, setting SelectedIndex to 0 selects the production entry, and
            // gate_type_combo_SelectedIndexChanged then shows the real gateway address; the test
            // entry is added only in debug mode.
            gate_type_combo.Properties.Items.Clear();
            gate_type_combo.Properties.Items.Add("Рабочий режим");
            if (DrasaVex.Core.B2LocalContext.IsDebug)
            {
                gate_type_combo.Properties.Items.Add("Тестовый режим");
            }
            gate_type_combo.SelectedIndex = 0;
            string Fss_Sender_Cert_setting = "";
            string Fss_Receiver_Cert_setting = "";
            Fss_Sender_Cert_setting = LocalSettings.GetValue("Fss_Sender_Cert");
            Fss_Receiver_Cert_setting = LocalSettings.GetValue("Fss_Receiver_Cert");
            // A saved serial is searched for exactly; without one, set_cert falls back to the
            // first certificate in the store.
            if (Fss_Sender_Cert_setting != null && Fss_Sender_Cert_setting != "")
            {
                set_cert(true, false, Fss_Sender_Cert_setting);
            }
            else
            {
                set_cert(true, false);
            }
            if (Fss_Receiver_Cert_setting != null && Fss_Receiver_Cert_setting != "")
            {
                set_cert(false, false, Fss_Receiver_Cert_setting);
            }
            else
            {
                set_cert(false, false);
            }
            current_signdate_asked = false;
            string Current_SignDate_Q = LocalSettings.GetValue("Current_SignDate_Q");
            // Only the value "1" marks the question as already asked; any other value leaves the
            // flag false.
            if (Current_SignDate_Q != null && Current_SignDate_Q != "")
            {
                if (Current_SignDate_Q == "1")
                {
                    current_signdate_asked = true;
                }
            }
            string Current_SignDate = LocalSettings.GetValue("FNS_Current_SignDate");
            // For example, "1" checks the box, "0" or any other non-empty value clears it, and a
            // missing value keeps the checkbox's current state.
            if (Current_SignDate != null && Current_SignDate != "")
            {
                if (Current_SignDate == "1")
                {
                    currentSignDate_check.Checked = true;
                }
                else
                {
                    currentSignDate_check.Checked = false;
                }
            }
            // The store is opened here only to test for serial_best; if it is absent, the user may
            // download and install certificates before the form appears.
            X509Store store = new X509Store("AddressBook");
            store.Open(OpenFlags.ReadWrite);
            X509Certificate2Collection fss_certs = store.Certificates;
            fss_certs = store.Certificates.Find(X509FindType.FindBySerialNumber, serial_best, false);
            if (fss_certs.Count == 0)
            {
                if (MessageBox.Show("У Вас отсутствует действующий сертификат, рекомендованный ФСС. Вы хотите скачать и установить его сейчас?", "Установить сертификат", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    download_certs();
                }
            }
            store.Close();
            // The save-to-file button is offered only in debug mode.
            if (DrasaVex.Core.B2LocalContext.IsDebug)
            {
                sign_cypher_button.Visible = true;
            }
            else
            {
                sign_cypher_button.Visible = false;
            }
            // ShowDialog blocks until the form closes, so send_result reflects what the handlers
            // did during this call.
            this.ShowDialog(System.Windows.Forms.Application.OpenForms["MainForm"]);
            return send_result;
        }

        private void exit_button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Index 0 is the production gateway and any other index is the test gateway;
        /// send_button_Click applies the same rule when it chooses Server_Addr.
        /// </summary>
        private void gate_type_combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (gate_type_combo.SelectedIndex == 0)
            {
                gate_type_label.Text = "Адрес шлюза ФСС: " + FssRealServerAddr;
                gate_type_label.ForeColor = Color.Green;
            }
            else
            {
                gate_type_label.Text = "Адрес шлюза ФСС: " + FssTestServerAddr;
                gate_type_label.ForeColor = Color.Orange;
            }
        }

        private void choose_sender_cert_button_Click(object sender, EventArgs e)
        {
            set_cert(true, true);
        }

        private void choose_receiver_cert_button_Click(object sender, EventArgs e)
        {
            set_cert(false, true);
        }

        /// <summary>
        /// Downloads the gateway certificate and adds it to the AddressBook store. If serial_best
        /// is then found, it becomes the receiver certificate and the settings are saved. A failure
        /// to download, import, open the store or add the certificate stops with a message. The
        /// root certificate is then added to the Root store; every failure on that path is silent,
        /// and the success message appears whether or not the root step worked.
        /// </summary>
        private void download_certs()
        {
            byte[] Cert = B2Utils.DownloadFile(FssCertAdr);
            if (Cert == null)
            {
                MessageBox.Show("Не удалось скачать сертификаты с сайта ФСС. Проверьте подключение к Интернету.", "Скачать и установить сертификаты ФСС");
                return;
            }
            X509Certificate2 xCert = new X509Certificate2();
            try
            {
                xCert.Import(Cert);
            }
            catch
            {
                MessageBox.Show("Ошибка импорта сертификата ФСС.", "Ошибка");
                return;
            }
            X509Store addressBook_st = new X509Store("AddressBook");
            try
            {
                addressBook_st.Open(OpenFlags.ReadWrite);
            }
            catch
            {
                MessageBox.Show("Ошибка при попытке открыть хранилище сертификатов <Другие пользователи> на запись для установки новых сертификатов.", "Ошибка");
                return;
            }
            try
            {
                addressBook_st.Add(xCert);
            }
            catch
            {
                MessageBox.Show("Ошибка при попытке добавить сертификат в хранилище сертификатов <Другие пользователи>.", "Ошибка");
                return;
            }
            X509Certificate2Collection find_certs = addressBook_st.Certificates;
            find_certs = addressBook_st.Certificates.Find(X509FindType.FindBySerialNumber, serial_best, false);
            if (find_certs.Count > 0)
            {
                string sender_info = "";
                sender_info = find_certs[0].GetNameInfo(X509NameType.SimpleName, false) + " до " + find_certs[0].NotAfter.ToShortDateString() + " " + find_certs[0].NotAfter.ToLongTimeString();
                receiver_cert_edit.Text = sender_info;
                receiver_cert_serial_number = find_certs[0].GetSerialNumberString();
                // SaveSettings also writes the current sender serial and the sign-date flag, not
                // only the new receiver serial.
                SaveSettings();
            }
            addressBook_st.Close();

            FssRootCertAdr = OuterHosts.RootCertAddress;

            byte[] RootCert = B2Utils.DownloadFile(FssRootCertAdr);
            if (RootCert != null)
            {
                X509Certificate2 xRootCert = new X509Certificate2();
                bool root_imported = true;
                try
                {
                    xRootCert.Import(RootCert);
                }
                catch
                {
                    root_imported = false;
                }
                if (root_imported)
                {
                    X509Store rootCert_st = new X509Store("Root");
                    bool root_opened = true;
                    try
                    {
                        rootCert_st.Open(OpenFlags.ReadWrite);
                    }
                    catch
                    {
                        root_opened = false;
                    }
                    if (root_opened)
                    {
                        try
                        {
                            rootCert_st.Add(xRootCert);
                        }
                        catch
                        {
                            // на части системы выдает ошибку "Cannot find the requested object", несмотря на то, что сертификат устанавливается, поэтому это надо проигнорировать
                        }
                        rootCert_st.Close();
                    }
                }
            }
            MessageBox.Show("Сертификаты успешно установлены.", "Установка сертификатов");
        }

        private void download_certs_button_Click(object sender, EventArgs e)
        {
            download_certs();
        }

        /// <summary>
        /// Validates in this order: both display texts, both serials, then that the sender serial
        /// is present in the personal store; the first failure shows a message and returns false.
        /// It then compares three subject attributes of that certificate with the taxpayer INN
        /// fetched through DataPortal. If none of them matches, the user may still continue with OK
        /// or stop with Cancel.
        /// </summary>
        private bool check_form_data()
        {
            if (sender_cert_edit.Text == "")
            {
                MessageBox.Show("Не указан сертификат отправителя", "Подписание и шифрование");
                return false;
            }
            if (receiver_cert_edit.Text == "")
            {
                MessageBox.Show("Не указан сертификат получателя", "Подписание и шифрование");
                return false;
            }
            if (sender_cert_serial_number == "")
            {
                MessageBox.Show("Не удалось получить данные сертификата отправителя", "Подписание и шифрование");
                return false;
            }
            if (receiver_cert_serial_number == "")
            {
                MessageBox.Show("Не удалось получить данные сертификата получателя", "Подписание и шифрование");
                return false;
            }

            // The personal store is reopened to get the full certificate object for the serial
            // chosen earlier, because its Subject is needed below.
            X509Store my_st = new X509Store("My");
            my_st.Open(OpenFlags.ReadWrite);
            X509Certificate2Collection my_certs = my_st.Certificates;
            my_certs = my_st.Certificates.Find(X509FindType.FindBySerialNumber, sender_cert_serial_number, false);

            if (my_certs.Count == 0)
            {
                MessageBox.Show("У Вас не выбран действующий личный сертификат");
                return false;
            }

            X509Certificate2 cert = my_certs[0];

            // проверим, соответствует ли ИНН в выбранном сертификате ИНН в карточке у налогоплательщика, выдадим предупреждение, если нет
            DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo curTaxPayer = DataPortal.Fetch<DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo>(Doc_Slot.TaxPayerId);
            string curTaxPayerInn = curTaxPayer.Inn;
            string curCertSubject = cert.Subject;
            my_st.Close();

            string my_Subject = "";
            // Each attribute is read by OID through B2Utils.GetCertValueByOID; a value that begins
            // with "00" is cut with str.mid from position 3 before it is compared.
            my_Subject = B2Utils.GetCertValueByOID(curCertSubject, "1.2.643.3.131.1.1");
            if (my_Subject != "" && (str.left(my_Subject, 2) == "00"))
            {
                my_Subject = str.mid(my_Subject, 3, str.len(my_Subject));
            }

            string my_SubjectIP = "";
            my_SubjectIP = B2Utils.GetCertValueByOID(curCertSubject, "1.2.643.100.4");
            if (my_SubjectIP != "" && (str.left(my_SubjectIP, 2) == "00"))
            {
                my_SubjectIP = str.mid(my_SubjectIP, 3, str.len(my_SubjectIP));
            }

            string my_Email = "";
            // For this attribute, the value is cut at the first "-" located by str.instr, and only
            // the leading part is compared.
            my_Email = B2Utils.GetCertValueByOID(curCertSubject, "1.2.840.113549.1.9.2");
            if (my_Email != "" && (str.instr(my_Email, "-") > 0))
            {
                my_Email = str.mid(my_Email, 1, (str.instr(my_Email, "-") - 1));
            }

            // A match in any one of the three values is enough to pass without a prompt.
            if (my_Subject != curTaxPayerInn && my_SubjectIP != curTaxPayerInn && my_Email != curTaxPayerInn)
            {
                if (MessageBox.Show("ИНН в личном сертификате не соответствует ИНН налогоплательщика. Вы уверены, что хотите подписать документ выбранным сертификатом электронной подписи?", "Баланс-2W", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Persists both serials and the sign-date flag as "1" or "0"; Execute reads the same keys
        /// the next time the form opens.
        /// </summary>
        private void SaveSettings()
        {
            LocalSettings.SetValue("Fss_Sender_Cert", sender_cert_serial_number);
            LocalSettings.SetValue("Fss_Receiver_Cert", receiver_cert_serial_number);
            LocalSettings.SetValue("FNS_Current_SignDate", currentSignDate_check.Checked ? "1" : "0");
        }

        /// <summary>
        /// Signs MainFileContent with the sender certificate, decodes the Base64 signature, and
        /// passes those bytes with both serials to cades_cypher, whose Base64 result is returned.
        /// An empty signature stops the process early, and an empty string means failure to every
        /// caller.
        /// </summary>
        private string Sign_And_Encrypt()
        {
            string Sign_str_B64 = B2Utils.cades_sign(MainFileContent, false, sender_cert_serial_number);
            if (Sign_str_B64 == "")
            {
                return "";
            }
            return B2Utils.cades_cypher(Convert.FromBase64String(Sign_str_B64), sender_cert_serial_number, receiver_cert_serial_number);
        }

        /// <summary>
        /// Builds the packet in a fixed order: form validation, a check for the signing component,
        /// saving settings, loading the document into MainFileContent and native_filename, then
        /// signing and encryption. Settings are saved before the file is loaded, so the chosen
        /// certificates persist even if a later step fails.
        /// </summary>
        private string Fss_Make_Packet()
        {
            if (!check_form_data())
            {
                return "";
            }
            if (!B2Utils.cades_present())
            {
                // When the signing component is missing, the user may open its download page;
                // either way, no packet is built.
                if (MessageBox.Show("Не установлен КриптоПро или модуль CADESCOM для интеграции с ним. " +
                    "Если КриптоПро уже установлен, Вам необходимо скачать модуль CADESCOM актуальной версии (Вам нужен файл " + (Environment.Is64BitOperatingSystem ? "cadescom-x64.msi" : "cadescom-win32.msi") + ") и выполнить его установку. " +
                    "Перед установкой модуля, рекомендуется закрыть программу Баланс-2Н. Открыть сайт для скачивания модуля CADESCOM?",
                    "Подписание и шифрование", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    System.Diagnostics.Process.Start("http://www.cryptopro.ru/downloads");
                }
                else
                {
                    MessageBox.Show("Операция не может быть выполнена без Крипто и модуля CADESCOM.", "Подписание и шифрование");
                }
                return "";
            }
            SaveSettings();
            string Error = "";
            if (!B2Utils.getMainFileContent(Doc_Slot, ref MainFileContent, ref native_filename, ref Error))
            {
                return "";
            }
            return Sign_And_Encrypt();
        }

        /// <summary>
        /// Debug-only path that writes the decoded packet to disk instead of sending it; for a
        /// native file named report.xml, the suggested name is report.ef4.
        /// </summary>
        private void sign_cypher_button_Click(object sender, EventArgs e)
        {
            string encrypted_signed = "";
            encrypted_signed = Fss_Make_Packet();
            if (encrypted_signed == "")
            {
                return;
            }
            Save_Dialog1.FileName = Path.GetFileNameWithoutExtension(native_filename) + ".ef4";
            DialogResult dlgRes = Save_Dialog1.ShowDialog();
            if (dlgRes == DialogResult.OK)
            {
                File.WriteAllBytes(Save_Dialog1.FileName, Convert.FromBase64String(encrypted_signed));
                MessageBox.Show("Файл подписан и зашифрован.", "Подписание и шифрование");
            }

        }

        /// <summary>
        /// Runs every check and confirmation before any network call: the registration number, the
        /// one-time signing-date question, and confirmation for the production gateway; answering
        /// No returns without sending. After a successful post, it stores the unencrypted file,
        /// records the exchange and marks the document as sent.
        /// </summary>
        private void send_button_Click(object sender, EventArgs e)
        {
            var legalPerson = DrasaVex.Domain.LegalPerson.Info.LegalPersonInfo.GetByTaxPayerId(Doc_Slot.TaxPayerId.Value);
            // An empty registration number only warns; answering Yes continues with the send.
            if (legalPerson.FssRegNumber.Length == 0)
            {
                if (MessageBox.Show("Поле \"Регистрационный номер в ФСС\" в свойствах данного налогоплательщика НЕ ЗАПОЛНЕНО!" + NewLine + NewLine + "Данное поле используется при формировании файла отчета, поэтому, если продолжить, то выгруженный отчет, скорее всего, НЕ БУДЕТ принят в ФСС!" + NewLine + NewLine + "Отправить отчет?", "Внимание!", MessageBoxButtons.YesNo) == DialogResult.No) return;
            }
            // Length 0 was handled above, so this warns only for a non-empty value of the wrong
            // length; for example, 9 characters warns and 10 passes.
            if (!(legalPerson.FssRegNumber.Length == 10) && (legalPerson.FssRegNumber.Length != 0))
            {
                if (MessageBox.Show("\"Регистрационный номер в ФСС\" в свойствах данного налогоплательщика должен состоять из 10 цифр, а обнаруженное значение (\"" + legalPerson.FssRegNumber.ToString() + "\") состоит из " + legalPerson.FssRegNumber.Length + " символов!" + NewLine + NewLine + "Данное поле используется при формировании файла отчета, поэтому, если продолжить, то выгруженный отчет, возможно, не будет принят в ФСС." + NewLine + NewLine + "Отправить отчет?", "Внимание!", MessageBoxButtons.YesNo) == DialogResult.No) return;
            }

            string flf = NewLine;
            // The question is skipped when the box is already checked; once shown,
            // Current_SignDate_Q is stored as "1" whatever the answer, so it is not asked again.
            if (!currentSignDate_check.Checked && !current_signdate_asked)
            {
                if (MessageBox.Show("Внимание!" + flf + "Вы имеете возможность изменить дату подписания на дату подписания электронной подписью при отправке по каналам связи. Данное изменение будет далее распространено на все документы, отправляемые из программы. При желании изменить это нужно будет изменить соответствующий  признак на форме отправки." + flf + flf + "Изменить дату подписания?", "Вопрос", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    currentSignDate_check.Checked = true;
                }
                LocalSettings.SetValue("Current_SignDate_Q", "1");
            }

            if (gate_type_combo.SelectedIndex == 0)
            {
                if (MessageBox.Show("Сейчас отчет 4-ФСС будет отправлен на рабочий шлюз ФСС." + Environment.NewLine + "Отменить это действие будет невозможно." + Environment.NewLine + Environment.NewLine + "Отправить отчет?", "Отправка 4-ФСС", MessageBoxButtons.YesNo) == DialogResult.No) return;
            }
            // Current_Sign_Date runs before Fss_Make_Packet, so it happens before the document
            // content is loaded.
            if (currentSignDate_check.Checked)
            {
                B2Utils.Current_Sign_Date(Doc_Slot.DocumentId.ToString());
            }
            string Error = "";
            string SendWebResult = "";
            string ResultMessage = "";
            string Server_Addr = gate_type_combo.SelectedIndex == 0 ? FssRealServerAddr : FssTestServerAddr;
            string sendedParameter = Fss_Make_Packet();
            if (sendedParameter == "")
            {
                return;
            }
            // A SOAP 1.2 envelope with WS-Addressing Action and To headers; the Base64 packet goes
            // into data and the .ef4 name into fileName, and the Action matches the SOAP action
            // passed to PostWebService.
            string SW_Body =
                  @"<soap:Envelope xmlns:soap=""http://www.w3.org/2003/05/soap-envelope"" xmlns:tem=""http://tempuri.org/"">" +
                  @"<soap:Header xmlns:wsa=""http://www.w3.org/2005/08/addressing"">" +
                  @"<wsa:Action soap:mustUnderstand=""1"">http://tempuri.org/IExtService/SendFile</wsa:Action>" +
                  @"<wsa:To soap:mustUnderstand=""1"">http://" + Server_Addr + @"/F4ExtService/ExtService.svc</wsa:To>" +
                  @"</soap:Header>" +
                  @"<soap:Body>" +
                  @"<tem:SendFile>" +
                  @"<tem:data>" + sendedParameter + @"</tem:data>" +
                  @"<tem:fileName>" + Path.GetFileNameWithoutExtension(native_filename) + ".ef4</tem:fileName>" +
                  @"</tem:SendFile>" +
                  @"</soap:Body>" +
                  @"</soap:Envelope>";
            // A non-empty Error or a ResultMessage other than "OK" ends the send with a message;
            // only after both checks is the body parsed.
            string ResponseBody = WebService.PostWebService(true, Server_Addr, SW_Body, "http://tempuri.org/IExtService/SendFile", ref Error, ref SendWebResult, ref ResultMessage);
            if (Error != "")
            {
                MessageBox.Show("Произошла ошибка при отправке отчета: " + NewLine + Error, "Отправка 4-ФСС");
                return;
            }
            if (ResultMessage != "OK")
            {
                MessageBox.Show("Не удалось отправить отчет. Ответ сервера:" + ResultMessage, "Отправка 4-ФСС");
                return;
            }

            System.IO.StringReader str_r = new System.IO.StringReader(ResponseBody);
            XDocument s_responce_xml;

            try
            {
                // DTDs are rejected and no XmlResolver is set; a body that fails to parse is
                // reported as an unexpected format.
                s_responce_xml = XDocument.Load(XmlReader.Create(str_r, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
            }
            catch
            {
                MessageBox.Show("Ошибка при разборе ответа сервера: формат ответа отличается от ожидаемого.", "Отправка 4-ФСС");
                return;
            }

            XNamespace ns_r = "http://schemas.datacontract.org/2004/07/ExtServices";
            // The first ExtID element in the data-contract namespace is taken as the server's
            // document id; if there is none, the send aborts before anything is saved.
            var ExtDocID = from w in s_responce_xml.Descendants(ns_r + "ExtID") select w;
            if (ExtDocID.Count() == 0)
            {
                MessageBox.Show("Ошибка при разборе ответа сервера: идентификатор документооборота не найден.", "Отправка 4-ФСС");
                return;
            }

            // The same id keys the stored file and fills the doc_text_file_id column, which links
            // the exchange record to that file.
            Guid Send_File_Id = Guid.NewGuid();

            //Сохраняем отправленный документ
            var file = new DrasaVex.Domain.File.Edit.FileEdit();
            file.Id = Send_File_Id;
            // The stored data is MainFileContent as loaded, before signing and encryption, since
            // Sign_And_Encrypt does not change it.
            file.FileData = MainFileContent;
            file.FileName = Path.GetFileNameWithoutExtension(native_filename);
            if (Doc_Slot.DocumentId != null)
                file.DocId = Doc_Slot.DocumentId.Value;
            file.FileType = AttachedFileType.OutcomingFssPacket;
            file.Save();
            // Single quotes in the server id are doubled for the SQL literal; the row ties the
            // document, server id, local send time and gateway address to the stored file.
            DrasaVex.Domain.SQLCommand.DML.DMLCommand.Execute("insert into B2N_FSS_DOC_CIRCLES(id,doc_id,srv_file_id,send_date,server_address,doc_text_file_id) values (newid(),'" + file.DocId + "','" + ExtDocID.ElementAt<XElement>(0).Value.Replace("'", "''") + "','" + DateTime.Now + "','" + Server_Addr + "','" + Send_File_Id + "')");
            // Moves the document's FSS status from NotSent to Sent.
            DrasaVex.Domain.DocumentLight.Command.UpdateDocFssStatusCommand.Execute(Doc_Slot.DocumentId.Value, DrasaVex.Domain.Enums.DocumentFssStatus.NotSent, DrasaVex.Domain.Enums.DocumentFssStatus.Sent);
            MessageBox.Show("Отчет отправлен на шлюз ФСС." + System.Environment.NewLine + "Проверьте результат обработки Вашего документа в окне \"Сведения о документообороте с ФСС\".", "Отправка отчета 4-ФСС");
            // Set just before closing, so Execute returns true.
            send_result = true;
            this.Close();
        }

        /// <summary>
        /// Looks up the current sender serial (personal store) or receiver serial (AddressBook) and
        /// shows the certificate dialog; nothing happens if the serial is not found.
        /// </summary>
        private void view_cert(bool my)
        {
            X509Store store = new X509Store(my ? "My" : "AddressBook");
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection signingCertificates = store.Certificates;
            signingCertificates = store.Certificates.Find(X509FindType.FindBySerialNumber, my ? sender_cert_serial_number : receiver_cert_serial_number, false);
            if (signingCertificates.Count == 0)
            {
                return;
            }

            X509Certificate2 xCert = signingCertificates[0];

            X509Certificate2UI.DisplayCertificate(xCert);
        }

        private void view_sender_cert_button_Click(object sender, EventArgs e)
        {
            // Both the text and the serial must be set, so nothing is shown before a certificate
            // has been resolved.
            if (sender_cert_edit.Text != "" && sender_cert_serial_number != "")
            {
                view_cert(true);
            }
        }

        private void view_receiver_cert_button_Click(object sender, EventArgs e)
        {
            if (receiver_cert_edit.Text != "" && receiver_cert_serial_number != "")
            {
                view_cert(false);
            }
        }
    }
}
