/*
 * Counts and lists the documents of one report period and stream. The matching B2NVNavSlotDoc rows
 * are loaded, and IsBranchCommand is asked once about the first row's taxpayer. Rows barred for
 * that result are removed, and Count and ListDocs are then set on the returned command.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.Others.Command
{
    using System;
    using Csla;
    using Csla.Server;
    using DrasaVex.Domain.BranchOffice.Command;
    using DrasaVex.Domain.Others.Command;
    using System.Linq;
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using Csla.Data.EF6;

    public class GetCountDocCommandFactory : ObjectFactory
    {
        [RunLocal]
		public GetCountDocCommand Execute(GetCountDocCommand cmd)
		{
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var query = ctx.DbContext.B2NVNavSlotDoc.Where(kv => kv.ReportPeriodId  == cmd.PeriodId 
                                                               && kv.ReportStreamId == cmd.StreamId)
                                                               .ToList();
                if (query.Any())
                {
                    // The first row's TaxPayerId decides for every row, and the Guid cast throws
                    // if it is null.
                    var head = (IsBranchCommand.Execute((Guid)query[0].TaxPayerId));
                    foreach (var oneDoc in query.ToList())
                    {
                        // A null flag keeps the row; only an explicit false removes it.
                        if ((head && oneDoc.AllowedBranch != null && oneDoc.AllowedBranch == false) 
                             || (!head && oneDoc.AllowedHead != null && oneDoc.AllowedHead == false))
                        {
                            query.RemoveAll(r => r.DocId == oneDoc.DocId);
                        }
                    }
                }
                cmd.Count = query.Count();
                cmd.ListDocs = query.Select(s => (Guid)s.DocId).ToList();
            }
            
			return cmd;
		}
	}
}
