/*
 * Declares the FATCA Excel report. showReport builds it from the template and destination paths in
 * the parameters and passes it to Excecuted. The constructor attaches a FatcaData that fills the
 * sheets named in sheetNames.
 */
using DrasaVex.Client.Exchange.Excel.Common.Templater;

namespace DrasaVex.Client.Exchange.Excel.Templates.FATCA
{
    sealed public partial class FatcaReport : XLTemplater
    {
        public const string pattern = "FATCA_8966_2025_02_24";

        public static bool showReport(ExcelRepParams Rp)
        {
            return Excecuted(() => new FatcaReport(Rp));
        }

        /// <summary>
        /// FatcaData.needThisWriter filters writers by these exact strings, so renaming a sheet
        /// means changing it here and in FatcaData's WriterByName calls.
        /// </summary>
        public static readonly string[] sheetNames =
        {
            "Клиент-физ. лицо (Individual)",
            "Клиент-юр. лицо (Organisation)",
            "Часть III - Бенефициары",
            "Часть V  Сгруппированные счета",
            "Об Отправителе"
        };


        public FatcaReport(ExcelRepParams Rp) : base(Rp.templatePath, Rp.dstPath)
        {
            data = new FatcaData(Rp);
        }

        private cellStyle[] stylesAbout;

        private cellStyle[] stylesGrpAcc;

        private cellStyle[] stylesOrg;

        private cellStyle[] stylesIndivid;

        private cellStyle[] stylesBenefs;

    }
}
