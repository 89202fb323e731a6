using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.SqlServer.Util
{
    /// <summary>
    /// Builds SQL text by concatenation. Values are written into the text as literals, not passed
    /// as parameters.
    /// </summary>
    public static class SqlUtils
    {
        // возвращает условие типа 
        // <prefix> <feild> in ({список из чисел}).
        // prefix по умолчанию это " and "
        public static string BelongsToListCondition(string aField, IReadOnlyList<int> aInList, string aPrefix = " and ")
        {
            // A null list adds no condition, so the caller's query stays unrestricted.
            if (aInList == null)
            {
                return "";
            }
            // An empty list must match no row, unlike null, which matches every row.
            if (aInList.Count == 0)
            {
                return aPrefix + @" 1 = 0 "; // заведом фолз, нету в списке - ни один вар не подойдет
            }
            // One element gives "=" instead of "in". For example, field "ID" with list {7} and the
            // default prefix gives " and ID = 7 ".
            if (aInList.Count == 1)
            {
                return aPrefix + aField + @" = " + Stable.StableToString(aInList[0]) + " ";
            }
            // For example, field "ID" with list {1, 2} gives " and ID in (1, 2) ".
            return aPrefix + aField + @" in (" + String.Join(", ", aInList.Select(x => Stable.StableToString(x))) + @") ";
        }

        // возвращает условие типа 
        // <prefix> <feild> in ({список из чисел}).
        // prefix по умолчанию это " and "
        public static string BelongsToListCondition(string aField, IReadOnlyList<long> aInList, string aPrefix = " and ")
        {
            if (aInList == null)
            {
                return "";
            }
            if (aInList.Count == 0)
            {
                return aPrefix + @" 1 = 0 "; // заведом фолз, нету в списке - ни один вар не подойдет
            }
            if (aInList.Count == 1)
            {
                return aPrefix + aField + @" = " + Stable.StableToString(aInList[0]) + " ";
            }
            return aPrefix + aField + @" in (" + String.Join(", ", aInList.Select(x => Stable.StableToString(x))) + @") ";
        }

        // возвращает условие типа 
        // <prefix> <feild> in ({список из guid}).
        // prefix по умолчанию это " and "
        public static string BelongsToListCondition(string aField, IReadOnlyList<Guid> aInList, string aPrefix = " and ")
        {
            if (aInList == null)
            {
                return "";
            }
            if (aInList.Count == 0)
            {
                return aPrefix + @" 1 = 0 "; // заведом фолз, нету в списке - ни один вар не подойдет
            }
            if (aInList.Count == 1)
            {
                // Guids go through ToSqlConst, so each one becomes a {GUID '...'} literal.
                return aPrefix + aField + @" = " + aInList[0].ToSqlConst() + " ";
            }
            return aPrefix + aField + @" in (" + String.Join(", ", aInList.Select(x => x.ToSqlConst())) + @") ";
        }

        // оборачивает select * from.. или select <field> from .. в
        // select case when exists (<q>) then 1 else 0 end AS x
        public static string WrapExistenceQuery(string aQ)
        {
            // For example, "select * from T" gives "select case when exists (select * from T) then
            // 1 else 0 end AS x", which always returns one row with 0 or 1.
            return @"select case when exists (" + aQ + @") then 1 else 0 end AS x";
        }

        /// <summary>
        /// A null or empty name gives no prefix, so the object resolves in the connection's current
        /// database. "Main" gives "[Main].".
        /// </summary>
        public static string SqlDbPrefix(this string aDbName)
        {
            if (!aDbName.NotNullOrEmpty())
            {
                return "";
            }
            return "[" + aDbName + "].";
        }

        /// <summary>
        /// Writes the guid in the default "D" format inside an ODBC-style escape.
        /// </summary>
        public static string ToSqlConst(this Guid aValue)
        {
            return @"{GUID '" + aValue.ToString() + @"'}";
        }
    }
}
