/*
 * Finds the document that comes before a given one. It first picks a starting document: the one
 * whose id is in ReportId, or, when ReportId is blank, the one with the highest InstanceNumber
 * among documents matching the command's stream, period and doc type. Next it calls
 * SearchReportPeriodCommand with the starting document's period. In the period that call returns,
 * it looks for the same stream and doc type with the largest InstanceNumber below the starting
 * one. That document's id, or null, goes into cmd.Result.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.ReportPeriod.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command {
	#region  Описание

	/// <summary>
	/// Ищет предыдущий экземпляр документа в предыдущем отчетном периоде
	/// </summary>
	#endregion
	public class SearchInstanceDocumentCommandFactory : ObjectFactory {
		#region  Основные методы

		[EditorBrowsable(EditorBrowsableState.Never)]
		[RunLocal]
		public SearchInstanceDocumentCommand Execute(SearchInstanceDocumentCommand cmd) {
			PgSqlServer.B2NDocument doc = null;

			using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext")) {
				if (!string.IsNullOrWhiteSpace(cmd.ReportId)) {
					// The Guid constructor throws if ReportId is not valid Guid text.
					var gId = new Guid(cmd.ReportId);
					doc = ctx.DbContext.B2NDocument.FirstOrDefault(s => s.Id == gId);
				} else {
					// The query only runs when ReportId is null, empty or whitespace.
					var lq = ctx.DbContext.B2NDocument.Where(d => d.ReportStreamId == cmd.ReportStreamId && d.ReportPeriodId == cmd.ReportPeriodId && d.DocTypeId == cmd.DocTypeId);

					if (lq.Any())
						doc = lq.OrderByDescending(o => o.InstanceNumber).FirstOrDefault();
				}
			}

			// Without a starting document, cmd.Result keeps whatever value the caller set.
			if (doc == null) return cmd;

			//Предыдущий период
			var period = SearchReportPeriodCommand.Execute((Guid)doc.ReportPeriodId);

			#region Получение предыдущего документа

			B2NDocument prevDoc = null;

            using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext")) {
                var lq = ctx.DbContext.B2NDocument.Where(d => d.ReportStreamId == doc.ReportStreamId && d.ReportPeriodId == period && d.DocTypeId == doc.DocTypeId);

                if (lq.Any()) {
                    // The starting InstanceNumber is compared against documents of the other
                    // period. For example, with starting instance 3 and candidates 1, 2 and 4,
                    // this keeps 1 and 2, so the document with instance 2 is picked.
                    var max = lq.Where(w => w.InstanceNumber < doc.InstanceNumber);

                    if (max.Any())
						prevDoc = lq.FirstOrDefault(d => d.InstanceNumber == max.Max(m => m.InstanceNumber));
				}
			}

			#endregion

			// The id is returned as a string, not a Guid.
			cmd.Result = prevDoc == null ? null : prevDoc.Id.ToString();

			return cmd;
		}

		#endregion
	}
}
