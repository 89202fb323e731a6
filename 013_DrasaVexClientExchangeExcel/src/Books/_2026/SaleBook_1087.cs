/*
 * Book importer driven by the base Books class. It skips format validation and supplies a
 * SaleBookHelper_1087 for reading the sheet.
 */
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Books._2026.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Books._2026
{
    public class SaleBook_1087 : Books
    {

        public SaleBook_1087(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        public SaleBook_1087(SpreadsheetDocument xlDoc)
            : base(xlDoc)
        {
        }
        protected override bool formatIsValid()
        {
            return true;
        }

        /// <summary>
        /// Five base-class parsing methods are wired as callbacks; onMultDate is left unassigned.
        /// </summary>
        protected override BookHelper createBookHelper()
        {
            return new SaleBookHelper_1087()
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyNameCode = moneyNameCode,
                onMultNum = multNum
            };
        }
    }
}
