using System;
using System.Data.SQLite;
using DrasaVex.CoreDb.Wrappers;

namespace DrasaVex.CoreDb.Buffer
{
	/// <summary>A local SQLite database that buffers large row sets; disposing closes it.</summary>
	public abstract class sqlLiteBuffer : IDisposable
	{
		private SQLiteConnection _conn;
		/// <summary>A reusable select command of the derived buffer.</summary>
		protected sqlCommand arq;

		protected sqlLiteBuffer(string fileName = null)
		{
			_conn = SqLiteUtils.OpenConn(fileName) ?? throw new InvalidOperationException("Не удалось открыть локальную БД " + fileName);
		}

		public abstract int columnsCount { get; }

		protected sqlCommand CreateSqlCommand(string sql) => new sqlCommand(_conn, sql);

		protected void execNonQuery(string sql)
		{
			using (var cmd = new SQLiteCommand(sql, _conn)) cmd.ExecuteNonQuery();
		}

		public virtual void Dispose()
		{
			arq?.Dispose(); arq = null;
			_conn?.Close(); _conn = null;
		}
	}
}
