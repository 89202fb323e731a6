/*
 * Loads report streams with their taxpayer and receiver data into a SelectingStreamsInfoList
 * ordered by receiver code. A single projection flattens the primary and secondary receiver, the
 * taxpayer identifiers and a display name. Each row then becomes one SelectingStreamsInfo built
 * through its constructor.
 */
using System;
using System.Linq;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.ReportForms.Criteria;
using Csla.Data.EF6;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
    public class SelectingStreamsInfoListFactory : ObjectFactory
    {
        public SelectingStreamsInfoList Fetch(SelectFromVReportSlotCriteria criteria)
        {
            var res = new SelectingStreamsInfoList();
            base.SetIsReadOnly(res, false);
            using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var items = context.DbContext.B2NReportStream
                    .Include(s => s.B2NTaxPayer.B2NSubject)
                    .Include(s => s.Receiver.B2NSubject.B2NStateAgency)
                    .Select(s => new
                    {
                        Id = s.Id,
                        Name = s.Name,
                        ReportStreamTypeId = s.ReportStreamTypeId,
                        AgencyId = s.Receiver.B2NStateAgency.Id,
                        Type = s.Receiver.B2NStateAgency.Type,
                        Code = s.Receiver.Code,
                        Type2 = s.Receiver2 != null ? s.Receiver2.B2NStateAgency.Type : -1,
                        Code2 = s.Receiver2 != null ? s.Receiver2.Code : string.Empty,
                        Inn = s.B2NTaxPayer.B2NSubject.Inn,
                        Kpp = s.B2NTaxPayer.B2NSubject.Kpp,
                        taxPayerId = s.B2NTaxPayer.Id,
                        tp_name = !string.IsNullOrEmpty(s.B2NTaxPayer.B2NSubject.ShortName.Trim()) 
                        ? s.B2NTaxPayer.B2NSubject.ShortName.Trim()
                        : s.B2NTaxPayer.B2NSubject.FullName.Trim()
                    }).OrderBy(o => o.Code);

                // ToList executes the query while the context is still open.
                var r = items.ToList();

                if (r.Any())
                {
                    foreach (var el in r)
                    {
                        res.Add(new SelectingStreamsInfo(el.Id, el.ReportStreamTypeId, el.AgencyId,
                        el.taxPayerId,
                        el.Type, el.Code,
                        el.Type2, el.Code2, el.Name,
                        el.Inn, el.Kpp, el.tp_name));
                    }
                }
            }
            // With no streams in the table, the list comes back empty.
            return res;
        }
    }
}
