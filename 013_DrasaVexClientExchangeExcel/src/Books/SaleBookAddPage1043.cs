using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.Books
{
    /// <summary>
    /// Фиксированная форма от 07.07.2020 года
    /// </summary>
    internal class SaleBookAddPage1043 : Books
    {
        /// <summary>
        /// Фиксированная форма от 07.07.2020 года
        /// </summary>
        /// <param name="xlDoc"></param>
        /// <param name="Rp"></param>
        public SaleBookAddPage1043(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// Фиксированная форма от 07.07.2020 года
        /// </summary>
        /// <param name="xlDoc"></param>
        public SaleBookAddPage1043(SpreadsheetDocument xlDoc) : base(xlDoc)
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
            return new SaleBookAddPagesHelper1043()
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyNameCode = moneyNameCode
            };
        }
    }
}
