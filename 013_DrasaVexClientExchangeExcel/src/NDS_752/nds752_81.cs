/*
 * Sets up the nds752 page with part id 2 and a PurchaseBookAddPageHelper. The open
 * SpreadsheetDocument and the ExcelRepParams go straight to the base class, and this subclass only
 * supplies the part id, the helper and the column table.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using NLog;

/// <summary>
/// Книга покупок
/// </summary>
/// Страница

namespace DrasaVex.Client.Exchange.Excel.NDS_752
{
    public sealed class nds752_81 : nds752
    {
        //=========================================================
        public nds752_81(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        //=========================================================
        protected override int bigPartID { get { return 2; } }

        //=========================================================
        protected override BookHelper createBookHelper()
        {
            // A new helper is created on every call, and no instance is kept here.
            return new PurchaseBookAddPageHelper();
        }

        //=========================================================
        protected override ColRefDBType[] initColDescriptors()
        {
            return new ColRefDBType[]
            {
                crtB(       "A",          "1", ""),
                crtB(       "B",          "2", "", kvo),
                crtB(       "C",      "3,4", "", numDat),
                crtB(       "D",      "5,6", "", numDat),
                crtB(       "E",      "7,8", "", numDat),
                crtB(       "F",     "9,10", "", numDat),
                crtB(       "G",         "11", "", multNumDat),
                crtB(       "H",         "12", "", multDate),

                crtB(       "J",         "13", "", multInnKpp),

                crtB(       "L",     "14,15", "", innKpp),
                crtB(       "M",         "17", "", moneyNameCode),
                crtB(       "N",         "18", "n"),
                crtB(       "O",         "19", "n"),
                crtB(       "P",         "20", "", ipRegNo),
                crtB(       "Q",         "20", "", ipCode),
                crtB(       "R",         "20", "n", ipQuant),
                crtB(       "S",         "20", "n", ipCost),
            };
        }

    }
}
