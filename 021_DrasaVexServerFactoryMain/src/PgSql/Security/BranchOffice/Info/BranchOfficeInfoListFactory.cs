/*
 * Fills read-only BranchOfficeInfoList collections from the branch-office table, loading Parent
 * and Child so that each row can be turned into an item through the data portal. One fetch lists
 * every branch office and flags those already used by the role elsewhere; the other lists only the
 * requested ids. Both follow the same sequence: unlock the list and silence change events, add the
 * items, then re-lock and mark the list old.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.Security.BranchOffice.Criteria;
using DrasaVex.Domain.Security.BranchOffice.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla;
using Csla.Data.EF6;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.BranchOffice.Info
{
    public class BranchOfficeInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public BranchOfficeInfoList Fetch(SelectForCheckBoxCriteria criteria)
        {
            var result = new BranchOfficeInfoList();
            // The list must be writable for Add to work; it is locked again once filling is done.
            SetIsReadOnly(result, false);
            // Turning events off keeps each Add from raising ListChanged while the list is filled
            // in bulk.
            result.RaiseListChangedEvents = false;

            List<B2NBranchOffice> dtos = null;
            List<Guid> selectedGUIDs = null;

            using (var cm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                dtos = cm.DbContext.B2NBranchOffice
                    .Include(b => b.Parent)
                    .Include(b => b.Child)
                    .ToList();

                // Collects object ids from permission objects in this role's blocks of type 4,
                // excluding the block in criteria.PermBlockId. The flag then shows use in the
                // role's other blocks only.
                int val = 4;
                selectedGUIDs = cm.DbContext.B2NPermObject
                    .Include(o => o.B2NPermBlock)
                    .Where(o =>
                           o.B2NPermBlock.RoleId == criteria.RoleId &&
                           o.B2NPermBlock.BlockType == val &&
                           o.PermBlockId != criteria.PermBlockId)
                    .Select(o => o.ObjectId.Value)
                    .ToList();
            }

            foreach (var dto in dtos)
            {
                // Each row becomes an item through the data portal, which is handed the already
                // loaded row.
                var info = DataPortal.Fetch<BranchOfficeInfo>(dto);

                // Contains is a linear search of the id list, and duplicate ids in it do no harm.
                LoadProperty(info, BranchOfficeInfo.IsUseInRoleProperty, selectedGUIDs.Contains(info.Id));

                result.Add(info);
            }
            result.RaiseListChangedEvents = true;
            SetIsReadOnly(result, true);

            // Marks the list as existing data rather than a new object.
            MarkOld(result);

            return result;
        }

        [RunLocal]
        public BranchOfficeInfoList Fetch(ByPermBlockCriteria criteria)
        {
            var result = new BranchOfficeInfoList();
            SetIsReadOnly(result, false);
            result.RaiseListChangedEvents = false;

            List<B2NBranchOffice> dtos = null;

            using (var cm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Only branch offices whose Id is in criteria.BranchOfficeIds are kept, so an
                // empty id list yields an empty result.
                dtos = cm.DbContext.B2NBranchOffice
                    .Include(b => b.Parent)
                    .Include(b => b.Child)
                    .Where(b => criteria.BranchOfficeIds.Contains(b.Id))
                    .ToList();
            }

            foreach (var dto in dtos)
            {
                var info = DataPortal.Fetch<BranchOfficeInfo>(dto);
                result.Add(info);
            }
            result.RaiseListChangedEvents = true;
            SetIsReadOnly(result, true);

            MarkOld(result);

            return result;
        }

    }
}
