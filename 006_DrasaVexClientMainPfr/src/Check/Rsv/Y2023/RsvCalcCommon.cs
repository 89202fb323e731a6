/*
 * Static lookup tables and small conversions for 2023-era contribution calculations. A main rate
 * code is mapped to one or more two-digit tariff codes, and each tariff code yields a lower rate
 * and an over-threshold rate as decimal fractions. A second pair of methods converts three-digit
 * "322" codes to a reason/class pair and back. Both dictionaries are built lazily on first call
 * and then kept in static fields for reuse. GetTopEstimateRate gives a year-based fraction that
 * does not depend on any tariff code.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023
{
    /// <summary>
    /// Holds only static members and no instance state; the two static dictionary fields act as
    /// caches shared by every caller.
    /// </summary>
    internal class RsvCalcCommon
    {
        /// <summary>
        /// Определить какие коды тарифов особого характера ("xx") соответствуют коду основного тарифа
        /// </summary>
        public static List<string> ConvertMainRateToRateCode2023(string aMainCode, int aYear)
        {
            // Built only on the first call; later calls reuse the same dictionary instance.
            if (fDict_MainRateToRateCode2023 == null)
            {
                // Each main code and its "ВЖ"/"ВП" variants map to the same list, so for example
                // "НР", "ВЖНР" and "ВПНР" all give ["01"]. "МД" also maps to "01". The "АСБ" group
                // is the only one that yields two tariff codes.
                fDict_MainRateToRateCode2023 = new Dictionary<string, List<string>>()
                {
                    {"НР",   new List<string> {"01"}},
                    {"ВЖНР", new List<string> {"01"}},
                    {"ВПНР", new List<string> {"01"}},

                    {"ОДИТ", new List<string> {"06"}},
                    {"ВЖИТ", new List<string> {"06"}},
                    {"ВПИТ", new List<string> {"06"}},

                    {"ЧЭС",  new List<string> {"07"}},
                    {"ВЖЭС", new List<string> {"07"}},
                    {"ВПЭС", new List<string> {"07"}},

                    {"АСБ",  new List<string> {"10", "11"}},
                    {"ВЖСБ", new List<string> {"10", "11"}},
                    {"ВПСБ", new List<string> {"10", "11"}},

                    {"ИЦС",  new List<string> {"13"}},
                    {"ВЖЦС", new List<string> {"13"}},
                    {"ВПЦС", new List<string> {"13"}},

                    {"КРС",  new List<string> {"14"}},
                    {"ВЖКС", new List<string> {"14"}},
                    {"ВПКС", new List<string> {"14"}},

                    {"ТОР",  new List<string> {"15"}},
                    {"ВЖТР", new List<string> {"15"}},
                    {"ВПТР", new List<string> {"15"}},

                    {"СПВЛ", new List<string> {"16"}},
                    {"ВЖВЛ", new List<string> {"16"}},
                    {"ВПВЛ", new List<string> {"16"}},

                    {"КЛН",  new List<string> {"17"}},
                    {"ВЖКЛ", new List<string> {"17"}},
                    {"ВПКЛ", new List<string> {"17"}},

                    {"АНМ",  new List<string> {"18"}},
                    {"ВЖАН", new List<string> {"18"}},
                    {"ВПАН", new List<string> {"18"}},

                    {"САР",  new List<string> {"19"}},
                    {"ВЖАР", new List<string> {"19"}},
                    {"ВПАР", new List<string> {"19"}},

                    {"МС",   new List<string> {"20"}},
                    {"ВЖМС", new List<string> {"20"}},
                    {"ВПМС", new List<string> {"20"}},

                    {"КВ",   new List<string> {"21"}},
                    {"ВЖКВ", new List<string> {"21"}},
                    {"ВПКВ", new List<string> {"21"}},

                    {"ЭКБ",  new List<string> {"22"}},
                    {"ВЖЭК", new List<string> {"22"}},
                    {"ВПЭК", new List<string> {"22"}},

                    {"ИНТЦ", new List<string> {"23"}},
                    {"ВЖТЦ", new List<string> {"23"}},
                    {"ВПТЦ", new List<string> {"23"}},

                    {"ОВЭД", new List<string> {"24"}},
                    {"ВЖОВ", new List<string> {"24"}},
                    {"ВПОВ", new List<string> {"24"}},

                    {"ОСТ",  new List<string> {"25"}},
                    {"ВЖОС", new List<string> {"25"}},
                    {"ВПОС", new List<string> {"25"}},

                    {"СТУД", new List<string> {"26"}},
                    {"ВЖСТ", new List<string> {"26"}},
                    {"ВПСТ", new List<string> {"26"}},

                    {"ПРОМ", new List<string> {"27"}},
                    {"ВЖПР", new List<string> {"27"}},
                    {"ВППР", new List<string> {"27"}},

                    {"НТ",   new List<string> {"28"}},
                    {"ВЖНТ", new List<string> {"28"}},
                    {"ВПНТ", new List<string> {"28"}},

                    {"МД",   new List<string> {"01"}},
                };
            }

            // A code absent from the table, for example "XYZ", gives a new empty list rather than
            // null, so callers can iterate the result without a null check. Lists for known codes
            // are the cached instances, so a caller that modifies one changes what later calls
            // return.
            return fDict_MainRateToRateCode2023.GetValueDef(aMainCode) ?? new List<string>();
        }

        /// <summary>
        /// Lazily filled cache for ConvertMainRateToRateCode2023, keyed by main rate code.
        /// </summary>
        private static Dictionary<string, List<string>> fDict_MainRateToRateCode2023;

        /// <summary>
        /// Lazily filled cache of lower-rate fractions for tariff codes that the switch in
        /// GetRsvRateValueByTariffCode2023 does not handle explicitly.
        /// </summary>
        private static Dictionary<string, decimal> fDict_GetRsvRateValueByTariffCode2023_LowRate;





        /// <summary>
        /// Получить нижнюю и верхнюю ставку РСВ по коду Типов(Кодов) тарифа
        /// </summary>
        public static void GetRsvRateValueByTariffCode2023(string aTariffCode, int aYear, out decimal rLowRate, out decimal rOverRate)
        {
            //Обработка особых случаев
            switch (aTariffCode)
            {
                // Only "01" has a non-zero over-threshold rate that differs from its lower rate.
                // For example, the out values are 0.30 and 0.151.
                case "01":
                    //Нижняя часть основного: 30%
                    //Верхняя часть: 15,1%
                    rLowRate  = 30.0M / 100M;
                    rOverRate = 15.1M / 100M;
                    break;
                // Codes "13", "20" and "24" set both out values to 0.15, so the threshold does not
                // change the rate for them.
                case "13":
                    //15%
                    rLowRate = 15.0M / 100M;

                    //Верхняя часть = 15%
                    rOverRate = 15.0M / 100M;
                    break;
                case "20":
                    //15%
                    rLowRate = 15.0M / 100M;

                    //Верхняя часть = 15%
                    rOverRate = 15.0M / 100M;
                    break;
                case "24":
                    //15%
                    rLowRate = 15.0M / 100M;

                    //Верхняя часть = 15%
                    rOverRate = 15.0M / 100M;
                    break;
                // Every other code takes its lower rate from the table and gets an over-threshold
                // rate of zero.
                default:
                    {
                        //Обработка типовых случаев

                        if (fDict_GetRsvRateValueByTariffCode2023_LowRate == null)
                        {
                            // Values are stored as fractions, for example 7.6M / 100 = 0.076.
                            // Codes "07", "19" and "21" are present with a rate of exactly 0. This
                            // keeps them distinct from codes that are not in the table.
                            fDict_GetRsvRateValueByTariffCode2023_LowRate = new Dictionary<string, decimal>()
                            {
                                //Основной тариф "06"
                                {"06", 7.6M / 100},

                                //Основной тариф "07"
                                {"07", 0M},

                                //Основной тариф "10"
                                {"10", 7.6M / 100},

                                //Основной тариф "11" 
                                {"11", 7.6M / 100},

                                //Основной тариф "14"
                                {"14", 7.6M / 100},

                                //Основной тариф "15" 
                                {"15", 7.6M / 100},

                                //Основной тариф "16" 
                                {"16", 7.6M / 100},

                                //Основной тариф "17" 
                                {"17", 7.6M / 100},

                                //Основной тариф "18" 
                                {"18", 7.6M / 100},

                                //Основной тариф "19" 
                                {"19", 0M},

                                //Основной тариф "21" 
                                {"21", 0M},

                                //Основной тариф "22"
                                {"22", 7.6M / 100},

                                //Основной тариф "23" 
                                {"23", 7.6M / 100},

                                //Основной тариф "25"
                                {"25", 7.6M / 100},

                                //Основной тариф "26" 
                                {"26", 7.6M / 100},

                                //Основной тариф "27"
                                {"27", 7.6M / 100},

                                //Основной тариф "28" 
                                {"28", 7.6M / 100},

                                //Особый тариф "110"
                                {"110", 9.0M / 100},

                                //Особый тариф "120" 
                                {"120", 6.0M / 100},

                                //Особый тариф "140" 
                                {"140", 8.0M / 100},

                                //Особый тариф "240" 
                                {"240", 8.0M / 100},

                                //Особый тариф "134" 
                                {"134", 7.0M / 100},

                                //Особый тариф "234" 
                                {"234", 7.0M / 100},

                                //Особый тариф "133" 
                                {"133", 6.0M / 100},

                                //Особый тариф "233"
                                {"233", 6.0M / 100},

                                //Особый тариф "132" 
                                {"132", 4.0M / 100},

                                //Особый тариф "232" 
                                {"232", 4.0M / 100},

                                //Особый тариф "131" 
                                {"131", 2.0M / 100},

                                //Особый тариф "231"
                                {"231", 2.0M / 100}
                            };
                        }

                        // -1M is passed as the second argument to GetValueDef. Every rate in the
                        // table is zero or positive, so a negative result can only come from that
                        // argument. For example, "10" yields 0.076 and "131" yields 0.02.
                        rLowRate = fDict_GetRsvRateValueByTariffCode2023_LowRate.GetValueDef(aTariffCode, -1M);
                        // This is set for every table code, including the three-digit "322" codes.
                        rOverRate = 0M;
                        break;
                    }
            }
        }





        /// <summary>
        /// Splits a three-digit "322" tariff code into a reason and a class. The result is true
        /// only for the twelve codes listed. Codes beginning with "1" give reason "3" and those
        /// beginning with "2" give reason "4", except "110" and "120", which give reasons "1" and
        /// "2" with no class.
        /// </summary>
        public static bool GetReasonAndClassFor322Code(string aCode, out string rReason, out string rClass)
        {
            // Both outs are assigned before any return, so callers get null values on every false
            // path.
            rReason = null;
            rClass  = null;

            // Codes rejected here return false before the switch is reached.
            if (aCode.IsNullOrEmpty()) return false;

            switch (aCode)
            {
                // "110" and "120" carry no class, so rClass stays null even though the method
                // returns true.
                case "110":
                    rReason = "1";
                    rClass  = null;
                    return true;
                case "120":
                    rReason = "2";
                    rClass  = null;
                    return true;
                // For the reason "3"/"4" codes, the class follows the last two digits: "40" is
                // class 1, "34" is class 2, "33" is class 3, "32" is class 4 and "31" is class 5.
                // For example, "233" gives reason "4" and class "3".
                case "140":
                    rReason = "3";
                    rClass  = "1";
                    return true;
                case "240":
                    rReason = "4";
                    rClass  = "1";
                    return true;
                case "134":
                    rReason = "3";
                    rClass  = "2";
                    return true;
                case "234":
                    rReason = "4";
                    rClass  = "2";
                    return true;
                case "133":
                    rReason = "3";
                    rClass  = "3";
                    return true;
                case "233":
                    rReason = "4";
                    rClass  = "3";
                    return true;
                case "132":
                    rReason = "3";
                    rClass  = "4";
                    return true;
                case "232":
                    rReason = "4";
                    rClass  = "4";
                    return true;
                case "131":
                    rReason = "3";
                    rClass  = "5";
                    return true;
                case "231":
                    rReason = "4";
                    rClass  = "5";
                    return true;
                // Any other code, including the two-digit tariff codes, returns false with both
                // outs null.
                default:
                    return false;
            }
        }



        /// <summary>
        /// This is the inverse of GetReasonAndClassFor322Code. For each of the twelve codes, the
        /// reason and class it produces map back to the same code here. Unknown or incomplete input
        /// gives null.
        /// </summary>
        public static string Get322TariffCodeByReasonAndClass(string aReason, string aClass)
        {
            // Without a reason, no code can be chosen, so null is returned.
            if (aReason.IsNullOrEmpty()) return null;

            switch (aReason)
            {
                // Reasons "1" and "2" ignore aClass entirely. For example, ("1", "5") still
                // returns "110".
                case "1": return "110";
                case "2": return "120";
                // Reason "3" needs a class from "1" to "5". For example, ("3", "4") returns "132".
                case "3":
                    {
                        // A missing class for reason "3" or "4" makes the pair incomplete, so null
                        // is returned.
                        if (aClass.IsNullOrEmpty()) return null;

                        switch (aClass)
                        {
                            case "1": return "140";
                            case "2": return "134";
                            case "3": return "133";
                            case "4": return "132";
                            case "5": return "131";

                            default:  return null;
                        }
                    }
                // Reason "4" follows the same class order as reason "3" but with codes starting
                // with "2". For example, ("4", "1") returns "240".
                case "4":
                    {
                        if (aClass.IsNullOrEmpty()) return null;

                        switch (aClass)
                        {
                            case "1": return "240";
                            case "2": return "234";
                            case "3": return "233";
                            case "4": return "232";
                            case "5": return "231";

                            default:  return null;
                        }
                    }
                // Reasons outside "1" to "4" return null.
                default: return null;
            }
        }



        /// <summary>
        /// Returns a fraction, not a percentage. The value depends only on the year.
        /// </summary>
        public static decimal GetTopEstimateRate(int aYear)
        {
            // For example, 2023 and later years give 0.30, and 2022 gives 0.22.
            return (aYear >= 2023) ? 30.0M / 100 : 22.0M / 100;
        }
    }
}
