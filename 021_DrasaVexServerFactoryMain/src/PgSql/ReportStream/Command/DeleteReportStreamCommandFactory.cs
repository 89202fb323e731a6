/*
 * Deletes a report stream and all of its documents. It first reads every document whose
 * ReportStreamId matches, ordered by document type, form, instance number and correction number.
 * It then removes each one through DeleteDocumentCommand, and finally calls the DeleteReportStream
 * database procedure for the stream itself. The document query runs in its own context, which is
 * disposed before the transaction manager opens.
 */
#undef RUN_ON_SERVER
#define RUN_LOCAL 

using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.ReportStream.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using IsolationLevel = System.Data.IsolationLevel;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStream.Command
{
	/// <summary>
	/// Команда удаления потока отчетности
	/// </summary>
	public class DeleteReportStreamCommandFactory : ObjectFactory
    {
		/// <summary>
		/// Удаление потока отчетности
		/// </summary>
		/// <param name="obj">Команда удаления потока отчетности</param>
		/// <returns>Команда удаления потока отчетности</returns>
        [RunLocal]
        public DeleteReportStreamCommand Execute(DeleteReportStreamCommand obj)
        {
			var lstDocs = new System.Collections.Generic.List<B2NDocument>();

			using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				//производим сортировку документов в соостветствии c сортировкой категорий.
				lstDocs = context.DbContext.B2NDocument
				.Where(a => a.ReportStreamId == obj.ReportStreamId)
				.OrderBy(a => a.DocTypeId)
				.ThenBy(a=> a.DocFormId)
				.ThenBy(s => s.InstanceNumber)
				.ThenBy(s => s.CorrectionNumber)
				.ToList();
			}
            using (var transactionManager = TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
					foreach (var doc in lstDocs)
					{
						// Documents are deleted one at a time in the order read above, and each id
						// is passed in its string form.
						DeleteDocumentCommand.Execute(doc.Id.ToString());
					}

					using (var cmd = transactionManager.Connection.CreateCommand())
                    {
                        cmd.Transaction = transactionManager.Transaction;
                        cmd.CommandType = CommandType.Text;
                        // A timeout of zero lets the procedure call wait with no time limit.
                        cmd.CommandTimeout = 0;
                        // The stream row is removed only after all of its documents, with the
                        // stream id bound as a uuid parameter.
                        cmd.CommandText = "call DeleteReportStream(@p_ID);";
                        cmd.Parameters.Add("p_ID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = obj.ReportStreamId;
                        cmd.ExecuteNonQuery();
                    }
                    // Commit is reached only if every document deletion and the procedure call
                    // finish without throwing.
                    transactionManager.Commit();
            }

            return obj;
        }

	
	}

}
