/*
 * Given a document id in ReportId, finds the document this correction builds on. That is the one
 * with the same stream, period, form and instance whose CorrectionNumber is one lower, or
 * CorrectionNumber 0 when IsMainDoc is true. The found id, as a string, or null goes into
 * cmd.Result.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command {
	#region  Описание

	/// <summary>
	/// Ищет предыдущую корректировку документа (или основной документ)
	/// </summary>
	#endregion
	public class SearchUtochDocumentCommandFactory : ObjectFactory {
		#region  Основные методы

		[EditorBrowsable(EditorBrowsableState.Never)]
		[RunLocal]
		public SearchUtochDocumentCommand Execute(SearchUtochDocumentCommand cmd) {
			PgSqlServer.B2NDocument doc = null;

			using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext")) {
				// ReportId is parsed without a blank check, so null or non-Guid text throws.
				var gId = new Guid(cmd.ReportId);
				doc = ctx.DbContext.B2NDocument.FirstOrDefault(s => s.Id == gId);
			}

			// An uncorrected document (CorrectionNumber 0) has nothing before it, so the second
			// query is skipped.
			if (doc == null || doc.CorrectionNumber == 0) {
				cmd.Result = null;
				return cmd;
			}

			B2NDocument prevDoc = null;
			using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext")) {
				// For a document with CorrectionNumber 3, this matches CorrectionNumber 2 when
				// IsMainDoc is false, and CorrectionNumber 0 when it is true.
				prevDoc = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.ReportStreamId == doc.ReportStreamId && d.ReportPeriodId == doc.ReportPeriodId
									&& d.DocFormId == doc.DocFormId && d.InstanceNumber == doc.InstanceNumber
									&& ((d.CorrectionNumber == doc.CorrectionNumber - 1 && cmd.IsMainDoc == false) || (d.CorrectionNumber == 0 && cmd.IsMainDoc == true)));
			}

			cmd.Result = prevDoc == null ? null : prevDoc.Id.ToString();

			return cmd;
		}

		#endregion
	}
}
