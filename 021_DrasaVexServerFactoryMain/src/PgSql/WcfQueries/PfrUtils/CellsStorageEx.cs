/*
 * Typed wrappers over PfrCellsStorage, whose cells hold only strings. Each getter fetches the raw
 * string through GetValue and parses it. Each setter formats its value to text and passes it to
 * the storage's string SetValue, or calls RemoveValue when a nullable argument is null.
 * Coordinates left out default to 0, so GetInt(key, 3) reads cell (key, 3, 0, 0, 0, 0). Most
 * getters come in two forms: a plain one that falls back to aDefault when parsing fails, and a Nu
 * one that returns null instead, so a caller can tell an unparseable cell from a stored zero.
 */
using System;
using System.Diagnostics;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Meta;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils {
   internal static class CellsStorageEx {
      /// <summary>
      /// Raw access with the same zero-defaulted coordinates; the string comes back as stored, with
      /// no parsing.
      /// </summary>
      public static String GetString(this PfrCellsStorage aStorage,
                                    PfrKey       aKey,
                                    Int32        aTableNum = 0,
                                    Int32        aLineNum = 0,
                                    Int32        aMiniNum = 0,
                                    Int32        aMicroNum = 0,
                                    Int32        aNanoNum = 0) {

         // No aDefault is passed, so GetValue's own null default is what GetValueDef receives for
         // an absent cell.
         return aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
      }

      public static int GetInt(this PfrCellsStorage aStorage,
                               PfrKey       aKey,
                               Int32        aTableNum = 0,
                               Int32        aLineNum = 0,
                               Int32        aMiniNum = 0,
                               Int32        aMicroNum = 0,
                               Int32        aNanoNum = 0,
                               int          aDefault = 0) {

         int lRes;
         // Whenever TryStrToInt reports failure, aDefault is returned. With the default aDefault
         // of 0, a cell that fails to parse and a cell holding "0" both read as 0; use GetNuInt to
         // tell them apart.
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToInt(out lRes)) return lRes;
         return aDefault;
      }

      public static int? GetNuInt(this PfrCellsStorage aStorage,
                               PfrKey       aKey,
                               Int32        aTableNum = 0,
                               Int32        aLineNum = 0,
                               Int32        aMiniNum = 0,
                               Int32        aMicroNum = 0,
                               Int32        aNanoNum = 0) {

         int lRes;
         // Same parse as GetInt, but a failed parse yields null rather than a fallback value.
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToInt(out lRes)) return lRes;
         return null;
      }

      /// <summary>
      /// Stores the integer as its StableToString text. This overload has no removal branch of its
      /// own, unlike the int? overload below.
      /// </summary>
      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  int aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         aStorage.SetValue(aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
      }

      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  int? aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         // A null int? deletes the cell through RemoveValue instead of writing any text for it.
         if (aValue.HasValue) {
            aStorage.SetValue(aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         } else {
            aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         }
      }

      //---------------------------------------------------------------

      public static decimal GetMoney(this PfrCellsStorage aStorage,
                                 PfrKey       aKey,
                                 Int32        aTableNum = 0,
                                 Int32        aLineNum = 0,
                                 Int32        aMiniNum = 0,
                                 Int32        aMicroNum = 0,
                                 Int32        aNanoNum = 0,
                                 decimal          aDefault = 0.0m) {

         // GetMoney parses exactly as GetDecimal does, through TryStrToDecimal with the same
         // second argument; the two differ only in name.
         decimal lRes;
         // On a failed parse the caller's aDefault is returned, not lRes, whatever TryStrToDecimal
         // left in it.
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToDecimal(out lRes, 0.0m)) return lRes;
         return aDefault;
      }

      /// <summary>
      /// Nullable variant of GetMoney: a failed parse gives null instead of a default amount.
      /// </summary>
      public static decimal? GetNuMoney(this PfrCellsStorage aStorage,
                                 PfrKey       aKey,
                                 Int32        aTableNum = 0,
                                 Int32        aLineNum = 0,
                                 Int32        aMiniNum = 0,
                                 Int32        aMicroNum = 0,
                                 Int32        aNanoNum = 0) {

         decimal lRes;
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToDecimal(out lRes, 0.0m)) return lRes;
         return null;
      }
      

      //---------------------------------------------------------------

      public static decimal GetDecimal(this PfrCellsStorage aStorage,
                                 PfrKey       aKey,
                                 Int32        aTableNum = 0,
                                 Int32        aLineNum = 0,
                                 Int32        aMiniNum = 0,
                                 Int32        aMicroNum = 0,
                                 Int32        aNanoNum = 0,
                                 decimal          aDefault = 0.0m) {

         // Reads the cell as decimal; text that TryStrToDecimal rejects yields aDefault, which is
         // 0 unless the caller passes another value.
         decimal lRes;
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToDecimal(out lRes, 0.0m)) return lRes;
         return aDefault;
      }

      /// <summary>
      /// Like GetDecimal, but yields null on failure, so callers can keep an unparseable cell
      /// distinct from 0.
      /// </summary>
      public static decimal? GetNuDecimal(this PfrCellsStorage aStorage,
                                 PfrKey       aKey,
                                 Int32        aTableNum = 0,
                                 Int32        aLineNum = 0,
                                 Int32        aMiniNum = 0,
                                 Int32        aMicroNum = 0,
                                 Int32        aNanoNum = 0) {

         decimal lRes;
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToDecimal(out lRes, 0.0m)) return lRes;
         return null;
      }

      /// <summary>
      /// The decimal setters mirror the int ones: the plain overload writes text, and the nullable
      /// overload below also deletes the cell on null.
      /// </summary>
      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  decimal aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         // Writes the decimal's StableToString text, which the decimal getters above later parse
         // with TryStrToDecimal.
         aStorage.SetValue(aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
      }

      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  decimal? aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         // A value is written exactly as the non-nullable decimal overload writes it; null removes
         // the cell.
         if (aValue.HasValue) {
            aStorage.SetValue(aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         } else {
            aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         }
      }

      //---------------------------------------------------------------

      public static double GetDouble(this PfrCellsStorage aStorage,
                                 PfrKey       aKey,
                                 Int32        aTableNum = 0,
                                 Int32        aLineNum = 0,
                                 Int32        aMiniNum = 0,
                                 Int32        aMicroNum = 0,
                                 Int32        aNanoNum = 0,
                                 double           aDefault = 0.0) {

         double lRes;
         // Double cells are parsed with TryStrToDbl; failure returns aDefault, 0.0 unless the
         // caller passes another value.
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToDbl(out lRes, 0.0)) return lRes;
         return aDefault;
      }

      /// <summary>
      /// Returns null where GetDouble would return its default.
      /// </summary>
      public static double? GetNuDouble(this PfrCellsStorage aStorage,
                                 PfrKey       aKey,
                                 Int32        aTableNum = 0,
                                 Int32        aLineNum = 0,
                                 Int32        aMiniNum = 0,
                                 Int32        aMicroNum = 0,
                                 Int32        aNanoNum = 0) {

         double lRes;
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToDbl(out lRes, 0.0)) return lRes;
         return null;
      }

      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  double aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         // Doubles are formatted through StableToString, just as ints and decimals are, so every
         // numeric kind shares the same string value slot of a cell.
         aStorage.SetValue(aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
      }

      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  double? aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         // Null deletes the cell through RemoveValue rather than storing text.
         if (aValue.HasValue) {
            aStorage.SetValue(aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         } else {
            aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         }
      }

      //---------------------------------------------------------------

      public static DateTime? GetDate(this PfrCellsStorage aStorage,
                                 PfrKey       aKey,
                                 Int32        aTableNum = 0,
                                 Int32        aLineNum = 0,
                                 Int32        aMiniNum = 0,
                                 Int32        aMicroNum = 0,
                                 Int32        aNanoNum = 0) {

         // Dates have no plain variant with a default. Whatever StrToDate returns for the stored
         // text, including for an absent cell, reaches the caller unchanged as a DateTime?.
         return aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).StrToDate();
      }

      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  DateTime aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         // Dates are written with StableToString; StrToDate in GetDate is the reading side.
         aStorage.SetValue(aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
      }

      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  DateTime? aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         // Null clears the cell; otherwise the value is written as in the DateTime overload.
         if (aValue.HasValue) {
            aStorage.SetValue(aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         } else {
            aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         }
      }

      //---------------------------------------------------------------

      public static bool GetBool(this PfrCellsStorage aStorage,
                                 PfrKey               aKey,
                                 Int32                aTableNum = 0,
                                 Int32                aLineNum = 0,
                                 Int32                aMiniNum = 0,
                                 Int32                aMicroNum = 0,
                                 Int32                aNanoNum = 0,
                                 bool                 aDefault = false) {

         // Booleans are stored as "0" and "1". StrToBool maps those two strings and falls back to
         // aDefault for anything else, so a cell holding "true" reads as aDefault.
         return ConvertUtils.StrToBool(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum), aDefault);
      }

      public static bool? GetNuBool(this PfrCellsStorage aStorage,
                                 PfrKey               aKey,
                                 Int32                aTableNum = 0,
                                 Int32                aLineNum = 0,
                                 Int32                aMiniNum = 0,
                                 Int32                aMicroNum = 0,
                                 Int32                aNanoNum = 0) {

         // Gives null unless the text after XTrim is exactly "0" or "1".
         return ConvertUtils.StrToNuBool(aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum));
      }

      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  bool         aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         // Writes "1" or "0" from BoolToString, the only two strings that StrToBool recognises.
         aStorage.SetValue(aKey, ConvertUtils.BoolToString(aValue), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
      }

      public static void SetValue(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  bool? aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) {

         // There is no explicit null branch here: BoolToString(null) returns null, and the
         // storage's SetValue sends any value failing NotNullOrEmpty to RemoveValue.
         aStorage.SetValue(aKey, ConvertUtils.BoolToString(aValue), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
      }

      //---------------------------------------------------------------

      public static T GetEnum<T>(this PfrCellsStorage aStorage,
                                 PfrKey               aKey,
                                 Int32                aTableNum = 0,
                                 Int32                aLineNum = 0,
                                 Int32                aMiniNum = 0,
                                 Int32                aMicroNum = 0,
                                 Int32                aNanoNum = 0,
                                 T                    aDefault = default(T)) where  T : struct {

         // Enums are stored as their integer value. The text is parsed as int and converted to T
         // by NumericCastTo; a failed parse returns aDefault, which is default(T) unless given.
         int lRes;
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToInt(out lRes)) {
            return NumericCastTo<T>.From(lRes);
         } else return aDefault;
      }

      public static T? GetNuEnum<T>(this PfrCellsStorage aStorage,
                                 PfrKey               aKey,
                                 Int32                aTableNum = 0,
                                 Int32                aLineNum = 0,
                                 Int32                aMiniNum = 0,
                                 Int32                aMicroNum = 0,
                                 Int32                aNanoNum = 0) where  T : struct {

         int lRes;
         if (aStorage.GetValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum).TryStrToInt(out lRes)) {
            // NumericCastTo is instantiated for T? here, so the parsed int becomes the nullable
            // type directly; a failed parse returns null.
            return NumericCastTo<T?>.From(lRes);
         } else return null;
      }

      /// <summary>
      /// T is constrained only to struct, so any type that NumericCastTo can convert to int is
      /// accepted; that int is what gets stored.
      /// </summary>
      public static void SetEnum<T>(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  T aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) where  T : struct {

         // The value is converted to int before formatting, so the stored text is built from the
         // numeric value, not from the member's name.
         int lInt = NumericCastTo<int>.From(aValue);
         aStorage.SetValue(aKey, lInt.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
      }

      public static void SetEnum<T>(this PfrCellsStorage aStorage,
                                  PfrKey       aKey,
                                  T? aValue,
                                  Int32        aTableNum = 0,
                                  Int32        aLineNum = 0,
                                  Int32        aMiniNum = 0,
                                  Int32        aMicroNum = 0,
                                  Int32        aNanoNum = 0) where  T : struct {

         if (aValue.HasValue) {
            // In debug builds this checks that T is an enum before the value is converted.
            Debug.Assert(typeof(T).IsEnum);
            int lInt = NumericCastTo<int>.From(aValue.Value);
            aStorage.SetValue(aKey, lInt.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         }
         else {
            // Null removes the cell, as with the other nullable setters.
            aStorage.RemoveValue(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum);
         }
      }
   }
}
