using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.Books
{
    /// <summary>
    /// Книга покупок. Последняя известная форма-2020-год
    /// </summary>
    public class PurchasesBook : Books
    {
        /// <summary>
        /// Класс для рапорта "Книга покупок. Последняя известная форма-2020-год"
        /// </summary>
        /// <param name="xlDoc"></param>
        /// <param name="Rp"></param>
        public PurchasesBook(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// Книга покупок. Последняя известная форма-2020-год
        /// </summary>
        /// <param name="xlDoc"></param>
        public PurchasesBook(SpreadsheetDocument xlDoc) : base(xlDoc)
        { }

        /// <summary>
        /// Always accepts the template without checking its format.
        /// </summary>
        protected override bool formatIsValid()
        {
            return true;
        }

        /// <summary>
        /// The purchase book also passes multDate, because its helper formats columns holding
        /// several dates.
        /// </summary>
        protected override BookHelper createBookHelper()
        {
            return new PurchaseHelper()
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyNameCode = moneyNameCode,
                onMultDate = multDate
            };
        }
    }
}
