/*
 * Importer variant that the factory table binds to key 2. It reports part 2 and uses
 * NdsBookHelper_8_1. Its column map matches nds1084_8 entry for entry, so the two differ only in
 * part number and book helper.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;

namespace DrasaVex.Client.Exchange.Excel.NDS_BigData.NDS_1084
{
    public class nds1084_81 : nds1084
    {
        public nds1084_81(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }

        /// <summary>
        /// Equals this class's key in the base factory table.
        /// </summary>
        protected override int bigPartID
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// A change here is not mirrored in nds1084_8. For example, H maps to 21, number 16 is
        /// unused, and Q, R, S and T all map to 20, the same as in that class.
        /// </summary>
        protected override ColRefDBType[] initColDescriptors()
        {
            return new ColRefDBType[]{
                        TemplateImporter.crtB("A","1","i"),
                        TemplateImporter.crtB("B","2","",kvo),
                        TemplateImporter.crtB("C","3,4","",numDat),
                        TemplateImporter.crtB("D","5,6","",numDat),
                        TemplateImporter.crtB("E","7,8","",numDat),
                        TemplateImporter.crtB("F","9,10","",numDat),
                        TemplateImporter.crtB("G","11","",multNumDat),
                        TemplateImporter.crtB("H","21","",multNumDat),
                        TemplateImporter.crtB("I","12","",multDate),
                        TemplateImporter.crtB("K","13","",multInnKpp),
                        TemplateImporter.crtB("M","14,15","",innKpp),
                        TemplateImporter.crtB("N","17","",moneyNameCode),
                        TemplateImporter.crtB("O","18","n"),
                        TemplateImporter.crtB("P","19","n"),
                        TemplateImporter.crtB("Q","20","",ipRegNo),
                        TemplateImporter.crtB("R","20","",ipCode),
                        TemplateImporter.crtB("S","20","n",ipQuant),
                        TemplateImporter.crtB("T","20","n",ipCost),
            };
        }
        protected override BookHelper createBookHelper()
        {
            return new NdsBookHelper_8_1();
        }
    }
}
