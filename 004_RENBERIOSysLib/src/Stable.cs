using System;
using System.Globalization;

namespace RENBERIO.SysLib
{
    /// <summary>
    /// De ISO methode '.ToString()' Parse() TryParse() geven voor verschillende werkstations verschillende resultaten.<br/>
    /// Sommige waarom?<br/>
    /// (Ja, al deze waarden staan onder regionale instellingen) De resultaten hangen af (van de code page) (van taal en cultuur)  (waar de code gecompilerd wo)<br/>
    /// Niet codepageafhankelijk zijn kommastings en puntsomstings .. maken in een datum zowel de punt als de /.<br/>
    /// Om stabiel te zijn naar alle zolang een instelling niet gewijzigd wordt gebruikt deze class hardcoded instellingen.<br/>
    /// Voor alle duidelijkheid zal geen punt gebruikt worden in datamodellen.
    /// </summary>
    public static class Stable
    {
        #region Init

        private static readonly CultureInfo fStableCulture;
        /// <summary>
        /// Index n holds the pattern with n decimals; FormatDouble relies on this order.
        /// </summary>
        private static readonly string[]    cDoubleFracFormats = new string[] { "0", "0.0", "0.00", "0.000", "0.0000",
        "0.00000", "0.000000", "0.0000000", "0.00000000", "0.000000000", "0.0000000000", "0.00000000000",
        "0.000000000000", "0.0000000000000", "0.00000000000000", "0.000000000000000", "0.0000000000000000",
        "0.00000000000000000", "0.000000000000000000", "0.0000000000000000000", "0.00000000000000000000" };

        static Stable()
        {
            // InvariantCulture is read-only; the clone is writable, which every setter below
            // depends on.
            fStableCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();

            fStableCulture.NumberFormat.CurrencyDecimalDigits = 2;
            fStableCulture.NumberFormat.CurrencyDecimalSeparator = ".";
            fStableCulture.NumberFormat.CurrencyGroupSeparator = "";

            fStableCulture.NumberFormat.NumberDecimalSeparator = ".";
            // No group separator, so a number is written as 1234567.5 and never with thousands
            // marks.
            fStableCulture.NumberFormat.NumberGroupSeparator = "";

            // The date format is replaced by a writable clone of another culture's format before
            // its separators and patterns are overridden; setting them first would be lost by this
            // assignment.
            fStableCulture.DateTimeFormat = (DateTimeFormatInfo) CultureInfo.GetCultureInfo(1049).DateTimeFormat.Clone();
            fStableCulture.DateTimeFormat.DateSeparator = ".";
            fStableCulture.DateTimeFormat.TimeSeparator = ":";
            fStableCulture.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Monday;
            // In a pattern '/' stands for the DateSeparator, so with "." set above this formats as
            // "dd.MM.yyyy", for example 05.03.2024.
            fStableCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            fStableCulture.DateTimeFormat.ShortTimePattern = "HH:mm";
        }

        #endregion

        public static CultureInfo Culture
        {
            get { return fStableCulture; }
        }

        #region Double conversie

        /// <summary>
        /// Convert een waarde naar een stabiele string representatie
        /// </summary>
        public static string DblToStr(double aValue)
        {
            // Uses the stable culture so the result always has a point as decimal separator and no
            // grouping, whatever the workstation settings.
            return aValue.ToString(fStableCulture);
        }

        /// <summary>
        /// Convert an double value to a 'stable' string
        /// </summary>
        public static string StableToString(this double aValue)
        {
            return aValue.ToString(fStableCulture);
        }

        /// <summary>
        /// Convert an string to a double value. When the string was not a valid double, the default value 'aDefault' is returned and
        /// the 'aIsSuccess' is set to false. Otherwise 'aIsSucces' is set to true. This method will handle the ',' and '.'
        /// as a digit seperator correctly.
        /// </summary>
        public static double StrToDbl(string aValue, out bool rIsSuccess, double aDefault = 0)
        {
            // Null is reported as failure with aDefault instead of reaching Replace, which would
            // throw.
            if (aValue == null)
            {
                rIsSuccess = false;
                return aDefault;
            }

            double lValue;

            // Commas become points before parsing, so "1,5" and "1.5" both give 1.5. A string with
            // both, such as "1.234,5", becomes "1.234.5" and fails. NumberStyles.Float allows
            // surrounding whitespace, a leading sign and an exponent, but no thousands separators.
            if (double.TryParse(aValue.Replace(',', '.'), System.Globalization.NumberStyles.Float, fStableCulture, out lValue))
            {
                rIsSuccess = true;
                return lValue;
            }
            else
            {
                rIsSuccess = false;
                return aDefault;
            }
        }

        /// <summary>
        /// Convert an string to a double value. When the string was not a valid double, the default value 'aDefault' is returned. This method
        /// will handle the ',' and '.' as a digit seperator correctly.
        /// </summary>
        public static double StrToDbl(string aValue, double aDefault = 0)
        {
            bool lIsSuccess;
            // The success flag is dropped; a caller cannot tell a parsed value equal to aDefault
            // from a failure.
            return StrToDbl(aValue, out lIsSuccess, aDefault);
        }

        /// <summary>
        /// Convert an string to a double value. When the string was not a valid double, the default value 'aDefault' is returned and
        /// the return value is 'false'. Otherwise 'return' is set to true. This method will handle the ',' and '.' as a
        /// digit seperator correctly.
        /// </summary>
        public static bool TryStrToDbl(string aValue, out double rResult, double aDefault = 0)
        {
            // Null input returns false with rResult set to aDefault, the same outcome as an
            // unparsable string.
            if (aValue == null)
            {
                rResult = aDefault;
                return false;
            }

            // On failure TryParse leaves rResult at 0, so it is overwritten with aDefault below.
            if (double.TryParse(aValue.Replace(',', '.'), System.Globalization.NumberStyles.Float, fStableCulture, out rResult))
                return true;
            else
            {
                rResult = aDefault;
                return false;
            }
        }

        /// <summary>
        /// Convert an string to a double value. When the string was not a valid double, the default value 'aDefault' is returned. This method
        /// will handle the ',' and '.' as a digit seperator correctly.
        /// </summary>
        public static double StableToDbl(this string aValue, double aDefault = 0)
        {
            bool lIsSuccess;
            return StrToDbl(aValue, out lIsSuccess, aDefault);
        }

        #endregion

        #region Int conversies

        /// <summary>
        /// Convert a value naar een stabiele string representatie
        /// </summary>
        public static string IntToStr(int aValue)
        {
            return aValue.ToString(fStableCulture);
        }

        /// <summary>
        /// Convert an int value to a 'stable' string
        /// </summary>
        public static string StableToString(this int aValue)
        {
            return aValue.ToString(fStableCulture);
        }

        /// <summary>
        /// Convert an string to a integer value. When the string was not a valid integer, the default value 'aDefault' is returned and
        /// the 'aIsSuccess' is set to false. Otherwise 'aIsSucces' is set to true.
        /// </summary>
        public static int StrToInt(string aValue, out bool rIsSuccess, int aDefault = 0)
        {
            if (aValue == null)
            {
                rIsSuccess = false;
                return aDefault;
            }

            int lValue;

            // NumberStyles.Integer allows no decimal separator, so after the comma is turned into
            // a point any input like "1,5" or "1.5" fails and aDefault is returned.
            if (int.TryParse(aValue.Replace(',', '.'), System.Globalization.NumberStyles.Integer, fStableCulture, out lValue))
            {
                rIsSuccess = true;
                return lValue;
            }
            else
            {
                rIsSuccess = false;
                return aDefault;
            }
        }

        /// <summary>
        /// Convert an string to a integer value. When the string was not a valid integer, the default value 'aDefault' is returned.
        /// </summary>
        public static int StrToInt(string aValue, int aDefault = 0)
        {
            // As for doubles, the success flag is discarded and only the value or aDefault is
            // returned.
            bool lIsSuccess;
            return StrToInt(aValue, out lIsSuccess, aDefault);
        }

        /// <summary>
        /// Convert an string to a integer value. When the string was not a valid integer, the default value 'aDefault' is returned and
        /// the return value is set to 'false'. Otherwise the return value is set to 'true'.
        /// </summary>
        public static bool TryStrToInt(string aValue, out int rResult, int aDefault = 0)
        {
            if (aValue == null)
            {
                rResult = aDefault;
                return false;
            }

            // As in StrToInt, a comma or point anywhere makes the parse fail; only optional
            // whitespace, a sign and digits are accepted.
            if (int.TryParse(aValue.Replace(',', '.'), System.Globalization.NumberStyles.Integer, fStableCulture, out rResult))
                return true;
            else
            {
                rResult = aDefault;
                return false;
            }
        }

        /// <summary>
        /// Convert an string to a integer value. When the string was not a valid integer, the default value 'aDefault' is returned.
        /// </summary>
        public static int StableToInt(this string aValue, int aDefault = 0)
        {
            bool lIsSuccess;
            return StrToInt(aValue, out lIsSuccess, aDefault);
        }

        #endregion

        #region TDadeTime conversies

        /// <summary>
        /// Convert a date to a stable string
        /// </summary>
        public static string DateToStr(DateTime aDate)
        {
            // The explicit pattern with the stable culture always gives two-digit day and month
            // and a four-digit year, the layout StrToDate reads back.
            return aDate.ToString("dd.MM.yyyy", fStableCulture);
        }

        /// <summary>
        /// Convert an date value to a 'stable' string
        /// </summary>
        public static string StableToString(this DateTime aDate)
        {
            return aDate.ToString("dd.MM.yyyy", fStableCulture);
        }
        /// <summary>
        /// Convert a Date? to a stable string. The date format specifier used is 'dd.MM.yyyy'
        /// </summary>
        public static string DateToStr(DateTime? aDate)
        {
            // A null date gives an empty string, not an exception; StrToDate turns an empty string
            // back into null.
            if (aDate != null)
                return ((DateTime)aDate).ToString("dd.MM.yyyy", fStableCulture);
            else
                return "";
        }
        /// <summary>
        /// Convert an DateTime? value to a 'stable' string
        /// </summary>
        public static string StableToString(this DateTime? aDate)
        {
            if (aDate != null)
                return ((DateTime)aDate).ToString("dd.MM.yyyy", fStableCulture);
            else
                return "";
        }

        /// <summary>
        /// Convert an string to a DateTime? value. When the string is valid the 'aIsSuccess' is true. Otherwise it is false and the
        /// return value is null. The string should have the folowing folwlowing string to be valid : dd.MM.yyyy.
        /// </summary>
        public static DateTime? StrToDate(string aString, out bool rIsSuccess)
        {
            // Null and empty input fall straight through to the failure result.
            if (!string.IsNullOrEmpty(aString))
            {
                // Trim first, so leading or trailing spaces do not shift the fixed character
                // positions tested below.
                aString = aString.Trim();

                // dd.MM.yyyy
                // 123456789|
                if ((aString.Length >= 10)
                    && ((aString[0] >= '0') && (aString[0] <= '9'))
                    && ((aString[1] >= '0') && (aString[1] <= '9'))
                    && ((aString[2] == '.') || (aString[2] == '/') || (aString[2] == '-'))
                    && ((aString[3] >= '0') && (aString[3] <= '9'))
                    && ((aString[4] >= '0') && (aString[4] <= '9'))
                    && ((aString[5] == '.') || (aString[5] == '/') || (aString[5] == '-'))
                    && ((aString[6] >= '0') && (aString[6] <= '9'))
                    && ((aString[7] >= '0') && (aString[7] <= '9'))
                    && ((aString[8] >= '0') && (aString[8] <= '9'))
                    && ((aString[9] >= '0') && (aString[9] <= '9'))
                    && ((aString.Length == 10)
                    
                       || ((aString.Length == 19)
                        && (aString[10] == ' ') 
                        && ((aString[11] >= '0') && (aString[11] <= '9'))
                        && ((aString[12] >= '0') && (aString[12] <= '9'))
                        && (aString[13] == ':') 
                        && ((aString[14] >= '0') && (aString[14] <= '9'))
                        && ((aString[15] >= '0') && (aString[15] <= '9'))
                        && (aString[16] == ':')
                        && ((aString[17] >= '0') && (aString[17] <= '9'))
                        && ((aString[18] >= '0') && (aString[18] <= '9'))
                        )

                        || ((aString.Length == 18) 
                        && (aString[10] == ' ')
                        && ((aString[11] >= '0') && (aString[11] <= '9'))
                        && (aString[12] == ':')
                        && ((aString[13] >= '0') && (aString[13] <= '9'))
                        && ((aString[14] >= '0') && (aString[14] <= '9'))
                        && (aString[15] == ':')
                        && ((aString[16] >= '0') && (aString[16] <= '9'))
                        && ((aString[17] >= '0') && (aString[17] <= '9'))
                        )
       
                       ))
                {
                    // Every character checked above is an ASCII digit, so these TryParse calls
                    // only fail on nothing; the real work is the range check, which rejects days
                    // such as 31.04 or 29.02 in a non-leap year.
                    int lDay, lMonth, lYear;
                    if (int.TryParse(aString.Substring(0, 2), out lDay) && int.TryParse(aString.Substring(3, 2), out lMonth) && int.TryParse(aString.Substring(6, 4), out lYear)
                        && (lYear >= 1) && (lMonth >= 1) && (lMonth <= 12) && (lDay >= 1) && (lDay <= DateTime.DaysInMonth(lYear, lMonth)))
                    {
                        rIsSuccess = true;
                        // Any time part that passed the shape check is ignored; the result is
                        // always the date at midnight, so "05.03.2024 14:30:00" gives 05.03.2024
                        // 00:00.
                        return new DateTime(lYear, lMonth, lDay);
                    }
                }
            }

            rIsSuccess = false;
            return null;
        }

        /// <summary>
        /// Convert een string naar een DateTime? waarde. Is de string geldig dan zal <code>return</code> de converteerde waarde bevatten.<br/>
        /// Anders zal <code>return</code> <code>null</code> bevatten.<br/>
        /// De string is geldig als die als volgt opgebouwd is : dd.mm.yyyy
        /// </summary>
        public static DateTime? StrToDate(string aString)
        {
            bool lIsSuccess;
            return StrToDate(aString, out lIsSuccess);
        }

        /// <summary>
        /// Convert un string en un valeur DateTime.
        /// </summary>
        public static DateTime? StableToDate(this string aString)
        {
            bool lIsSuccess;
            return StrToDate(aString, out lIsSuccess);
        }

        /// <summary>
        /// Convert a 'stable' sring to a date and return if the convertion was successfull
        /// </summary>
        public static bool StableIsDate(this string aString)
        {
            // Runs the full date parse and keeps only the success flag, so the rules of StrToDate
            // apply, including the accepted time suffixes.
            bool lIsSuccess;
            StrToDate(aString, out lIsSuccess);
            return lIsSuccess;
        }
        #endregion

        #region Extra Formaten

        public static string FormatDouble(double aValue, int aFracLength)
        {
            // Precisions 0 to 20 use the prebuilt patterns, for example 2 gives "0.00" and 3.14159
            // becomes "3.14".
            if ((aFracLength >= 0) && (aFracLength < cDoubleFracFormats.Length))
                return aValue.ToString(cDoubleFracFormats[aFracLength], Stable.Culture);
            else
            {
                // A negative precision means no fixed rounding: the value is written with the
                // stable culture's default format.
                if (aFracLength < 0)
                    return aValue.ToString(Stable.Culture);
                else
                    return aValue.ToString("0." + new string('0', aFracLength), Stable.Culture);
            }
        }

        #endregion

        #region Functions.NumberString

        /// <summary>
        /// Is the character a digit (0 - 9)
        /// </summary>
        public static bool IsDigit(this char c)
        {
            return ((c >= '0') && (c <= '9'));
        }

        /// <summary>
        /// Is the string s exact 1 digit (0 - 9)
        /// </summary>
        public static bool IsDigit(this string s)
        {
            // True only for a string of exactly one character in '0' to '9'.
            if (string.IsNullOrEmpty(s))
                return false;

            if (s.Length != 1)
                return false;

            return ((s[0] >= '0') && (s[0] <= '9'));
        }

        /// <summary>
        /// Bevat s:<br/>
        ///   - Minimaal 1 decimaal cijfer<br/>
        ///   - Geen decimaal scheiden en geen andere tekens<br/>
        /// </summary>
        public static bool IsDigitalString(this string s)
        {
            // An empty or null string is not a digit string; otherwise every character must be '0'
            // to '9', so signs, spaces and separators all give false.
            if (string.IsNullOrEmpty(s))
                return false;

            for (int lIndex = s.Length - 1; lIndex >= 0; lIndex--)
            {
                if ((s[lIndex] < '0') || (s[lIndex] > '9'))
                    return false;
            }

            return true;
        }

        private static readonly char[] cIntToHexDigits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

        private static readonly char[] fIntToHexTwoDigits = new char[] { '0', '0' };

        public static string ByteToHex(byte aValue)
        {
            // The high four bits choose the first character and the low four bits the second, so
            // 0xAB gives "AB" and 10 gives "0A".
            char[] lTwoDigits = new char[2];
            lTwoDigits[0] = cIntToHexDigits[aValue >> 4];
            lTwoDigits[1] = cIntToHexDigits[aValue & 0x0F];

            return new string(lTwoDigits);
        }

        public static void ByteToHex(byte aValue, out char rC1, out char rC2)
        {
            // Same split as above without building a string: 255 gives 'F' and 'F'.
            rC1 = cIntToHexDigits[aValue >> 4];
            rC2 = cIntToHexDigits[aValue & 0x0F];
        }

        #endregion

    }

}
