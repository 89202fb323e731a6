/*
 * Book importer that relies on the base Books class for the import itself. It skips format
 * validation and supplies a PrchaseBookHelper_1085.
 */
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Books._2026.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Books._2026
{
    public class PurchaseBook_1085 : Books
    {

        public PurchaseBook_1085(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        public PurchaseBook_1085(SpreadsheetDocument xlDoc)
            : base(xlDoc)
        {
        }
        protected override bool formatIsValid()
        {
            return true;
        }

        /// <summary>
        /// The six base-class parsing methods are handed to the helper as callbacks, moneyNameCode
        /// and multDate among them.
        /// </summary>
        protected override BookHelper createBookHelper()
        {
            return new PrchaseBookHelper_1085()
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyNameCode = moneyNameCode,
                onMultDate = multDate,
                onMultNum = multNum
            };
        }
    }
}
