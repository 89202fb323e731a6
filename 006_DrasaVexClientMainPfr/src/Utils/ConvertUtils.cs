/*
 * Static conversions between integers, the strings "0"/"1" and booleans, in plain and nullable
 * forms. Zero means false and any other number means true. A missing value maps to null, or to a
 * caller-chosen default where the result is non-nullable.
 */
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Utils
{
  internal static class ConvertUtils
  {
    #region IntToBool

    /// <summary>
    /// Any non-zero value counts as true, so -5 gives true.
    /// </summary>
    public static bool IntToBool(int aValue)
    {
      return aValue != 0;
    }

    public static bool IntToBool(long aValue)
    {
      return aValue != 0;
    }

    public static bool IntToBool(int? aValue, bool aDefault = false)
    {
      if (aValue.HasValue)
        return aValue.Value != 0;

      return aDefault;
    }

    public static bool IntToBool(long? aValue, bool aDefault = false)
    {
      if (aValue.HasValue)
        return aValue.Value != 0;

      return aDefault;
    }

    #endregion IntToBool

    #region IntToNuBool

    public static bool? IntToNuBool(int? aValue)
    {
      if (aValue.HasValue)
        return aValue.Value != 0;

      return null;
    }

    public static bool? IntToNuBool(long? aValue)
    {
      if (aValue.HasValue)
        return aValue.Value != 0;

      return null;
    }

    public static bool? IntToNuBool(int aValue)
    {
      return aValue != 0;
    }

    public static bool? IntToNuBool(long aValue)
    {
      return aValue != 0;
    }

    #endregion IntToNuBool

    #region StrToBool

    /// <summary>
    /// Only "0" and "1", after Stuff.XTrim, are recognised. Null, empty and any other text, such as
    /// "yes" or "2", return aDefault.
    /// </summary>
    public static bool StrToBool(string aValue, bool aDefault = false)
    {
      switch (Stuff.XTrim(aValue))
      {
        case null:
        case "":
          return aDefault;
        case "0": return false;
        case "1": return true;
      }

      return aDefault;
    }

    /// <summary>
    /// Same parsing as StrToBool, except that empty or unrecognised input gives null, so a caller
    /// can tell "no value" apart from false.
    /// </summary>
    public static bool? StrToNuBool(string aValue)
    {
      switch (Stuff.XTrim(aValue))
      {
        case null:
        case "":
          return null;
        case "0": return false;
        case "1": return true;
      }

      return null;
    }

    #endregion StrToBool

    #region BoolToString

    public static string BoolToString(bool aValue)
    {
      return aValue ? "1" : "0";
    }

    /// <summary>
    /// Null stays null instead of becoming "0", so the output can round-trip through StrToNuBool.
    /// </summary>
    public static string BoolToString(bool? aValue)
    {
      if (aValue.HasValue)
        return aValue.Value ? "1" : "0";

      return null;
    }

    #endregion BoolToString

    #region BoolToInt/BoolToNuInt

    public static int BoolToInt(bool aValue)
    {
      return aValue ? 1 : 0;
    }

    public static int? BoolToNuInt(bool? aValue)
    {
      if (aValue.HasValue)
        return aValue.Value ? 1 : 0;

      return null;
    }

    public static int? BoolToNuInt(bool aValue)
    {
      return aValue ? 1 : 0;
    }

    #endregion BoolToInt/BoolToNuInt
  }
}
