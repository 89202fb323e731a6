/*
 * Only string constants and no logic; the nested static classes group them, so a caller names one
 * as PrismInd.ReportCard.S1 or PrismInd.ReportCard.Pafr.FORM_PFR.
 */
namespace DrasaVex.Client.Main.ViewModel.Native
{
    /// <summary>Display names of the pension-fund individual print forms and of the forms they are printed in.</summary>
    public static class PrismInd
    {
        public static class ReportCard
        {
            public const string S1 = "С-1";
            public const string SV_STAZH = "СЗВ-СТАЖ";
            public const string SZV_M_IND = "СЗВ-М (индивидуальные сведения)";
            public const string SZV_TD = "СЗВ-ТД";
            public const string SZV_M = "СЗВ-М";
            public const string SZV_POV = "СЗВ-ПОВ";
            public const string EXT = "расширенная";
            public const string ADD = "дополнительная";

            /// <summary>
            /// Pafr holds the three print-form variants apart from the report names above, so a
            /// form name and its variant are chosen separately.
            /// </summary>
            public static class Pafr
            {
                public const string FORM_FFOMS = "по форме ФФОМС";
                public const string FORM_PFR = "по форме ПФР";
                public const string FORM_FNS = "по форме ФНС";
            }
        }
    }
}
