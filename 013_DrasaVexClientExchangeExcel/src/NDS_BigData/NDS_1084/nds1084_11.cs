/*
 * Importer variant that the factory table binds to key 6. It reports part 6, uses NdsBookHelper_11
 * and maps sheet columns A to W, skipping B, H and J. Each descriptor pairs a column letter with
 * comma-separated numbers, a flag and, where given, a helper from the base. The layout matches
 * nds1084_10 up to column K.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.NDS_BigData.NDS_1084
{
    public class nds1084_11 : nds1084
    {
        public nds1084_11(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }

        /// <summary>
        /// Equals this class's key in the base factory table.
        /// </summary>
        protected override int bigPartID
        {
            get
            {
                return 6;
            }
        }
        protected override BookHelper createBookHelper()
        {
            return new NdsBookHelper_11();
        }

        /// <summary>
        /// Column L takes the single number 15 with a null helper, so every later column's number
        /// is one lower than in nds1084_10. For example, M is 16 and not 17. Columns N to S carry
        /// the "n" flag. T, U, V and W all map to number 23 and differ only in their ip helper.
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
                        TemplateImporter.crtB("L","15","",null),
                        TemplateImporter.crtB("M","16","",moneyNameCode),
                        TemplateImporter.crtB("N","17","n",null,null),
                        TemplateImporter.crtB("O","18","n",null,null),
                        TemplateImporter.crtB("P","19","n",null,null),
                        TemplateImporter.crtB("Q","20","n",null,null),
                        TemplateImporter.crtB("R","21","n",null,null), 
                        TemplateImporter.crtB("S","22","n",null,null),
                        TemplateImporter.crtB("T","23","",ipRegNo),
                        TemplateImporter.crtB("U","23","",ipCode),
                        TemplateImporter.crtB("V","23","",ipQuant),
                        TemplateImporter.crtB("W","23","",ipCost),
            };
        }
    }
}
