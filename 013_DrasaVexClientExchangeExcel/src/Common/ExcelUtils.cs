/*
 * Static helpers that move values between text and Excel form: choosing an import folder,
 * converting numbers, integers and dates, converting column letters and numbers, reading cell
 * references and cleaning sheet names. Number parsing goes through a private provider built on the
 * invariant culture, with '.' as the decimal separator and no group separator. When that parse
 * fails, the text is tried again with spaces removed and commas turned into dots. Dates travel
 * either as dd.MM.yyyy text or as OLE Automation serial day numbers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Core;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace DrasaVex.Client.Exchange.Excel.Common
{
  public static class ExcelUtils
  {
    /// <summary>
    /// Every date here is parsed or written with this mask; thisStringIsDate first checks for at
    /// least its ten characters.
    /// </summary>
    public const string dateFormatMask = "dd.MM.yyyy";
    private const string defPattern = "0.00######";
    private static IFormatProvider _fp;

    public static string destTmpFolderName()
    {
      return Path.GetTempPath();
    }

    /// <summary>
    /// Returns an empty string if the lookup throws, so the caller falls back to the temp folder.
    /// </summary>
    private static string destMyDocsFolderName()
    {
      string folder;
      try
      {
        folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      }
      catch
      {
        folder = "";
      }
      return folder;
    }

    public static string ImportFolderName()
    {
      return destMyDocsThenTmpFolderName("");
    }

    /// <summary>
    /// Tries the configured import path, then the personal folder, then the temp folder, and adds a
    /// trailing separator. For example, with no setting and a personal folder of C:\Docs, the
    /// result is C:\Docs\ or, if appendFileName is given, that folder combined with the name.
    /// </summary>
    public static string destMyDocsThenTmpFolderName(string appendFileName = "")
    {
      string folder = LocalSettings.Instance.DefaultImportExcelPath;
      if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
        folder = destMyDocsFolderName();
      if (string.IsNullOrEmpty(folder))
        folder = destTmpFolderName();
      if (!string.IsNullOrEmpty(folder) && !folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
        folder = string.Concat(folder, Path.DirectorySeparatorChar);
      if (!string.IsNullOrEmpty(folder) && !string.IsNullOrEmpty(appendFileName))
        return Path.Combine(folder, appendFileName);
      return folder;
    }

    public static string excelInteger(string value)
    {
      string xlInt;
      // Null or empty input gives an empty string, and text that does not parse is returned
      // unchanged.
      return string.IsNullOrEmpty(value) ? string.Empty : tryExcelInteger(value, out xlInt) ? xlInt : value;
    }

    public static bool tryExcelInteger(string strInt, out string xlInt)
    {
      decimal d;
      if (!decimalTryParse(strInt, out d))
      {
        xlInt = strInt;
        return false;
      }
      // Math.Round on a decimal rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4; a value
      // outside the long range throws OverflowException on the cast.
      long rounded = (long)Math.Round(d, 0);
      xlInt = rounded.ToString();
      return true;
    }

    public static string excelNumber(string value)
    {
      decimal d;
      // Text that parses is written back in invariant form and keeps the decimal's scale, so
      // '1.50' stays '1.50'. Other text goes through refineryNumb, which cleans it up and rounds
      // it to 6 places.
      return string.IsNullOrEmpty(value) ? string.Empty : decimalTryParse(value, out d) ? d.ToString(CultureInfo.InvariantCulture) : refineryNumb(value);
    }

    private static string refineryNumb(string value)
    {
      decimal d;
      // For example, '1 234,5' fails the first parse but becomes '1234.5' here; text that still
      // fails is returned as given.
      string refined = value.Replace(" ", string.Empty).Replace(",", ".");
      if (decimalTryParse(refined, out d))
        return decimalAccuracyCorrect(d, 6);
      return value;
    }

    /// <summary>
    /// Created on first use and cached for later calls.
    /// </summary>
    private static IFormatProvider FP
    {
      get
      {
        if (null == _fp)
        {
          _fp = new ThisDecimalFormatProvider();
        }
        return _fp;
      }
    }

    private static bool decimalTryParse(string s, out decimal d)
    {
      // NumberStyles.Float accepts surrounding white space, a leading sign, a decimal point and an
      // exponent, but no group separators; '1.5E3' parses to 1500.
      return decimal.TryParse(s, NumberStyles.Float, FP, out d);
    }

    /// <summary>
    /// Parses with the cleanup fallback and rounds to 6 places, and on failure the out value is the
    /// original text. For example, '3,14159265' fails the first parse, refineryNumb returns
    /// '3.141593', and that text is parsed and formatted again as '3.141593'.
    /// </summary>
    public static bool tryExcelNumber(string strNumber, out string xlNumber)
    {
      decimal d;
      bool ok = decimalTryParse(strNumber, out d);
      if (!ok)
      {
        string refined = refineryNumb(strNumber);
        ok = !string.IsNullOrEmpty(refined) && decimalTryParse(refined, out d);
      }
      xlNumber = ok ? decimalAccuracyCorrect(d, 6) : strNumber;
      return ok;
    }

    /// <summary>
    /// Same steps as tryExcelNumber, but with 2 places at the end; text that took the cleanup path
    /// was already rounded to 6 places by refineryNumb.
    /// </summary>
    public static bool tryExcelNumber2(string strNumber, out string xlNumber)
    {
      decimal d;
      bool ok = decimalTryParse(strNumber, out d);
      if (!ok)
      {
        string refined = refineryNumb(strNumber);
        ok = !string.IsNullOrEmpty(refined) && decimalTryParse(refined, out d);
      }
      xlNumber = ok ? decimalAccuracyCorrect(d, 2) : strNumber;
      return ok;
    }

    /// <summary>
    /// Same steps again, with 4 places at the end.
    /// </summary>
    public static bool tryExcelNumber4(string strNumber, out string xlNumber)
    {
      decimal d;
      bool ok = decimalTryParse(strNumber, out d);
      if (!ok)
      {
        string refined = refineryNumb(strNumber);
        ok = !string.IsNullOrEmpty(refined) && decimalTryParse(refined, out d);
      }
      xlNumber = ok ? decimalAccuracyCorrect(d, 4) : strNumber;
      return ok;
    }

    /// <summary>
    /// Returns the parsed value without rounding, or 0 with false. A value that needed cleanup
    /// arrives already rounded to 6 places, because refineryNumb returns rounded text.
    /// </summary>
    public static bool tryExcelDecimal(string strNumber, out decimal D)
    {
      D = 0m;
      decimal d;
      bool ok = decimalTryParse(strNumber, out d);
      if (ok)
      {
        D = d;
      }
      else
      {
        string refined = refineryNumb(strNumber);
        ok = decimalTryParse(refined, out d);
        if (ok)
          D = d;
      }
      return ok;
    }

    public static void startXL(string xlFileName)
    {
      // Does nothing if the file does not exist.
      if (File.Exists(xlFileName))
      {
        Process.Start(xlFileName);
      }
    }

    /// <summary>
    /// Turns a 0-based column index into letters: 0 gives A, 25 gives Z. For 26, dividend 27 gives
    /// modulo 0 ('A') and leaves 1, which gives another 'A', so the result is AA.
    /// </summary>
    public static string colIndexToAZ(uint colIndex)
    {
      int dividend = 1 + (int)colIndex;
      string columnName = string.Empty;
      while (dividend > 0)
      {
        int modulo = (dividend - 1) % 26;
        columnName = string.Concat(Convert.ToChar(65 + modulo).ToString(), columnName);
        dividend = (dividend - modulo) / 26;
      }
      return columnName;
    }

    /// <summary>
    /// Same conversion for a 1-based number. For 28, modulo 1 gives B and leaves 1, which gives A,
    /// so the result is AB; 0 gives an empty string.
    /// </summary>
    public static string colNoToAZ(uint colNo)
    {
      int dividend = (int)colNo;
      string columnName = string.Empty;
      while (dividend > 0)
      {
        int modulo = (dividend - 1) % 26;
        columnName = string.Concat(Convert.ToChar(65 + modulo).ToString(), columnName);
        dividend = (dividend - modulo) / 26;
      }
      return columnName;
    }

    /// <summary>
    /// Inverse of colNoToAZ: 'AB' is 1*26 + 2 = 28. It expects upper-case letters only, such as the
    /// output of columnReference.
    /// </summary>
    public static uint columnReferenceToNo(string ccolumnReference)
    {
      int sum = ccolumnReference
        .Select((c, i) => (c - 65 + 1) * (int)Math.Pow(26d, ccolumnReference.Length - i - 1))
        .Sum();
      return (uint)sum;
    }

    /// <summary>
    /// All integer sizes map to i; decimal, double and money map to n; dates map to d; anything
    /// else maps to s.
    /// </summary>
    public static string cellTypeToStr(CellTypeEnum gridColType)
    {
      switch (gridColType)
      {
        case CellTypeEnum.String:
          return "s";
        case CellTypeEnum.Date:
          return "d";
        case CellTypeEnum.Integer:
          return "i";
        case CellTypeEnum.Short:
          return "i";
        case CellTypeEnum.Long:
          return "i";
        case CellTypeEnum.Decimal:
          return "n";
        case CellTypeEnum.Double:
          return "n";
        case CellTypeEnum.MoneyWithFraction:
          return "n";
        default:
          return "s";
      }
    }

    /// <summary>
    /// Returns an empty string for a null cell or one without a reference; otherwise, for example,
    /// 'b7' becomes 'B7'.
    /// </summary>
    public static string fullColumnReference(this Cell cell)
    {
      return (cell != null && cell.CellReference != null && cell.CellReference.HasValue)
        ? cell.CellReference.Value.ToUpper()
        : string.Empty;
    }

    public static string columnReference(this Cell cell)
    {
      return (cell != null && cell.CellReference != null && cell.CellReference.HasValue)
        ? columnReference(cell.CellReference.Value)
        : string.Empty;
    }

    /// <summary>
    /// Keeps every non-digit character and upper-cases the result, so 'b12' gives 'B'.
    /// </summary>
    public static string columnReference(this string cellReference)
    {
      return new string(cellReference.Where(c => !char.IsDigit(c)).ToArray()).ToUpper();
    }

    /// <summary>
    /// For example, 'C9' with step 2 gives 'C11'; a reference with no row digits gives an empty
    /// string.
    /// </summary>
    public static string IncrementRowNumber(string cellReference, uint step = 1u)
    {
      string column = columnReference(cellReference);
      int row = rowNumberOrZero(cellReference);
      return row > 0 ? string.Concat(column, row + step) : string.Empty;
    }

    /// <summary>
    /// Joins every digit found anywhere in the text and parses the result; no digits, or more than
    /// an int holds, gives 0.
    /// </summary>
    public static int rowNumberOrZero(string cellReference)
    {
      int row = 0;
      string digits = new string(cellReference.Where(char.IsDigit).ToArray());
      return int.TryParse(digits, out row) ? row : 0;
    }

    /// <summary>
    /// Replaces each \ / * [ ] ? : with '-' and cuts the name to Excel's 31-character limit, so
    /// 'Q1/Q2' becomes 'Q1-Q2'.
    /// </summary>
    public static string xlSheetName(string caption)
    {
      string name = string.IsNullOrEmpty(caption) ? string.Empty : ex.Replace(caption, "-");
      name = name.Substring(0, Math.Min(name.Length, 31));
      return name;
    }

    public static string cellStringValue(this string str, string dataType)
    {
      string converted;
      switch (dataType.ToUpper())
      {
        case "D":
          return dateAsStr(str);
        case "N":
          if (tryExcelNumber(str, out converted))
            return converted;
          break;
        case "I":
          if (tryExcelInteger(str, out converted))
            return converted;
          break;
      }
      return str;
    }

    /// <summary>
    /// Rounds half to even, then drops trailing zeros and writes '.' as the separator: 2.3450000 at
    /// 6 places gives '2.345'. The format allows at most eight decimals, so a larger afterDot still
    /// prints only eight.
    /// </summary>
    public static string decimalAccuracyCorrect(decimal excelNumber, int afterDot = 6)
    {
      decimal rounded = Math.Round(excelNumber, afterDot);
      return rounded.ToString("0.########", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Eight places of a day is under a millisecond; FromOADateToString rounds to this before
    /// converting.
    /// </summary>
    public static double doubleAccuracyCorrect(double D)
    {
      return Math.Round(D, 8);
    }

    /// <summary>
    /// Returns the number rounded to 8 places, or the input unchanged if it cannot be parsed.
    /// </summary>
    public static string ExcelDecimal8(string excelStrNumber)
    {
      decimal d;
      if (tryExcelDecimal(excelStrNumber, out d))
        return decimalAccuracyCorrect(d, 8);
      return excelStrNumber;
    }

    public static bool tryExcelDecimal8(string strNumber, out string xlNumber)
    {
      decimal d;
      bool ok = tryExcelDecimal(strNumber, out d);
      xlNumber = ok ? decimalAccuracyCorrect(d, 8) : strNumber;
      return ok;
    }

    public static string dtToString(DateTime dt)
    {
      // Produces dd-MM-yyyy_HH-mm-ss, with dots and colons replaced by hyphens.
      return dt.ToString(dateFormatMask).Replace(".", "-") + "_" + dt.ToString("HH:mm:ss").Replace(":", "-");
    }

    private static string FromOADateToString(string date, string formatMask = "dd.MM.yyyy")
    {
      double oaDate;
      // Accepts only positive values below the largest OADate FromOADate takes. Parsing uses the
      // invariant culture.
      if (double.TryParse(date, NumberStyles.Float, CultureInfo.InvariantCulture, out oaDate) && oaDate > 0d && oaDate < 2958465.99999999)
      {
        double corrected = doubleAccuracyCorrect(oaDate);
        return DateTime.FromOADate(corrected).ToString(formatMask);
      }
      // Non-numeric, zero, negative or out-of-range input is returned unchanged.
      return date;
    }

    /// <summary>
    /// Text already in dd.MM.yyyy form is kept; other text is tried as an OADate serial number.
    /// </summary>
    public static string dateAsStr(string date)
    {
      if (thisStringIsDate(date))
        return date;
      return FromOADateToString(date, dateFormatMask);
    }

    public static string xlDateToStr(string sDoubleValue, string formatMask = "dd.MM.yyyy")
    {
      string result = FromOADateToString(sDoubleValue, formatMask);
      return string.IsNullOrEmpty(result) ? sDoubleValue : result;
    }

    public static bool thisStringIsDate(string strDate)
    {
      // The length check only screens out short text. The exact parse still needs exactly ten
      // characters, so a date followed by a time is rejected.
      if (!string.IsNullOrEmpty(strDate) && strDate.Length >= 10)
      {
        DateTime dt;
        return DateTime.TryParseExact(strDate, dateFormatMask, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
      }
      return false;
    }

    public static string excelDate(string strDate)
    {
      DateTime dt;
      // Valid dd.MM.yyyy text becomes the whole OADate day number as text. On failure the empty
      // string passed in makes TryParseExact fail, and the input is returned.
      if (DateTime.TryParseExact(thisStringIsDate(strDate) ? strDate.Substring(0, 10) : string.Empty, dateFormatMask, B2Culture.ClientCulture, DateTimeStyles.None, out dt))
        return Math.Truncate(dt.ToOADate()).ToString();
      return strDate;
    }

    public static bool tryExcelDate(string strDate, out string xlDate)
    {
      DateTime dt = DateTime.MinValue;
      if (DateTime.TryParseExact(thisStringIsDate(strDate) ? strDate.Substring(0, 10) : string.Empty, dateFormatMask, B2Culture.ClientCulture, DateTimeStyles.None, out dt))
      {
        xlDate = Math.Truncate(dt.ToOADate()).ToString(B2Culture.ClientCulture);
        return true;
      }
      xlDate = strDate;
      return false;
    }

    public static readonly string signNotDynaRow = "#";

    /// <summary>
    /// Character class of backslash, slash, *, [, ], ? and colon, used by xlSheetName.
    /// </summary>
    private static Regex ex = new Regex("[\\\\/\\*\\[\\]\\?:]");

    /// <summary>
    /// A new clone of the invariant number format is built on each GetFormat call; other format
    /// types get null.
    /// </summary>
    private class ThisDecimalFormatProvider : IFormatProvider
    {
      public object GetFormat(Type formatType)
      {
        if (formatType == typeof(NumberFormatInfo))
        {
          NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
          nfi.NumberDecimalSeparator = ".";
          nfi.NumberGroupSeparator = "";
          return nfi;
        }
        return null;
      }
    }
  }
}
