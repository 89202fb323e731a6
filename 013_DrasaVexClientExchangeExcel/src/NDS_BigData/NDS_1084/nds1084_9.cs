/*
 * Importer variant that the factory table binds to key 3. It reports part 3, uses NdsBookHelper_9
 * and maps the widest range of the shown classes, columns A to AF, skipping H and J. Each
 * descriptor pairs a column letter with comma-separated numbers, a flag and, where given, a helper
 * from the base.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;

namespace DrasaVex.Client.Exchange.Excel.NDS_BigData.NDS_1084
{
    public class nds1084_9 : nds1084
    {
        public nds1084_9(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }
        /// <summary>
        /// Equals this class's key in the base factory table.
        /// </summary>
        protected override int bigPartID
        {
            get
            {
                return 3;
            }
        }
        protected override BookHelper createBookHelper()
        {
            return new NdsBookHelper_9();
        }

        protected override ColRefDBType[] initColDescriptors()
        {
            return new ColRefDBType[]{
                        TemplateImporter.crtB("A","1","i"),
                        TemplateImporter.crtB("B","2","",kvo),
                        TemplateImporter.crtB("C","3,4","",numDat),
                        TemplateImporter.crtB("D","25","",kvt),
                        TemplateImporter.crtB("E","6,7","",numDat),
                        TemplateImporter.crtB("F","8,9","",numDat),
                        TemplateImporter.crtB("G","10,11","",numDat),
                        TemplateImporter.crtB("I","12","",multInnKpp),
                        TemplateImporter.crtB("K","13,14","",innKpp),
                        TemplateImporter.crtB("L","15","",multNumDat),
                        TemplateImporter.crtB("M","33","",multNumDat),
                        TemplateImporter.crtB("N","16","",moneyNameCode),
                        TemplateImporter.crtB("O","17","n"),
                        TemplateImporter.crtB("P","18","n"),
                        TemplateImporter.crtB("Q","26","n"),
                        TemplateImporter.crtB("R","19","n"),
                        TemplateImporter.crtB("S","20","n"),
                        TemplateImporter.crtB("T","29","n"),
                        TemplateImporter.crtB("U","30","n"),
                        TemplateImporter.crtB("V","21","n"),
                        TemplateImporter.crtB("W","27","n"),
                        TemplateImporter.crtB("X","22","n"),
                        TemplateImporter.crtB("Y","23","n"),
                        TemplateImporter.crtB("Z","31","n"),
                        TemplateImporter.crtB("AA","32","n"),
                        TemplateImporter.crtB("AB","24","n"),
                        TemplateImporter.crtB("AC","28","",ipRegNo),
                        TemplateImporter.crtB("AD","28","",ipCode),
                        TemplateImporter.crtB("AE","28","",ipQuant),
                        TemplateImporter.crtB("AF","28","",ipCost),
            };
        }
    }
}
