/*
 * Runs a SQL statement on PostgreSQL without reading any rows back. The first Execute owns its
 * transaction through the CSLA manager and commits it; the second runs on a caller's transaction
 * and leaves the commit to the caller.
 */
using Csla;
using Csla.Server;
using Npgsql;
using DrasaVex.Domain.SQLCommand.DML;


namespace DrasaVex.Server.Factory.Main.PgSql.SQLCommand.DML
{
	public class DMLCommandFactory : ObjectFactory
	{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[RunLocal]
		public DMLCommand Execute(DMLCommand cmd)
		{
			using (var man = Csla.Data.TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
			{
				using (var command = man.Connection.CreateCommand())
				{
					command.CommandType = System.Data.CommandType.Text;
					command.CommandText = cmd.Text;
					// Arguments bind as p0, p1 and so on in array order, so the SQL must use those
					// names; null elements become DBNull, and a null Args adds no parameters.
					for (int i = 0; i < (cmd.Args?.Length ?? 0); i++) command.Parameters.AddWithValue("p" + i, cmd.Args[i] ?? System.DBNull.Value);
					command.CommandTimeout = 0;
					command.Transaction = man.Transaction;
					command.ExecuteNonQuery();
				}
				man.Commit();
			}
			return cmd;
		}

		public void Execute(string text, NpgsqlTransaction man)
		{
			using (var command = man.Connection.CreateCommand())
			{
				command.CommandType = System.Data.CommandType.Text;
				command.CommandTimeout = 0;
				command.CommandText = text;
				command.Transaction = man;
				command.ExecuteNonQuery();
			}
		}
	}
}
