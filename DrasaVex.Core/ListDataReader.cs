/*
 * Copies a sequence into a DataTable and returns that table's reader. The table has one column for
 * each readable, non-indexed public instance property of a plain scalar type. Properties of other
 * types, such as classes or collections, are skipped silently. The items are read completely
 * before the method returns, so the reader works over that copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace DrasaVex.Core
{
    /// <summary>A list as a data reader over its objects' public properties (column = property name), for bulk copies.</summary>
    public static class ListDataReader
    {
        public static IDataReader GetDataReader<T>(this IEnumerable<T> items)
        {
            var table = new DataTable(typeof(T).Name);
            var props = new List<PropertyInfo>();
            foreach (var p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || p.GetIndexParameters().Length > 0) continue;
                var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // Nullable is unwrapped and enum types become their underlying integer type, so a
                // Nullable<SomeEnum> property gets an int column that can hold DBNull.
                if (t.IsEnum) t = Enum.GetUnderlyingType(t);
                if (!(t.IsPrimitive || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(byte[]) || t == typeof(TimeSpan) || t == typeof(DateTimeOffset))) continue;
                table.Columns.Add(p.Name, t);
                // Columns and props are added together, so index i in the row loop always refers
                // to the same property in both.
                props.Add(p);
            }
            foreach (var item in items)
            {
                var row = table.NewRow();
                for (int i = 0; i < props.Count; i++)
                {
                    var v = props[i].GetValue(item, null);
                    // Null becomes DBNull. Enum values are converted to the column's integer type.
                    // All other values are stored as returned.
                    row[i] = v == null ? DBNull.Value : props[i].PropertyType.IsEnum || Nullable.GetUnderlyingType(props[i].PropertyType)?.IsEnum == true ? Convert.ChangeType(v, table.Columns[i].DataType) : v;
                }
                table.Rows.Add(row);
            }
            return table.CreateDataReader();
        }
    }
}
