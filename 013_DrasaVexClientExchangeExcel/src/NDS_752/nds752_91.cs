/*
 * Sets up the nds752 page with part id 4 and a SaleBookAddPageHelper. The base class receives the
 * spreadsheet and the report parameters, and this subclass supplies only the part id, the helper
 * and the column table.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using NLog;

/// <summary>
/// Книга продаж
/// </summary>
/// Страница

namespace DrasaVex.Client.Exchange.Excel.NDS_752
{
    public sealed class nds752_91 : nds752
    {
        //=========================================================
        public nds752_91(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        //=========================================================
        protected override int bigPartID { get { return 4; } }

        //=========================================================
        protected override BookHelper createBookHelper()
        {
            // The helper is created anew on each call.
            return new SaleBookAddPageHelper();
        }

        //=========================================================
        protected override ColRefDBType[] initColDescriptors()
        {
            // This table matches the one in nds752_9 entry for entry, so a layout change made in
            // one file has to be repeated in the other if they are to stay alike. Paired source
            // numbers ("3,4", "6,7", "8,9", "10,11", "13,14") each feed one cell through a
            // converter. Single numbers marked "n" fill N through W, and source 28 is read four
            // times, for X, Y, Z and AA, each with a different converter.
            return new ColRefDBType[]
            {
                crtB(       "A",          "1", ""),
                crtB(       "B",          "2", "", kvo),
                crtB(       "C",      "3,4", "", numDat),
                crtB(       "D",         "25", "", kvt),
                crtB(       "E",      "6,7", "", numDat),
                crtB(       "F",     "8,9", "", numDat),
                crtB(       "G",     "10,11", "", numDat),

                crtB(       "I",         "12", "", multInnKpp),

                crtB(       "K",     "13,14", "", innKpp),
                crtB(       "L",         "15", "", multNumDat),
                crtB(       "M",         "16", "", moneyNameCode),
                crtB(       "N",         "17", "n"),
                crtB(       "O",         "18", "n"),
                crtB(       "P",         "26", "n"),
                crtB(       "Q",         "19", "n"),
                crtB(       "R",         "20", "n"),
                crtB(       "S",         "21", "n"),
                crtB(       "T",         "27", "n"),
                crtB(       "U",         "22", "n"),
                crtB(       "V",         "23", "n"),
                crtB(       "W",         "24", "n"),
                crtB(       "X",         "28", "", ipRegNo),
                crtB(       "Y",         "28", "", ipCode),
                crtB(       "Z",         "28", "", ipQuant),
                crtB(       "AA",        "28", "", ipCost),

            };
        }
    }
}
