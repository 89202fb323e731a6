/*
 * Builds PostgreSQL query text by string concatenation, turning Guids into uuid-cast literals and
 * int, long or Guid lists into membership conditions. Each condition starts with a caller-supplied
 * prefix, " and " by default, so it can be appended straight onto an existing where clause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.PgSql.Util {

	public static class SqlUtils {
		public static string ToSqlConst(this Guid aValue) {
			// PostgreSQL uses 'xxx'::uuid instead of sql server's style N'xxx'.
			return ("'" + aValue.ToString() + "'::uuid");
		}

		public static string ToSqlConstList(this IEnumerable<Guid> aList) {
			return string.Join(", ", aList.Select(x => x.ToSqlConst()));
		}

		/// <summary>
		/// A null list returns an empty string, so no filter is added. An empty list returns the
		/// prefix plus "false", so no rows match. One element gives "field = value" and several
		/// give "field in (v1, v2, …)".
		/// </summary>
		public static string BelongsToListCondition(string aField, IReadOnlyList<int> aInList, string aPrefix = " and ") {
			if (aInList == null) return "";
			if (aInList.Count == 0) {
				return aPrefix + " false ";
			}
			if (aInList.Count == 1) {
				return aPrefix + aField + " = " + aInList[0].StableToString() + " ";
			}
			else {
				return aPrefix + aField + " in (" + string.Join(", ", aInList.Select(x => x.StableToString())) + ") ";
			}
		}

		public static string BelongsToListCondition(string aField, IReadOnlyList<long> aInList, string aPrefix = " and ") {
			if (aInList == null) return "";
			if (aInList.Count == 0) {
				return aPrefix + " false ";
			}
			if (aInList.Count == 1) {
				return aPrefix + aField + " = " + aInList[0].StableToString() + " ";
			}
			else {
				return aPrefix + aField + " in (" + string.Join(", ", aInList.Select(x => x.StableToString())) + ") ";
			}
		}

		/// <summary>
		/// Has the same null, empty, single and multiple cases as the int overload, but values are
		/// written as uuid-cast literals.
		/// </summary>
		public static string BelongsToListCondition(string aField, IReadOnlyList<Guid> aInList, string aPrefix = " and ") {
			if (aInList == null) return "";
			if (aInList.Count == 0) {
				return aPrefix + " false ";
			}
			if (aInList.Count == 1) {
				return aPrefix + aField + " = " + aInList[0].ToSqlConst() + " ";
			}
			else {
				return aPrefix + aField + " in (" + string.Join(", ", aInList.Select(x => x.ToSqlConst())) + ") ";
			}
		}

		/// <summary>
		/// Yields a single row with column x, set to 1 when aQ returns any row and 0 otherwise.
		/// </summary>
		public static string WrapExistenceQuery(string aQ) {
			return "select case when exists (" + aQ + ") then 1 else 0 end AS x";
		}

		public static string SqlDbPrefix(this string aDbName) {
			// When NotNullOrEmpty holds, a dot is appended ("db" becomes "db."); otherwise the
			// result is empty, so no prefix is added.
			return aDbName.NotNullOrEmpty() ? aDbName + "." : "";
		}
	}
}
