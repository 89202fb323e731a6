/*
 * Returns the count and ids of the slot documents for the command's period and stream, leaving out
 * those disallowed for branch or head taxpayers, as judged by the first row's taxpayer.
 */
using Csla;
using System;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Others.Command;
using DrasaVex.Server.Solver;

namespace DrasaVex.Server.Factory.Main.SqlServer.Others.Command
{
	public class GetCountDocCommandFactory : ObjectFactory
	{
		[RunLocal]
		public GetCountDocCommand Execute(GetCountDocCommand cmd)
		{
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				var ss = ctx.DbContext.B2NVNavSlotDoc.Where(kv => kv.ReportPeriodId == cmd.PeriodId && kv.ReportStreamId == cmd.StreamId).ToList();
				if (ss.Any())
				{
					var isBch = Domain.BranchOffice.Command.IsBranchCommand.Execute(ss[0].TaxPayerId);

					// Iterates a copy because RemoveAll changes ss. A document is dropped only
					// when its flag for the taxpayer's kind is false, and a null flag counts as
					// allowed.
					foreach (var oneDoc in ss.ToList().Where(oneDoc => (isBch && oneDoc.AllowedBranch != null && !((bool) oneDoc.AllowedBranch)) || (!isBch && oneDoc.AllowedHead != null && !((bool) oneDoc.AllowedHead))))
					{
						ss.RemoveAll(r=>r.DocId == oneDoc.DocId);
					}
				}
				cmd.Count = ss.Count();
				cmd.ListDocs = ss.Select(s => s.DocId).ToList();
			}
			return cmd;
		}
	}
}
