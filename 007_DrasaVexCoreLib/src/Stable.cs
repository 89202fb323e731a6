/*
 * Converts numbers and dates to strings and back through one culture, built once in the static
 * constructor, so results do not depend on the workstation's regional settings. Every parser goes
 * through the private Parse helper. It turns commas into points, and on failure it returns false
 * plus the caller's default. The StrTo*, StableTo* and nullable variants differ only in what they
 * hand back. Formatting uses the same culture, with rounding, trailing-zero trimming and
 * zero-padded codes added on top. Dates are read by hand-written shape checks, not by the
 * culture's parser, and MakeDate then validates them.
 */
using System;
using System.Globalization;
using System.Text;

namespace DrasaVex.CoreLib
{
	/// <summary>
	/// Conversions between values and strings that give the same result on every workstation:
	/// a fixed culture (point as decimal separator, no grouping, dates as dd.MM.yyyy). Parsing
	/// takes a comma as well as a point. The fuller copy of RENBERIO.SysLib.Stable (004), whose
	/// members it keeps with the same results.
	/// </summary>
	public static class Stable
	{
		/// <summary>
		/// Built once in the static constructor and shared by every member.
		/// </summary>
		private static readonly CultureInfo fStableCulture;
		private static readonly CultureInfo fRussianCulture = CultureInfo.GetCultureInfo(1049);
		private const NumberStyles cInt = NumberStyles.Integer, cFloat = NumberStyles.Float;

		static Stable()
		{
			// Cloning the invariant culture gives a writable copy whose number and date settings
			// can be replaced below.
			var c = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			c.NumberFormat.CurrencyDecimalDigits = 2;
			c.NumberFormat.CurrencyDecimalSeparator = ".";
			// The empty group separators matter when a format asks for grouping: "N2" then writes
			// 1234567.5 as "1234567.50".
			c.NumberFormat.CurrencyGroupSeparator = "";
			c.NumberFormat.NumberDecimalSeparator = ".";
			c.NumberFormat.NumberGroupSeparator = "";
			// Date settings start from the Russian culture's, and then the separators, first day
			// of week and patterns are overridden.
			c.DateTimeFormat = (DateTimeFormatInfo)fRussianCulture.DateTimeFormat.Clone();
			c.DateTimeFormat.DateSeparator = ".";
			c.DateTimeFormat.TimeSeparator = ":";
			c.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Monday;
			// In a .NET date pattern, "/" stands for DateSeparator, so this short date prints as
			// dd.MM.yyyy.
			c.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
			c.DateTimeFormat.ShortTimePattern = "HH:mm";
			fStableCulture = c;
		}

		/// <summary>
		/// The shared culture object itself is returned, not a copy, so changing it changes every
		/// conversion in this class.
		/// </summary>
		public static CultureInfo Culture { get { return fStableCulture; } }
		/// <summary>ru-RU, for case changes and texts in Russian.</summary>
		public static CultureInfo RussianLangCulture { get { return fRussianCulture; } }

		#region Parsing numbers
		/// <summary>
		/// Matches the signature of the standard TryParse overloads that take styles and a
		/// provider, so int.TryParse, decimal.TryParse and the rest can be passed as method groups.
		/// </summary>
		private delegate bool TryParseFn<T>(string s, NumberStyles aStyles, IFormatProvider aProvider, out T rResult);

		/// <summary>Null or a string that does not parse gives false and aDefault.</summary>
		private static bool Parse<T>(string aValue, TryParseFn<T> aParse, NumberStyles aStyles, out T rResult, T aDefault)
		{
			// Commas become points first, so "1,5" and "1.5" both read as 1.5. A string with both,
			// such as "1,234.5", becomes "1.234.5" and fails.
			if (aValue != null && aParse(aValue.Replace(',', '.'), aStyles, fStableCulture, out rResult)) return true;
			// An out parameter must be set on every path, and the default replaces whatever
			// TryParse left behind on failure.
			rResult = aDefault;
			return false;
		}

		/// <summary>
		/// NumberStyles.Integer allows only white space around the text and a leading sign, so
		/// "12.0" and "1e3" fail for every integer parser.
		/// </summary>
		public static bool TryStrToInt(this string aValue, out int rResult, int aDefault = 0) => Parse(aValue, int.TryParse, cInt, out rResult, aDefault);
		public static bool TryStrToInt64(this string aValue, out long rResult, long aDefault = 0) => Parse(aValue, long.TryParse, cInt, out rResult, aDefault);
		public static bool TryStrToShort(this string aValue, out short rResult, short aDefault = 0) => Parse(aValue, short.TryParse, cInt, out rResult, aDefault);
		public static bool TryStrToUShort(this string aValue, out ushort rResult, ushort aDefault = 0) => Parse(aValue, ushort.TryParse, cInt, out rResult, aDefault);
		public static bool TryStrToSByte(this string aValue, out sbyte rResult, sbyte aDefault = 0) => Parse(aValue, sbyte.TryParse, cInt, out rResult, aDefault);
		public static bool TryStrToByte(this string aValue, out byte rResult, byte aDefault = 0) => Parse(aValue, byte.TryParse, cInt, out rResult, aDefault);
		public static bool TryStrToUInt32(this string aValue, out uint rResult, uint aDefault = 0) => Parse(aValue, uint.TryParse, cInt, out rResult, aDefault);
		public static bool TryStrToUInt64(this string aValue, out ulong rResult, ulong aDefault = 0) => Parse(aValue, ulong.TryParse, cInt, out rResult, aDefault);
		/// <summary>
		/// NumberStyles.Float allows a point, an exponent, a sign and surrounding white space but
		/// no thousands separator, so "1e3" gives 1000.
		/// </summary>
		public static bool TryStrToDbl(this string aValue, out double rResult, double aDefault = 0) => Parse(aValue, double.TryParse, cFloat, out rResult, aDefault);
		public static bool TryStrToFloat(this string aValue, out float rResult, float aDefault = 0) => Parse(aValue, float.TryParse, cFloat, out rResult, aDefault);
		public static bool TryStrToDecimal(this string aValue, out decimal rResult, decimal aDefault = 0) => Parse(aValue, decimal.TryParse, cFloat, out rResult, aDefault);

		/// <summary>
		/// The success flag is dropped here, so a null or unparsable string gives aDefault:
		/// StrToInt("x", -1) is -1.
		/// </summary>
		public static int StrToInt(this string aValue, int aDefault = 0) { TryStrToInt(aValue, out int r, aDefault); return r; }
		public static int StrToInt(this string aValue, out bool rIsSuccess, int aDefault = 0) { rIsSuccess = TryStrToInt(aValue, out int r, aDefault); return r; }
		public static long StrToInt64(this string aValue, long aDefault = 0) { TryStrToInt64(aValue, out long r, aDefault); return r; }
		public static short StrToShort(this string aValue, short aDefault = 0) { TryStrToShort(aValue, out short r, aDefault); return r; }
		public static ushort StrToUShort(this string aValue, ushort aDefault = 0) { TryStrToUShort(aValue, out ushort r, aDefault); return r; }
		public static sbyte StrToSByte(this string aValue, sbyte aDefault = 0) { TryStrToSByte(aValue, out sbyte r, aDefault); return r; }
		public static byte StrToByte(this string aValue, byte aDefault = 0) { TryStrToByte(aValue, out byte r, aDefault); return r; }
		public static uint StrToUInt32(this string aValue, uint aDefault = 0) { TryStrToUInt32(aValue, out uint r, aDefault); return r; }
		public static ulong StrToUInt64(this string aValue, ulong aDefault = 0) { TryStrToUInt64(aValue, out ulong r, aDefault); return r; }
		public static double StrToDbl(this string aValue, double aDefault = 0) { TryStrToDbl(aValue, out double r, aDefault); return r; }
		/// <summary>
		/// Unlike its neighbours, this is not an extension method, so it must be called as
		/// Stable.StrToDbl.
		/// </summary>
		public static double StrToDbl(string aValue, out bool rIsSuccess, double aDefault = 0) { rIsSuccess = TryStrToDbl(aValue, out double r, aDefault); return r; }
		public static float StrToFloat(this string aValue, float aDefault = 0) { TryStrToFloat(aValue, out float r, aDefault); return r; }
		public static decimal StrToDecimal(this string aValue, decimal aDefault = 0) { TryStrToDecimal(aValue, out decimal r, aDefault); return r; }

		public static int StableToInt(this string aValue, int aDefault = 0) => StrToInt(aValue, aDefault);
		public static long StableToInt64(this string aValue, long aDefault = 0) => StrToInt64(aValue, aDefault);
		public static short StableToShort(this string aValue, short aDefault = 0) => StrToShort(aValue, aDefault);
		public static ushort StableToUShort(this string aValue, ushort aDefault = 0) => StrToUShort(aValue, aDefault);
		public static sbyte StableToSByte(this string aValue, sbyte aDefault = 0) => StrToSByte(aValue, aDefault);
		public static byte StableToByte(this string aValue, byte aDefault = 0) => StrToByte(aValue, aDefault);
		public static uint StableToUInt32(this string aValue, uint aDefault = 0) => StrToUInt32(aValue, aDefault);
		public static ulong StableToUInt64(this string aValue, ulong aDefault = 0) => StrToUInt64(aValue, aDefault);
		public static double StableToDbl(this string aValue, double aDefault = 0) => StrToDbl(aValue, aDefault);
		public static float StableToFloat(this string aValue, float aDefault = 0) => StrToFloat(aValue, aDefault);
		public static decimal StableToDecimal(this string aValue, decimal aDefault = 0) => StrToDecimal(aValue, aDefault);

		/// <summary>The value, or null when the string is null or does not parse.</summary>
		public static int? StrToNuInt(this string aValue) => TryStrToInt(aValue, out int r) ? r : (int?)null;
		public static int? StableToNuInt(this string aValue) => StrToNuInt(aValue);
		/// <summary>
		/// No default is passed in, so a failed parse becomes null rather than zero: "" gives null
		/// and "0" gives 0.
		/// </summary>
		public static decimal? StrToNuDecimal(this string aValue) => TryStrToDecimal(aValue, out decimal r) ? r : (decimal?)null;
		public static decimal? StableToNuDecimal(this string aValue) => StrToNuDecimal(aValue);
		#endregion

		#region Numbers to strings
		public static string StableToString(this int aValue) => aValue.ToString(fStableCulture);
		public static string StableToString(this long aValue) => aValue.ToString(fStableCulture);
		public static string StableToString(this short aValue) => aValue.ToString(fStableCulture);
		public static string StableToString(this ushort aValue) => aValue.ToString(fStableCulture);
		public static string StableToString(this sbyte aValue) => aValue.ToString(fStableCulture);
		public static string StableToString(this byte aValue) => aValue.ToString(fStableCulture);
		public static string StableToString(this uint aValue) => aValue.ToString(fStableCulture);
		public static string StableToString(this ulong aValue) => aValue.ToString(fStableCulture);
		/// <summary>
		/// Uses the general format with a point, so very large or very small values can come out in
		/// exponent form, such as "1E+20".
		/// </summary>
		public static string StableToString(this double aValue) => aValue.ToString(fStableCulture);
		public static string StableToString(this float aValue) => aValue.ToString(fStableCulture);
		public static string StableToString(this decimal aValue) => aValue.ToString(fStableCulture);
		/// <summary>A null value gives an empty string, as a null date does.</summary>
		public static string StableToString(this int? aValue) => aValue.HasValue ? StableToString(aValue.Value) : "";
		public static string StableToString(this long? aValue) => aValue.HasValue ? StableToString(aValue.Value) : "";
		public static string StableToString(this double? aValue) => aValue.HasValue ? StableToString(aValue.Value) : "";
		public static string StableToString(this decimal? aValue) => aValue.HasValue ? StableToString(aValue.Value) : "";
		public static string StableToString(this decimal? aValue, int aFracDigits, bool aStrict) => aValue.HasValue ? StableToString(aValue.Value, aFracDigits, aStrict) : "";
		public static string StableToString(this double? aValue, int aFracDigits, bool aStrict) => aValue.HasValue ? StableToString(aValue.Value, aFracDigits, aStrict) : "";
		public static string IntToStr(this int aValue) => aValue.ToString(fStableCulture);
		public static string DblToStr(this double aValue) => aValue.ToString(fStableCulture);
		public static string DecimalToStr(this decimal aValue) => aValue.ToString(fStableCulture);

		/// <summary>Rounded (half away from zero) to aFracDigits; aStrict writes exactly that many
		/// decimals (1.5 with 2 gives "1.50"), otherwise trailing zeros are dropped ("1.5").</summary>
		public static string StableToString(this decimal aValue, int aFracDigits, bool aStrict)
		{
			// A negative digit count skips rounding and writes the value as decimal.ToString does,
			// keeping trailing zeros from its scale: 1.50m gives "1.50".
			if (aFracDigits < 0) return aValue.ToString(fStableCulture);
			// Math.Round accepts at most 28 decimals, hence the cap. Rounding away from zero makes
			// 2.345 with 2 digits become 2.35, where the default banker's rounding would give
			// 2.34.
			aValue = Math.Round(aValue, Math.Min(aFracDigits, 28), MidpointRounding.AwayFromZero);
			// With zero digits the pattern "0" has no fraction part, so 2.5 rounds to 3 and gives
			// "3". Otherwise the pattern has aFracDigits '0' or '#' characters, so 2.35 with 3
			// digits gives "2.350" when strict and "2.35" when not.
			return aValue.ToString(aFracDigits == 0 ? "0" : "0." + new string(aStrict ? '0' : '#', aFracDigits), fStableCulture);
		}
		public static string StableToString(this double aValue, int aFracDigits, bool aStrict)
		{
			if (aFracDigits < 0) return aValue.ToString(fStableCulture);
			// There is no separate rounding step here: the custom format string rounds the double
			// itself, so 2.5 with 0 digits gives "3".
			return aValue.ToString(aFracDigits == 0 ? "0" : "0." + new string(aStrict ? '0' : '#', aFracDigits), fStableCulture);
		}
		public static string FormatDecimal(decimal aValue, int aFracDigits, bool aStrict) => StableToString(aValue, aFracDigits, aStrict);
		/// <summary>aFracLength decimals always written; a negative length writes the value as it is.</summary>
		public static string FormatDouble(double aValue, int aFracLength) => StableToString(aValue, aFracLength, true);

		/// <summary>Shortest form of the value: 13.000 gives "13", 0.50 gives "0.5".</summary>
		public static string ToStringWithoutTrailingZeroes(this decimal aValue) => aValue.ToString("0.############################", fStableCulture);
		/// <summary>
		/// The cast keeps at most 15 significant digits, so 0.1 prints as "0.1". NaN, infinities
		/// and values beyond decimal's range throw OverflowException.
		/// </summary>
		public static string ToStringWithoutTrailingZeroes(this double aValue) => ((decimal)aValue).ToStringWithoutTrailingZeroes();
		public static string StableToStringWithoutTrailingZeroes(this decimal aValue) => ToStringWithoutTrailingZeroes(aValue);

		/// <summary>The number as a code of aLength digits with leading zeros: 5 with 2 gives "05".</summary>
		public static string ToNumCode(this int aValue, int aLength) => aValue.ToString(new string('0', Math.Max(aLength, 1)), fStableCulture);
		#endregion

		#region Dates
		/// <summary>
		/// The pattern is explicit, so the output is always dd.MM.yyyy and any time part is
		/// dropped.
		/// </summary>
		public static string DateToStr(this DateTime aDate) => aDate.ToString("dd.MM.yyyy", fStableCulture);
		public static string StableToString(this DateTime aDate) => DateToStr(aDate);
		/// <summary>A null date gives an empty string.</summary>
		public static string DateToStr(this DateTime? aDate) => DateToStr(aDate, "");
		public static string StableToString(this DateTime? aDate) => DateToStr(aDate, "");
		public static string DateToStr(this DateTime? aDate, string aNullValue) => aDate.HasValue ? DateToStr(aDate.Value) : aNullValue;

		/// <summary>
		/// Callers check the length first, because these helpers index s[i] directly and throw
		/// IndexOutOfRangeException when i is past the end.
		/// </summary>
		private static bool D(string s, int i) => s[i] >= '0' && s[i] <= '9';
		/// <summary>
		/// Each separator is checked on its own, so a mixed form such as dd.MM-yyyy is accepted
		/// too.
		/// </summary>
		private static bool Sep(string s, int i) => s[i] == '.' || s[i] == '/' || s[i] == '-';
		private static DateTime? MakeDate(string s, int aDay, int aMonth, int aYear)
		{
			// The offsets tell where day, month and year start, so the day-first and year-first
			// readers can share this method. Callers have already checked that these positions are
			// digits, so int.Parse cannot fail here.
			int d = int.Parse(s.Substring(aDay, 2)), m = int.Parse(s.Substring(aMonth, 2)), y = int.Parse(s.Substring(aYear, 4));
			// Rejects year 0000, month 00 or 13, and days past the end of the month: day 29 of
			// month 02 passes only in a leap year, and day 31 of month 04 never passes.
			if (y < 1 || m < 1 || m > 12 || d < 1 || d > DateTime.DaysInMonth(y, m)) return null;
			return new DateTime(y, m, d);
		}

		/// <summary>
		/// Reads dd.MM.yyyy ('/' or '-' may stand for the point), optionally followed by a time
		/// " HH:mm:ss" or " H:mm:ss", which is ignored: the result is the date at midnight.
		/// Anything else, and impossible dates such as 31.04, give null.
		/// </summary>
		public static DateTime? StrToDate(string aString, out bool rIsSuccess)
		{
			DateTime? lResult = null;
			string s = aString?.Trim();
			// Ten characters in date shape, followed by nothing, by a space and HH:mm:ss (19
			// characters in all), or by a space and H:mm:ss (18 in all). The time is checked only
			// for shape and then discarded.
			if (s != null && s.Length >= 10 && D(s, 0) && D(s, 1) && Sep(s, 2) && D(s, 3) && D(s, 4) && Sep(s, 5)
				&& D(s, 6) && D(s, 7) && D(s, 8) && D(s, 9)
				&& (s.Length == 10
					|| (s.Length == 19 && s[10] == ' ' && D(s, 11) && D(s, 12) && s[13] == ':' && D(s, 14) && D(s, 15) && s[16] == ':' && D(s, 17) && D(s, 18))
					|| (s.Length == 18 && s[10] == ' ' && D(s, 11) && s[12] == ':' && D(s, 13) && D(s, 14) && s[15] == ':' && D(s, 16) && D(s, 17))))
				lResult = MakeDate(s, 0, 3, 6);
			// Success means a date came out, so a string with the right shape but an impossible
			// date sets rIsSuccess to false.
			rIsSuccess = lResult.HasValue;
			return lResult;
		}
		/// <summary>
		/// The success flag is dropped, so only a null result signals failure.
		/// </summary>
		public static DateTime? StrToDate(this string aString) => StrToDate(aString, out bool _);
		public static DateTime? StableToDate(this string aString) => StrToDate(aString, out bool _);
		public static bool StableIsDate(this string aString) { StrToDate(aString, out bool ok); return ok; }
		/// <summary>
		/// rResult is null exactly when false is returned.
		/// </summary>
		public static bool TryStrToDate(this string aString, out DateTime? rResult) { rResult = StrToDate(aString, out bool ok); return ok; }

		/// <summary>A valid date written exactly as dd.MM.yyyy.</summary>
		public static bool IsRusDate(this string aString)
		{
			string s = aString?.Trim();
			// This is stricter than StableIsDate: the trimmed length must be exactly 10 and both
			// separators must be points, so a time part or a '/' fails.
			return s != null && s.Length == 10 && s[2] == '.' && s[5] == '.' && StableIsDate(s);
		}

		/// <summary>Reads yyyy-MM-dd ('.' or '/' may stand for the hyphen); null if it is not a valid date.</summary>
		public static DateTime? StrToDate_Ymd(this string aString)
		{
			string s = aString?.Trim();
			if (s == null || s.Length != 10 || !(D(s, 0) && D(s, 1) && D(s, 2) && D(s, 3) && Sep(s, 4) && D(s, 5) && D(s, 6) && Sep(s, 7) && D(s, 8) && D(s, 9)))
				return null;
			// Offsets 8, 5 and 0 locate day, month and year in yyyy-MM-dd, and no time part is
			// allowed.
			return MakeDate(s, 8, 5, 0);
		}
		#endregion

		#region Digits and hex
		/// <summary>
		/// Accepts ASCII 0-9 only, unlike char.IsDigit, which also accepts other Unicode decimal
		/// digits.
		/// </summary>
		public static bool IsDigit(this char c) => c >= '0' && c <= '9';
		/// <summary>True for a string of exactly one digit.</summary>
		public static bool IsDigit(this string s) => s != null && s.Length == 1 && IsDigit(s[0]);
		/// <summary>At least one character, all of them digits 0-9.</summary>
		public static bool IsDigitalString(this string s)
		{
			// null and the empty string do not count as digit strings.
			if (string.IsNullOrEmpty(s)) return false;
			foreach (char c in s) if (!IsDigit(c)) return false;
			return true;
		}

		private const string cHexDigits = "0123456789ABCDEF";
		/// <summary>
		/// The high nibble comes first, then the low one: 175 is 0xAF, so 175 &gt;&gt; 4 = 10 gives
		/// 'A' and 175 &amp; 0x0F = 15 gives 'F'.
		/// </summary>
		public static string ByteToHex(byte aValue) => new string(new[] { cHexDigits[aValue >> 4], cHexDigits[aValue & 0x0F] });
		public static void ByteToHex(byte aValue, out char rC1, out char rC2) { rC1 = cHexDigits[aValue >> 4]; rC2 = cHexDigits[aValue & 0x0F]; }
		/// <summary>Upper-case hex of the bytes; null gives an empty string.</summary>
		public static string BytesToHex(this byte[] aBytes)
		{
			if (aBytes == null) return "";
			var sb = new StringBuilder(aBytes.Length * 2);
			// Each byte gives two upper-case characters, so the bytes 0x0A and 0xFF give "0AFF",
			// the same format as FieldsHasher's hash strings.
			foreach (byte b in aBytes) sb.Append(cHexDigits[b >> 4]).Append(cHexDigits[b & 0x0F]);
			return sb.ToString();
		}
		#endregion
	}
}
