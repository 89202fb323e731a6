/*
 * Wraps the ELN web service client. Each call builds a fresh FileOperationsLnClient, attaches an
 * InspectorBehavior to its endpoint, calls the service, and maps the raw response into a
 * GetPrivateLnDataResult or ParsReestrResult. GetPrivateLnDataGui first collects the ELN number
 * and SNILS from GetPrivateLnForm, then goes through GetPrivateLnData. Failures never escape as
 * exceptions: a null response or any thrown exception becomes a result with Success false and a
 * message, and thrown exceptions are also logged.
 */
namespace DrasaVex.Client.ExternalComm.Eln
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using DrasaVex.Client.ExternalComm.ElnServiceReference;
    using DrasaVex.Client.ExternalComm.Module.Interface.Eln;
    using DrasaVex.Core.Utils;
    using CommonServiceLocator;
    using global::Unity;
    using NLog;
    using System.Collections.Generic;

    public class ElnService : IElnService
    {
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        private readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        public GetPrivateLnDataResult GetPrivateLnData(string fssRegNumber, string lnNumber, string snils)
        {
            try
            {
                var client = new FileOperationsLnClient();
                var inspector = new InspectorBehavior();
                // The behavior is added before the first call because WCF applies endpoint
                // behaviors when the client opens its channel.
                client.Endpoint.Behaviors.Add(inspector);
                var response = client.getPrivateLNData(fssRegNumber, lnNumber, snils);
                var desc = new StringBuilder();
                // The summary text is built only for a successful reply (STATUS 1) with at least
                // one row; in every other case Desc stays empty.
                if (response != null && response.STATUS == 1 && response.DATA != null && response.DATA.OUT_ROWSET != null && response.DATA.OUT_ROWSET.Length > 0)
                {
                    // An exception while reading the row is swallowed, so Desc keeps the lines
                    // appended before it and the service reply is still returned.
                    try
                    {
                        // Only the first row is described; any further rows are ignored.
                        var row = response.DATA.OUT_ROWSET[0];
                        desc.AppendLine();
                        desc.AppendLine("Застрахованный: " + row.SURNAME);
                        desc.AppendLine("Страхователь: " + row.EMPLOYER);
                        desc.AppendLine("Страхователь руководитель: " + row.APPROVE1);
                        desc.AppendLine("ЛПУ: " + row.LPU_NAME);
                        desc.AppendLine("Причина нетрудоспособности: " + row.REASON1);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Success mirrors STATUS == 1, so a reply with STATUS 0 yields Success false but
                // still carries the service's MESS and REQUEST_ID.
                GetPrivateLnDataResult result = response == null ? new GetPrivateLnDataResult
                {
                    Success = false,
                    Mess = "Ответ на запрос не содержит данных.",
                    Desc = desc.ToString()
                } : new GetPrivateLnDataResult
                {
                    Success = response.STATUS == 1,
                    Mess = response.MESS,
                    Status = response.STATUS,
                    RequestId = response.REQUEST_ID,
                    Desc = desc.ToString()
                };
                return result;
            }
            catch (Exception ex)
            {
                // Network, SOAP or mapping errors end here; Status and RequestId stay at their
                // defaults and the exception text is shortened by StringUtils.TrimTo1000.
                _logger.Error(ex, "Ошибка при получении данных ЭЛН.");
                return new GetPrivateLnDataResult
                {
                    Success = false,
                    Mess = StringUtils.TrimTo1000(ex.Message),
                };
            }
        }

        public GetPrivateLnDataResult GetPrivateLnDataGui(string fssRegNumber, IWin32Window owner)
        {
            var dlg = new GetPrivateLnForm();
            // Anything but OK (Close, Escape or the window's close box) returns a failed result
            // with no message, and no service call is made.
            if (dlg.ShowDialog(owner) != DialogResult.OK)
            {
                return new GetPrivateLnDataResult
                {
                    Success = false,
                };
            }
            // Snils and ElnNumber are read only here, after the form's OK path has checked both
            // fields.
            return GetPrivateLnData(fssRegNumber, dlg.ElnNumber, dlg.Snils);
        }

        public ParsReestrResult ParseReestrFile(string fssRegNumber)
        {
            try
            {
                var client = new FileOperationsLnClient();
                var inspector = new InspectorBehavior();
                client.Endpoint.Behaviors.Add(inspector);
                var response = client.prParseReestrFile(new prParseReestrFileType());
                // Same mapping rules as GetPrivateLnData: a null reply means failure with a fixed
                // message, otherwise Success follows STATUS == 1.
                return response == null ? new ParsReestrResult
                {
                    Success = false,
                    Mess = "Ответ на запрос не содержит данных.",
                } : new ParsReestrResult
                {
                    Success = response.STATUS == 1,
                    Status = response.STATUS,
                    Mess = response.MESS,
                    RequestId = response.REQUEST_ID,
                    Info = ConvertToInfoList(response.INFO),
                };
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при отправке сведений ЭЛН.");
                return new ParsReestrResult
                {
                    Success = false,
                    Mess = StringUtils.TrimTo1000(ex.Message),
                };
            }
        }

        /// <summary>
        /// Flattens the service's INFO rowset into InfoRow objects, copying each row's ERRORS into
        /// its Errors list in order. A null INFO, ROWSET or ERRORS raises an exception, which
        /// ParseReestrFile's catch turns into a failed result.
        /// </summary>
        private static List<ParsReestrResult.InfoRow> ConvertToInfoList(INFO info)
        {
            var list = new List<ParsReestrResult.InfoRow>();
            foreach (var row in info.ROWSET)
            {
                var infoRow = new ParsReestrResult.InfoRow
                {
                    LnCode = row.LN_CODE,
                    Status = row.STATUS,
                    LnHash = row.LN_HASH,
                    LnState = row.LN_STATE,
                    RowNo = row.ROW_NO,
                    Errors = new List<ParsReestrResult.InfoRowError>()
                };
                foreach (var error in row.ERRORS)
                {
                    var infoRowErr = new ParsReestrResult.InfoRowError
                    {
                        ErrCode = error.ERR_CODE,
                        ErrMess = error.ERR_MESS,
                    };
                    infoRow.Errors.Add(infoRowErr);
                }
                list.Add(infoRow);
            }
            return list;
        }
    }
}
