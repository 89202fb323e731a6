/*
 * Works out, and caches per instance, whether two kinds of Excel import are permitted for a
 * report. Each permit method first reuses its own cached answer; only when that is still unset
 * does it build a parameter array (taxpayer INN, period end date, long-period flag) and ask
 * ConnectorControler. The two answers are cached separately, so each query reaches
 * ConnectorControler at most once per instance.
 */
using System;
using DrasaVex.Client.Main.Controller.ReportContext;

namespace DrasaVex.Client.Main.Controller.Connector
{
    public class utilsConnector
    {

        private Boolean? permitsImportFromPreviouslyExportedExcelFile;
        private Boolean? permitsImportFromExcelTraceableIItem;

        /// <summary>
        /// Both caches start unset, so the first call of each permit method goes to
        /// ConnectorControler.
        /// </summary>
        public utilsConnector()
        {
            permitsImportFromPreviouslyExportedExcelFile = null;
            permitsImportFromExcelTraceableIItem = null;
        }

        /// <summary>
        /// Returns a constant false and reads no state.
        /// </summary>
        public static bool canRegCard()
        {
            return false;
        }

        public Boolean ImportFromPreviouslyExportedExcelFileConnectorPermits(StandardReport.B2StandardReport report)
        {
            // Keeps a cached answer if there is one; otherwise the debug property, which returns
            // false, leaves it null so the remote check below runs.
            permitsImportFromPreviouslyExportedExcelFile = 
                permitsImportFromPreviouslyExportedExcelFile ??
                ((isDebugWellaren) ? 
                true : 
                (Boolean?)null);
            if (permitsImportFromPreviouslyExportedExcelFile == null)
            {
                permitsImportFromPreviouslyExportedExcelFile = 
                    ConnectorControler.
                        ImportFromPreviouslyExportedExcelFileConnectorPermits(createPermitParams(report));
            }
            // After the first call the cached value is returned unchanged, even for a different
            // report passed later.
            return (Boolean) permitsImportFromPreviouslyExportedExcelFile;
        }

        public Boolean PermitsConnectorImportFromExcelTraceableIItem(StandardReport.B2StandardReport report)
        {
            permitsImportFromExcelTraceableIItem =
                permitsImportFromExcelTraceableIItem ??
                ((isDebugWellaren) ?
                true :
                (Boolean?)null);

            if (permitsImportFromExcelTraceableIItem == null)
            {
                permitsImportFromExcelTraceableIItem =
                    ConnectorControler.
                        PermitsConnectorImportFromExcelTraceableIItem(createPermitParams(report));
            }
            return (Boolean) permitsImportFromExcelTraceableIItem;
        }  //PermitsConnectorImportFromExcelTraceableIItem()

        /// <summary>
        /// Builds the string array in the order inn, period end date, long-period flag.
        /// </summary>
        private String [] createPermitParams(StandardReport.B2StandardReport report)
        {

            StandardReport.ReportParams _reportParams = report.ReportPar;

            // True when the period spans more than 360 days, e.g. 1 January to 31 December of a
            // non-leap year is 364 days, giving "True"; a quarter of about 90 days gives "False".
            Boolean greater367 = (_reportParams.PeriodEnd - _reportParams.PeriodStart).Days > 360;

            String inn = ReportContext.ReportContext.Instance.GetTaxPayerInn(report.Instance.Id);

            // Day-month-year with dots, e.g. 31.12.2023.
            String date = _reportParams.PeriodEnd.ToString("dd.MM.yyyy");

            return new [] {inn, date, greater367.ToString()};
        }  //createPermitParams()

        private Boolean isDebugWellaren { get { return false; } }

    } //class utilsConnector 
}
