using System;
using System.Linq;

namespace DrasaVex.Core.Utils
{
    /// <summary>
    /// What a report form (its form number, DocFormNum) is. The numbers are those of the form catalogue
    /// (DrasaVex.Domain.Enums.B2DocForms), which this library cannot reference.
    /// </summary>
    public static class TemplateUtils
    {
        private static readonly int[] NdsBig = { 562, 656, 752, 1054, 1084 };
        private static readonly int[] ProfitBig = { 571, 635 };
        private static readonly int[] InoBig = { 844, 990, 1078 };           // 2021, 2024, 2026 editions
        private const int CrsBig = 777, CrsMain = 716, FatcaMain = 739, FatcaConsolidated = 1028;
        /// <summary>Forms with pension-fund (PFR) editors and checks: 6-NDFL year, SZV-M, RSV, SZV-STAZH, EFS-1.</summary>
        private static readonly int[] Pfr = { 605, 825, 908, 994, 623, 934, 638, 780, 918, 940, 1035, 1090, 660, 661, 961, 963 };
        /// <summary>Forms the social fund's checking program (PO PD) reads: SZV-M, SZV-STAZH, EFS-1.</summary>
        private static readonly int[] PoPd = { 623, 934, 660, 661, 961, 963 };
        /// <summary>Forms still in development, opened only in debug mode.</summary>
        private static readonly int[] OnlyDebug = { };
        /// <summary>Forms whose new edition may be delayed a further month.</summary>
        private static readonly int[] DelayThreeMonth = { };

        public static readonly Guid PropertyTaxDocTypeId = new Guid("BA46D772-28AB-455F-BEF2-52CD1A357A1E");

        private static bool In(string formNum, params int[] nums) => int.TryParse(formNum?.Trim(), out int n) && nums.Contains(n);

        public static bool IsNdsBigData(this string formNum) => In(formNum, NdsBig);
        public static bool IsProfitBigData(this string formNum) => In(formNum, ProfitBig);
        public static bool IsInoBigData(this string formNum) => In(formNum, InoBig);
        public static bool IsInoBigDataDo2024(this string formNum) => In(formNum, 844);
        public static bool IsInoBigDataDo2026(this string formNum) => In(formNum, 844, 990);
        public static bool IsInoBigDataPosle2024(this string formNum) => In(formNum, 990, 1078);
        public static bool IsOfrCrsBigData(this string formNum) => In(formNum, CrsBig);
        /// <summary>Forms whose parts are kept as big data (rows in their own tables).</summary>
        public static bool IsAnyBigData(this string formNum) => IsNdsBigData(formNum) || IsProfitBigData(formNum) || IsInoBigData(formNum) || IsOfrCrsBigData(formNum);
        public static bool IsBigData(this string formNum) => IsAnyBigData(formNum);

        public static bool IsOfrcrsMain(this string formNum) => In(formNum, CrsMain);
        public static bool IsOfrcrsAll(this string formNum) => In(formNum, CrsMain, CrsBig);
        public static bool IsOfrfatcaMain(this string formNum) => In(formNum, FatcaMain);
        public static bool IsOfrfatcaOthers(this string formNum) => In(formNum, FatcaConsolidated);
        public static bool IsOfrfatcaAll(this string formNum) => In(formNum, FatcaMain, FatcaConsolidated);
        /// <summary>FATCA forms that need a FATCA licence.</summary>
        public static bool IsOfrfatcaLic(this string formNum) => IsOfrfatcaAll(formNum);
        /// <summary>Forms of the financial-market reporting stream (OFR): CRS, FATCA, TIN check (841) and its warrant (1024).</summary>
        public static bool IsOfrAll(this string formNum) => IsOfrcrsAll(formNum) || IsOfrfatcaAll(formNum) || In(formNum, 841, 1024);
        /// <summary>Forms whose dictionary cells (countries, codes) are filled after an import.</summary>
        public static bool IsFillDictForms(this string formNum) => In(formNum, CrsMain, FatcaMain, FatcaConsolidated);

        public static bool IsPfrForm(this string formNum) => In(formNum, Pfr);
        /// <summary>The PFR form numbers, as the form list is fetched by (ReportFormsInfoList).</summary>
        public static string[] GetPfrForms() => Pfr.Select(n => n.ToString()).ToArray();
        public static bool IsPoPdCheckableForm(this string formNum) => In(formNum, PoPd);
        /// <summary>Forms whose raw-format copy is saved when they are marked as checked: the PFR ones.</summary>
        public static bool IsNeedCreateRawFile(this string formNum) => IsPfrForm(formNum);
        /// <summary>Dynamic tables of big-data forms are not renumbered (normalized).</summary>
        public static bool IsNotNormalized(this string formNum) => IsAnyBigData(formNum);
        public static bool IsOnlyDebug(this string formNum) => In(formNum, OnlyDebug);
        public static bool IsMessageDelayThreeMonth(this string formNum) => In(formNum, DelayThreeMonth);
        /// <summary>Forms exchanged with the universal interface tables (MS SQL only): the big-data ones, and the CRS/FATCA forms whose
        /// dictionary cells the editor refills after such an import (FormDocument's import from them).</summary>
        public static bool IsImportUinITTable(this string formNum) => IsNdsBigData(formNum) || IsInoBigData(formNum) || IsFillDictForms(formNum);
        public static bool IsExportUinITTable(this string formNum) => IsImportUinITTable(formNum);
    }
}
