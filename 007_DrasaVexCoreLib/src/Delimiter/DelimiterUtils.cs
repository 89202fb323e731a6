/*
 * Checks and splits strings on a one-character delimiter, and switches to the alternative
 * delimiter whenever the string contains it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.CoreLib.Delimiter
{
    public static class DelimiterUtils
    {
        /// <summary>
        /// Проверить корректность количества разделителей
        /// </summary>
        public static bool VerifyCountDelimeter(string val, short countDelimetr, string delimeter = ",", string altdelimeter = null)
        {
            // A null, empty or whitespace-only value passes whatever countDelimetr is.
            if (string.IsNullOrWhiteSpace(val))
                return true;

            string delim = delimeter;

            if (!string.IsNullOrWhiteSpace(altdelimeter) && val.Contains(altdelimeter))
                delim = altdelimeter;

            // Only the first character of the chosen delimiter is counted. For example, "a;b;c"
            // with altdelimeter ";" and countDelimetr 2 gives true.
            return val.ToCharArray().Count(c => c == delim[0]) == countDelimetr;
        }

        /// <summary>
        /// Разделить строку по разделителю
        /// </summary>
        public static List<string> Split(string val, short count, string delimeter = ",", string altdelimeter = null)
        {
            List<string> strs = new List<string>();

            string delim = delimeter;
            if (!string.IsNullOrWhiteSpace(val) && !string.IsNullOrWhiteSpace(altdelimeter) && val.Contains(altdelimeter))
                delim = altdelimeter;

            // A null value yields one empty element, and every element is trimmed.
            strs = (val ?? "").Split(new char[] { delim[0] }).Select(s => s.Trim()).ToList();

            if (count > 0)
            {
                // Pads with empty strings up to count but never truncates. For example, "a, b"
                // with count 3 gives "a", "b", "".
                while (strs.Count < count)
                    strs.Add("");
            }

            return strs;
        }

        /// <summary>
        /// Получить используемый разделитель
        /// </summary>
        public static string GetDelimeter(string val, string delimeter, string altdelimeter)
        {
            // A null altdelimeter is skipped; unlike Split, a blank one is not.
            if (!string.IsNullOrEmpty(val) && altdelimeter != null && val.Contains(altdelimeter))
                return altdelimeter;
            return delimeter;
        }
    }
}
