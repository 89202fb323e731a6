/*
 * Copies the command's Archived flag onto the taxpayer row with the command's Id, or else onto the
 * report stream row with that Id, then saves and returns the command.
 */
using Csla;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Others.Command;
using DrasaVex.Server.Solver;

namespace DrasaVex.Server.Factory.Main.SqlServer.Others.Command
{
	public class ArchivateCommandFactory : ObjectFactory
	{
		[RunLocal]
		public ArchivateCommand Execute(ArchivateCommand cmd)
		{
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				var qtp = ctx.DbContext.B2NTaxPayer.Where(kv => kv.Id == cmd.Id);
				// Exactly one match is required, so zero or duplicate taxpayer rows fall through
				// to the report stream lookup.
				if (qtp.Count() == 1)
				{
					var tp = qtp.FirstOrDefault();
					tp.Archived = cmd.Archived;
				}
				else
				{
					var qrs = ctx.DbContext.B2NReportStream.Where(kv => kv.Id == cmd.Id);
					if (qrs.Count() == 1)
					{
						var rs = qrs.FirstOrDefault();
						rs.Archived = cmd.Archived;
					}
				}
				ctx.DbContext.SaveChanges();
			}
			return cmd;
		}
	}
}
