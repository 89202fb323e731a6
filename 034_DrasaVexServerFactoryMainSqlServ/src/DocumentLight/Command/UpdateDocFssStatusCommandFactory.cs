/*
 * Writes the command's TargetStatus into FSS_STATUS of the B2N_DOCUMENT row with the command's
 * DocumentId. This is one parameterized update inside the transaction of the shared
 * TransactionManager named B2SqlDbContext, followed by a commit, and the command is returned
 * unchanged.
 */
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;
using Csla.Server;
using DrasaVex.Domain.DocumentLight.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command
{
    /// <summary>
    /// Фабрика обновления статуса обмена документа с ФСС
    /// </summary>
    public class UpdateDocFssStatusCommandFactory : Csla.Server.ObjectFactory
    {
        public UpdateDocFssStatusCommand Execute(UpdateDocFssStatusCommand obj)
        {
            using (var db = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var command = db.Connection.CreateCommand())
                {
                    // SqlClient requires the command to be enlisted in the manager's open
                    // transaction, or ExecuteNonQuery throws.
                    command.Transaction = db.Transaction;
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"update dbo.B2N_DOCUMENT 
                                        set FSS_STATUS = @TARGET_STATUS
                                        where id = @id";
                    command.Parameters.Add("@id", SqlDbType.UniqueIdentifier).Value = obj.DocumentId;
                    // The status is sent as smallint. An unknown id updates no rows and raises no
                    // error.
                    command.Parameters.Add("@TARGET_STATUS", SqlDbType.SmallInt).Value = obj.TargetStatus;
                    command.ExecuteNonQuery();

                }
                // Фиксируем изменения.
                db.Commit();
            }
            return obj;

        }
    }
}
