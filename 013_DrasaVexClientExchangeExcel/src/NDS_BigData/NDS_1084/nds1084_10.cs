/*
 * Importer variant that the factory table binds to key 5. It reports part 5, uses NdsBookHelper_10
 * and maps sheet columns A to W, skipping B, H and J. Each descriptor pairs a column letter with a
 * string of comma-separated numbers, a flag ("i", "n" or empty) and, for most columns, a helper
 * member from the base.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.NDS_BigData.NDS_1084
{
    public class nds1084_10 : nds1084
    {
        public nds1084_10(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }

        /// <summary>
        /// Equals this class's key in the base factory table.
        /// </summary>
        protected override int bigPartID
        {
            get
            {
                return 5;
            }
        }
        protected override BookHelper createBookHelper()
        {
            return new NdsBookHelper_10();
        }

        /// <summary>
        /// Columns that pair two numbers, such as D "3,4" and I "11,12", go with the numDat or
        /// innKpp helpers. Columns N to S carry the "n" flag with no helper. T, U, V and W all map
        /// to number 24 and differ only in their ip helper. Unlike nds1084_11, column L maps
        /// "15,16" through numDat.
        /// </summary>
        protected override ColRefDBType[] initColDescriptors()
        {
            return new ColRefDBType[]{
                        TemplateImporter.crtB("A","1","i",null,null),
                        TemplateImporter.crtB("C","2","",kvo),
                        TemplateImporter.crtB("D","3,4","",numDat),
                        TemplateImporter.crtB("E","5,6","",numDat),
                        TemplateImporter.crtB("F","7,8","",numDat),
                        TemplateImporter.crtB("G","9,10","",numDat),
                        TemplateImporter.crtB("I","11,12","",innKpp),
                        TemplateImporter.crtB("K","13,14","",innKpp),
                        TemplateImporter.crtB("L","15,16","",numDat),
                        TemplateImporter.crtB("M","17","",moneyNameCode),
                        TemplateImporter.crtB("N","18","n",null,null),
                        TemplateImporter.crtB("O","19","n",null,null),
                        TemplateImporter.crtB("P","20","n",null,null),
                        TemplateImporter.crtB("Q","21","n",null,null),
                        TemplateImporter.crtB("R","22","n",null,null),
                        TemplateImporter.crtB("S","23","n",null,null),
                        TemplateImporter.crtB("T","24","",ipRegNo),
                        TemplateImporter.crtB("U","24","",ipCode),
                        TemplateImporter.crtB("V","24","",ipQuant),
                        TemplateImporter.crtB("W","24","",ipCost),
            };
        }
    }
}
