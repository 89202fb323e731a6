/*
 * Sets KON_STATUS of the B2N_DOCUMENT row with the command's DocumentId to the command's
 * TargetStatus. It follows the same pattern as the FSS status update: a text command enlisted in
 * the shared B2SqlDbContext transaction, then a commit, then the unchanged command is returned.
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
    /// Фабрика статуса обмена с ФТС
    /// </summary>
    public class UpdateDocKonStatusCommandFactory : Csla.Server.ObjectFactory
    {
        public UpdateDocKonStatusCommand Execute(UpdateDocKonStatusCommand obj)
        {
            using (var db = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var command = db.Connection.CreateCommand())
                {
                    command.Transaction = db.Transaction;
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"update dbo.B2N_DOCUMENT 
                                        set KON_STATUS = @TARGET_STATUS
                                        where id = @id";
                    command.Parameters.Add("@id", SqlDbType.UniqueIdentifier).Value = obj.DocumentId;
                    // TargetStatus is sent as smallint. An unknown DocumentId updates no rows
                    // without an error, so the caller gets no sign that nothing changed.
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
