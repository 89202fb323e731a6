/*
 * Validates single text cell values before they are accepted: each Need* method returns true for
 * an acceptable value and, when the value is rejected, fills the out message with the reason.
 * Every Need* method handles a blank value the same way first. A blank required value fails with
 * either cValueIsAbsent or a message built from aAbsentErrorPrefix and colName, and a blank
 * optional value passes. Only after that do the type, length and range rules run. The remaining
 * helpers test ';'-separated lists of operation codes, check that a group of fields is either all
 * filled or all blank, and compare a date with the end of a period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.ResourceList;
using DrasaVex.Domain.WorkDays;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Core;
using System.Globalization;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    /// <summary>
    /// Has no state besides cValueIsAbsent, so its methods do not depend on each other or on the
    /// order in which they are called.
    /// </summary>
    public static class B2BDVerifyLib
    {
        /// <summary>
        /// Default text for a blank required value when no aAbsentErrorPrefix is given; it names no
        /// column, whereas the prefixed form puts colName in quotes.
        /// </summary>
        private static string cValueIsAbsent = "Это поле должно быть заполнено.";

        /// <summary>
        /// Accepts a string of digits whose length lies between aMinLength and aMaxLength and,
        /// optionally, whose value lies within aMinValue and aMaxValue. A value bound is applied
        /// only when it is greater than zero, so both the default -1 and 0 leave that side open.
        /// </summary>
        public static bool NeedNumericCode(string colName, string val, out string dMessage, bool aRequired, long aMinLength, long aMaxLength,
                                long aMinValue = -1, long aMaxValue = -1, string aAbsentErrorPrefix = "")
        {
            bool lRes = false;
            dMessage = "";
            if (string.IsNullOrWhiteSpace(val))
            {
                if (aRequired)
                {
                    if (!string.IsNullOrWhiteSpace(aAbsentErrorPrefix))
                        dMessage = aAbsentErrorPrefix + ", поле '" + colName + "' должно быть заполнено.";
                    else
                        dMessage = cValueIsAbsent; 
                    return false;
                }
                return true;
            }

            // Length is measured on the raw text before parsing, so leading zeros count: with both
            // lengths 2, "05" passes and "5" fails. Int64.TryParse uses NumberStyles.Integer, so a
            // leading sign also parses and counts toward the length.
            if (val.Length < aMinLength || val.Length > aMaxLength)
                lRes = true;
            else
            {
                long lVal;
                if (!Int64.TryParse(val, out lVal))
                    lRes = true;
                else
                {
                    // Either bound can be active alone: with aMinValue 10 and aMaxValue -1, "07"
                    // fails and "99" passes.
                    if (aMinValue > 0 || aMaxValue > 0)
                    {
                        if (aMinValue > 0 && lVal < aMinValue)
                            lRes = true;
                        else
                        {
                            if (aMaxValue > 0 && lVal > aMaxValue)
                                lRes = true;
                        }
                    }
                }
            }

            // Length, parse and range failures share one message chosen only from the length and
            // value settings, so it does not say which rule failed. Different lengths give only
            // the length range, for example from 1 to 5 digits.
            if (lRes)
            {
                // With equal lengths the message names that length and any value bounds that are
                // not negative; for example, lengths 3 and 3 with bounds 100 and 500 give a
                // message with length 3 and the range 100 to 500.
                if (aMinLength == aMaxLength)
                {
                    // For a single-digit code with a value bound set, the message states only the
                    // bounds and leaves out the length.
                    if (aMinLength == 1)
                    {
                        if (aMinValue< 0 && aMaxValue < 0)
                            dMessage = "Значение должно быть числовым кодом длиной " + aMinLength + " цифры.";
                        else
                        {
                            if (aMinValue >= 0 && aMaxValue >= 0)
                                dMessage = "Значение должно быть числовым кодом в диапазоне от " + aMinValue + " до " + aMaxValue;
                            else
                            {
                                if (aMinValue >= 0)
                                    dMessage = "Значение должно быть числовым кодом не меньше " + aMinValue;
                                else
                                {
                                    if (aMaxValue >= 0)
                                        dMessage = "Значение должно быть числовым кодом, не превышающим " + aMaxValue;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (aMinValue< 0 && aMaxValue < 0)
                            dMessage = "Значение должно быть числовым кодом длиной " + aMinLength + " цифры.";
                        else
                        {
                            if (aMinValue >= 0 && aMaxValue >= 0)
                                dMessage = "Значение должно быть числовым кодом длиной " + aMinLength + ", в диапазоне от " + aMinValue + " до " + aMaxValue;
                            else
                            {
                                if (aMinValue >= 0)
                                    dMessage = "Значение должно быть числовым кодом длиной " + aMinLength + " и не меньше " + aMinValue;
                                else
                                {
                                    if (aMaxValue >= 0)
                                        dMessage = "Значение должно быть числовым кодом длиной " + aMinLength + " и не превышать " + aMaxValue;
                                }
                            }
                        }
                    }
                }
                else
                    dMessage = "Значение должно быть числовым кодом длиной от " + aMinLength + " до " + aMaxLength + " цифр.";

                return false;
            }


            return true;

        }

        /// <summary>
        /// Accepts a date written as dd.MM.yyyy in B2Culture.ClientCulture; aRequired defaults to
        /// true here, while most other Need* methods take it without a default.
        /// </summary>
        public static bool NeedDate(string colName, string val, out string dMessage, bool aRequired = true, string aAbsentErrorPrefix = "")
        {
            DateTime dRes;
            dMessage = "";
            if (string.IsNullOrWhiteSpace(val))
            {
                if (aRequired)
                {
                    if (!string.IsNullOrWhiteSpace(aAbsentErrorPrefix))
                        dMessage = aAbsentErrorPrefix + ", поле '" + colName + "' должно быть заполнено.";
                    else
                        dMessage = cValueIsAbsent;
                    return false;
                }
                return true;
            }

            // Only the first 10 characters are parsed, so "31.12.2020 00:00:00" is read as its
            // date part; shorter text must match the pattern exactly. A format failure returns
            // false and leaves dMessage empty.
            return DateTime.TryParseExact((val.Length > 10 ? val.Substring(0, 10) : val), "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out dRes);
        }

        /// <summary>
        /// Checks only presence and an optional maximum length; any content is accepted.
        /// </summary>
        public static bool NeedString(string colName, string val, out string dMessage, bool aRequired, long aMaxLength = -1, 
                                        string aAbsentErrorPrefix = "")
        {
            dMessage = "";
            if (string.IsNullOrWhiteSpace(val))
            {
                if (aRequired)
                {
                    if (!string.IsNullOrWhiteSpace(aAbsentErrorPrefix))
                        dMessage = aAbsentErrorPrefix + ", поле '" + colName + "' должно быть заполнено.";
                    else
                        dMessage = cValueIsAbsent;
                    return false;
                }
                return true;
            }

            // A limit of zero or below turns this check off. For example, aMaxLength 5 with
            // "abcdefg" fails, and the message reports both 5 and the actual length of 7.
            if (aMaxLength > 0 && val.Length > aMaxLength)
            {
                dMessage = "Максимально допустимая длина этого значения составляет " + aMaxLength + " символов (длина имеющегося значения: " + val.Length + " символов).";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Default bounds of -1 make every non-blank value fail the minimum test only if min is
        /// set; a max left at -1 sets no upper bound.
        /// </summary>
        public static bool NeedStringCode(string colName, string val, out string dMessage, bool aRequired, long aMinLength = -1, long aMaxLength = -1, 
                                        string aAbsentErrorPrefix = "")
        {
            dMessage = "";
            if (string.IsNullOrWhiteSpace(val))
            {
                if (aRequired)
                {
                    if (!string.IsNullOrWhiteSpace(aAbsentErrorPrefix))
                        dMessage = aAbsentErrorPrefix + ", поле '" + colName + "' должно быть заполнено.";
                    else
                        dMessage = cValueIsAbsent;
                    return false;
                }
                return true;
            }

            // The maximum applies only when it is not negative, so aMaxLength 0 rejects every
            // non-blank value. Example: aMinLength and aMaxLength both 9 with an 8-character value
            // fails with the exact-length message; aMinLength 2 with aMaxLength -1 gives the
            // at-least-2 message.
            if ((aMaxLength >= 0 && val.Length > aMaxLength) || val.Length < aMinLength)
            {
                // The message depends only on the bounds: equal bounds, no upper bound, or a
                // range.
                if (aMinLength == aMaxLength)
                    dMessage = "Длина должна составлять ровно " + aMinLength + " символов.";
                else if (aMaxLength < 0)
                    dMessage = "Длина должна составлять не менее " + aMinLength + " символов.";
                else
                    dMessage = "Длина должна составлять от " + aMinLength + " до " + aMaxLength + " символов.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses the value as a 64-bit integer and checks it against aMin and aMax, where -1 marks
        /// a side as unset; with both at -1, any integer passes.
        /// </summary>
        public static bool NeedLongRanged(string colName, string val, out string dMessage, bool aRequired, long aMin = -1, long aMax = -1, 
                                        string aAbsentErrorPrefix = "")
        {
            dMessage = "";
            if (string.IsNullOrWhiteSpace(val))
            {
                if (aRequired)
                {
                    if (!string.IsNullOrWhiteSpace(aAbsentErrorPrefix))
                        dMessage = aAbsentErrorPrefix + ", поле '" + colName + "' должно быть заполнено.";
                    else
                        dMessage = cValueIsAbsent;
                    return false;
                }

                return true;
            }
            long res;
            if (Int64.TryParse(val, out res))
            {
                // An unset maximum with a larger minimum means a lower bound only, which also
                // covers aMin 0. For aMin 1 the message asks for a positive number; for aMin 5 and
                // value 3 it asks for at least 5.
                if (aMin > aMax && aMax == -1)
                {
                    if (res < aMin)
                    {
                        if (aMin == 1)
                            dMessage = "Значение должно быть положительным числом.";
                        else
                            dMessage = "Значение должно быть числом, не менее " + aMin + ".";
                        return false;
                    }
                }
                else if ((aMin != -1 || aMax != -1) && (res < aMin || res > aMax))
                {
                    // Narrow ranges list their values. For aMin 1 and aMax 3 the width is 2, so
                    // the message lists 1, 2 or 3. A width of 1 lists both ends, and wider ranges
                    // give the from-to form.
                    if (aMax - aMin == 1)
                        dMessage = "Значение должно быть числом " + aMin + " или " + aMax + ".";
                    else if (aMax - aMin == 2)
                        dMessage = "Значение должно быть числом " + aMin + ", " + (aMin + 1) + " или " + aMax + ".";
                    else
                        dMessage = "Значение должно быть числом в диапазоне от " + aMin + " до " + aMax + ".";
                    return false;
                }
            }
            else
            {
                // A value that does not parse as a long, including digits beyond its range, fails
                // with the range message.
                dMessage = "Значение должно быть числом в диапазоне от " + aMin + " до " + aMax + ".";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Accepts an integer that fits in a long, with an optional limit on its text length and a
        /// sign rule from EnSignNeed; all failures set lErr and are reported with one message.
        /// </summary>
        public static bool NeedBigInteger(string colName, string val, out string dMessage, bool aRequired, long aMaxDigits = -1, EnSignNeed aSignLimits = EnSignNeed.snNoLimits,
                                            string aAbsentErrorPrefix = "")
        {
            dMessage = "";
            if (string.IsNullOrWhiteSpace(val))
            {
                if (aRequired)
                {
                    if (!string.IsNullOrWhiteSpace(aAbsentErrorPrefix))
                        dMessage = aAbsentErrorPrefix + ", поле '" + colName + "' должно быть заполнено.";
                    else
                        dMessage = cValueIsAbsent;
                    return false;
                }
                return true;
            }


            long resint;
            bool lErr = false;

            // Length counts every character, including a sign, so aMaxDigits 3 rejects "-123".
            // This does not return early: parsing and the sign rule still run, but the result is
            // already a failure.
            if (aMaxDigits > 0 && val.Length > aMaxDigits)
                lErr = true;
            
            // TryParse also fails for digits past the long range, so an over-long integer fails
            // even when aMaxDigits is not set.
            if (Int64.TryParse(val, out resint))
            {
                switch (aSignLimits)
                {
                    case EnSignNeed.snPositive:
                        if (resint <= 0)
                            lErr = true;
                        break;
                    case EnSignNeed.snZeroOrAbove:
                        if (resint < 0)
                            lErr = true;
                        break;
                    default:
                        break;
                }
            }
            else
                lErr = true;

            if (!lErr && aSignLimits== EnSignNeed.snPositive && resint < 1)
                lErr = true;

            // The message names only the sign rule. A value rejected for length, such as "1234"
            // with aMaxDigits 3 and snZeroOrAbove, is reported as needing a non-negative integer.
            if (lErr)
            {
                string prefix = "Значение должно быть ";
                string suffix;
                switch (aSignLimits)
                {
                    case EnSignNeed.snZeroOrAbove:
                        suffix = "неотрицательным целым числом.";
                        break;
                    case EnSignNeed.snPositive:
                        suffix = "положительным целым числом.";
                        break;
                    case EnSignNeed.snNoLimits:
                        suffix = "целым числом. ";
                        break;
                    default:
                        suffix = "целым числом.";
                        break;
                }
                dMessage = prefix + suffix;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same shape as NeedBigInteger without a length limit, with the value parsed by
        /// Double.TryParse.
        /// </summary>
        public static bool NeedDouble(string colName, string val, out string dMessage, bool aRequired, EnSignNeed aSignLimits = EnSignNeed.snNoLimits, 
                                        string aAbsentErrorPrefix = "")
        {
            dMessage = "";
            if (string.IsNullOrWhiteSpace(val))
            {
                if (aRequired)
                {
                    if (!string.IsNullOrWhiteSpace(aAbsentErrorPrefix))
                        dMessage = aAbsentErrorPrefix + ", поле '" + colName + "' должно быть заполнено.";
                    else
                        dMessage = cValueIsAbsent;
                    return false;
                }
                return true;
            }

            double resdouble;
            bool lErr = false;
            // This overload parses with the current culture, so the accepted decimal separator
            // follows the thread's culture rather than B2Culture.ClientCulture, which is used for
            // dates.
            if (Double.TryParse(val, out resdouble))
            {
                // snPositive rejects 0 and snZeroOrAbove accepts it; any other EnSignNeed value
                // adds no sign rule.
                switch (aSignLimits)
                {
                    case EnSignNeed.snPositive:
                        if (resdouble <= 0)
                            lErr = true;
                        break;
                    case EnSignNeed.snZeroOrAbove:
                        if (resdouble < 0)
                            lErr = true;
                        break;
                    default:
                        break;
                }
            }
            else
                lErr = true;

            if (lErr)
            {
                string prefix = "Значение должно быть ";
                string suffix;
                switch (aSignLimits)
                {
                    case EnSignNeed.snZeroOrAbove:
                        suffix = "неотрицательным вещественным числом. ";
                        break;
                    case EnSignNeed.snPositive:
                        suffix = "положительным вещественным числом. ";
                        break;
                    default:   
                        suffix = "вещественным числом. ";
                        break;
                }
                dMessage = prefix + suffix;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks that each code in a ';'-separated list is numeric and is accepted by
        /// OperationType for the period class of period and for the given part.
        /// </summary>
        public static bool NeedOperCode(string colName, string val, out string dMessage, bool aRequired, DateTime period, DrasaVex.Client.Main.Controller.BigData.Enums.Parts part)
        {
            dMessage = "";

            // A blank value is treated as having no codes. A trailing ';' adds an empty element,
            // which fails the numeric check.
            string[] vals = string.IsNullOrWhiteSpace(val) ? null : val.Split(';');

            if (vals == null || vals.Count() == 0)
            {
                if (aRequired)
                {
                    dMessage = "Необходимо ввести хотя бы один код вида операции. ";
                    return false;
                }
                return true;
            }

            // The period class is computed once and reused for every code in the loop.
            OperCodePeriodEnum operPeriod = OperationType.GetPeriod(period);

            // The loop does not stop at a bad code. Each failure overwrites dMessage, so only the
            // text for the last failing code remains, and the allowed-codes message wins when both
            // checks fail for one code. For "01;xx", "xx" fails both checks and leaves the list of
            // allowed codes.
            foreach (var str in vals)
            {
                short ret;
                if (!Int16.TryParse(str, out ret))
                {
                    dMessage = "Код вида операции должен быть числом  длиной 2.";
                }

                if (!OperationType.ValidOperation(str, operPeriod, part))
                {
                    dMessage = "Код вида операции должен принимать значения " + OperationType.ListCode(operPeriod, part) + ".";
                }
            }
            // Failure is detected from a non-empty message rather than a flag, which relies on
            // dMessage starting empty.
            if (!string.IsNullOrWhiteSpace(dMessage))
                return false;

            return true;
        }

        /// <summary>
        /// Validates inn and kpp together: a 10-character inn requires a 9-character kpp, a
        /// 12-character inn requires no kpp, and any other inn, blank included, fails. isInn tells
        /// which one the failure concerns: it stays true for inn errors and is set to false for kpp
        /// errors.
        /// </summary>
        public static bool NeedInnKpp(string colName, string inn, string kpp, out string dMessage, bool aRequired, out bool isInn, 
                                                            string aAbsentErrorPrefix = "")
        {
            dMessage = "";
            isInn = true;
            // The required/optional rule applies only when both are blank; a kpp with a blank inn
            // falls through to the inn length error.
            if (string.IsNullOrWhiteSpace(inn) && string.IsNullOrWhiteSpace(kpp))
            {
                if (aRequired)
                {
                    if (!string.IsNullOrWhiteSpace(aAbsentErrorPrefix))
                        dMessage = aAbsentErrorPrefix + ", поле '" + colName + "' должно быть заполнено.";
                    else
                        dMessage = cValueIsAbsent;
                    return false;
                }
                return true;
            }

            if (!string.IsNullOrWhiteSpace(inn) && inn.Length == 10)
            {
                if (string.IsNullOrWhiteSpace(kpp))
                {
                    dMessage = "Указан ИНН, но не указан КПП. ";
                    isInn = false;
                    return false;
                }

                if (kpp.Length != 9)
                {
                    dMessage = "КПП должен состоять из 9 символов.";
                    isInn = false;
                    return false;
                }
            }
            else if (!string.IsNullOrWhiteSpace(inn) && inn.Length == 12)
            {
                if (!string.IsNullOrWhiteSpace(kpp))
                {
                    dMessage = "КПП должен отсутствовать, поскольку указан ИНН физического лица.";
                    isInn = false;
                    return false;
                }
            }
            else
            {
                dMessage = "Длина ИНН должна составлять 10 или 12 цифр. ";
                return false;
            }

            // Digits are checked only after length, so a 10-letter inn with a 9-character kpp
            // fails here and not on length.
            if (!inn.All(char.IsDigit))
            {
                dMessage = "ИНН должен состоять из цифр. ";
                return false;
            }

            // A non-blank kpp can reach this point only through the 10-character branch, which
            // confirmed length 9, so both Substring calls stay in range. Only the first four and
            // last three characters must be digits; positions 4 and 5 may hold anything, so
            // "1234AB567" passes.
            if (!string.IsNullOrWhiteSpace(kpp))
            {
                if (!kpp.Substring(0, 4).All(char.IsDigit) || !kpp.Substring(6, 3).All(char.IsDigit))
                {
                    dMessage = "КПП содержит неверные символы. ";
                    isInn = false;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true as soon as any code in the ';'-separated list is in the set; a blank value
        /// returns false.
        /// </summary>
        public static bool IsOperCodeRequiresInnKpp(string val)
        {
            // Codes are compared as numbers, so "1" and "01" both match 1; 6 is not in the set, so
            // "06;10" is true only because of 10.
            short[] codes = { 01, 02, 03, 04, 05, 07, 08, 09, 10, 11, 12, 13 };
            if (string.IsNullOrWhiteSpace(val))
                return false;
            foreach (var v in val.Split(';'))
            {
                // Convert.ToInt16 throws FormatException for a part that is not a number,
                // including the empty part after a trailing ';', and OverflowException for a value
                // outside the short range.
                if (codes.Contains(Convert.ToInt16(v)))
                    return true;
            }
            return false;
        }
        public static bool IsOperCodeEmptyInnKpp(string val)
        {
            short[] codes = { 19, 20, 27, 28 };
            if (string.IsNullOrWhiteSpace(val))
                return false;
            // ToList converts every part before the intersection is tested, so a non-numeric part
            // throws even when another part matches.
            var oper = codes.Intersect(val.Split(';').Select(s => Convert.ToInt16(s)).ToList());
            return oper.Any();
        }

        /// <summary>
        /// Passes when the values are all blank or all filled, and fails on any mix; an empty vals
        /// array passes.
        /// </summary>
        public static bool IsConsistentField(string[] vals, string[] names, out string mess)
        {
            mess = "";
            List<string> _vals= vals.ToList();

            if (_vals.All(c => string.IsNullOrWhiteSpace(c)) || _vals.All(c => !string.IsNullOrWhiteSpace(c)))
                return true;
            else
            {
                // Names are listed with leading and trailing dots trimmed and are joined by " , ",
                // so names "A." and "B" read "A , B"; the message begins with a space.
                mess = " Следующие поля должны быть либо полностью заполненными, либо в полном составе оставлены пустыми: " + string.Join(" , ", names.Select(n => n.Trim('.'))) + ".";
                return false;
            }
        }
        /// <summary>
        /// Checks that a date is not later than the day WorkDays.GetNextWorkDay returns for
        /// endPeriod.
        /// </summary>
        public static bool VerifyDate(string colName, string val, DateTime endPeriod, out string dMessage)
        {
            // dMessage is set before any check, so it is non-empty even when the method returns
            // true; only the return value tells success from failure.
            dMessage = "Дата счета-фактуры " + val + " должна быть не больше, чем дата окончания периода с учетом выходных.";
            DateTime dRes;
            // A blank or unparseable value returns true. Parsing matches NeedDate: the first 10
            // characters are read as dd.MM.yyyy.
            if (!string.IsNullOrWhiteSpace(val) && DateTime.TryParseExact((val.Length > 10 ? val.Substring(0, 10) : val), "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out dRes))
            {
                // The comparison is inclusive, so a date equal to the returned work day passes.
                return (string.IsNullOrWhiteSpace(val) || (dRes <= DrasaVex.Domain.WorkDays.WorkDays.GetNextWorkDay(endPeriod)));
            }
            return true;
        }
    }

}
