/*
 * Holds a buffer table's name and ordered columns and turns them into SQLite statements: drop,
 * create, insert with @-named parameters, optional index, and select. Subclasses add columns
 * through addFieldDescriptor and may override indexedColumns and selectSQL.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DrasaVex.CoreDb.Descriptor
{
	/// <summary>A column of a buffer table.</summary>
	public class fieldDescriptor
	{
		public string Name { get; }
		public DbType Type { get; }
		public fieldDescriptor(string name, DbType type) { Name = name; Type = type; }
	}

	/// <summary>Describes a local SQLite buffer table and builds its SQL; values go in as parameters.</summary>
	public class tableDescriptor
	{
		private readonly List<fieldDescriptor> _fields = new List<fieldDescriptor>();

		public tableDescriptor(string tableName) { this.tableName = tableName; }

		public string tableName { get; }
		public IList<fieldDescriptor> fieldDescriptors => _fields;
		/// <summary>
		/// Builds a new list on every read, in the order the columns were added.
		/// </summary>
		public IList<string> fieldNames => _fields.Select(f => f.Name).ToList();

		protected void addFieldDescriptor(string name, DbType type) { _fields.Add(new fieldDescriptor(name, type)); }

		/// <summary>The columns of the table's index; none by default.</summary>
		public virtual IEnumerable<string> indexedColumns => Enumerable.Empty<string>();

		public static string asParamName(string columnName) => "@" + columnName;

		/// <summary>
		/// Maps integer-like types and Boolean to INTEGER and floating or money types to REAL;
		/// everything else, such as String, DateTime or Guid, falls to TEXT.
		/// </summary>
		static string sqlType(DbType t)
		{
			switch (t)
			{
				case DbType.Int16: case DbType.Int32: case DbType.Int64: case DbType.Boolean: return "INTEGER";
				case DbType.Double: case DbType.Single: case DbType.Decimal: case DbType.Currency: return "REAL";
				default: return "TEXT";
			}
		}

		public string dropTableCmd => "DROP TABLE IF EXISTS " + tableName;
		/// <summary>
		/// For columns Id Int32 and Name String on table t this gives "CREATE TABLE t (Id INTEGER,
		/// Name TEXT)".
		/// </summary>
		public string createTableCmd => "CREATE TABLE " + tableName + " (" + string.Join(", ", _fields.Select(f => f.Name + " " + sqlType(f.Type))) + ")";
		public string insertCommand => "INSERT INTO " + tableName + " (" + string.Join(", ", fieldNames) + ") VALUES ("
			+ string.Join(", ", fieldNames.Select(asParamName)) + ")";
		/// <summary>
		/// With no indexed columns a harmless SELECT 1 is returned, so callers can run this command
		/// every time without checking.
		/// </summary>
		public string createIndexCmd => indexedColumns.Any()
			? "CREATE INDEX IF NOT EXISTS ix_" + tableName + " ON " + tableName + " (" + string.Join(", ", indexedColumns) + ")"
			: "SELECT 1";

		public virtual string selectSQL() => "SELECT " + string.Join(", ", fieldNames) + " FROM " + tableName;
	}
}
