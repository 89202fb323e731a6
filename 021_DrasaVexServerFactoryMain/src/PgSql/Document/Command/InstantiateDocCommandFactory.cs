/*
 * Saves the document held by the command and, when requested, copies an earlier document's data
 * into it by calling a stored procedure. Both steps run inside one TransactionManager scope that
 * is committed only after both finish.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    using System;

    using Csla;
    using Csla.Data;
    using Csla.Data.EF6;
    using Csla.Server;

    using DrasaVex.Domain.Document.Command;
    using DrasaVex.Domain.Document;
    using PgSqlServer;
    using NpgsqlTypes;
    using Npgsql;
    using System.Data;

    /// <inheritdoc />
    public class InstantiateDocCommandFactory : ObjectFactory
    {
        public InstantiateDocCommand Execute(InstantiateDocCommand obj)
        {
            using (var man = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                // The save comes first because the copy targets the saved document's Id.
                obj.Document = obj.Document.Save();
                // Copying needs both the flag and an original id; if either is missing, only the
                // save happens.
                if (obj.IsCopyPrevData && obj.OrigDocId.HasValue)
                    CopyDocumentData(obj.OrigDocId.Value, obj.Document.Id, man);
                man.Commit();
            }

            return obj;
        }


        private void CopyDocumentData(Guid oldDocId, Guid newDocId,
            TransactionManager<NpgsqlConnection, NpgsqlTransaction> man)
        {
            using (var command = man.Connection.CreateCommand())
            {
                // Binding the command to the manager's transaction keeps the copy under the commit
                // in Execute.
                command.Transaction = man.Transaction;
                command.CommandType = CommandType.Text;
                // A timeout of 0 lets the procedure run with no time limit.
                command.CommandTimeout = 0;
                command.CommandText = @"call CopyDocumentData(@oldDocId, @newDocId);";
                command.Parameters.Add("oldDocId", NpgsqlDbType.Uuid).Value = oldDocId;
                command.Parameters.Add("newDocId", NpgsqlDbType.Uuid).Value = newDocId;
                command.ExecuteNonQuery();
            }
        }
    }
}
