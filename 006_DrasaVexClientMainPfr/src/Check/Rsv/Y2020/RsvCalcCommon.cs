/*
 * Maps string rate codes to lists of tariff codes, to a yes/no flag and to a pair of decimal
 * rates, and tests tariff codes against two fixed sets. Three lookups keep their tables in static
 * fields that stay null until the first call needing them, are filled once, and are reused by
 * every later call, so no setup or call order is required. A main code can go through
 * ConvertMainRateToRateCode2020 to one or more tariff codes, and each of these can be turned into
 * rates by GetRsvRateValueByTariffCode2020. For codes absent from a table the lookups pass or
 * supply fallbacks: an empty list, false, or -1.
 */
using DrasaVex.CoreLib;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2020
{
    /// <summary>
    /// Only static members, so the class holds no per-instance state.
    /// </summary>
    internal class RsvCalcCommon
    {
        /// <summary>
        /// Each main code comes in three forms, a base code plus ВЖ- and ВП-prefixed variants, and
        /// all three map to the same list; for example "АСБ", "ВЖСБ" and "ВПСБ" each give "10" and
        /// "11", the only entry with two tariff codes.
        /// </summary>
        public static List<string> ConvertMainRateToRateCode2020(string aMainCode, int aYear)
        {
            // The table is built only on the first call; later calls go straight to the lookup.
            if (fDict_MainRateToRateCode2020 == null)
            {
                fDict_MainRateToRateCode2020 = new Dictionary<string, List<string>>()
                {
                    {"НР",   new List<string>(){"01"} },
                    {"ВЖНР", new List<string>(){"01"} },
                    {"ВПНР", new List<string>(){"01"} }, 
                    {"ОДИТ", new List<string>(){"06"} }, 
                    {"ВЖИТ", new List<string>(){"06"} }, 
                    {"ВПИТ", new List<string>(){"06"} }, 
                    {"ЧЭС",  new List<string>(){"07"} }, 
                    {"ВЖЭС", new List<string>(){"07"} }, 
                    {"ВПЭС", new List<string>(){"07"} }, 
                    {"АСБ",  new List<string>(){"10", "11"} }, 
                    {"ВЖСБ", new List<string>(){"10", "11"} }, 
                    {"ВПСБ", new List<string>(){"10", "11"} }, 
                    {"ИЦС",  new List<string>(){"13"} }, 
                    {"ВЖЦС", new List<string>(){"13"} }, 
                    {"ВПЦС", new List<string>(){"13"} }, 
                    {"КРС",  new List<string>(){"14"} }, 
                    {"ВЖКС", new List<string>(){"14"} }, 
                    {"ВПКС", new List<string>(){"14"} }, 
                    {"ТОР",  new List<string>(){"15"} }, 
                    {"ВЖТР", new List<string>(){"15"} }, 
                    {"ВПТР", new List<string>(){"15"} }, 
                    {"СПВЛ", new List<string>(){"16"} }, 
                    {"ВЖВЛ", new List<string>(){"16"} }, 
                    {"ВПВЛ", new List<string>(){"16"} }, 
                    {"КЛН",  new List<string>(){"17"} }, 
                    {"ВЖКЛ", new List<string>(){"17"} }, 
                    {"ВПКЛ", new List<string>(){"17"} }, 
                    {"АНМ",  new List<string>(){"18"} }, 
                    {"ВЖАН", new List<string>(){"18"} }, 
                    {"ВПАН", new List<string>(){"18"} }, 
                    {"САР",  new List<string>(){"19"} }, 
                    {"ВЖАР", new List<string>(){"19"} }, 
                    {"ВПАР", new List<string>(){"19"} }, 
                    {"МС",   new List<string>(){"20"} }, 
                    {"ВЖМС", new List<string>(){"20"} }, 
                    {"ВПМС", new List<string>(){"20"} }, 
                    {"КВ",   new List<string>(){"21"} }, 
                    {"ВЖКВ", new List<string>(){"21"} }, 
                    {"ВПКВ", new List<string>(){"21"} }, 
                    {"ЭКБ",  new List<string>(){"22"} }, 
                    {"ВЖЭК", new List<string>(){"22"} }, 
                    {"ВПЭК", new List<string>(){"22"} }, 
                };
            }

            // A null from the lookup, as for a code not in the table such as "ХО", is replaced by
            // a new empty list, so callers can iterate the result without a null check.
            return fDict_MainRateToRateCode2020.GetValueDef(aMainCode) ?? new List<string>();
        }

        /// <summary>
        /// Every base code and its ВЖ variant map to true, and every ВП variant maps to false. This
        /// table also lists "ХО", "ТВЭЗ" and "ПНЭД" with their variants, which have no entry in the
        /// tariff-code table.
        /// </summary>
        public static bool IsFomsNecessaryForMainRate2020(string aMainCode)
        {
            if (fDict_IsFomsNecessaryForMainRate2020 == null)
            {
                fDict_IsFomsNecessaryForMainRate2020 = new Dictionary<string, bool>
                {
                    { "НР"  , true },		
                    { "ВЖНР", true },		
                    { "ВПНР", false },		
                    { "ХО"  , true },		
                    { "ВЖХО", true },		
                    { "ВПХО", false },		
                    { "ТВЭЗ", true },		
                    { "ВЖТЗ", true },		
                    { "ВПТЗ", false },		
                    { "ОДИТ", true },		
                    { "ВЖИТ", true },		
                    { "ВПИТ", false },		
                    { "ЧЭС" , true },		
                    { "ВЖЭС", true },		
                    { "ВПЭС", false },		
                    { "ПНЭД", true },		
                    { "ВЖЭД", true },		
                    { "ВПЭД", false },		
                    { "АСБ" , true },		
                    { "ВЖСБ", true },		
                    { "ВПСБ", false },		
                    { "ИЦС" , true },		
                    { "ВЖЦС", true },		
                    { "ВПЦС", false },		
                    { "КРС" , true },		
                    { "ВЖКС", true },		
                    { "ВПКС", false },		
                    { "ТОР" , true },		
                    { "ВЖТР", true },		
                    { "ВПТР", false },		
                    { "СПВЛ", true },		
                    { "ВЖВЛ", true },		
                    { "ВПВЛ", false },		
                    { "КЛН" , true },		
                    { "ВЖКЛ", true },		
                    { "ВПКЛ", false },		
                    { "АНМ" , true },		
                    { "ВЖАН", true },		
                    { "ВПАН", false },		
                    { "САР" , true },		
                    { "ВЖАР", true },		
                    { "ВПАР", false },		
                    { "МС"  , true },		
                    { "ВЖМС", true },		
                    { "ВПМС", false },		
                    { "КВ"  , true },		
                    { "ВЖКВ", true },		
                    { "ВПКВ", false },		
                    { "ЭКБ" , true },		
                    { "ВЖЭК", true },		
                    { "ВПЭК", false }		
                };
            }
            // false is passed as the fallback, so a code missing from the table gives the same
            // answer as a ВП variant.
            return fDict_IsFomsNecessaryForMainRate2020.GetValueDef(aMainCode, false);
        }

        /// <summary>
        /// Both rates come back through out parameters, which are assigned on every path. Codes
        /// "01", "20" and "06" are answered directly by the switch; every other code goes through
        /// the low-rate table.
        /// </summary>
        public static void GetRsvRateValueByTariffCode2020(string aTariffCode, int aYear,
           out decimal rLowRate, out decimal rOverRate)
        {
            // The hard-coded cases return before the table is touched: "01" gives 0.22 and 0.1,
            // and "20" gives 0.1 and 0.1.
            switch(aTariffCode)
            {
                case "01":
                    rLowRate  = 0.22.ToDecimal();
                    rOverRate = 0.1.ToDecimal();
                    return;
                case "20":
                    rLowRate = 0.1.ToDecimal();
                    rOverRate = 0.1.ToDecimal();
                    return;
                case "06":
                    // For "06" the year decides the low rate: 2020 or earlier gives 0.08, 2021 or
                    // later gives 0.06. Its over rate is 0 either way.
                    rLowRate = aYear <= 2020 ? 0.08.ToDecimal() : 0.06.ToDecimal();
                    rOverRate = 0.ToDecimal();
                    return;
            }

            // The table holds low rates only, and each code reaching this point gets an over rate
            // of 0. Each code accepted by IsAddRateBelongsTo131 or IsAddRateBelongsTo132 has an
            // entry here.
            if (fDict_GetRsvRateValueByTariffCode2020_LowRate == null)
            {
                fDict_GetRsvRateValueByTariffCode2020_LowRate = new Dictionary<string, decimal>
                {
                    { "06",  0.08.ToDecimal() },  
                    { "07",  0.ToDecimal() },  
                    { "10",  0.20.ToDecimal() }, 
                    { "11",  0.20.ToDecimal() }, 
                    { "13",  0.14.ToDecimal() }, 
                    { "14",  0.06.ToDecimal() }, 
                    { "15",  0.06.ToDecimal() }, 
                    { "16",  0.06.ToDecimal() }, 
                    { "17",  0.06.ToDecimal() }, 
                    { "18",  0.08.ToDecimal() }, 
                    { "19",  0.ToDecimal() }, 
                    { "21",  0.ToDecimal() }, 
                    { "22",  0.06.ToDecimal() }, 
                    { "110", 0.09.ToDecimal() }, 
                    { "120", 0.06.ToDecimal() }, 
                    { "140", 0.08.ToDecimal() }, 
                    { "240", 0.08.ToDecimal() }, 
                    { "134", 0.07.ToDecimal() }, 
                    { "234", 0.07.ToDecimal() }, 
                    { "133", 0.06.ToDecimal() }, 
                    { "233", 0.06.ToDecimal() }, 
                    { "132", 0.04.ToDecimal() }, 
                    { "232", 0.04.ToDecimal() }, 
                    { "131", 0.02.ToDecimal() }, 
                    { "231", 0.02.ToDecimal() }, 
                };
            }

            // -1 stands for "no rate". For any year before 2020 it stays, whatever the code, so
            // "13" in 2019 gives -1 while in 2020 it gives 0.14.
            rLowRate = -1.ToDecimal();
            if (aYear >= 2020)
            {
                // -1 is also passed as the fallback, so an unknown code in 2020 or later ends at
                // -1 too. Every table value is 0 or more, so a negative low rate can be told apart
                // from a real one.
                rLowRate = fDict_GetRsvRateValueByTariffCode2020_LowRate.GetValueDef(aTariffCode, -1.ToDecimal());
            }

            // The over rate is 0 for every code that reaches the table path, found or not.
            rOverRate = 0.ToDecimal();
        }

        /// <summary>
        /// True only for "110" and "120". Any other value gives false, including null, which
        /// matches no case.
        /// </summary>
        public static bool IsAddRateBelongsTo131(string aCode)
        {
            switch (aCode)
            {
                case "110":
                case "120":
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True for ten codes: 131 to 134 and 140 together with 231 to 234 and 240. "110" and "120"
        /// are not in this set, so it shares no code with IsAddRateBelongsTo131.
        /// </summary>
        public static bool IsAddRateBelongsTo132(string aCode)
        {
            switch (aCode)
            {
                case "140":
                case "134":
                case "133":
                case "132":
                case "131":
                case "240":
                case "234":
                case "233":
                case "232":
                case "231":
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Main code to tariff-code list. It stays null until the first
        /// ConvertMainRateToRateCode2020 call.
        /// </summary>
        static Dictionary<string, List<string>> fDict_MainRateToRateCode2020;
        /// <summary>
        /// Main code to flag. It is filled on the first IsFomsNecessaryForMainRate2020 call.
        /// </summary>
        static Dictionary<string, bool> fDict_IsFomsNecessaryForMainRate2020;
        /// <summary>
        /// Tariff code to low rate. It is filled on the first GetRsvRateValueByTariffCode2020 call
        /// with a code other than "01", "20" or "06".
        /// </summary>
        static Dictionary<string, decimal> fDict_GetRsvRateValueByTariffCode2020_LowRate;
    }
}
