/*
 * Book importer whose import flow lives in the base Books class. This subclass accepts every
 * workbook without a format check and supplies a PurchaseBookAddPage_Helper_1086.
 */
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Books._2026.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Books._2026
{
    public class PurchaseBookAddPage_1086 : Books
    {

        public PurchaseBookAddPage_1086(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        public PurchaseBookAddPage_1086(SpreadsheetDocument xlDoc)
            : base(xlDoc)
        {
        }
        protected override bool formatIsValid()
        {
            return true;
        }

        /// <summary>
        /// The helper receives six base-class parsing methods as callbacks, including both
        /// moneyNameCode and multDate.
        /// </summary>
        protected override BookHelper createBookHelper()
        {
            return new PurchaseBookAddPage_Helper_1086()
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
