/*
 * Builds a sales-book Excel report that accepts any file layout (formatIsValid is always true).
 * The report is backed by a SaleBookHelper1042, which receives this book's number-date, INN/KPP,
 * multiple number-date and currency formatting routines as callbacks.
 */
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.Books
{
    /// <summary>
    /// Книга продаж-от 07.07.2020-год
    /// </summary>
    internal class SaleBook1042 : Books
    {
        /// <summary>
        /// Книга продаж-от 07.07.2020-год
        /// </summary>
        /// <param name="xlDoc"></param>
        /// <param name="Rp"></param>
        public SaleBook1042(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// Книга продаж-от 07.07.2020-год
        /// </summary>
        /// <param name="xlDoc"></param>
        public SaleBook1042(SpreadsheetDocument xlDoc) : base(xlDoc)
        { }


        protected override bool formatIsValid()
        {
            return true;
        }

        protected override BookHelper createBookHelper()
        {
            // Only four callbacks are wired here; onMultDate is left unassigned.
            return new SaleBookHelper1042()
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyNameCode = moneyNameCode
            };
        }
    }
}
