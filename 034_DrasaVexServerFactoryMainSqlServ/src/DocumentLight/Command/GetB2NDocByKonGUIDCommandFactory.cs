/*
 * Finds the B2N_DOCUMENT row whose KonDC_GUID equals the command's Kon_GUID and writes that row's
 * ID into the command's DocumentId, or Guid.Empty when no row matches. The query is plain SQL run
 * on the connection and transaction of the shared TransactionManager named B2SqlDbContext, and the
 * ID comes back through an output parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using NLog;
using DrasaVex.Core;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command
{
    /// <summary>
    /// Фабрика создания команды получения документа по GUID сообщения КОН ФТС
    /// </summary>
    public class GetB2NDocByKonGUIDCommandFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Метод для вызова команды
        /// </summary>
        public GetB2NDocByKonGUIDCommand Execute(GetB2NDocByKonGUIDCommand obj)
        {
            using (var db = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // Команда поиска документа.
                using (var command = db.Connection.CreateCommand())
                {
                    // SqlClient will not run a command on a connection with an open local
                    // transaction unless the command is enlisted in that transaction.
                    command.Transaction = db.Transaction;
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"select @result=dbo.B2N_DOCUMENT.ID FROM dbo.B2N_DOCUMENT
                                        where KonDC_GUID = @KON_GUID";
                    command.Parameters.Add("@KON_GUID", SqlDbType.VarChar).Value = obj.Kon_GUID;
                    command.Parameters.Add("@result", SqlDbType.UniqueIdentifier).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    // When no row matches, the output parameter stays SQL NULL and its SqlValue
                    // prints as Null, so the ID is set to Guid.Empty instead of casting a DBNull.
                    if((command.Parameters["@result"].SqlValue.ToString())=="Null")
                    {
                        obj.DocumentId = Guid.Empty;
                    }
                    else obj.DocumentId = (Guid) command.Parameters["@result"].Value;
                }
                // Фиксируем изменения.
                db.Commit();
            }
            return obj;
        }
    }

}
