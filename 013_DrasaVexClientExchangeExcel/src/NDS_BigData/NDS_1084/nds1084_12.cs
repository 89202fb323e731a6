/*
 * Importer variant that the factory table binds to key 7. It reports part 7, uses NdsBookHelper_12
 * and maps the eight columns A to H. Column A comes first in the array but maps to number 9
 * through kvo. B and E are passed only a letter and a number. C has the "d" flag, F to H have "n",
 * and D takes the pair 3,4 through innKpp.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;

namespace DrasaVex.Client.Exchange.Excel.NDS_BigData.NDS_1084
{
    public sealed class nds1084_12 : nds1084
    {
        public nds1084_12(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }

        /// <summary>
        /// Equals this class's key in the base factory table.
        /// </summary>
        protected override int bigPartID
        {
            get
            {
                return 7;
            }
        }

        protected override ColRefDBType[] initColDescriptors()
        {
            return new ColRefDBType[]{
                        TemplateImporter.crtB("A","9","",kvo),
                        TemplateImporter.crtB("B","1"     ),
                        TemplateImporter.crtB("C","2","d" ),
                        TemplateImporter.crtB("D","3,4","",innKpp),
                        TemplateImporter.crtB("E","5"),
                        TemplateImporter.crtB("F","6","n" ),
                        TemplateImporter.crtB("G","7","n" ),
                        TemplateImporter.crtB("H","8","n" )
            };
        }

        protected override BookHelper createBookHelper()
        {
            return new NdsBookHelper_12();
        }

    }
}
