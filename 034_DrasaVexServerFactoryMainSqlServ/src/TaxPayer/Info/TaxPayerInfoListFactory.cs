/*
 * Loads every taxpayer, ordered by subject INN, in one query with the same includes as the
 * single-item factory. Each row is mapped through TaxPayerInfoFactory.LoadInfo into a list that is
 * read-only when returned.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.TaxPayer.Info;
using Csla;
using Csla.Data.EF6;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Info
{
    public class TaxPayerInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public TaxPayerInfoList Fetch()
        {
            var tplist = new DrasaVex.Domain.TaxPayer.Info.TaxPayerInfoList();
            tplist.SetIsReadOnly(false);
            // Change notifications are off during the bulk add and are switched back on before the
            // list is locked.
            tplist.RaiseListChangedEvents = false;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                List<B2NTaxPayer> taxpayers = ctx.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NLegalPerson)
                    .Include(tp => tp.B2NSubject.B2NPrivatePerson)
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .OrderBy(tp => tp.B2NSubject.Inn)
                    .ToList();

                // LoadInfo may issue further data-portal fetches per row for addresses and main
                // offices, all while this context is open.
                var factory = new TaxPayerInfoFactory();
                foreach (var taxpayer in taxpayers)
                {
                    tplist.Add(factory.LoadInfo(taxpayer));
                }
            }
            tplist.RaiseListChangedEvents = true;
            tplist.SetIsReadOnly(true);
            return tplist;
        }
    }
}
