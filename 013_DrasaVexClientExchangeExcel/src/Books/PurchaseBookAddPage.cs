using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.Books
{
    /// <summary>
    /// Книга покупок. Приложение-дополнительных страниц.2021-год.
    /// Может понадобиться в некоторых случаях, чтобы повторно предъявить сведения из книги покупок за налоговый период при изменении каких-либо данных из вашей стороны.
    /// Утверждена Постановлением Правительства от 26.12.2011 №1137. Дата последнего обновления: 07.07.2020
    /// </summary>
    public class PurchaseBookAddPage : Books
    {
        /// <summary>
        /// Книга покупок. Приложение-дополнительных страниц.2021-год.
        /// </summary>
        /// <param name="xlDoc"></param>
        /// <param name="Rp"></param>
        public PurchaseBookAddPage(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// Книга покупок. Приложение-дополнительных страниц.2021-год.
        /// </summary>
        /// <param name="xlDoc"></param>
        public PurchaseBookAddPage(SpreadsheetDocument xlDoc) : base(xlDoc)
        { }


        /// <summary>
        /// Always accepts the template without checking its format.
        /// </summary>
        protected override bool formatIsValid()
        {
            return true;
        }

        /// <summary>
        /// The delegates handed to the helper come from the base class; this form also passes
        /// multDate, which the sales forms do not.
        /// </summary>
        protected override BookHelper createBookHelper()
        {
            return new PurchaseBookAddPageHelper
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
