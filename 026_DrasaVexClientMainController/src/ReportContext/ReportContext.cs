/*
 * Holds one shared instance whose getters read named values of a report's calculation context.
 * Each getter takes a report id, fetches that report's context with
 * B2CalculateContextList.GetItem(reportId, null) and reads one fixed key with GetContextItemValue.
 * ReplaceEmpty then turns the value into a string. Callers always get text, never null, and a
 * missing value comes back as "".
 */
namespace DrasaVex.Client.Main.Controller.ReportContext
{
    public class ReportContext
    {
        private static ReportContext _instance;
        private ReportContext()
        {
        }

        public static ReportContext Instance
        {
            // The instance is created on the first read of Instance, and every later read returns
            // that same object.
            get { return _instance ?? (_instance = new ReportContext()); }
        }

        /// <summary>
        /// A null value gives "", and any other value gives its ToString(); for example the number
        /// 5 becomes "5".
        /// </summary>
        public string ReplaceEmpty(object value)
        {
            if (value != null)
                return value.ToString();
            return "";
        }

        public string GetTaxPayerInn(string reportId)
        {
            // Each getter below follows this pattern and differs only in the context key it reads.
            return ReplaceEmpty(Calculate.Context.B2CalculateContextList.GetItem(reportId, null).GetContextItemValue("Inn"));
        }

        public string GetTaxPayerKpp(string reportId)
        {
            return ReplaceEmpty(Calculate.Context.B2CalculateContextList.GetItem(reportId, null).GetContextItemValue("Kpp"));
        }

        public string GetReportStreamDeliveryKpp(string reportId)
        {
            return ReplaceEmpty(Calculate.Context.B2CalculateContextList.GetItem(reportId, null).GetContextItemValue("DeliveryKpp"));
        }
        public string GetTaxPayerShortName(string reportId)
        {
            return ReplaceEmpty(Calculate.Context.B2CalculateContextList.GetItem(reportId, null).GetContextItemValue("ShortName"));
        }

        public string GetStateAgencyOfficeFullNameCode(string reportId)
        {
            return ReplaceEmpty(Calculate.Context.B2CalculateContextList.GetItem(reportId, null).GetContextItemValue("ReportReceiverFullName"));
        }

        public string GetStateAgencyOfficeCode(string reportId)
        {
            return ReplaceEmpty(Calculate.Context.B2CalculateContextList.GetItem(reportId, null).GetContextItemValue("CurrentTaxInsp"));
        }

        public string GetStateAgencyOfficeCode2(string reportId)
        {
            // Reads the key "CurrentTaxInsp2", which is a separate value from the "CurrentTaxInsp"
            // key read above.
            return ReplaceEmpty(Calculate.Context.B2CalculateContextList.GetItem(reportId, null).GetContextItemValue("CurrentTaxInsp2"));
        }

        public string GetReportPeriod(string reportId)
        {
            return ReplaceEmpty(Calculate.Context.B2CalculateContextList.GetItem(reportId, null).GetContextItemValue("ReportPeriodName"));
        }
    }
}
