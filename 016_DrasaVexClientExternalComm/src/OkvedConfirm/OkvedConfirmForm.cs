/*
 * Runs the ОКВЭД confirmation exchange with the СФР/ФСС gateway in one of two modes, chosen by
 * RequestType. In send mode the user picks a signing certificate, a gate and an encryption
 * certificate, and the form then closes with OK. In result mode the form asks the gateway for the
 * result by request id, stores the answer as attached files and redraws the document status from
 * the database. Certificates are found by serial number in the Windows stores, remembered in
 * LocalSettings, and can be downloaded and installed from the gateway's site. Load checks the
 * stores first and restores the sender certificate; a gate combo's SelectedIndexChanged handler
 * then resolves the receiver certificate, and ApplyStatus rebuilds the result tab after every
 * refresh.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Core.EnumExtension;
using DrasaVex.Domain.Enums;
using NLog;
using System.IO;
using System.Reflection;
using System.ServiceModel.Security;
using System.Xml.Schema;
using DrasaVex.Core;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.File.Edit;
using DrasaVex.Domain.FssDocCircle.Info;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.SQLCommand.DML;
using System.Text.RegularExpressions;
using System.Net;
using System.Security.Cryptography.Pkcs;
using System.ServiceModel;
using Csla;
using DrasaVex.Core.Utils;
using System.Drawing;

namespace DrasaVex.Client.ExternalComm.OkvedConfirm
{
    public partial class OkvedConfirmForm : XtraForm
    {
        //Сообщение об ошибке обращения к web-сервису СФР/ФСС
        private const string ErrorMsg = "Ошибка при получении сведений о документообороте с СФР/ФСС";

        /// <summary>
        /// Resolved when the form is constructed, so the service locator must already be configured
        /// by then; here it is used only to get the certificate picker in SetCertificate.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        /// <summary>
        /// Receives the exceptions from the gateway call and from writing the saved files to disk.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Selects the mode. Load, SetCertificate and IsProdGate branch on it, and any value other
        /// than SendOkvedConfirm or GetResultById makes IsProdGate throw.
        /// </summary>
        private readonly RequestType _reqType;
        /// <summary>
        /// Set only by the result-mode constructor, so it stays Guid.Empty in send mode; it keys
        /// every database statement and every attached-file lookup in this form.
        /// </summary>
        private readonly Guid _docId;
        /// <summary>
        /// Last known gateway status of the document. RefreshStatus and btnChange_Click overwrite
        /// it from the navigator data, and ApplyStatus displays it.
        /// </summary>
        private DocumentFssStatus _docFssStatus;
        /// <summary>
        /// Registration number handed to the message inspector for the status request; it is set
        /// only in result mode.
        /// </summary>
        private readonly string _fssRegNumber;
        /// <summary>
        /// Channel status text, shown as "Статус: ..." when it is not empty; it is re-read together
        /// with the document status.
        /// </summary>
        private string _telecomChannel;
        /// <summary>
        /// Window caption for the current mode, also used as the log message when the gateway call
        /// fails; it stays null until Load runs.
        /// </summary>
        private string _modeCaption;

        /// <summary>
        /// Header and taxpayer values supplied by the send-mode constructor; only the send tab
        /// shows them.
        /// </summary>
        private readonly string _reportSlotName; 
        private readonly string _periodName; 
        private readonly string _taxPayerName;

        /// <summary>
        /// Backing field for the signing certificate. Assign through SenderCert so that the two
        /// view buttons follow it.
        /// </summary>
        private X509Certificate2 _senderCert;
        public X509Certificate2 SenderCert
        {
            get { return _senderCert; }
            set
            {
                _senderCert = value; 
                // The view buttons on the send tab and on the result tab are kept in step, so
                // whichever tab is visible shows whether a certificate is chosen.
                btnSenderCertView.Enabled = btnSenderCertViewRes.Enabled = _senderCert != null;
            }
        }

        /// <summary>
        /// Backing field for the gateway-side encryption certificate; its setter toggles both
        /// receiver view buttons the same way SenderCert does.
        /// </summary>
        private X509Certificate2 _receiverCert;
        public X509Certificate2 ReceiverCert
        {
            get { return _receiverCert; }
            set
            {
                _receiverCert = value;
                btnReceiverCertView.Enabled = btnReceiverCertViewRes.Enabled = _receiverCert != null;
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no certificate is chosen.
        /// ValidateCertificates tests this value and SaveSettings stores it.
        /// </summary>
        public string SenderCertSerialNumber
        {
            get
            {
                if (SenderCert == null)
                {
                    return string.Empty;
                }
                return SenderCert.GetSerialNumberString();
            }
        }

        /// <summary>
        /// btnSend_Click compares this value directly with the normalized gateway serials, so it
        /// must match them character for character to count as the expected certificate.
        /// </summary>
        public string ReceiverCertSerialNumber
        {
            get
            {
                if (ReceiverCert == null)
                {
                    return string.Empty;
                }
                return ReceiverCert.GetSerialNumberString();
            }
        }

        /// <summary>
        /// Index 0 of both gate combos is the production item and index 1 the test item. Which
        /// combo is read depends on the mode, so in result mode the gate shown on the result tab
        /// decides the endpoint. An unselected combo (index -1) counts as test.
        /// </summary>
        public bool IsProdGate
        {
            get
            {
                switch (_reqType)
                {
                    case RequestType.SendOkvedConfirm:
                        return cbFssGate.SelectedIndex == 0;
                    case RequestType.GetResultById:
                        return cbFssGateResult.SelectedIndex == 0;
                    default:
                        throw new Exception("Неопределенное значение свойства _reqType: " + _reqType);
                }
            }
        }

        /// <summary>
        /// Exposes the state of the pre-send format check box, which the designer ticks by default.
        /// </summary>
        public bool NeedValidateSchema
        {
            get { return ceValidateSchema.Checked; }
        }
 
        /// <summary>
        /// Expected serials of the test and production gateway certificates, normalized by
        /// ClearHexString to uppercase hex. They are used to look up installed certificates and to
        /// check the chosen receiver.
        /// </summary>
        private readonly String _fssTestCertSerial = ClearHexString("52621a0338538abb89a141e45fe30c23");
        private readonly String _fssProdCertSerial = ClearHexString("1904d8738260f72db1779646dc55deab");
        /// <summary>
        /// Gateway host names. ApplyStatus compares the stored ServerAddress with the production
        /// name to pick the combo index, and btnChange_Click writes the chosen name back to the
        /// database.
        /// </summary>
        private const string FssRealServerAddr = "docs.fss.ru";
        private const string FssTestServerAddr = "docs-test.fss.ru";
        /// <summary>
        /// Download locations used by DownloadCertificates, the test certificate first and then the
        /// production one.
        /// </summary>
        private const string FssTestCertUrl = "https://lk-test.fss.ru/sfr_certs_2024/sfr_sert_test.cer";
        private const string FssProdCertUrl = "https://lk.fss.ru/sfr_certs_2024/sfr_sert_prod.cer";

        /// <summary>
        /// Takes its icon from the first open application form, so at least one form must already
        /// be open when this one is constructed.
        /// </summary>
        public OkvedConfirmForm()
        {
            InitializeComponent();
            Icon = Application.OpenForms[0].Icon;
        }

        /// <summary>
        /// Entry point for send mode; the document-related fields keep their default values here.
        /// </summary>
        public OkvedConfirmForm(RequestType reqType, String reportSlotName, String periodName, String taxPayerName) : this()
        {
            _reqType = reqType;
            _reportSlotName = reportSlotName;
            _periodName = periodName;
            _taxPayerName = taxPayerName;
        }

        /// <summary>
        /// Result-mode constructor, reachable only through CreateForGetResult.
        /// </summary>
        private OkvedConfirmForm(RequestType reqType, Guid docId, DocumentFssStatus docFssStatus, String fssRegNumber, String telecomChannel) : this()
        {
            _reqType = reqType;
            _docId = docId;
            _docFssStatus = docFssStatus;
            _fssRegNumber = fssRegNumber;
            _telecomChannel = telecomChannel;
        }

        private void OkvedConfirmForm_Load(object sender, EventArgs e)
        {
            // Runs before any certificate lookup, so certificates installed from its prompt can be
            // found by the lookups that follow.
            CheckRecommendedFssCertificates();
            // Clears the designer's placeholder text, so the short status stays blank until
            // ApplyStatus finds a channel text.
            lbStatusShort.Text = string.Empty;

            // The sender serial saved at the last successful validation is searched for in the
            // personal store; if that certificate is gone, the sender fields stay empty.
            string mySerialNumber = LocalSettings.Instance.OkvedSenderCert;
            if (!string.IsNullOrWhiteSpace(mySerialNumber))
            {
                SetCertificate(true, false, mySerialNumber, "");
            }
            
            if (_reqType == RequestType.SendOkvedConfirm)
            {
                lbTaxPayerName.Text = _taxPayerName;
                lbHeader.Text = string.Format(@"Отправка документа ""{0}"" за {1}", _reportSlotName, _periodName);
                btnSend.Text = "Отправить";
                btnSend.Image = ilButton.Images[0];
                tabResult.PageVisible = false;
                tabLog.PageVisible = false;
                tabPane.SelectedPage = tabConfirm;
                // Setting the index from its unset state raises cbFssGate_SelectedIndexChanged,
                // which fills the gate label and picks the production receiver certificate.
                cbFssGate.SelectedIndex = 0;
                _modeCaption = "Отправка данных в СФР/ФСС";
                Text = _modeCaption;
            }
            else if (_reqType == RequestType.GetResultById)
            {
                btnSend.Text = "Обновить";
                tabConfirm.PageVisible = false;
                tabPane.SelectedPage = tabResult;
                btnSend.Image = ilButton.Images[1];
                _modeCaption = "Сведения о документообороте с СФР/ФСС";
                Text = _modeCaption;
                // The request id and the gate stay locked until "Изменить" is pressed;
                // btnChange_Click uses tedSrvId.Enabled as its edit-mode flag.
                tedSrvId.Enabled = false;
                cbFssGateResult.Enabled = false;
                // ApplyStatus sets cbFssGateResult.SelectedIndex, and that change is what resolves
                // the receiver certificate in this mode.
                ApplyStatus();
            }
        }

        /// <summary>
        /// проверка наличия сертификатов с сервера нд наличие сертификатов СФР/ФСС в хранилище сертификатов
        /// </summary>
        private void CheckRecommendedFssCertificates()
        {
            // Looks up both expected gateway serials in the "AddressBook" store, counting expired
            // certificates too because validOnly is false. If either one is missing, the user is
            // offered a download of both. Any exception, such as a failure to open the store, is
            // swallowed and the form opens normally.
            try
            {
                X509Store store = new X509Store("AddressBook");
                store.Open(OpenFlags.ReadWrite);
                X509Certificate2Collection testCerts = store.Certificates.Find(X509FindType.FindBySerialNumber, _fssTestCertSerial, false);
                X509Certificate2Collection prodCerts = store.Certificates.Find(X509FindType.FindBySerialNumber, _fssProdCertSerial, false);

                if (testCerts.Count == 0 || prodCerts.Count == 0)
                {
                    if (XtraMessageBox.Show(@"У Вас отсутствует сертификат уполномоченного лица СФР/ФСС или сертифтикат тестового шлюза СФР/ФСС." + Environment.NewLine + @"Вы хотите скачать и установить их сейчас?", @"Установить сертификат", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DownloadCertificates();
                    }
                }
                store.Close();
            }
            catch
            { }
        }

        /// <summary>
        /// In send mode this only sets DialogResult to OK, which closes the form when it is shown
        /// as a dialog; nothing is sent here. In result mode it queries the gateway, records the
        /// new status, stores the response and the decrypted ticket as attached files, re-reads the
        /// document summary and redraws through ApplyStatus.
        /// </summary>
        private void RefreshStatus()
        {
            if (_reqType == RequestType.SendOkvedConfirm)
            {
                DialogResult = DialogResult.OK;
            }
            else if (_reqType == RequestType.GetResultById)
            {
                // btnChange_Click calls this right after saving a new id, while the box still
                // holds the edited text.
                string srvFileId = tedSrvId.Text;

                GetResultByIdRequestResult result = DoGetResultByIdRequest(srvFileId, _fssRegNumber, SenderCertSerialNumber, ReceiverCertSerialNumber);
                // On failure the database is left unchanged. An empty error text shows no message
                // box, but both status labels are still cleared.
                if (!result.Success)
                {
                    if (!string.IsNullOrWhiteSpace(result.Error))
                    {
                        XtraMessageBox.Show(@"Ошибка при получении сведений о документообороте с СФР/ФСС:" + Environment.NewLine + Environment.NewLine + result.Error,
                                            @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    tedStatusLong.Text = string.Empty;
                    lbStatusShort.Text = string.Empty;
                    return;
                }

                DocumentFssStatus status = result.GetFssStatus();
                //Обновление статуса ФСС
                UpdateDocFssStatusCommand.Execute(_docId, _docFssStatus, status);

                //согласно алгоритму
                if (status == DocumentFssStatus.Success || status == DocumentFssStatus.OtpravlenVFilial)
                {
                    // Only Success and OtpravlenVFilial lead to this call with
                    // DocumentStatus.Confirmed; for every other status only the gateway status is
                    // updated.
                    UpdateDocStatusCommand.Execute(_docId, DocumentStatus.Confirmed, DocumentStatus.Ready, 0);
                }
                
                //Сохранение HTML для пользователя
                // 1. удаление сведений о последнем обновлении отчетности
                DMLCommand.Execute($"update B2N_FSS_DOC_CIRCLES set LAST_HTML_FILE_ID = NULL, LAST_HTML_DATE = NULL where DOC_ID = '{_docId}'");
                //2. обновление/добавление файла с XML-ответом шлюза
                FileEdit content = FileEdit.GetFile(_docId, AttachedFileType.FssRequestResult);
                // An existing FssRequestResult file is reused, so each refresh overwrites the
                // previous response instead of adding another file; a new Guid is created only the
                // first time.
                if (content == null)
                {
                    content = new FileEdit { Id = Guid.NewGuid() };
                }
                // The result's ToString text is stored as UTF-8; ApplyStatus later decodes the
                // same file as UTF-8 into the log tab.
                content.FileData = Encoding.UTF8.GetBytes(result.ToString());
                content.FileName = String.Empty;
                content.DocId = _docId;
                content.FileType = AttachedFileType.FssRequestResult;
                // Saved before the next statement runs, so the circle row can reference
                // content.Id, which for a new file is the Guid assigned above.
                content.Save();
                //3. обновление даты последнего обновления отчетности
                DMLCommand.Execute($"update B2N_FSS_DOC_CIRCLES set LAST_HTML_FILE_ID = '{content.Id}', LAST_HTML_DATE = '{DateTime.Now}' where DOC_ID = '{_docId}'");

                //сохранение расшифрованного XML-ответа шлюза
                if (SoapHelper.XmlAfterDecrypt != null)
                {
                    // The ticket columns are cleared before the file is rewritten and set again
                    // afterwards, in the same order as the response file steps above.
                    DMLCommand.Execute($"update B2N_FSS_DOC_CIRCLES set TICKET_FILE_ID = NULL, TICKET_DATE = NULL where DOC_ID = '{_docId}'");
                    // The decrypted document is serialized into memory so its bytes become the
                    // FssTicket file that btnSaveResponse_Click later writes to disk.
                    var stream = new MemoryStream();
                    SoapHelper.XmlAfterDecrypt.Save(stream);

                    FileEdit ticket = FileEdit.GetFile(_docId, AttachedFileType.FssTicket);
                    if (ticket == null)
                    {
                        ticket = new FileEdit { Id = Guid.NewGuid() };
                    }
                    ticket.FileData = stream.ToArray();
                    ticket.FileName = String.Empty;
                    ticket.DocId = _docId;
                    ticket.FileType = AttachedFileType.FssTicket;
                    ticket.Save();

                    DMLCommand.Execute($"update B2N_FSS_DOC_CIRCLES set TICKET_FILE_ID = '{ticket.Id}', TICKET_DATE = '{DateTime.Now}' where DOC_ID = '{_docId}'");
                }

                // The status and channel text are re-read through the navigator data rather than
                // taken from the result, and ApplyStatus then shows them.
                NavigatorReportSlotInfo infoShort = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(_docId));
                _docFssStatus = infoShort.DocFssStatus;
                _telecomChannel = infoShort.TelecomChannel;
                ApplyStatus();
            }
        }

        /// <summary>
        /// проверка заполненности сертификатов отправителя и получателя
        /// </summary>
        private bool ValidateCertificates(bool silent)
        {
            // The sender is checked before the receiver, so with both missing only the sender
            // message appears. Silent mode, used by btnChange_Click, returns false without any
            // message.
            if (string.IsNullOrWhiteSpace(SenderCertSerialNumber))
            {
                if (!silent)
                {
                    XtraMessageBox.Show(
                        @"Не указан сертификат отправителя: сертификат лица, подписывающего документ.",
                        @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }
            if (string.IsNullOrWhiteSpace(ReceiverCertSerialNumber))
            {
                if (!silent)
                {
                    XtraMessageBox.Show(
                        @"Не указан сертификат получателя: сертификат уполномоченного лица СФР/ФСС для шифрования.",
                        @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }
            // Both serials are saved only when both are present, so Load and the gate handlers
            // later start from the last pair that passed this check.
            SaveSettings();
            return true;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            bool validateOk = ValidateCertificates(false);
            if (!validateOk)
            {
                return;
            }
            // Example: the production gate is selected but the test gateway certificate is chosen.
            // Its serial differs from _fssProdCertSerial, so the user is asked and may still go
            // on.
            if ((IsProdGate && ReceiverCertSerialNumber != _fssProdCertSerial) ||
                (!IsProdGate && ReceiverCertSerialNumber != _fssTestCertSerial))
            {
                if (XtraMessageBox.Show(@"Выбранный сертификат получателя не соответствует указанному шлюзу СФР/ФСС. Продолжить все равно?",
                    @"Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            // In send mode this closes the form with OK; in result mode it runs the status query.
            RefreshStatus();
        }
        
        /// <summary>
        /// Rebuilds the result tab from the database. It first hides and clears the log, disables
        /// saving the response and shows the enum description, then fills gate, send date, request
        /// id, request XML and log from the stored circle and files. Each early return leaves the
        /// later parts in that reset state.
        /// </summary>
        private void ApplyStatus()
        {
            btnSaveResponse.Enabled = false;
            tedSendDate.Visible = false;
            tedStatusLong.Text = _docFssStatus.GetDescription();
            tabLog.PageVisible = false;
            logBox.Text = string.Empty;

            // Only the first circle found for the document is used.
            FssDocCircleInfo fssDocCircle = DataPortal.Fetch<FssDocCircleInfoList>(_docId).FirstOrDefault();
            if (fssDocCircle == null)
            {
                tedStatusLong.Text = @"В базе данных не найдено информации о данном документообороте.";
                // With no circle the gate combo is never set, so the receiver certificate is not
                // resolved and the content tab stays hidden.
                return;
            }

            if (!string.IsNullOrEmpty(_telecomChannel))
            {
                lbStatusShort.Text = $"Статус: {_telecomChannel}";
            }

            // Any address other than the exact production host, including an empty one, selects
            // the test item. Changing the index re-resolves the receiver certificate through
            // cbFssGateResult_SelectedIndexChanged.
            cbFssGateResult.SelectedIndex= fssDocCircle.ServerAddress == FssRealServerAddr ? 0 : 1;

            // DateTime.MinValue marks a document with no recorded send date; the label then stays
            // blank but is still made visible.
            if (fssDocCircle.SenDate != DateTime.MinValue)
            {
                tedSendDate.Text = "Документ отправлен из Баланс-2Н " + fssDocCircle.SenDate;
            }
            else
            {
                // NotReceived without a send date replaces the enum description with the not-found
                // text.
                if (_docFssStatus == DocumentFssStatus.NotReceived)
                {
                    tedStatusLong.Text = @"Документ с таким идентификатором не найден на сервере СФР/ФСС.";
                }
                tedSendDate.Text = "";
            }
            tedSendDate.Visible = true;

            tedSrvId.Text = fssDocCircle.SrvFileId;

            FileEdit content = FileEdit.GetFile(_docId, AttachedFileType.FssXml);
            string result = string.Empty;

            // A missing FssXml file still shows the content tab, with a placeholder. An existing
            // file with no bytes returns here instead, leaving the content tab, the log tab and
            // the save button in their reset state.
            if (content == null)
            {
                result = "Текст отчета недоступен";
            }
            else
            {
                byte[] data = content.GetBytes();
                if (data.Length == 0)
                {
                    return;
                }
                result = Encoding.UTF8.GetString(data);
            }

            meContent.Text = result;
            tabContent.PageVisible = true;
            // NotSent stops before the log and the ticket are checked, so the log tab stays hidden
            // and the save button disabled.
            if (_docFssStatus == DocumentFssStatus.NotSent)
            {
                //XML с запросом отправляется, когда статус документооборота становится "Необрабатывается"
                return;
            }
            // The log tab appears only when the stored response file has data.
            FileEdit resLog = FileEdit.GetFile(_docId, AttachedFileType.FssRequestResult, true);
            if (resLog != null)
            {
                if (resLog.FileData != null)
                {
                    tabLog.PageVisible = true;
                    logBox.Text = Encoding.UTF8.GetString(resLog.FileData);
                }
            }
   
            FileEdit fssResult = FileEdit.GetFile(_docId, AttachedFileType.FssTicket);
            // The button depends only on the ticket file existing; whether it is empty is checked
            // when saving.
            btnSaveResponse.Enabled = fssResult != null;

        }

        /// <summary>
        /// Метод для взаимодействия с веб-сервисом "Сведения о документообороте с ФСС"
        /// </summary>
        /// <param name="reqId">идентификатор запроса</param>
        /// <param name="fssRegNumber">рег. номер страхователя</param>
        private GetResultByIdRequestResult DoGetResultByIdRequest(string reqId, string fssRegNumber, string myCertSerial, string fssCertSerial)
        {
            // Never throws: every exception becomes an unsuccessful result carrying a message for
            // the user. Success means only that a non-null response arrived;
            // GetResultByIdRequestResult interprets its content.
            try
            {
                // The endpoint configuration name follows IsProdGate, so the gate selected in the
                // current mode decides which configured endpoint is called.
                OkvedConfirmOpenServiceClient serviceClient = new OkvedConfirmOpenServiceClient(IsProdGate ? "OkvedconfirmGatewayServiceServicePort" : "TestOkvedconfirmGatewayServiceServicePort");

                // The inspector receives both certificate serials and the registration number.
                // Endpoint behaviors must be added before the client's first call, which is why
                // this comes before the request.
                InspectorBehavior inspector = new InspectorBehavior()
                {
                    MyCertSerial = myCertSerial,
                    FssCertSerial = fssCertSerial,
                    FssRegNum = fssRegNumber
                };
                serviceClient.Endpoint.Behaviors.Add(inspector);

                getResultByIdResponse response = null;
                // softwareVersion comes from the entry assembly, so it reports the host
                // executable's version rather than this library's.
                getResultByIdRequest request = new getResultByIdRequest()
                {
                    requestId = reqId,
                    systemInfo = new systemInfo()
                    {
                        specVersion = "1.2",
                        software = "Баланс-2Н",
                        softwareVersion = Assembly.GetEntryAssembly().GetName().Version.ToString()
                    }
                };

                try
                {
                    // The call runs synchronously on the UI thread, so the window blocks until the
                    // gateway answers or the binding gives up. The finally block restores the
                    // cursor even when the call throws.
                    Cursor.Current = Cursors.WaitCursor;
                    //синхронный вызов
                    response = serviceClient.getResultById(new getResultByIdRequest1(request));
                }
                finally
                {
                    //вернуть обычный курсор при любом варианте завершения выполнения запроса
                    Cursor.Current = Cursors.Default;
                }

                if (response == null)
                {
                    // A null response is reported as a failure with its own message instead of
                    // being passed on.
                    return new GetResultByIdRequestResult { Success = false, Error = "Ответ на запрос не содержит данных." };
                }
                return new GetResultByIdRequestResult { Success = true, Response = response };
            }
            catch (Exception ex)
            {
                _logger.Error(ex, _modeCaption);

                // Example: inner message "A" and outer message "B" give "A", a blank line, then
                // "B"; with no inner exception the text is just "B". Each part goes through
                // TrimTo1000.
                string moreInfo = String.Empty;
                if (ex.InnerException != null)
                {
                    moreInfo += ex.InnerException.Message.TrimTo1000();
                }
                if (!String.IsNullOrEmpty(moreInfo))
                {
                    moreInfo += Environment.NewLine + Environment.NewLine;
                }
                moreInfo += ex.Message.TrimTo1000();

                // These checks are exclusive and tested in this order, and a matched type puts an
                // explanation in front of the technical text. An InvalidCastException gets the
                // ГОСТ hint only when the text names both RSACryptoServiceProvider and
                // GostAsymmetricAlgorithm, compared case-insensitively.
                if (ex is InvalidCastException)
                {
                    if (!String.IsNullOrWhiteSpace(moreInfo) &&
                        moreInfo.ToLower().Contains("RSACryptoServiceProvider".ToLower()) &&
                        moreInfo.ToLower().Contains("GostAsymmetricAlgorithm".ToLower()))
                    {
                        moreInfo = @"Сертификаты отправителя и получателя должны поддерживать алгоритм ГОСТ Р 34.11-2012/34.10-2012." +
                            Environment.NewLine + Environment.NewLine + moreInfo;
                    }
                }
                else if (ex is FaultException)
                {
                    // Every FaultException, whatever its content, is reported as "no processing
                    // result for this id".
                    moreInfo = "По указанному идентификатору (" + reqId +") не найдено результата обработки документа на шлюзе СФР/ФСС." +
                               Environment.NewLine + Environment.NewLine + moreInfo;
                }
                else if (ex is ServerTooBusyException)
                {
                    moreInfo = "Не удалось соединиться с сервисом СФР/ФСС (возможно, он перегружен или на нем ведутся технические работы)." +
                               Environment.NewLine + Environment.NewLine + moreInfo;
                }
                return new GetResultByIdRequestResult { Success = false, Error = moreInfo };
            }
        }

        /// <summary>
        /// Fills the sender certificate (my true, personal store) or the receiver certificate
        /// (AddressBook store). With choose set, it shows the picker; otherwise it tries the
        /// recommended serial first and falls back to serial. If nothing is found, the current
        /// certificate and text stay as they were, and any exception is swallowed.
        /// </summary>
        private void SetCertificate(bool my, bool choose = false, string serial = "", string recommended = "")
        {
            try
            {
                X509Store store = new X509Store(my ? StoreName.My : StoreName.AddressBook);
                store.Open(OpenFlags.ReadOnly);
               
                X509Certificate2Collection target = null;

                if (choose)
                {
                    string dn = null;
                    if (my)
                    {
                        // The serial of the current certificate, or null when there is none, is
                        // passed as the picker's last argument.
                        dn = SenderCert == null ? null : SenderCert.SerialNumber;
                    }
                    else
                    {
                        dn = ReceiverCert == null ? null : ReceiverCert.SerialNumber;
                    }

                    IX509Cert2UI ui = _container.Resolve<IX509Cert2UI>();
                    target = ui.SelectFromCollection(store.Certificates, my ? "Выберите сертификат отправителя" : "Выберите сертификат получателя", string.Empty, X509SelectionFlag.SingleSelection, dn);
                }
                else
                {
                    // Example from cbFssGate_SelectedIndexChanged: recommended is the production
                    // gateway serial and serial is the saved receiver serial. If the production
                    // certificate is installed it wins; otherwise the saved certificate is used.
                    if (!string.IsNullOrWhiteSpace(recommended))
                    {
                        target = store.Certificates.Find(X509FindType.FindBySerialNumber, recommended, false);
                    }
                    if (target == null || target.Count == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(serial))
                        {
                            target = store.Certificates.Find(X509FindType.FindBySerialNumber, serial, false);
                        }
                    }
                }

                if (target != null && target.Count > 0)
                {
                    // The text is the certificate's simple name, then "до", then its expiry date
                    // and time in the current culture's short-date and long-time formats.
                    string value = target[0].GetNameInfo(X509NameType.SimpleName, false) + " до " + target[0].NotAfter.ToShortDateString() + " " + target[0].NotAfter.ToLongTimeString();
                    
                    if (my)
                    {
                        // The text box depends on the mode, because only one certificate tab is
                        // visible, but the property assigned below is shared by both tabs.
                        if (_reqType == RequestType.SendOkvedConfirm)
                        {
                            tedSenderCert.Text = value;
                        }
                        else
                        {
                            tedSenderCertResult.Text = value;
                        }
                        // Assigning through the property also enables the view buttons.
                        SenderCert = target[0];
                    }
                    else
                    {
                        if (_reqType == RequestType.SendOkvedConfirm)
                        {
                            tedReceiverCert.Text = value;
                        }
                        else
                        {
                            tedReceiverCertResult.Text = value;
                        }
                        ReceiverCert = target[0];
                    }
                   
                    // The store is closed only on this path.
                    store.Close();
                }
            }
            catch
            { }
        }

        private void btnChooseSenderCert_Click(object sender, EventArgs e)
        {
            // Opens the picker on the sender store; cancelling it or finding nothing leaves the
            // current sender unchanged.
            SetCertificate(true, true);
        }

        private void btnChooseReceiverCert_Click(object sender, EventArgs e)
        {
            SetCertificate(false, true);
        }

        /// <summary>
        /// Called only from ValidateCertificates, after both serials are known to be present.
        /// </summary>
        private void SaveSettings()
        {
            LocalSettings.Instance.OkvedSenderCert = SenderCertSerialNumber;
            LocalSettings.Instance.OkvedReceiverCert = ReceiverCertSerialNumber;
        }

        private void btnDownloadCerts_Click(object sender, EventArgs e)
        {
        }

        private void btnChooseSenderCertResult_Click(object sender, EventArgs e)
        {
            SetCertificate(true, true);
        }

        private void btnChooseReceiverCertResult_Click(object sender, EventArgs e)
        {
            SetCertificate(false, true);
        }

        //для вызова из Реестра подписанных документов
        public static OkvedConfirmForm CreateForGetResult(Guid docId, DocumentFssStatus docFssStatus, string fssRegNumber, string telecomChannel)
        {
            // Result mode has no public constructor, so this factory is its only entry point.
            return new OkvedConfirmForm(RequestType.GetResultById, docId, docFssStatus, fssRegNumber, telecomChannel);
        }

        /// <summary>
        /// Toggles between viewing and editing the request id and gate, using tedSrvId.Enabled as
        /// the mode flag. Saving with no change just locks the fields again. Saving a changed id or
        /// gate resets the document's status, circle and attached files, then queries the gateway
        /// again.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            bool needUpdate = false;
            if (tedSrvId.Enabled) //сохранение данных + обновление статуса
            {
                // If the circle is gone, the method returns while still in edit mode, so the user
                // can try again.
                FssDocCircleInfo fssDocCircle = DataPortal.Fetch<FssDocCircleInfoList>(_docId).FirstOrDefault();
                if (fssDocCircle == null)
                {
                    XtraMessageBox.Show(@"В базе данных не найдено информации о данном документообороте.", @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //проверка - необходимо ли обновление статуса (если изменен идентификатор запроса или адрес шлюза, в котором сейчас в обработке документ) 
                string newServerAddr = cbFssGateResult.SelectedIndex == 0 ? FssRealServerAddr : FssTestServerAddr;
                // Example: same id but the gate switched from test to production; the addresses
                // differ, so needUpdate becomes true.
                if (fssDocCircle.SrvFileId != tedSrvId.Text || fssDocCircle.ServerAddress != newServerAddr)
                    needUpdate = true;

                if (needUpdate)
                {
                    //сохранение сведений в базе
                    // 1. обновление идентификатора запроса и адреса шлюза
                    DMLCommand.Execute($"update B2N_FSS_DOC_CIRCLES set SRV_FILE_ID='{tedSrvId.Text.Replace("'", "''")}', SERVER_ADDRESS='{newServerAddr}' " +
                                       $"where DOC_ID = '{_docId}'");
                    //2. сброс статуса
                    DMLCommand.Execute($"update B2N_DOCUMENT set FSS_STATUS='{((int)DocumentFssStatus.NotReceived)}' where ID = '{_docId}'");
                    //4. удаление текущих файлов
                    DMLCommand.Execute($"delete from B2N_FSS_DOC_CIRCLES where Doc_Id = '{_docId}'");
                    // Removes the stored request XML, response and ticket of the document;
                    // afterwards ApplyStatus shows the placeholder text for the request.
                    DMLCommand.Execute($"delete from B2N_FILE where FILE_TYPE in ({(int)AttachedFileType.FssXml}, {(int)AttachedFileType.FssRequestResult}, {(int)AttachedFileType.FssTicket}) " +
                                       $"and Document_ID = '{_docId}'");
                    //5. добавление нового документооборота для проверки
                    Guid circleId = Guid.NewGuid();
                    // A fresh circle row with a new Guid takes the deleted one's place. It carries
                    // the edited request id, with single quotes doubled for the SQL literal, and
                    // the chosen address.
                    DMLCommand.Execute($"insert into B2N_FSS_DOC_CIRCLES (ID, DOC_ID, SRV_FILE_ID, SERVER_ADDRESS) values ('{circleId}','{_docId}','{tedSrvId.Text.Replace("'", "''")}','{newServerAddr}')");

                    // Status and channel are re-read so that RefreshStatus starts from the reset
                    // status written above.
                    NavigatorReportSlotInfo infoShort = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(_docId));
                    _docFssStatus = infoShort.DocFssStatus;
                    _telecomChannel = infoShort.TelecomChannel;

                    // This check is silent. When a certificate is missing, the method returns with
                    // the fields still editable and the database already reset, and no status is
                    // fetched.
                    bool validateOk = ValidateCertificates(true);
                    if (!validateOk)
                    {
                        return;
                    }
                    RefreshStatus();
                }
                // Reached both after a successful update and when nothing changed, and it returns
                // the form to view mode.
                cbFssGateResult.Enabled = false;
                tedSrvId.Enabled = false;
                btnChange.Text = @"Изменить";
            }
            else
            {
                tedSrvId.Enabled = true;
                cbFssGateResult.Enabled = true;
                btnChange.Text = @"Сохранить";
            }
        }

        /// <summary>
        /// Switching the send-tab gate updates the address label (green for production, dark orange
        /// for test) and re-resolves the receiver certificate. The gate's own certificate is
        /// preferred over the saved receiver serial.
        /// </summary>
        private void cbFssGate_SelectedIndexChanged(object sender, EventArgs e)
        {
            var receiverCertSerialNumber = LocalSettings.Instance.OkvedReceiverCert;
            if (cbFssGate.SelectedIndex == 0)
            {
                lbGateName.Text = $"Адрес шлюза СФР/ФСС: {FssRealServerAddr}";
                lbGateName.ForeColor = Color.Green;
                SetCertificate(false, false, receiverCertSerialNumber, _fssProdCertSerial);
            }
            else
            {
                lbGateName.Text = $"Адрес шлюза СФР/ФСС: {FssTestServerAddr}";
                lbGateName.ForeColor = Color.DarkOrange;
                SetCertificate(false, false, receiverCertSerialNumber, _fssTestCertSerial);
            }
        }

        /// <summary>
        /// Same logic for the result tab; it also fires when ApplyStatus sets the index from the
        /// stored address.
        /// </summary>
        private void cbFssGateResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            var receiverCertSerialNumber = LocalSettings.Instance.OkvedReceiverCert;
            if (cbFssGateResult.SelectedIndex == 0)
            {
                lbGateNameResult.Text = $"Адрес шлюза СФР/ФСС: {FssRealServerAddr}";
                lbGateNameResult.ForeColor = Color.Green;
                SetCertificate(false, false, receiverCertSerialNumber, _fssProdCertSerial);
            }
            else
            {
                lbGateNameResult.Text = $"Адрес шлюза СФР/ФСС: {FssTestServerAddr}";
                lbGateNameResult.ForeColor = Color.DarkOrange;
                SetCertificate(false, false, receiverCertSerialNumber, _fssTestCertSerial);
            }
        }

        /// <summary>
        /// Returns false only when the certificate cannot be downloaded, imported or added to the
        /// AddressBook store, and each of these cases shows its own warning. After that step the
        /// result is always true: the method may fetch an issuer certificate from a link found in
        /// the certificate and put it into the Root store, silently giving up at any failure.
        /// </summary>
        private static bool DownloadAndInstallCertificate(string url)
        {
            byte[] fileContent = null;
            try
            {
                // Any download exception leaves fileContent null, and the check below reports it.
                fileContent = new WebClient().DownloadData(url);
            }
            catch
            {
                //не является ошибкой
            }

            if (fileContent == null)
            {
                XtraMessageBox.Show($"Не удалось скачать сертификат с сайта СФР/ФСС ({url}). Проверьте подключение к интернету.",
                    "Скачать и установить сертификаты СФР/ФСС", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            X509Certificate2 cert = new X509Certificate2();
            try
            {
                cert.Import(fileContent);
            }
            catch
            {
                XtraMessageBox.Show("Ошибка импорта сертификата СФР/ФСС.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The current user's AddressBook store, where CheckRecommendedFssCertificates and
            // SetCertificate later look for gateway certificates.
            X509Store adrBook = new X509Store(StoreName.AddressBook);
            try
            {
                adrBook.Open(OpenFlags.ReadWrite);
            }
            catch
            {
                XtraMessageBox.Show(
                    "Ошибка при попытке открыть хранилище сертификатов <Другие пользователи> на запись для установки новых сертификатов.",
                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            try
            {
                adrBook.Add(cert);
            }
            catch
            {
                XtraMessageBox.Show(
                    "Ошибка при попытке добавить сертификат в хранилище сертификатов <Другие пользователи>.",
                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            adrBook.Close();

            // The extension is looked up by its OID; if the certificate has none, there is no link
            // to follow and installation counts as done.
            X509Extension auth = cert.Extensions["1.3.6.1.5.5.7.1.1"];
            if (auth == null)
            {
                return true;
            }

            // The raw bytes are decoded as UTF-8 and lowercased, and the link is taken as
            // everything from the first "http" to the end of the data, trimmed.
            string str = Encoding.UTF8.GetString(auth.RawData);
            str = str.ToLower();
            int begin = str.IndexOf("http", StringComparison.Ordinal);
            if (begin == -1)
            {
                return true;
            }

            string trustUrl = str.Substring(begin).Trim();

            byte[] fileContent2 = null;
            try
            {
                fileContent2 = new WebClient().DownloadData(trustUrl);
            }
            catch
            { }

            if (fileContent2 == null)
            {
                return true;
            }

            X509Certificate2 cert2 = new X509Certificate2();
            try
            {
                cert2.Import(fileContent2);
            }
            catch
            {
                return true;
            }

            // The downloaded certificate goes into Root only when IsIssuedBy confirms that it
            // issued the one just installed.
            if (!IsIssuedBy(cert, cert2))
            {
                return true;
            }

            // The current user's Root store; failing to open it or to add the certificate still
            // returns true.
            X509Store trust = new X509Store(StoreName.Root);
            try
            {
                trust.Open(OpenFlags.ReadWrite);
            }
            catch
            {
                return true;
            }

            try
            {
                trust.Add(cert2);
            }
            catch
            {
                return true;
            }
            trust.Close();
            return true;
        }

        /// <summary>
        /// Builds a chain for cert with issuer as an extra candidate, ignoring revocation, unknown
        /// roots and validity periods, so only the signature link matters. It returns true when the
        /// chain has at least two elements, the leaf's signature is not flagged invalid and the
        /// second element is issuer by thumbprint. Example: a self-signed cert yields a one-element
        /// chain and returns false; any exception also gives false.
        /// </summary>
        private static bool IsIssuedBy(X509Certificate2 cert, X509Certificate2 issuer)
        {
            try
            {
                X509Chain chain = new X509Chain();
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority | X509VerificationFlags.IgnoreNotTimeValid;
                chain.ChainPolicy.ExtraStore.Add(issuer);
                chain.Build(cert);
                if (chain.ChainElements.Count < 2)
                {
                    return false;
                }
                if (chain.ChainElements[0].ChainElementStatus.Any(s => s.Status == X509ChainStatusFlags.NotSignatureValid))
                {
                    return false;
                }
                return string.Equals(chain.ChainElements[1].Certificate.Thumbprint, issuer.Thumbprint, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        private void DownloadCertificates()
        {
            // The production certificate is tried only when the test one succeeded, and the
            // success message appears only when both did; DownloadAndInstallCertificate has
            // already reported each failure.
            bool needReload = false;
            bool needReload2 = false;
            needReload = DownloadAndInstallCertificate(FssTestCertUrl);
                if (needReload)
                {
                    needReload2 = DownloadAndInstallCertificate(FssProdCertUrl);
                }

            if (needReload)
            {
                if (needReload2)
                {
                    XtraMessageBox.Show("Сертификаты СФР/ФСС успешно установлены.", "Установка сертификатов СФР/ФСС", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void btnDownloadFssCert_Click(object sender, EventArgs e)
        {
            DownloadCertificates();
        }

        private void btnSenderCertView_Click(object sender, EventArgs e)
        {
            // Shows the standard Windows certificate dialog; the null check matches the button's
            // enabled state, which the property maintains.
            if (SenderCert != null)
            {
                X509Certificate2UI.DisplayCertificate(SenderCert);
            }
        }
        
        private void btnReceiverCertView_Click(object sender, EventArgs e)
        {
            if (ReceiverCert != null)
            {
                X509Certificate2UI.DisplayCertificate(ReceiverCert);
            }
        }

        private void btnSenderCertViewRes_Click(object sender, EventArgs e)
        {
            if (SenderCert != null)
            {
                X509Certificate2UI.DisplayCertificate(SenderCert);
            }
        }

        private void btnReceiverCertViewRes_Click(object sender, EventArgs e)
        {
            if (ReceiverCert != null)
            {
                X509Certificate2UI.DisplayCertificate(ReceiverCert);
            }
        }

        /// <summary>
        /// Удаление из строки, представляющей собой серийный номер сертификата, всех символов, не являющихся HEX-цифрами (0-9A-F)
        /// </summary>
        /// <param name="sslCertificateSerialNumber"></param>
        /// <returns></returns>
        private static string ClearHexString(string sslCertificateSerialNumber)
        {
            // Example: "0a:1b ff" becomes "0A1BFF". Separators and spaces are dropped and letters
            // uppercased, so serials written in different styles compare equal.
            var regex = new Regex("[^a-fA-F0-9]");
            return regex.Replace(sslCertificateSerialNumber, string.Empty).ToUpper();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the insurer's account site with the system's default handler for web links.
            System.Diagnostics.Process.Start("https://lk.fss.ru/");
        }

        private void btnSaveResponse_Click(object sender, EventArgs e)
        {
            try
            {
                // The default file name joins a fixed prefix with the request id shown on the
                // result tab.
                SaveFileDialog d = new SaveFileDialog { FileName = "Ответ_на_ПОВЭД_"+tedSrvId.Text+".xml", Filter = "XML|*.xml" };
                if (d.ShowDialog() == DialogResult.OK)
                {
                    // The data comes from the stored FssTicket file, not from the screen; a
                    // missing or zero-length file gives a warning instead of writing anything.
                    FileEdit fssResult = FileEdit.GetFile(_docId, AttachedFileType.FssTicket, true);
                    if (fssResult != null && fssResult.FileData.Length > 0)
                    {
                        File.WriteAllBytes(d.FileName, fssResult.FileData);
                        XtraMessageBox.Show(@"Ответ шлюза сохранен на диск.", @"Сохранение ответа шлюза СФР/ФСС", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        XtraMessageBox.Show(@"Ответ шлюза не найден или не содержит данных.", @"Сохранение ответа шлюза СФР/ФСС", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, from the dialog, the database or the disk, is logged and shown, and
                // nothing is rethrown.
                _logger.Error(ex, "Ошибка при сохранении ответа шлюза на диск.");
                XtraMessageBox.Show(@"Ошибка при сохранении ответа шлюза на диск." + Environment.NewLine + ex.Message, @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSaveXmlAfterSign_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog d = new SaveFileDialog() { FileName = "ПОВЭД_" + tedSrvId.Text + ".xml", Filter = "XML|*.xml" };
                if (d.ShowDialog() == DialogResult.OK)
                {
                    // Writes the stored FssXml request file with the same missing-or-empty
                    // handling as the response save above.
                    FileEdit content = FileEdit.GetFile(_docId, AttachedFileType.FssXml, true);
                    if (content != null && content.FileData.Length > 0)
                    {
                        File.WriteAllBytes(d.FileName, content.FileData);                        
                        XtraMessageBox.Show(@"Запрос на подтверждение ПОВЭД сохранен на диск.", @"Сохранение запроса на подтверждение ПОВЭД", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        XtraMessageBox.Show(@"Запрос на подтверждение ПОВЭД не найден или не содержит данных.", @"Сохранение запроса на подтверждение ПОВЭД", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown in the same way as in btnSaveResponse_Click.
                _logger.Error(ex, "Ошибка при сохранении запроса на подтверждение ПОВЭД на диск.");
                XtraMessageBox.Show(@"Ошибка при сохранении запроса на подтверждение ПОВЭД на диск." + Environment.NewLine + ex.Message, @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
