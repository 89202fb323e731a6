/*
 * Base for building an Excel report from parts and writing it to a file. A subclass fills xlReport
 * in createParts; createXL then hands the report to xlDocument.
 */
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Exchange.Excel.ExcelReport
{
    public abstract class ToXLReport
    {
        protected XLReport xlReport;

        public ToXLReport()
        {
            xlReport = new XLReport();
            // This runs from the base constructor, before any subclass constructor body, so
            // createParts cannot rely on fields that the subclass constructor sets.
            createParts();
        }

        protected abstract void createParts();

        /// <summary>
        /// Any exception thrown while converting or writing is swallowed. The caller learns of
        /// failure only from the false result.
        /// </summary>
        public bool createXL(string dstPath)
        {
            bool isSuccess = false;
            try
            {
                // xlDocument writes the report's AllParts: the parts built here.
                xlReport.AllParts = xlReport.Parts.ConvertAll(p => (Client.Main.ViewModel.Interfaces.IB2ReportPart)p);
                xlDocument xlDoc = new xlDocument(xlReport, dstPath);
                xlDoc.Parse();
                isSuccess = true;
            }
            catch
            {
            }

            return isSuccess;
        }
    }
}
