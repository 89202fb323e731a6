/*
 * Sets the command's Result to true when any sheet of the given document holds a non-empty cell
 * whose key does not start with a service-cell prefix, and false otherwise.
 */
using DrasaVex.Domain.Document.Command;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.CrsDocument.List;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
	public class IsEmptyCrsPartCommandFactory : Csla.Server.ObjectFactory
	{
		public IsEmptyCrsPartCommand Execute(IsEmptyCrsPartCommand cmd)
		{
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// Only the first six characters of CellKey are matched against
				// CrsList.ServiceCell.
				cmd.Result = ctx.DbContext.B2NCrsSheet
					.Where(sm => sm.DocId == cmd.DocumentId)
					.Include(d => d.B2NCrsSheetCell)
					.Any(sm => sm.B2NCrsSheetCell.Any(c => !string.IsNullOrEmpty(c.CellValue) && !CrsList.ServiceCell.Contains(c.CellKey.Substring(0, 6))));
			}

			return cmd;
		}
	}
}
