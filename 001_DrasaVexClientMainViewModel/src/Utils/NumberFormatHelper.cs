/*
 * Helpers for masked numeric input. They convert a mask of '0' (required digit), '#' (optional
 * digit) and '.' into a regex, check a value against such a mask and return error text, and tidy
 * number strings by stripping leading zeros, inserting group separators or swapping separators.
 * Decimal and group separators come from B2Culture.ClientCulture unless a caller passes one in.
 */
using System;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.ViewModel.Utils
{
    public class NumberFormatHelper
    {
        /// <summary>
        /// Преобразует формат-маску в регулярное выражение.
        /// В маске можно использовать:  
        /// <list type="bullet">
        /// <item>0 - Обязательная цифра</item>
        /// <item># - Необязательная цифра</item>
        /// <item>. - Десятичный разделитель</item>
        /// </list>  
        /// </summary>
        /// <param name="formatMask">Format mask</param>
        /// <param name="decimalSeparator">Десятичный разделитель.Если null - используется текущий</param>
        /// <returns>Regex format mask</returns>
        public static string FormatMaskToRegex(string formatMask, string decimalSeparator = null)
        {
            // A null or empty mask matches any text.
            if (string.IsNullOrEmpty(formatMask)) return ".*";

            // Перед тем как бездумно компоновать кашу, которая может не парситься,
            // необходимо проверить маску на запрещенные в boost::regex символы.
            foreach (char c in formatMask.Where(c => c != '0' && c != '#' && c != '.'))
            {
                throw new ArgumentException("Неожиданный символ " + c + " в маске редактирования.");
            }

            // Taken from the currency decimal separator of the client culture, not the number
            // decimal separator.
            if (decimalSeparator == null) decimalSeparator = B2Culture.ClientCulture.NumberFormat.CurrencyDecimalSeparator;

            StringBuilder sb = new StringBuilder();
            // RemoveEmptyEntries means a mask such as ".00" yields ["00"], which is then read as
            // the integer part.
            string[] ints = formatMask.Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries);
            string s = ints[0];
            string p = ints.Length > 1 ? ints[1] : null;
            // Integer masks made only of '#', or exactly "#0", return "\d*" at once, so any
            // fractional part of the mask is not used.
            if (s == "#0" || s == "#" || s.Trim('#').Length == 0)
                return @"\d*";
            // Example "##0.00" with separator ",": s0 = "##" gives \d{0,2}, s1 = "0" gives \d{1},
            // p0 = "00" gives \d{2} and p1 is empty, so the result is \d{0,2}\d{1}\,\d{2}.
            string s0 = s.TrimEnd('0');
            string s1 = s.TrimStart('#');
            if (!string.IsNullOrEmpty(s0))
            {
                sb.Append(@"\d");
                sb.Append("{0," + s0.Length + "}");
            }
            if (!string.IsNullOrEmpty(s1))
            {
                sb.Append(@"\d");
                sb.Append("{" + s1.Length + "}");
            }
            if (!string.IsNullOrEmpty(p))
            {
                // Example "0.##": p0 = "" adds nothing and p1 = "##" adds \d{0,2}, giving
                // \d{1}\,\d{0,2} with a comma separator.
                string p0 = p.TrimEnd('#');
                string p1 = p.TrimStart('0');
                // The separator is escaped with a backslash so that "." matches only a literal
                // point.
                sb.Append(@"\" + decimalSeparator);
                if (!string.IsNullOrEmpty(p0))
                {
                    sb.Append(@"\d");
                    sb.Append("{" + p0.Length + "}");
                }
                if (!string.IsNullOrEmpty(p1))
                {
                    sb.Append(@"\d");
                    sb.Append("{0," + p1.Length + "}");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Объясняет значение regex-маски
        /// </summary>
        /// <param name="regexMask"></param>
        /// <param name="decimalSeparator"></param>
        /// <returns></returns>
        [Obsolete]
        public static string ExplainRegexMask(string regexMask, string decimalSeparator = null)
        {
            throw new NotImplementedException("Функция в разработке");
        }

        /// <summary>
        /// Проверяет соответствие числа образцу (\d*(\,\d*)?)
        /// \d{0,} - число, \, - десятичный разделитель 
        /// </summary>
        /// <param name="value">Строковое</param>
        /// <param name="formatMask">Формат-маска</param>
        /// <param name="editorType"></param>
        /// <param name="decimalSeparator"></param>
        /// <returns>Описание ошибки, если не соответствует</returns>
        public static string ValidateFormatMask(string value, string formatMask,
                                                CellEditorTypeEnum editorType, string decimalSeparator = null)
        {
            if (decimalSeparator == null)
                decimalSeparator = B2Culture.ClientCulture.NumberFormat.CurrencyDecimalSeparator;
            // Returns null when the value or the mask is empty; otherwise it returns one line per
            // problem found, so an empty string means the value fits.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(formatMask)) return null;
            StringBuilder r = new StringBuilder();

            // The value is split on the first character of the separator, while the mask is always
            // split on '.'.
            string[] sizes = value.Split(new[] {decimalSeparator[0]});
            string[] types = formatMask.Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries);
            string valInt = sizes[0];
            string valDouble = sizes.Length > 1 ? sizes[1] : null;
            string formatInt = types[0];
            string formatDouble = types.Length > 1 ? types[1] : null;

            #region Validate int part

            // если маска целой части == 0 или # - игнорируем
            if (formatInt != "#0" && formatInt != "#" && formatInt.Trim('#').Length != 0)
            {
                string s0 = formatInt.TrimEnd('0') /* необязат. цифры слева */;
                string s1 = formatInt.TrimStart('#') /* обязят. цифры справа */;

                // убираем нули с начала
                valInt = valInt.TrimStart('0');
                // Leading zeros do not count, e.g. "007" is checked as "7" and "000" as "0".
                if (valInt.Length == 0) valInt = "0";

                // Only digit characters are counted, so a minus sign does not add to the length.
                int len = valInt.Count(char.IsDigit);

                // A mask with no '#', such as "000", requires exactly that many digits: "1234"
                // reports more than 3, and "12" reports fewer than 3 unless the editor is Numeric.
                if (s0.Length == 0)
                {
                    if (len > s1.Length)
                    {
                        r.AppendLine(string.Format("Целая часть не соответствует формату: цифр более {0}.", s1.Length));
                    }
                    else if (editorType != CellEditorTypeEnum.Numeric && len < s1.Length)
                    {
                        r.AppendLine(string.Format("Целая часть не соответствует формату: цифр менее {0}.", s1.Length));
                    }
                }
                else
                {
                    // With leading '#' digits only the minimum is checked, e.g. "##0" accepts any
                    // count of one digit or more.
                    if (editorType != CellEditorTypeEnum.Numeric && len < s1.Length)
                    {
                        r.AppendLine(string.Format("Целая часть не соответствует формату: цифр менее {0}.", s1.Length));
                    }
                }
            }

            #endregion
            #region Validate double part    

            // A mask fraction with no value fraction adds no error.
            if (!string.IsNullOrEmpty(valDouble) ||
                !string.IsNullOrEmpty(formatDouble))
            {
                if (!string.IsNullOrEmpty(valDouble) &&
                    string.IsNullOrEmpty(formatDouble))
                {
                    // A fraction made only of zeros, such as "5,00" against mask "0", is accepted.
                    if (valDouble.Trim('0').Length != 0)
                        r.AppendLine("Значение не соответствует формату: должно быть целым числом");
                }
                else if (!string.IsNullOrEmpty(valDouble) &&
                         !string.IsNullOrEmpty(formatDouble))
                {
                    // Masks ending in "0#" or ".#" skip the fraction length check. Otherwise
                    // trailing zeros are ignored: against "0.00", "1,500" passes as "5" and
                    // "1,234" reports more than 2 digits.
                    if (!formatMask.EndsWith("0#") && !formatMask.EndsWith(".#")) // если последний мнимый знак, то точности нет
                    {
                        if (valDouble.TrimEnd('0').Length > formatDouble.Length)
                            r.AppendLine(string.Format("Дробная часть не соответствует формату: цифр более {0}.", formatDouble.Length));
                    }
                }
            }

            #endregion

            return r.ToString();
        }

        /// <summary>
        /// Удаляет лишние незначащие символы (0) слева и справа для данной формат-маски
        /// </summary>
        /// <param name="value"></param>
        /// <param name="formatMask"></param>
        /// <returns></returns>
        public static string TrimZero(string value, string formatMask)
        {
            // A blank value or mask is returned unchanged.
            if (string.IsNullOrWhiteSpace(value) ||
                string.IsNullOrWhiteSpace(formatMask))
            {
                return value;
            }

            var removeMinus = value[0] == '-';

            // Any mix of leading '0' and '-' is removed, then the sign is restored once: "-007.5"
            // becomes "-7.5", "000" becomes "0", and "00.5" becomes "0.5". The zero is added only
            // before a point.
            string val = value.TrimStart('0', '-');
            if (val.Length == 0) val = "0";
            else if (val.StartsWith(".")) val = "0" + val;

            if (removeMinus) val = '-' + val;

            return val;
        }


        public static string ApplyGroupSeparator(string value, bool showThousandsSep, bool triadOff = false)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            char decimalSeparator = B2Culture.ClientCulture.NumberFormat.NumberDecimalSeparator[0];
            char intGroupSeparator = B2Culture.ClientCulture.NumberFormat.NumberGroupSeparator[0];
            int intGroupSize = B2Culture.ClientCulture.NumberFormat.NumberGroupSizes[0];

            string[] spl = value.Split(new[] {decimalSeparator});

            // A value with more than one decimal separator is returned unchanged.
            if (spl.Length > 2)
            {
                return value;
            }

            string strInt = spl[0];
            string strDec = spl.Length > 1 ? spl[1] : string.Empty;
            // A lone "-" is not treated as a sign.
            bool isNeg = strInt.Length > 1 && strInt[0] == '-';
            if (isNeg)
            {
                strInt = strInt.TrimStart('-');
            }

            var res = new StringBuilder();
            // Grouping counts from the right. The integer digits are reversed, a separator is
            // added after every intGroupSize characters except at the end, and the result is
            // reversed back. With size 3 and a space separator, "1234567" becomes "1 234 567" and
            // "123456" becomes "123 456".
            if (showThousandsSep && !triadOff)
            {
                string rev = ReverseString(strInt);
                for (int i = 1; i <= rev.Length; i++)
                {
                    res.Append(rev[i - 1]);
                    if (i > 1 && i < rev.Length && i % intGroupSize == 0)
                    {
                        res.Append(intGroupSeparator);
                    }
                }

                strInt = ReverseString(res.ToString());
            }

            // The fraction is appended untouched; when grouping is off, only the sign and the
            // decimal separator are put back around the digits.
            return (isNeg ? "-" : string.Empty) + strInt +
                   (!string.IsNullOrEmpty(strDec) ? decimalSeparator + strDec : string.Empty);
        }

        /// <summary>
        /// Reverses the characters of s; ApplyGroupSeparator uses it to group digits from the
        /// right.
        /// </summary>
        public static string ReverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        public static string ReplaceNumberSeparators(string val)
        {
            // Every comma becomes the client decimal separator first, then every machine group
            // separator is removed.
            return val.Replace(",", B2Culture.ClientCulture.NumberFormat.NumberDecimalSeparator)
                      .Replace(B2Culture.MachineNumberGroupSeparator, string.Empty);
        }
    }
}
