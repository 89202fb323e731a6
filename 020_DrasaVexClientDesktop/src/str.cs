/*
 * Basic-style string helpers, mostly extension methods, that never throw on null and treat it as
 * an empty string. Positions are 1-based and searches return 0 when nothing is found. There are
 * also small formatting helpers for codes, dates and HTML.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace DrasaVex.Client.Desktop
{
    /// <summary>String helpers with Basic semantics: positions are 1-based, 0 means "not found", null reads as "".</summary>
    public static class str
    {
        public static int len(this string s) => s?.Length ?? 0;

        public static string mid(this string s, int start, int length)
        {
            // A start past the end or a non-positive length gives "". A start below 1 is clamped
            // to 1. The length is capped at the end, so mid("abcdef", 2, 3) is "bcd" and
            // mid("abc", 2, 10) is "bc".
            if (string.IsNullOrEmpty(s) || start > s.Length || length <= 0) return "";
            if (start < 1) start = 1;
            return s.Substring(start - 1, Math.Min(length, s.Length - start + 1));
        }

        /// <summary>
        /// A negative n gives "" from both left and right, through Math.Max.
        /// </summary>
        public static string left(this string s, int n) => s == null ? "" : s.Length <= n ? s : s.Substring(0, Math.Max(n, 0));
        public static string right(this string s, int n) => s == null ? "" : s.Length <= n ? s : s.Substring(s.Length - Math.Max(n, 0));

        public static int instr(this string s, string find) => instr(1, s, find);

        public static int instr(int start, string s, string find)
        {
            if (s == null || find == null || start < 1 || start > s.Length) return 0;
            // IndexOf's -1 becomes 0, so instr("abcabc", "c") is 3, and a start of 4 gives 6.
            return s.IndexOf(find, start - 1, StringComparison.Ordinal) + 1;
        }

        /// <summary>Last match that ends at or before position start (-1: the end of s).</summary>
        public static int instrrev(this string s, string find, int start = -1)
        {
            if (string.IsNullOrEmpty(s) || find == null) return 0;
            if (start == -1) start = s.Length;
            if (start < 1 || start > s.Length) return 0;
            // The backward search starts at index start-1. For example, instrrev("abcabc", "bc")
            // searches from index 5, finds index 4 and returns 5.
            return s.LastIndexOf(find, start - 1, StringComparison.Ordinal) + 1;
        }

        /// <summary>
        /// Only space characters are trimmed; tabs and line breaks stay.
        /// </summary>
        public static string trim(this string s) => s?.Trim(' ') ?? "";
        public static string ltrim(this string s) => s?.TrimStart(' ') ?? "";
        public static string rtrim(this string s) => s?.TrimEnd(' ') ?? "";
        public static string lcase(this string s) => s?.ToLower() ?? "";
        public static string ucase(this string s) => s?.ToUpper() ?? "";

        public static string replace(this string s, string find, string with)
            => string.IsNullOrEmpty(s) || string.IsNullOrEmpty(find) ? s ?? "" : s.Replace(find, with ?? "");

        public static bool isnumeric(this string s)
            => double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out _);

        /// <summary>
        /// Uses the current culture's date formats.
        /// </summary>
        public static bool isdate(this string s) => DateTime.TryParse(s, out _);

        public static string chr(int code) => ((char)code).ToString();

        public static string valid_string(object value) => value == null || value is DBNull ? "" : value.ToString();

        /// <summary>The number as text, blank for 0 (or none).</summary>
        public static string not_zero(long? n) => n == null || n == 0 ? "" : n.ToString();

        /// <summary>The number as text, blank for 1 (or none).</summary>
        public static string not_one(long? n) => n == null || n == 1 ? "" : n.ToString();

        /// <summary>
        /// Pads only up to the width and never truncates: "7" becomes "07" and "123" stays "123".
        /// </summary>
        public static string in2(string s) => (s ?? "").PadLeft(2, '0');
        public static string in4(string s) => (s ?? "").PadLeft(4, '0');

        /// <summary>A one-character code gets a leading zero ("1" gives "01").</summary>
        public static string add0(string s) => s != null && s.Length == 1 ? "0" + s : s ?? "";

        /// <summary>Drops spaces and the invisible characters a pasted serial number carries.</summary>
        public static string clean(string s)
            => new string((s ?? "").Where(c => !char.IsWhiteSpace(c) && !char.IsControl(c)
                && char.GetUnicodeCategory(c) != UnicodeCategory.Format).ToArray());

        /// <summary>
        /// Day, month and four-digit year separated by dots, e.g. "05.03.2021".
        /// </summary>
        public static string lite_from_date(DateTime date) => date.ToString("dd.MM.yyyy");

        public static string html_to_text(string html)
            => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html ?? "", @"<(br|/p|/div|/tr)\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "")).Trim();

        public static void open_ie(string url)
        {
            // Any failure to start the process is silently ignored.
            try { Process.Start(url); }
            catch (Exception) { }
        }
    }
}
