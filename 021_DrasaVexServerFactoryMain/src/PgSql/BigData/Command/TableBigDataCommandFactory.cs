/*
 * Creates a new big-data document, or rebuilds one when a database or table name is given, inside
 * a PostgreSQL transaction that is then committed.
 */
using Csla.Data;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Operation;
using Csla;
using Csla.Server;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class TableBigDataCommandFactory : ObjectFactory
    {
        [RunLocal]
        public TableBigDataCommand Execute(TableBigDataCommand cmd)
        {
            using (var trans = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                // Either name alone is enough to choose a rebuild; only when both are blank is a
                // new document created, and only then is Result set.
                if (!string.IsNullOrWhiteSpace(cmd.DbName) || !string.IsNullOrWhiteSpace(cmd.TbName))
                {
                    DocumentOperationFactory.ReCreateBigDataDocument(cmd.DbName, cmd.TbName);
                }
                else
                    cmd.Result = DocumentOperationFactory.CreateBigDataDocument();

                trans.Commit();
            }
            return cmd;
        }
    }
}
