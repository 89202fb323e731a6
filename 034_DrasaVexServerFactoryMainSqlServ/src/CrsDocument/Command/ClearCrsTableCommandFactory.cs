/*
 * Clears a CRS document's table data by running the ClearCrsTable stored procedure inside a
 * transaction. It passes the document id and the IsClear and IsAdd flags as typed parameters and
 * returns the command unchanged.
 */
using System.Data.SqlClient;
using Csla.Data;
using DrasaVex.CoreLib;
using DrasaVex.Domain.CrsDocument.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class ClearCrsTableCommandFactory : Csla.Server.ObjectFactory
    {

        /// <summary>
        /// Очищает таблицу документа хранимой процедурой.
        /// </summary>
        /// <param name="cmd2">Команда с параметрами очистки.</param>
		[Csla.RunLocal()]
        public ClearCrsTableCommand Execute(ClearCrsTableCommand cmd2)
        {
			using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
			{
                using (SqlCommand cmd = ctx.Connection.CreateCommand())
                {
                    cmd.Transaction = ctx.Transaction;
                    // A timeout of zero lets the procedure run without a time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "ClearCrsTable";

                    cmd.Parameters.Add("@docId", System.Data.SqlDbType.UniqueIdentifier).Value = cmd2.DocumentId;
                    cmd.Parameters.Add("@isClearTable", System.Data.SqlDbType.Bit).Value = cmd2.IsClear;
                    cmd.Parameters.Add("@isAddData", System.Data.SqlDbType.Bit).Value = cmd2.IsAdd;
                    cmd.ExecuteNonQuery();
                }
				// The procedure's changes are committed only here; if ExecuteNonQuery throws,
				// Commit is never reached.
				ctx.Commit();
			}
			// вернуть обновленные объекты бизнеса.
			return cmd2;

        }


    }
}
