/*
 * Deletes every B2N_CRS_SHEET row of one document with a single SQL statement. The statement runs
 * inside a transaction taken from the shared B2PgDbContext transaction manager, which is then
 * committed.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Principal;
using Csla;
using Csla.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Rules;
using Csla.Data;
using Npgsql;
using System.Data.Common;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{


  /// <summary> Серверный метод класса ClearCrsDocCommandFactory. </summary>
  public class ClearCrsDocCommandFactory : Csla.Server.ObjectFactory
  {
    #region Методы


    [Csla.RunLocal]
    public DrasaVex.Domain.CrsDocument.Command.ClearCrsDocCommand Execute(DrasaVex.Domain.CrsDocument.Command.ClearCrsDocCommand cmd2)
    {
            using (var trMgr = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var cmdDb2 = trMgr.Connection.CreateCommand())
                {
                    cmdDb2.Transaction = trMgr.Transaction;
                    cmdDb2.CommandType = System.Data.CommandType.Text;
                    // A timeout of 0 lets Npgsql wait without a limit, so large deletes are not
                    // cut off.
                    cmdDb2.CommandTimeout = 0;
                    // doc_id is cast to text and compared with the string form of DocumentId, so
                    // both sides have to render in the same format for rows to match.
                    cmdDb2.CommandText = "delete from B2N_CRS_SHEET where doc_id::text = @docId";
                    cmdDb2.Parameters.AddWithValue("docId", Convert.ToString(cmd2.DocumentId));
                    cmdDb2.ExecuteNonQuery();
                }

                // The commit is what makes the delete take effect.
                trMgr.Commit();
            }
    return cmd2;
  }

    #endregion Методы
  }
}
