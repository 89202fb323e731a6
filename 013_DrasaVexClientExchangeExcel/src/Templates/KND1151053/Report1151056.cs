/*
 * Builds the report workbook from the template, using `Data1151056` as its data. For a correction
 * it renames the single sheet before the file is closed.
 */
#define LOG

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Client.Exchange.Excel.Common;
using NLog;
// ReSharper disable InconsistentNaming

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053
{
    public partial class Report1151056 : XLTemplater
    {

        /// <summary>
        /// The importer also uses this name to find the sheet to read.
        /// </summary>
        public static string[] sheetNames =
        {
            "Раздел 3"
        };

        public const string pattern = "knd_1151056";
        private bool isCorrection;

        public static bool showReport(ExcelRepParams Rp)
        {
            // A report counts as a correction when `CorrectionNo` is greater than 0.
            var isCorrection = Rp.CorrectionNo > 0;
            return Excecuted(() =>
            {
                return new Report1151056(Rp, isCorrection);
            });
        }

        private cellStyle[] cellStyles;

        public Report1151056(ExcelRepParams Rp, bool isCorrection) : base(Rp.templatePath, Rp.dstPath)
        {
            this.isCorrection = isCorrection;
            data = new Data1151056(Rp, isCorrection);
        }


        protected override void beforeCloseDstXL()
        {
            // Only corrections are renamed; if the sheet is not found, the name is left unchanged.
            if (!isCorrection) return;
            var dstXlSh = dstSheetByName(sheetNames[0]);
            if (null != dstXlSh)
            {
                dstXlSh.Name = ExcelUtils
                    .xlSheetName(string.Format("Уточнение {0}", sheetNames[0]));
            }
        }


    }
}
