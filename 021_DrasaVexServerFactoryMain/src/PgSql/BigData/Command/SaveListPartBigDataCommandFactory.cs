/*
 * Saves a document's part list in one PostgreSQL transaction and marks the command successful.
 * Result is set only after Commit returns, so a failed save leaves it unset.
 */
using Csla.Data;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Operation;
using Csla;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class SaveListPartBigDataCommandFactory : ObjectFactory
    {
        [RunLocal]
        public SaveListPartBigDataCommand Execute(SaveListPartBigDataCommand cmd)
        {
            using (var trans = TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                PartOperationFactory.SavePartList(cmd.DocId, cmd.DbName, cmd.PartList, trans, cmd.TbName);
                trans.Commit();

                cmd.Result = true;
            }
            return cmd;
        }
    }
}
