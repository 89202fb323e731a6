/*
 * Lookup tables for the 2022 РСВ calculation, each built on first use and kept in a static field
 * for later calls. A main-rate code such as "НР" resolves to one or more tariff codes. Those
 * tariff codes resolve to a pair of contribution rates, one below and one above the base limit. A
 * separate table says whether a main-rate code needs an ОМС payment. Two predicates sort the
 * three-digit additional-rate codes into the 131 or 132 group.
 */
using System.Collections.Generic;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2022
{
    /// <summary>
    /// Класс с общими функциями для расчета РСВ за 2022 год
    /// </summary>
    internal class RsvCalcCommon
    {
        /// <summary>
        /// Таблица соответствия основного тарифа кодам доп. тарифов
        /// 
        /// НР  - Основной тариф (напр. Прочие организации 16%)
        /// ВЖНР - Тариф для работниыков, которым присвоен кв. разряд (напр. 2% за вред)
        /// ВПНР - Весь превышающий тариф для работниыков, которым присвоен кв. разряд (напр. 8%)
        /// </summary>
        private static Dictionary<string, List<string>> fDict_MainRateToRateCode2022 = null;
        /// <summary>
        /// Returns the tariff codes for a main-rate code. Each base code and its ВЖ/ВП variants
        /// share the same codes: "АСБ", "ВЖСБ" and "ВПСБ" all give "10" and "11". aYear does not
        /// affect the result.
        /// </summary>
        public static List<string> ConvertMainRateToRateCode2022(string aMainCode, int aYear)
        {
            // The table is built only on the first call; later calls reuse the same instance.
            if (fDict_MainRateToRateCode2022 == null)
            {
                fDict_MainRateToRateCode2022 = new Dictionary<string, List<string>>
                {
                    {"НР" , new List<string>{"01" }},
                    {"ВЖНР", new List<string>{"01" }},
                    {"ВПНР", new List<string>{"01" }},
                    {"ОДИТ" ,new List<string>{"06" }},
                    {"ВЖИТ",new List<string>{"06" }},
                    {"ВПИТ",new List<string>{"06" }},
                    {"ЧЭС"  ,new List<string>{"07"} },
                    {"ВЖЭС" ,  new List<string>{"07" }},
                    {"ВПЭС" ,  new List<string>{"07" }},
                    {"АСБ"  ,new List<string> {"10","11"}},
                    {"ВЖСБ" ,new List<string> {"10","11"}},
                    {"ВПСБ" ,new List<string> {"10","11"}},
                    {"ИЦС"  , new List<string>{"13"}},
                    {"ВЖЦС" , new List<string>{"13"}},
                    {"ВПЦС" , new List<string>{"13"}},
                    {"КРС"  ,  new List<string>{"14"}},
                    {"ВЖКС" ,  new List<string>{"14"}},
                    {"ВПКС" ,  new List<string>{"14"}},
                    {"ТОР"  ,  new List<string>{"15"}},
                    {"ВЖТР" ,  new List<string>{"15"}},
                    {"ВПТР" ,  new List<string>{"15"}},
                    {"СПВЛ"  ,  new List<string>{"16"}},
                    {"ВЖВЛ" ,  new List<string>{"16"}},
                    {"ВПВЛ" ,  new List<string>{"16"}},
                    {"КЛН"  ,  new List<string>{"17"}},
                    {"ВЖКЛ" ,  new List<string>{"17"}},
                    {"ВПКЛ" ,  new List<string>{"17"}},
                    {"АНМ"  ,  new List<string>{"18"}},
                    {"ВЖАН" ,  new List<string>{"18"}},
                    {"ВПАН" ,  new List<string>{"18"}},
                    {"САР"  ,  new List<string>{"19"}},
                    {"ВЖАР" ,  new List<string>{"19"}},
                    {"ВПАР" ,  new List<string>{"19"}},
                    {"МС"   ,  new List<string>{"20"}},
                    {"ВЖМС" ,  new List<string>{"20"}},
                    {"ВПМС" ,  new List<string>{"20"}},
                    {"КВ"   ,  new List<string>{"21"}},
                    {"ВЖКВ" ,  new List<string>{"21"}},
                    {"ВПКВ" ,  new List<string>{"21"}},
                    {"ЭКБ"  , new List<string>{"22"}},
                    {"ВЖЭК" , new List<string>{"22"}},
                    {"ВПЭК" , new List<string>{"22"}},
                    {"ИНТЦ" , new List<string>{"23"}},
                    {"ВЖТЦ" , new List<string>{"23"}},
                    {"ВПТЦ" , new List<string>{"23"}},
                    {"ОВЭД"  , new List<string>{"24"}},
                    {"ВЖОВ" , new List<string>{"24"}},
                    {"ВПОВ" , new List<string>{"24"}},
                    {"ОСТ"  , new List<string>{"25"}},
                    {"ВЖОС" , new List<string>{"25"}},
                    {"ВПОС" , new List<string>{"25"}},
                };
            }
            // If the lookup yields null, a new empty list is returned instead, so callers can
            // iterate the result without a null check.
            return Stuff.GetValueDef<List<string>>(fDict_MainRateToRateCode2022, aMainCode)
                ?? new List<string>();
        }

        /// <summary>
        /// Holds the ОМС flag for each main-rate code. Like the other tables, it is created on the
        /// first call and then reused.
        /// </summary>
        private static Dictionary<string, bool> fDict_IsFomsNecessaryForMainRate2022 = null;

        /// <summary>
        /// Признак необходимости платежа на ОМС для данного кода. Если код не найден, то false
        /// <remarks>Только для строк, где вычисляется ОПС.</remarks>
        /// </summary>
        public static bool IsFomsNecessaryForMainRate2022(string aMainCode)
        {
            // ВП codes map to false and the matching base and ВЖ codes map to true. "ХО", "ТВЭЗ"
            // and "ПНЭД" and their variants appear only here and have no entry in the tariff-code
            // table above.
            if (fDict_IsFomsNecessaryForMainRate2022 == null)
            {
                fDict_IsFomsNecessaryForMainRate2022 = new Dictionary<string, bool>
                {
                    {"НР"  , true },
                    {"ВЖНР", true },
                    {"ВПНР", false},
                    {"ХО"  , true },
                    {"ВЖХО", true },
                    {"ВПХО", false},
                    {"ТВЭЗ"  , true },
                    {"ВЖТЗ" , true },
                    {"ВПТЗ" , false},
                    {"ОДИТ"  , true },
                    {"ВЖИТ" , true },
                    {"ВПИТ" , false},
                    {"ЧЭС"  , true },
                    {"ВЖЭС" , true },
                    {"ВПЭС" , false},
                    {"ПНЭД"  , true },
                    {"ВЖЭД" , true },
                    {"ВПЭД" , false},
                    {"АСБ"  , true },
                    {"ВЖСБ" , true },
                    {"ВПСБ" , false},
                    {"ИЦС"  , true },
                    {"ВЖЦС" , true },
                    {"ВПЦС" , false},
                    {"КРС"  , true },
                    {"ВЖКС" , true },
                    {"ВПКС" , false},
                    {"ТОР"  , true },
                    {"ВЖТР" , true },
                    {"ВПТР" , false},
                    {"СПВЛ"  , true },
                    {"ВЖВЛ" , true },
                    {"ВПВЛ" , false},
                    {"КЛН"  , true },
                    {"ВЖКЛ" , true },
                    {"ВПКЛ" , false},
                    {"АНМ"  , true },
                    {"ВЖАН" , true },
                    {"ВПАН" , false},
                    {"САР"  , true },
                    {"ВЖАР" , true },
                    {"ВПАР" , false},
                    {"МС"  , true },
                    {"ВЖМС" , true },
                    {"ВПМС" , false},
                    {"КВ"  , true },
                    {"ВЖКВ" , true },
                    {"ВПКВ" , false},
                    {"ЭКБ"  , true },
                    {"ВЖЭК" , true },
                    {"ВПЭК" , false},
                    {"ИНТЦ"  , true },
                    {"ВЖТЦ" , true },
                    {"ВПТЦ" , false},
                    {"ОВЭД"  , true },
                    {"ВЖОВ" , true },
                    {"ВПОВ" , false},
                    {"ОСТ"  , true },
                    {"ВЖОС" , true },
                    {"ВПОС" , false},
                
                };
            }
            // The explicit false default gives a code missing from the table the same answer as a
            // ВП code.
            return Stuff.GetValueDef<bool>(fDict_IsFomsNecessaryForMainRate2022, aMainCode, false);
        }

        /// <summary>
        /// Holds the low-rate value for each tariff code that the switch below does not handle. It
        /// is built only when such a code is first requested.
        /// </summary>
        private static Dictionary<string, decimal> fDict_GetRsvRateValueByTariffCode2022_LowRate = null;
        /// <summary>
        /// Sets both rates for a tariff code as fractions, so 0.22m means 22%. rLowRate applies
        /// below the base limit and rOverRate above it. Codes from ConvertMainRateToRateCode2022
        /// and the three-digit additional-rate codes are both accepted.
        /// </summary>
        public static void GetRsvRateValueByTariffCode2022(
            string aTariffCode,
            int aYear,
            out decimal rLowRate, out decimal rOverRate)
        {
            // These four codes get fixed pairs and return before the table is touched, so their
            // table entries are never consulted. For example, "01" yields 0.22 and 0.10, and "06"
            // yields 0.06 and 0.
            switch (aTariffCode)
            {
                case "01"://ВНР. у 01 спец. корректные значения тарифов
                    rLowRate = 0.22m;
                    rOverRate = 0.10m;
                    return;
                case "20"://МС
                    rLowRate = 0.10m;
                    rOverRate = 0.10m;
                    return;
                case "24"://ОВЭД
                    rLowRate = 0.10m;
                    rOverRate = 0.10m;
                    return;
                case "06":
                    rLowRate = 0.06m;
                    rOverRate = 0m;
                    return;
            }
            // Every code that reaches this point has a zero over-limit rate, set after the lookup.
            if (fDict_GetRsvRateValueByTariffCode2022_LowRate == null)
            {
                fDict_GetRsvRateValueByTariffCode2022_LowRate = new Dictionary<string, decimal>()
                {
                    {"06", 0.08m},
                    {"07", 0m},
                    {"10", 0.20m},
                    {"11", 0.20m},
                    {"13", 0.14m},
                    {"14", 0.06m},
                    {"15", 0.06m},
                    {"16", 0.06m},
                    {"17", 0.06m},
                    {"18", 0.08m},
                    {"19", 0m},
                    {"21", 0m},
                    {"22", 0.06m},
                    {"23", 0.14m},
                    {"25", 0.06m},
                    {"110", 0.09m},
                    {"120", 0.06m},
                    {"140", 0.08m},
                    {"240", 0.08m},

                    {"134", 0.07m},
                    {"234", 0.07m},

                    {"133", 0.06m},
                    {"233", 0.06m},

                    {"132", 0.04m},
                    {"232", 0.04m},

                    {"131", 0.02m},
                    {"231", 0.02m}
                };
            }
            // The -1m fallback lets a caller tell an unlisted code apart from a real 0% entry such
            // as "07". For example, "13" gives 0.14 and 0, while "133" gives 0.06 and 0.
            rLowRate = Stuff.GetValueDef<decimal>(fDict_GetRsvRateValueByTariffCode2022_LowRate, aTariffCode, -1m);
            rOverRate = 0m;
        }

        /// <summary>
        /// Признак того, что код строки принадлежит 131 АВТ за 2022
        /// </summary>
        public static bool IsAddRateBelongsTo131(string aCode)
        {
            // Only "110" and "120" belong to the 131 group. Their table rates are 0.09 and 0.06.
            switch (aCode)
            {
                case "110":
                case "120":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Признак того, что код строки принадлежит 132 АВТ за 2022
        /// </summary>
        public static bool IsAddRateBelongsTo132(string aCode)
        {
            // Ten codes belong to the 132 group: "140", "240", "131" to "134" and "231" to "234".
            // With "110" and "120" from the 131 group, these cover all twelve three-digit codes in
            // the low-rate table, and each code falls into exactly one group.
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
    }
}
