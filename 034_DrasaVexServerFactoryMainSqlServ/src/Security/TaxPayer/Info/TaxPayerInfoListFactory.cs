/*
 * Builds the read-only taxpayer list for a role's permission editor. It loads taxpayers whose
 * subject has no B2NBranchOffice_ChildId entries, maps each one through the single-item fetch, and
 * flags those the role already grants through its other TaxPayer_D1 blocks.
 */
using DrasaVex.Domain.Security.TaxPayer.Criteria;
using DrasaVex.Domain.Security.TaxPayer.Info;
using DrasaVex.Domain.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Csla.Server;
using System.Data.SqlClient;
using System.Data;
using Csla.Data;
using DrasaVex.CoreLib.Extentions;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.TaxPayer.Info
{
    public class TaxPayerInfoListFactory : Csla.Server.ObjectFactory
    {
        public DrasaVex.Domain.Security.TaxPayer.Info.TaxPayerInfoList Fetch(DrasaVex.Domain.Security.TaxPayer.Criteria.FetchListCriteria criteria)
        {
            TaxPayerInfoList list = new TaxPayerInfoList();
            // The list must be writable to accept Add calls, and its change events stay muted
            // during the bulk load; both settings are restored before the list is returned.
            SetIsReadOnly(list, false);
            list.RaiseListChangedEvents = false;

            List<B2NTaxPayer> items = null;
            List<System.Guid> grantedItems = null;

            using (Csla.Data.EF6.DbContextManager<B2SqlDbContext> db = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                items = db.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NBranchOffice_ChildId).Where(t => t.B2NSubject.B2NBranchOffice_ChildId.Count == 0).ToList();
                int val = (int)PermBlockTypeEnum.TaxPayer_D1;

                // Excluding criteria.PermBlockId leaves out the block being edited, so only grants
                // from the role's other blocks count.
                var q = db.DbContext.B2NPermObject.Include(o => o.B2NPermBlock).Where(o => o.B2NPermBlock.RoleId == criteria.RoleId && o.B2NPermBlock.BlockType.Value == val && o.PermBlockId != criteria.PermBlockId).Select(o => o.ObjectId.Value);
                grantedItems = q.ToList();
            }

            // Mapping runs after the context closes; it reads only B2NSubject, which Include has
            // already loaded.
            foreach (var item in items)
            {
                var info = Csla.DataPortal.Fetch<DrasaVex.Domain.Security.TaxPayer.Info.TaxPayerInfo>(item);
                LoadProperty<bool>(info, TaxPayerInfo.IsUseInRoleProperty, grantedItems.Contains(info.Id));

                list.Add(info);
            }
            list.RaiseListChangedEvents = true;
            SetIsReadOnly(list, true);
            // MarkOld leaves the fetched list neither new nor dirty.
            MarkOld(list);
            return list;
        }
    }
}
