using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.Books
{
    /// <summary>
    /// Книга продаж-28.12.2020-год.
    /// Внимание! Этот рапорт предстоит отправлять начиная только с второго квартала 2021 года.
    /// </summary>
    public class SalesBook : Books
    {
        /// <summary>
        /// Книга продаж-28.12.2020-год
        /// </summary>
        /// <param name="xlDoc"></param>
        /// <param name="Rp"></param>
        public SalesBook(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// Книга продаж-28.12.2020-год
        /// </summary>
        /// <param name="xlDoc"></param>
        public SalesBook(SpreadsheetDocument xlDoc) : base(xlDoc)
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
            return new SalesBookHelper()
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyNameCode = moneyNameCode
            };
        }
    }
}
