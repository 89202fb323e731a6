/*
 * Handles the FSS confirmation of the insurer's main economic activity for a report, both sending
 * it to the working or test gate and viewing docflow results. SendOkvedConfirm keeps the file
 * bytes and registration number in fields, shows OkvedConfirmForm, optionally validates against
 * the schema and asks for confirmation. It then lets DoSendConfirmOkved call the SOAP client and
 * turn the response or the exception into a SendOkvedConfirmResult. GetResultByIdRequest first
 * links a document with Unknown FSS status to a request identifier through OkvedConfirmLinkForm
 * and a direct SQL insert, then opens the result form.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.ServiceModel.Description;
using System.Windows.Forms;
using System.Xml;
using Csla;
using DevExpress.XtraEditors;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.ExternalComm.Module.Interface.Okved;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.SQLCommand.DML;

namespace DrasaVex.Client.ExternalComm.OkvedConfirm
{
    public class OkvedConfirmService : IOkvedConfirm
    {
        private const string SendCaption = @"Подтверждение кода ОВЭД в ФСС";
        private const string GetResCaption = @"Получение сведения о документообороте с ФСС";

        /// <summary>
        /// Written by SendOkvedConfirm before the dialog and read by DoSendConfirmOkved, so the two
        /// must run in that order on the same instance; each new send overwrites them.
        /// </summary>
        private byte[] _mainFileContent;
        private string _fssRegNum;

        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        public string Error { get; private set; }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Вывести сообщение, если ошибка.")]
        public SendOkvedConfirmResult SendOkvedConfirm(Guid documentId, string reportSlotName, byte[] mainFileContent, string periodName, string fssRegNum, string taxPayerName, IWin32Window owner)
        {
            try
            {
                this._mainFileContent = mainFileContent;
                this._fssRegNum = fssRegNum;

                var okvedConfirmForm = new OkvedConfirmForm(RequestType.SendOkvedConfirm, reportSlotName, periodName, taxPayerName);
                var dialogResult = owner != null ? okvedConfirmForm.ShowDialog(owner) : okvedConfirmForm.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    // Schema validation runs only when the form asks for it, and a failing
                    // document can still be sent if the user answers Yes.
                    if (okvedConfirmForm.NeedValidateSchema)
                    {
                        // Валидация по схеме.
                        var docMng = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IB2DocumentManager>();
                        var isValid = docMng.ValidateDocumentByScheme(documentId);
                        if ((!isValid)
                            && (XtraMessageBox.Show(
                                "В результате форматно-логического контроля в отчете обнаружены ошибки." + Environment.NewLine + "Все равно отправить отчет на шлюз ФСС?",
                                    @"Отправка отчета", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
                        {
                            return new SendOkvedConfirmResult { Success = false };
                        }
                    }

                    //Пользователь выбрал рабочий шлюз.
                    if (okvedConfirmForm.IsProdGate)
                    {
                        // Sending to the working gate needs a second Yes because it cannot be
                        // undone; the test gate skips this prompt.
                        if (XtraMessageBox.Show(
                                "Сейчас отчет будет отправлен на рабочий шлюз ФСС." + Environment.NewLine + "Отменить это действие будет невозможно." + Environment.NewLine + Environment.NewLine + "Отправить отчет?",
                                    @"Отправка отчета", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return new SendOkvedConfirmResult { Success = false };
                        }
                    }

                    // Отправка.
                    return this.DoSendConfirmOkved(okvedConfirmForm.SenderCertSerialNumber, okvedConfirmForm.ReceiverCertSerialNumber, okvedConfirmForm.IsProdGate);
                }
                else
                {
                    // A cancelled dialog gives Success false with no Error text, the same shape as
                    // a No answer above.
                    return new SendOkvedConfirmResult { Success = false };
                }
            }
            catch (Exception ex)
            {
                // Failures in the form, validation, XML loading or status conversion are logged
                // and returned with the exception message as Error instead of being rethrown.
                this._logger.Error(ex, SendCaption);
                return new SendOkvedConfirmResult { Error = ex.Message, Success = false };
            }
        }

        /// <summary>
        /// Builds the client for the chosen gate, attaches the security behavior and calls
        /// confirmOkved, mapping call failures to readable Error text and a response to status
        /// fields.
        /// </summary>
        private SendOkvedConfirmResult DoSendConfirmOkved(string myCertSerial, string fssCertSerial, bool isRealGateForSend)
        {
            var xmlDoc = new XmlDocument();
            // The stored bytes must be well-formed XML; a parse error here is not caught in this
            // method and ends up in the caller's catch.
            xmlDoc.Load(new MemoryStream(this._mainFileContent));

            var security = new InspectorBehavior
            {
                MainFileContent = xmlDoc,
                FssRegNum = this._fssRegNum,
                MyCertSerial = myCertSerial,
                FssCertSerial = fssCertSerial
            };

            var okvedServiceClient = new OkvedConfirmOpenServiceClient(isRealGateForSend
                ? "OkvedconfirmGatewayServiceServicePort"
                : "TestOkvedconfirmGatewayServiceServicePort");

            okvedServiceClient.Endpoint.Behaviors.Add(security);

            // No fields are set on the request here; the document, registration number and
            // certificate serials reach the call only through the behavior added to the endpoint
            // above.
            var request = new okvedConfirmRequest();

            okvedConfirmResponse response;
            try
            {
                // The wait cursor covers only the network call and is reset in the finally block
                // whether the call succeeds or throws.
                Cursor.Current = Cursors.WaitCursor;

                response = okvedServiceClient.confirmOkved(request);
            }
            catch (Exception exception)
            {
                this._logger.Error(exception, SendCaption);

                // The text is built inner message first, a blank line, then the outer message,
                // each passed through TrimTo1000; inner "A" and outer "B" give "A", two newlines,
                // "B", and without an inner exception it is just "B".
                var exText = string.Empty;
                if (exception.InnerException != null)
                {
                    exText += exception.InnerException.Message.TrimTo1000();
                }

                if (!string.IsNullOrEmpty(exText))
                {
                    exText = exText + Environment.NewLine + Environment.NewLine;
                }
                exText += exception.Message.TrimTo1000();

                // Each case only puts a hint and a blank line in front of the built text; an
                // exception matching no case returns that text unchanged.
                switch (exception)
                {
                    case InvalidCastException _:
                        // The GOST certificate hint is added only when the combined text names
                        // both RSACryptoServiceProvider and GostAsymmetricAlgorithm, compared in
                        // lower case.
                        if (!string.IsNullOrWhiteSpace(exText)
                            && exText.ToLower().Contains("RSACryptoServiceProvider".ToLower())
                            && exText.ToLower().Contains("GostAsymmetricAlgorithm".ToLower()))
                        {
                            exText = "Сертификаты отправителя и получателя должны поддерживать алгоритм ГОСТ Р 34.11-2012/34.10-2012" + Environment.NewLine + Environment.NewLine + exText;
                        }

                        break;
                    // A fault whose message contains "unmarshalling error" in any letter case gets
                    // a hint to check how the document is filled in.
                    case System.ServiceModel.FaultException _ when exception.Message.ToLower().Trim().Contains("unmarshalling error"):
                        // Xml ошибка валидации по xsd.
                        exText = @"Проверьте правильность заполнения документа." + Environment.NewLine + Environment.NewLine + exText;

                        break;
                    case System.ServiceModel.ServerTooBusyException _:
                        exText = @"Не удалось соединиться с сервисом ФСС (возможно, он перегружен или на нем ведутся технические работы)." + Environment.NewLine + Environment.NewLine + exText;

                        break;
                }

                return new SendOkvedConfirmResult { Success = false, Error = exText };
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (response == null)
            {
                return new SendOkvedConfirmResult { Success = false, Error = @"Ответ на запрос не содержит данных." };
            }

            // Success depends only on the FSS error message being null or whitespace, so a
            // response carrying a transport id can still be a failure; the host matches the gate
            // used for the call.
            return new SendOkvedConfirmResult
            {
                Success = string.IsNullOrWhiteSpace(response.OKVEDConfirmationResponse.errorMessage),
                TransportId = response.OKVEDConfirmationResponse.transportId,
                RequestStatus = ConvertRequestStatusEnum(response.OKVEDConfirmationResponse.requestStatus),
                CrDate = response.OKVEDConfirmationResponse.crDate,
                FssServerAddress = isRealGateForSend ? "docs.fss.ru" : "docs-test.fss.ru",
                Error = string.IsNullOrWhiteSpace(response.OKVEDConfirmationResponse.errorMessage)
                    ? string.Empty
                    : response.OKVEDConfirmationResponse.errorMessage
            };
        }
        
        /// <summary>
        /// Maps each of the six FSS request states to its DocumentFssStatus counterpart; any other
        /// value throws, and when called from DoSendConfirmOkved that exception reaches
        /// SendOkvedConfirm's catch and becomes Error.
        /// </summary>
        public static DocumentFssStatus ConvertRequestStatusEnum(enumRequestStatus requestStatus)
        {
            switch (requestStatus)
            {
                case enumRequestStatus.REGISTERED:
                    return DocumentFssStatus.ReqRegistered;
                case enumRequestStatus.READY_TO_PROCESS:
                    return DocumentFssStatus.ReqReadyToProcess;
                case enumRequestStatus.PROCESSING:
                    return DocumentFssStatus.ReqProcessing;
                case enumRequestStatus.PROCESSED:
                    return DocumentFssStatus.ReqProcessed;
                case enumRequestStatus.PROCESSING_ERROR:
                    return DocumentFssStatus.ReqProcessingError;
                case enumRequestStatus.NOTFOUND:
                    return DocumentFssStatus.ReqNotFound;
                default:
                    throw new ArgumentOutOfRangeException(@"Неизвестный статус обработки запроса.", requestStatus, null);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
    Justification = "Вывести сообщение, если ошибка.")]
        public void GetResultByIdRequest(GetResultByIdRequestArgs args, IWin32Window owner)
        {
            // A document not yet linked to an FSS request has Unknown status, so the user must
            // link it first; cancelling the link dialog ends the method without showing anything.
            if (args.DocFssStatus == (int)DocumentFssStatus.Unknown)
            {
                //Привязать отчет к идентификатору запроса и загрузить его статус и шлюз.
                if (LinkDocflow(args.DocId, owner))
                {
                    // Re-reading the report slot replaces the status and telecom channel in args
                    // with the values now stored, before the result form gets them; exceptions
                    // from linking or this fetch happen outside the try below and reach the
                    // caller.
                    var navRepSlot = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(args.DocId));
                    args.DocFssStatus = (int)navRepSlot.DocFssStatus;
                    args.TelecomChannel = navRepSlot.TelecomChannel;
                }
                else
                {
                    return;
                }
            }

            try
            {
                var okvedConfirmForm = OkvedConfirmForm.CreateForGetResult(args.DocId, (DocumentFssStatus)args.DocFssStatus,
                    args.FssRegNumber, args.TelecomChannel);

                if (owner == null)
                {
                    okvedConfirmForm.ShowDialog();
                }
                else
                {
                    okvedConfirmForm.ShowDialog(owner);
                }
            }
            catch (Exception exception)
            {
                // Errors while building or showing the result form are logged and shown as a
                // warning, not rethrown.
                this._logger.Error(exception, GetResCaption);
                XtraMessageBox.Show(
                    "Ошибка при получении сведения о документообороте с ФСС:" +
                    Environment.NewLine + Environment.NewLine + exception.Message, @"Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns false when the link dialog is cancelled; otherwise inserts one row tying the
        /// document to the entered request identifier and gate host, and returns true.
        /// </summary>
        private static bool LinkDocflow(Guid docId, IWin32Window owner)
        {
            //Привязать отчет к идентификатору запроса.
            var confirm = new OkvedConfirmLinkForm();
            var dialogResult = owner == null ? confirm.ShowDialog() : confirm.ShowDialog(owner);
            if (dialogResult == DialogResult.Cancel)
            {
                return false;
            }

            var fssDocCirclesId = Guid.NewGuid();
            // Single quotes are doubled because the identifier is placed inside a quoted SQL
            // literal; for example ab'c becomes ab''c.
            var requestId = (confirm.RequestId ?? string.Empty).Replace("'", "''");
            // Each link gets a fresh GUID as row id; GateIndex 0 stores docs.fss.ru and any other
            // index docs-test.fss.ru, the hosts the link form displays.
            var sql = $"insert into B2N_FSS_DOC_CIRCLES (ID, DOC_ID, SRV_FILE_ID, SERVER_ADDRESS) values ('{fssDocCirclesId}','{docId}','{requestId}','{(confirm.GateIndex == 0 ? "docs.fss.ru" : "docs-test.fss.ru")}')";
            DMLCommand.Execute(sql);

            return true;
        }
    }
}
