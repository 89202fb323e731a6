/*
 * Fetches all taxpayers ordered by the subject's Inn and converts each with
 * TaxPayerInfoFactory.LoadInfo. The resulting list is unlocked and its change events are muted
 * while rows are added, then both are restored.
 */
using System.Linq;
using Csla.Data.EF6;
using NLog;
using System.Data.Entity;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.TaxPayer.Info
{
    public class TaxPayerInfoListFactory: Csla.Server.ObjectFactory
    {
        [Csla.RunLocalAttribute]
        public TaxPayerInfoList Fetch()
        {
            TaxPayerInfoList listInfo = new TaxPayerInfoList();
            this.SetIsReadOnly(listInfo, false);
            // Muting ListChanged while adding rows keeps bound listeners from reacting to every
            // single add.
            listInfo.RaiseListChangedEvents = false;

           
            using (var B2PgDbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Same includes as the single fetch, since LoadInfo reads the same navigation
                // collections.
                var dtolist = B2PgDbContextManager.DbContext.B2NTaxPayer.Include(tp => tp.B2NSubject.B2NLegalPerson).Include(tp => tp.B2NSubject.B2NPrivatePerson).Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId).OrderBy(tp=>tp.B2NSubject.Inn).ToList();

                // Reusing LoadInfo makes each list row match what a single-item fetch would
                // return.
                var FactoryT = new TaxPayerInfoFactory();

                foreach (var dto in dtolist)
                {
                    listInfo.Add(FactoryT.LoadInfo(dto));
                }
            }
            
            listInfo.RaiseListChangedEvents = true;
            this.SetIsReadOnly(listInfo, true);
            return listInfo;
        }
    }
}
