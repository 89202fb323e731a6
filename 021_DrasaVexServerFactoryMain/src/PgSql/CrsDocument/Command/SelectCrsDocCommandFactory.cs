/*
 * Reads the sheet rows of one document, ordered by Id, into a new CrsSheetList on the command.
 * SheetId, when set, narrows the result to that one sheet. OnlyCahged, when set, keeps only rows
 * whose ModeWork is 2 or 3.
 */
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
	public class SelectCrsDocCommandFactory : Csla.Server.ObjectFactory
	{
		public SelectCrsDocCommand Execute(SelectCrsDocCommand cmd)
		{
			var allsheet = new CrsSheetList();
			using (var ctxMgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var model = ctxMgr.DbContext.B2NCrsSheet
					  .Where(f => f.DocId == cmd.DocumentId &&
								  (!cmd.SheetId.HasValue || f.Id == cmd.SheetId.Value) &&
								  (!cmd.OnlyCahged || f.ModeWork == 2 || f.ModeWork == 3))
					  .OrderBy(o => o.Id);

				foreach (var oneRow in model)
				{
					var m = new CrsSheet
					{
						Id = oneRow.Id,
						Caption = oneRow.Caption,
						CorrRefId = oneRow.CorrDocRefId,
						DocId = oneRow.DocId.Value,
						DocRefId = oneRow.DocRefId,
						FormVersion = oneRow.FormVersion
					};
					// ModeWork and Excluded are copied only when present. NumSheet, like DocId,
					// uses .Value and throws InvalidOperationException on a row where it is null.
					if (oneRow.ModeWork.HasValue) m.ModeWork = oneRow.ModeWork.Value;
					m.NumSheet = oneRow.NumSheet.Value;
					m.PayerNo = oneRow.PayerNo;
					if (oneRow.Excluded.HasValue) m.Excluded = oneRow.Excluded.Value;
					allsheet.Sheets.Add(m);
				}
			}
			cmd.ListSheet = allsheet;
			return cmd;
		}
	}
}
