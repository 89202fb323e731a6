/*
 * Conversions between bool, integers and the "0"/"1" strings that PfrCellsStorage cells use for
 * booleans. The nullable overloads carry null through, and the integer overloads treat any nonzero
 * value as true.
 */
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils {
   /// <summary>Вспомогательные функции для конвертации типов данных</summary>
   internal static class ConvertUtils {
      /// <summary>Конвертация int в bool</summary>
      public static bool IntToBool(int aValue) {
         // Any nonzero value counts as true, so both -1 and 42 give true.
         return aValue != 0;
      }

      /// <summary>Конвертация Int64 в bool</summary>
      public static bool IntToBool(long aValue) {
         return aValue != 0;
      }

      /// <summary>Конвертация int? в bool</summary>
      public static bool IntToBool(int? aValue, bool aDefault = false) {
         // A null input gives aDefault, which is false unless the caller passes true.
         if (aValue.HasValue) return aValue.Value != 0;
         return aDefault;
      }

      /// <summary>Конвертация Int64? в bool</summary>
      public static bool IntToBool(long? aValue, bool aDefault = false) {
         if (aValue.HasValue) return aValue.Value != 0;
         return aDefault;
      }

      /// <summary>Конвертация int? в bool?</summary>
      public static bool? IntToNuBool(int? aValue) {
         if (aValue.HasValue) return aValue.Value != 0;
         return null;
      }

      /// <summary>Конвертация Int64? в bool?</summary>
      public static bool? IntToNuBool(long? aValue) {
         if (aValue.HasValue) return aValue.Value != 0;
         return null;
      }

      /// <summary>Конвертация int в bool?</summary>
      public static bool? IntToNuBool(int aValue) {
         // The result is never null; the nullable return type only lets callers assign it where a
         // bool? is expected.
         return aValue != 0;
      }

      /// <summary>Конвертация Int64 в bool?</summary>
      public static bool? IntToNuBool(long aValue) {
         return aValue != 0;
      }

      //---------------------------------------------------------------------------------
      
      public static bool StrToBool(string aValue, bool aDefault = false) {
         // Only the exact strings "0" and "1" are recognised after XTrim. Empty text and anything
         // else, such as "true" or "2", gives aDefault.
         var lValue = aValue.XTrim();
         if (lValue.IsNullOrEmpty()) return aDefault;

         switch (lValue) {
            case "0":
               return false;
            case "1":
               return true;
            default:
               return aDefault;
         }
      }

      /// <summary>
      /// Same rules as StrToBool, with null in place of aDefault for empty or unrecognised text.
      /// </summary>
      public static bool? StrToNuBool(string aValue) {
         var lValue = aValue.XTrim();
         if (lValue.IsNullOrEmpty()) return null;

         switch (lValue) {
            case "0":
               return false;
            case "1":
               return true;
            default:
               return null;
         }
      }

      /// <summary>Конвертация bool в string</summary>
      public static string BoolToString(bool aValue) {
         return aValue ? "1" : "0";
      }

      /// <summary>Конвертация bool? в string</summary>
      public static string BoolToString(bool? aValue) {
         // Null maps to null, not to an empty string or "0".
         if (aValue.HasValue) return aValue.Value ? "1" : "0";
         return null;
      }

      /// <summary>Конвертация bool в int</summary>
      public static int BoolToInt(bool aValue) {
         return aValue ? 1 : 0;
      }

      /// <summary>Конвертация bool? в int?</summary>
      public static int? BoolToNuInt(bool? aValue) {
         // Null stays null; true and false become 1 and 0.
         if (aValue.HasValue) return aValue.Value ? 1 : 0;
         return null;
      }

      /// <summary>Конвертация bool в int?</summary>
      public static int? BoolToNuInt(bool aValue) {
         return aValue ? 1 : 0;
      }
   }
}
