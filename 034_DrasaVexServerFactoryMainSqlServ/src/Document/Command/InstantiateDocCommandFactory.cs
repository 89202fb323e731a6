/*
 * Saves a new document and, when the command asks to copy earlier data and names an original
 * document, copies that document's data into the new one with a stored procedure. The copy runs on
 * the connection and transaction of the manager opened here. Commit is reached only if both the
 * save and the copy return without throwing.
 */
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    public class InstantiateDocCommandFactory : ObjectFactory
    {
        public InstantiateDocCommand Execute(InstantiateDocCommand obj)
        {
            using (var man = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // Save returns the saved instance, so it replaces Document, and its Id becomes the
                // target of the copy.
                obj.Document = obj.Document.Save();
                if (obj.IsCopyPrevData)
                {
                    if (obj.OrigDocId != null)
                    {
                        CopyDocumentData(obj.OrigDocId.Value, obj.Document.Id, man);
                    }
                }

                man.Commit();
            }

            return obj;
        }

        private void CopyDocumentData(System.Guid oldDocId, System.Guid newDocId, TransactionManager<SqlConnection, SqlTransaction> man)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                // Enlisting the command in the manager's transaction ties the copy to the same
                // commit as the rest of the method.
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "CopyDocumentData";
                cmd.Parameters.Add("@oldDocId", SqlDbType.UniqueIdentifier).Value = oldDocId;
                cmd.Parameters.Add("@newDocId", SqlDbType.UniqueIdentifier).Value = newDocId;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
