/*
 * Saves a list of PermMultiBlockEdit children to the B2NPermMultiBlock table and cascades each
 * save into the block's PermDocTypes list. Update processes the removed items first and then the
 * remaining ones, and routes each by its state flags. Inserts and updates copy the block's fields
 * and then save its document-type list. Delete loads the block with its related B2NPermDocType
 * rows before removing it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermMultiBlock.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Expressions = System.Linq.Expressions.Expression;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.PermMultiBlock.Edit
{
    public class PermMultiBlockEditListFactory : Csla.Server.ObjectFactory
    {
        [RunLocal]
        public PermMultiBlockEditList Update(PermMultiBlockEditList list)
        {
            list.RaiseListChangedEvents = false;
            foreach (var item in GetDeletedList(list)) UpdateItem(item);
            // Clearing prevents removed blocks from being deleted again on the next save.
            GetDeletedList(list).Clear();
            foreach (var item in list) UpdateItem(item);
            list.RaiseListChangedEvents = true;

            return list;
        }

        private void UpdateItem(PermMultiBlockEdit obj)
        {
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj)) Delete(obj.Id);
                    // The deleted block no longer has a row, so marking it new makes any later
                    // save insert it.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj)) obj = InsertObject(obj);
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj)) UpdateObject(obj);
                MarkOld(obj);
            }
        }

        private void UpdateObject(PermMultiBlockEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dtoMultiB = ctx.DbContext.B2NPermMultiBlock.FirstOrDefault(p => p.Id == obj.Id);
                if (dtoMultiB != null)
                {
                    // The enum values are stored as integers, matching the int columns of the row.
                    dtoMultiB.AreaType = (int)obj.AreaType;
                    dtoMultiB.PermBlockId = obj.PermBlockId;
                    dtoMultiB.ItemType = (int)obj.ItemType;
                    dtoMultiB.M = obj.M;
                    dtoMultiB.V = obj.V;
                    dtoMultiB.OrderNum = obj.OrderNum;
                }
                // The child list is saved even when no row matched the Id. Save returns the saved
                // list, and it replaces the old one on the block.
                LoadProperty(obj, PermMultiBlockEdit.PermDocTypesProperty, obj.PermDocTypes.Save());
            }
        }

        private PermMultiBlockEdit InsertObject(PermMultiBlockEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                ctx.DbContext.B2NPermMultiBlock.Add(new B2NPermMultiBlock() {
                    Id = obj.Id,
                    ItemType = (int)obj.ItemType,
                    AreaType = (int)obj.AreaType,
                    OrderNum = obj.OrderNum,
                    PermBlockId = obj.PermBlockId,
                    M = obj.M,
                    V = obj.V
                });
                // The document-type list is saved after the block row is added to the context, and
                // the saved list is loaded back onto the block.
                LoadProperty(obj, PermMultiBlockEdit.PermDocTypesProperty, obj.PermDocTypes.Save());
            }

            return obj;
        }

        private void Delete(Guid id)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Include loads the block's B2NPermDocType rows into the context together with the
                // block itself.
                var dtoMultiB = ctx.DbContext.B2NPermMultiBlock.Include(p => p.B2NPermDocType).FirstOrDefault(p => p.Id == id);
                if (dtoMultiB != null)
                {
                    ctx.DbContext.B2NPermMultiBlock.Remove(dtoMultiB);
                }
            }
        }
    }
}
