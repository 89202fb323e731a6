/*
 * Stores the command's Kon_GUID in KonDC_GUID of the B2N_DOCUMENT row with the command's
 * DocumentId. GetB2NDocByKonGUIDCommandFactory searches this column to map a KON GUID back to a
 * document ID. The update runs in the shared B2SqlDbContext transaction and is committed before
 * the command is returned.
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
    public class UpdateDocKonGUIDCommandFactory : Csla.Server.ObjectFactory
    {
        public UpdateDocKonGUIDCommand Execute(UpdateDocKonGUIDCommand obj)
        {
            using (var db = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var command = db.Connection.CreateCommand())
                {
                    command.Transaction = db.Transaction;
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"update dbo.B2N_DOCUMENT 
                                        set KonDC_GUID = @KON_GUID
                                        where id = @id";
                    command.Parameters.Add("@id", SqlDbType.UniqueIdentifier).Value = obj.DocumentId;
                    // Sent as varchar, the same type the lookup factory uses for its parameter on
                    // this column.
                    command.Parameters.Add("@KON_GUID", SqlDbType.VarChar).Value = obj.Kon_GUID;
                    command.ExecuteNonQuery();

                }
                // Фиксируем изменения.
                db.Commit();
            }
            return obj;
        }
    }
}
