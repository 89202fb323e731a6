using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.Books
{
    /// <summary>
    /// Дополнительных страниц
    /// Книга продаж. Приложение с 2021-год.
    /// Чтобы скорректировать свою книгу продаж, могут сдать корректирующую, она заменит предыдущую книгу за минувший налоговый период.
    /// </summary>
    public class SaleBookAddPage : Books
    {
        /// <summary>
        /// Книга продаж. Приложение с 2021-год.
        /// </summary>
        /// <param name="xlDoc"></param>
        /// <param name="Rp"></param>
        public SaleBookAddPage(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// Книга продаж. Приложение с 2021-год.
        /// </summary>
        /// <param name="xlDoc"></param>
        public SaleBookAddPage(SpreadsheetDocument xlDoc) : base(xlDoc)
        { }

        /// <summary>
        /// Always accepts the template without checking its format.
        /// </summary>
        protected override bool formatIsValid()
        {
            return true;
        }

        /// <summary>
        /// Uses the same four shared formatters as the other sales forms, with no multDate.
        /// </summary>
        protected override BookHelper createBookHelper()
        {
            return new SaleBookAddPageHelper()
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyNameCode = moneyNameCode
            };
        }
    }
}
