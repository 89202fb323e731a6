using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace DrasaVex.CoreLib
{
	/// <summary>
	/// Turns lists of plain records (their public readable properties, in declaration order) into
	/// what database calls take: a DataTable for a table-valued parameter, or a string array whose
	/// items join the values with the delimiter the procedures split on.
	/// </summary>
	public static class ConvertTo
	{
		public const string Delimiter = "$#$";

		/// <summary>The record's own properties: those a framework base declares in another assembly (a CSLA child's IsNew, IsDirty, …) are no values.</summary>
		private static PropertyInfo[] Props(Type aType)
		{
			return aType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.DeclaringType.Assembly == aType.Assembly).OrderBy(p => p.MetadataToken).ToArray();
		}

		/// <summary>One column per property (nullable types as their underlying type), one row per item.</summary>
		public static DataTable ToDataTable<T>(this IEnumerable<T> aItems)
		{
			PropertyInfo[] lProps = Props(typeof(T));
			var lTable = new DataTable(typeof(T).Name);
			foreach (PropertyInfo p in lProps)
				lTable.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
			if (aItems != null)
				foreach (T lItem in aItems)
					lTable.Rows.Add(lProps.Select(p => p.GetValue(lItem, null) ?? DBNull.Value).ToArray());
			return lTable;
		}

		/// <summary>Each item as its property values joined by Delimiter (a null value as an empty string).</summary>
		public static string[] ToStringArray<T>(this IEnumerable<T> aItems)
		{
			PropertyInfo[] lProps = Props(typeof(T));
			if (aItems == null) return new string[0];
			return aItems.Select(x => string.Join(Delimiter, lProps.Select(p => Convert.ToString(p.GetValue(x, null), Stable.Culture) ?? ""))).ToArray();
		}

		/// <summary>Each row of the table as its values in column order joined by Delimiter (a null value as an empty string).</summary>
		public static string[] ToStringArray2(this Data.OiDataTable aTable)
		{
			if (aTable == null) return new string[0];
			return aTable.Rows.Select(r => string.Join(Delimiter, Enumerable.Range(0, aTable.ColCount).Select(i => Convert.ToString(r.GetValue(i), Stable.Culture) ?? ""))).ToArray();
		}
	}
}
