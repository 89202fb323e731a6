/*
 * Maps main rate codes to two-digit tariff codes and looks up yearly contribution rates for those
 * tariff codes. A caller can turn a main code into its tariff codes with
 * ConvertMainRateToRateCode2017, then pass each tariff code and a year to
 * GetRsvRateValueByTariffCode2017 to get a lower rate and an over rate. The other methods answer
 * yes/no questions about codes from the same sets. The lookup tables are static fields built on
 * first use and reused by every later call in the process.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2017
{
    /// <summary>
    /// Stateless apart from the lazily built static tables, so every member is static and the class
    /// is never instantiated here.
    /// </summary>
    class RsvCalcCommon
    {
        /// <summary>
        /// Built on the first ConvertMainRateToRateCode2017 call; the lists it holds are the same
        /// instances on every call, so callers must not modify a returned list.
        /// </summary>
        private static Dictionary<string, List<string>> fDict_MainRateToRateCode2017;
        private static Dictionary<string, bool> fDict_IsFomsNecessaryForMainRate2017;
        /// <summary>
        /// These three year tables are built together inside the null check on the 2017 field, so
        /// that field alone decides whether the 2018 and 2019 tables exist.
        /// </summary>
        private static Dictionary<string, decimal> fDict_GetRsvRateValueByTariffCode2017_LowRate;
        private static Dictionary<string, decimal> fDict_GetRsvRateValueByTariffCode2018_LowRate;
        private static Dictionary<string, decimal> fDict_GetRsvRateValueByTariffCode2019_LowRate;

        /// <summary>
        /// Keys come in groups of three, a base code plus its ВЖ and ВП variants, and each member
        /// of a group maps to the same tariff codes.
        /// </summary>
        public static List<string> ConvertMainRateToRateCode2017(String aMainCode, int aYear)
        {
            if (fDict_MainRateToRateCode2017 == null)
            {
                fDict_MainRateToRateCode2017 = new Dictionary<string, List<string>> {
                    { "НР", new List<string> {"01", "02", "03"}},
                    { "ВЖНР", new List<string> {"01", "02", "03"}},
                    { "ВПНР", new List<string> {"01", "02", "03"}},

                    { "ХО", new List<string> {"04"}},
                    { "ВЖХО", new List<string> {"04"}},
                    { "ВПХО", new List<string> {"04"}},

                    { "ТВЭЗ", new List<string> {"05"}},
                    { "ВЖТЗ", new List<string> {"05"}},
                    { "ВПТЗ", new List<string> {"05"}},

                    { "ОДИТ", new List<string> {"06"}},
                    { "ВЖИТ", new List<string> {"06"}},
                    { "ВПИТ", new List<string> {"06"}},

                    { "ЧЭС", new List<string> {"07"}},
                    { "ВЖЭС", new List<string> {"07"}},
                    { "ВПЭС", new List<string> {"07"}},

                    { "ПНЭД", new List<string> {"08", "12"}},
                    { "ВЖЭД", new List<string> {"08", "12"}},
                    { "ВПЭД", new List<string> {"08", "12"}},

                    { "АСБ", new List<string> {"10", "11"}},
                    { "ВЖСБ", new List<string> {"10", "11"}},
                    { "ВПСБ", new List<string> {"10", "11"}},

                    { "ИЦС", new List<string> {"13"}},
                    { "ВЖЦС", new List<string> {"13"}},
                    { "ВПЦС", new List<string> {"13"}},

                    { "КРС", new List<string> {"14"}},
                    { "ВЖКС", new List<string> {"14"}},
                    { "ВПКС", new List<string> {"14"}},

                    { "ТОР", new List<string> {"15"}},
                    { "ВЖТР", new List<string> {"15"}},
                    { "ВПТР", new List<string> {"15"}},

                    { "СПВЛ", new List<string> {"16"}},
                    { "ВЖВЛ", new List<string> {"16"}},
                    { "ВПВЛ", new List<string> {"16"}},

                    { "КЛН", new List<string> {"17"}},
                    { "ВЖКЛ", new List<string> {"17"}},
                    { "ВПКЛ", new List<string> {"17"}},

                    { "АНМ", new List<string> {"18"}},
                    { "ВЖАН", new List<string> {"18"}},
                    { "ВПАН", new List<string> {"18"}},
                };
            }

            // The АСБ group covers tariff 09 only before 2019, so it gets a fresh list here; from
            // 2019 on it falls through to the table, e.g. АСБ with 2018 gives 09, 10, 11 and with
            // 2019 gives 10, 11.
            switch (aMainCode)
            {
                case "АСБ":
                case "ВЖСБ":
                case "ВПСБ":
                    if (aYear < 2019)
                        return new List<string> { "09", "10", "11" };
                    break;
            }

            // A code absent from the table, or a null lookup result, ends as a new empty list, so
            // callers can iterate without a null check.
            return fDict_MainRateToRateCode2017.GetValueDef(aMainCode) ?? new List<string>();
        }

        /// <summary>
        /// Within each group of three, the base and ВЖ codes map to true and the ВП code to false,
        /// e.g. НР and ВЖНР give true and ВПНР gives false.
        /// </summary>
        public static Boolean IsFomsNecessaryForMainRate2017(String aMainCode)
        {
            if (fDict_IsFomsNecessaryForMainRate2017 == null)
            {
                fDict_IsFomsNecessaryForMainRate2017 = new Dictionary<string, bool> {
                    {"НР", true},
                    {"ВЖНР", true},
                    {"ВПНР", false},
                    {"ХО", true},
                    {"ВЖХО", true},
                    {"ВПХО", false},
                    {"ТВЭЗ", true},
                    {"ВЖТЗ", true},
                    {"ВПТЗ", false},
                    {"ОДИТ", true},
                    {"ВЖИТ", true},
                    {"ВПИТ", false},
                    {"ЧЭС", true},
                    {"ВЖЭС", true},
                    {"ВПЭС", false},
                    {"ПНЭД", true},
                    {"ВЖЭД", true},
                    {"ВПЭД", false},
                    {"АСБ", true},
                    {"ВЖСБ", true},
                    {"ВПСБ", false},
                    {"ИЦС", true},
                    {"ВЖЦС", true},
                    {"ВПЦС", false},
                    {"КРС", true},
                    {"ВЖКС", true},
                    {"ВПКС", false},
                    {"ТОР", true},
                    {"ВЖТР", true},
                    {"ВПТР", false},
                    {"СПВЛ", true},
                    {"ВЖВЛ", true},
                    {"ВПВЛ", false},
                    {"КЛН", true},
                    {"ВЖКЛ", true},
                    {"ВПКЛ", false},
                    {"АНМ", true},
                    {"ВЖАН", true},
                    {"ВПАН", false},
                };
            }
            // false is passed as the GetValueDef fallback for codes outside the table.
            return fDict_IsFomsNecessaryForMainRate2017.GetValueDef(aMainCode, false);
        }

        /// <summary>
        /// Codes 01 to 03 get fixed rates for any year; every other code gets a lower rate from the
        /// year's table and an over rate of zero.
        /// </summary>
        public static void GetRsvRateValueByTariffCode2017(String aTariffCode, int aYear, out Decimal rLowRate, out Decimal rOverRate)
        {
            switch (aTariffCode)
            {
                // These codes are handled before the tables are built and are absent from them, so
                // their rates depend only on this switch.
                case "01":
                case "02":
                case "03":
                    // For example, tariff 02 in any year yields 0.22 and 0.10.
                    rLowRate = 0.22m;
                    rOverRate = 0.10m;
                    return;
            }

            if (fDict_GetRsvRateValueByTariffCode2017_LowRate == null)
            {
                fDict_GetRsvRateValueByTariffCode2017_LowRate = new Dictionary<string, decimal> {
                    {"04", 0.08m},
                    {"05", 0.08m},
                    {"06", 0.08m},
                    {"07", 0m},
                    {"08", 0.20m},
                    {"09", 0.20m},
                    {"10", 0.20m},
                    {"11", 0.20m},
                    {"12", 0.20m},
                    {"13", 0.14m},
                    {"14", 0.06m},
                    {"15", 0.06m},
                    {"16", 0.06m},
                    {"17", 0.06m},
                    {"18", 0.08m},
                    {"21", 0.09m},
                    {"22", 0.06m},
                    {"23", 0.08m},
                    {"24", 0.07m},
                    {"25", 0.06m},
                    {"26", 0.04m},
                    {"27", 0.02m},
                    {"28", 0.14m},
                    {"29", 0.067m},
                };

                // Matches the 2017 table except that codes 04 and 05 rise from 0.08 to 0.13.
                fDict_GetRsvRateValueByTariffCode2018_LowRate = new Dictionary<string, decimal> {
                    {"04", 0.13m},
                    {"05", 0.13m},
                    {"06", 0.08m},
                    {"07", 0m},
                    {"08", 0.20m},
                    {"09", 0.20m},
                    {"10", 0.20m},
                    {"11", 0.20m},
                    {"12", 0.20m},
                    {"13", 0.14m},
                    {"14", 0.06m},
                    {"15", 0.06m},
                    {"16", 0.06m},
                    {"17", 0.06m},
                    {"18", 0.08m},
                    {"21", 0.09m},
                    {"22", 0.06m},
                    {"23", 0.08m},
                    {"24", 0.07m},
                    {"25", 0.06m},
                    {"26", 0.04m},
                    {"27", 0.02m},
                    {"28", 0.14m},
                    {"29", 0.067m},
                };

                // Matches the 2018 table except that codes 04 and 05 rise again, to 0.20.
                fDict_GetRsvRateValueByTariffCode2019_LowRate = new Dictionary<string, decimal> {
                    {"04", 0.20m},
                    {"05", 0.20m},
                    {"06", 0.08m},
                    {"07", 0m},
                    {"08", 0.20m},
                    {"09", 0.20m},
                    {"10", 0.20m},
                    {"11", 0.20m},
                    {"12", 0.20m},
                    {"13", 0.14m},
                    {"14", 0.06m},
                    {"15", 0.06m},
                    {"16", 0.06m},
                    {"17", 0.06m},
                    {"18", 0.08m},
                    {"21", 0.09m},
                    {"22", 0.06m},
                    {"23", 0.08m},
                    {"24", 0.07m},
                    {"25", 0.06m},
                    {"26", 0.04m},
                    {"27", 0.02m},
                    {"28", 0.14m},
                    {"29", 0.067m},
                };
            }

            // Any year from 2019 on uses the 2019 table, and any year below 2018 uses the 2017
            // table; for example, tariff 04 gives 0.08 for 2016, 0.13 for 2018 and 0.20 for 2025.
            // The value -1 is passed as the fallback for codes missing from the table, such as 19
            // or 20.
            if (aYear >= 2019)
                rLowRate = fDict_GetRsvRateValueByTariffCode2019_LowRate.GetValueDef(aTariffCode, -1);
            else if (aYear == 2018)
                rLowRate = fDict_GetRsvRateValueByTariffCode2018_LowRate.GetValueDef(aTariffCode, -1);
            else
                rLowRate = fDict_GetRsvRateValueByTariffCode2017_LowRate.GetValueDef(aTariffCode, -1);

            // Only codes 01 to 03 have a nonzero over rate; every table-driven code returns zero
            // here.
            rOverRate = 0m;
        }

        /// <summary>
        /// True only for 21 and 22; every other string, including null, falls through to false.
        /// </summary>
        public static Boolean IsAddRateBelongsTo131(String aCode)
        {
            switch (aCode)
            {
                case "21":
                case "22":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only for 23 through 27, so tariff codes 28 and 29, though present in the rate
        /// tables, belong to neither this group nor the 21–22 group.
        /// </summary>
        public static Boolean IsAddRateBelongsTo132(String aCode)
        {
            switch (aCode)
            {
                case "23":
                case "24":
                case "25":
                case "26":
                case "27":
                    return true;
            }
            return false;
        }
    }
}
