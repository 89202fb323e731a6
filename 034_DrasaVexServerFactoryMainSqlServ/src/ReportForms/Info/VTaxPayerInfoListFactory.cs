/*
 * Lists the senders of report streams for display. Each row holds the sender id, a display name,
 * INN and KPP taken from the tax payer's subject, ordered by name. The query, trimming and
 * Distinct run in the database, and the rows are then copied into info objects.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Solver;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class VTaxPayerInfoListFactory : ObjectFactory
    {
        public VTaxPayerInfoList Fetch(SelectFromVReportSlotCriteria criteria)
        {
            VTaxPayerInfoList list = new VTaxPayerInfoList();
            SetIsReadOnly(list, false);
            using (DbContextManager<B2SqlDbContext> dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                B2SqlDbContext ctx = dbContextManager.DbContext;
                var data =
                    (from s in ctx.B2NReportStream
                                    .Include(s => s.B2NTaxPayer.B2NSubject)
                     select new
                     {
                         senderId = s.SenderId,
                         name = (!(string.IsNullOrEmpty(s.B2NTaxPayer.B2NSubject.ShortName.Trim())) ? 
                                                    s.B2NTaxPayer.B2NSubject.ShortName.Trim() : s.B2NTaxPayer.B2NSubject.FullName.Trim()),
                         Inn = s.B2NTaxPayer.B2NSubject.Inn,
                         Kpp = s.B2NTaxPayer.B2NSubject.Kpp
                     }).Distinct().OrderBy(ob => ob.name).ToList();

                if (data.Any())
                {
                    foreach (var newTaxPayerInfo in data)
                    {
                        list.Add(new VTaxPayerInfo(newTaxPayerInfo.senderId,
                                                   newTaxPayerInfo.name,
                                                   newTaxPayerInfo.Inn,
                                                   newTaxPayerInfo.Kpp));                        
                    }
                }
            }
            return list;
        }
        private class TaxPayerInfoTuple
        {
            public Guid? DocTaxPayerId { get; set; }
            public string DocTaxPayerShortName { get; set; }
            public string DocTaxPayerInn { get; set; }
            public string DocTaxPayerKpp { get; set; }
        }
    }
}
