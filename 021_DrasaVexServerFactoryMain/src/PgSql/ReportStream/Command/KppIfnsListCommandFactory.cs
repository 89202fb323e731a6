/*
 * Collects the distinct pairs of KPP and receiver code found in one taxpayer's report streams of
 * one stream type, and stores them in the command's List. A stream matches when its taxpayer id
 * equals TaxPayerId and its stream type code equals the integer value of StreamType.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Command;
using DrasaVex.Domain.ReportStream;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStream.Command
{
    public class KppIfnsListCommandFactory : ObjectFactory
    {
        public KppIfnsListCommand Execute(KppIfnsListCommand cmd)
        {
            List<ReportStreamForlList> list = new List<ReportStreamForlList>();

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                IQueryable<B2NReportStream> d = ctx.DbContext.B2NReportStream.Include(i => i.B2NTaxPayer)
                    .Include(i => i.B2NReportStreamType).Include(i => i.Receiver).Where(rs => rs.B2NTaxPayer.Id == cmd.TaxPayerId && rs.B2NReportStreamType.Code == (int)cmd.StreamType);

                // Distinct applies to the projected pair, so two streams with the same KPP and
                // receiver code give a single entry.
                var result = (from s in d
                    select new ReportStreamForlList()
                    {
                        DeleveredKpp = s.Kpp,
                        StateOfficeCode = s.Receiver.Code
                    }).Distinct().ToList();

                cmd.List = result;
            }
            return cmd;
        }
    }
}
