/*
 * Returns the distinct pairs of KPP and receiver office code found on one taxpayer's report
 * streams of one stream type.
 */
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.ReportStream;
using DrasaVex.Domain.ReportStream.Command;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Command
{
    public class KppIfnsListCommandFactory : ObjectFactory
    {
        public KppIfnsListCommand Execute(KppIfnsListCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var bres = ctx.DbContext.B2NReportStream
                    .Include(i => i.B2NTaxPayer)
                    .Include(i => i.B2NReportStreamType)
                    .Include(i => i.B2NStateAgencyOffice_ReceiverId)

                .Where(rs =>
                        (rs.B2NTaxPayer.Id == cmd.TaxPayerId) &&
                        (rs.B2NReportStreamType.Code == (int)cmd.StreamType));

                // Distinct merges duplicate pairs: three matching streams, two of which share the
                // same KPP and receiver office code, yield two entries; no matching stream gives
                // an empty list.
                var res = bres.Select(s => new ReportStreamForlList { DeleveredKpp = s.Kpp, StateOfficeCode = s.B2NStateAgencyOffice_ReceiverId.Code }).Distinct().ToList();

                cmd.List = res;
            }

            return cmd;
        }
    }
}
