using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils {
   /// <summary>
   /// Builds SQL fragments that can be appended to a WHERE clause.
   /// </summary>
   public static class PfrServerUtils {

      /// <summary>
      /// Проверяет поле aField на вхождение в список aInList. Если список null, возвращается пустая строка,
      /// если список пуст - условие false.
      /// </summary>
      /// <param name="aField">Имя поля, которое не должно быть пустым</param>
      /// <param name="aInList">Список значений, может быть пустым или null</param>
      /// <param name="aPrefix">Префикс, который подставляется перед результирующим условием</param>
      public static String BelongsToListCondition(String aField, IReadOnlyList<PfrKey> aInList, String aPrefix = " and ") {
         // Null means "no filter": no condition and no prefix are added.
         if (aInList == null) return "";

         if (aInList.Count == 0) {
            // An empty list must match nothing, so a literal false is emitted rather than an empty
            // in (), which SQL rejects.
            return aPrefix + " false ";
         }

         if (aInList.Count == 1) {
            // One code gives "field = n". Example: [5] gives " and field = 5 ".
            return aPrefix + aField + " = " + ((int)aInList[0]).StableToString() +" ";
         }

         // Codes are inlined as integers. Example: [1,3] gives " and field in (1, 3) ".
         return aPrefix + aField + " in (" + String.Join(", ", aInList.Select(x => ((int)x).StableToString())) + ") ";
      }
      /// <summary>
      /// Same rules as the PfrKey overload, applied to PfrSubDocType codes.
      /// </summary>
      public static String BelongsToListCondition(String aField, IReadOnlyList<PfrSubDocType> aInList, String aPrefix = " and ") {
         if (aInList == null) return "";

         if (aInList.Count == 0) {
            return aPrefix + " false ";
         }

         if (aInList.Count == 1) {
            return aPrefix + aField + " = " + ((int)aInList[0]).StableToString() +" ";
         }

         return aPrefix + aField + " in (" + String.Join(", ", aInList.Select(x => ((int)x).StableToString())) + ") ";
      }
   }
}
