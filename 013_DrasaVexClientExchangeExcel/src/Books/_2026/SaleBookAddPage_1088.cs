/*
 * Book importer driven by the base Books class. It accepts any workbook layout and supplies a
 * SaleBookAddPage_Helper_1088 for reading the sheet.
 */
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books._2026.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.Books._2026
{
    public class SaleBookAddPage_1088 : Books
    {

        public SaleBookAddPage_1088(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        public SaleBookAddPage_1088(SpreadsheetDocument xlDoc)
            : base(xlDoc)
        {
        }
        protected override bool formatIsValid()
        {
            return true;
        }

        /// <summary>
        /// The helper gets five parsing callbacks; no onMultDate handler is assigned here, so it
        /// keeps whatever default the helper has.
        /// </summary>
        protected override BookHelper createBookHelper()
        {
            return new SaleBookAddPage_Helper_1088()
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
