/*
 * Loads and saves the PermDocTypeEdit children of one multi-block against the B2NPermDocType table
 * through the EF6 context that DbContextManager hands out under the name "B2PgDbContext". Fetch
 * reads every row whose PermMultiBlockId matches and turns each into an unchanged child. Update
 * handles the removed items first and the remaining items after, and routes each one by its
 * IsDeleted, IsNew and IsDirty flags to Delete, InsertObject or UpdateObject. Those helpers only
 * add, change or remove tracked entities and do not call SaveChanges themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.PermDocType.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Expressions = System.Linq.Expressions.Expression;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.PermDocType.Edit
{
    public class PermDocTypeEditListFactory : Csla.Server.ObjectFactory
    {
        [RunLocal]
        public PermDocTypeEditList Update(PermDocTypeEditList list)
        {
            // Events are held back while items change state, so bound views see one change rather
            // than one per MarkOld or MarkNew.
            list.RaiseListChangedEvents = false;
            foreach (var item in GetDeletedList(list)) UpdateItem(item);
            // Emptying the removed list after processing stops a later Update from deleting the
            // same rows again.
            GetDeletedList(list).Clear();
            foreach (var item in list) UpdateItem(item);
            list.RaiseListChangedEvents = true;

            return list;
        }

        private void UpdateItem(PermDocTypeEdit obj)
        {
            if (obj.IsDeleted)
            {
                // A deleted item that is still new never reached the table, so there is nothing to
                // remove.
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj)) Delete(obj.Id);
                    // After removal the object stands for a row that no longer exists, so marking
                    // it new makes a later save insert it rather than update it.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                // InsertObject returns the same instance it was given, so the reassignment keeps
                // obj unchanged.
                using (BypassPropertyChecks(obj)) obj = InsertObject(obj);
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj)) UpdateObject(obj);
                MarkOld(obj);
            }
        }

        private void UpdateObject(PermDocTypeEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // If no row has this Id, the object is marked old without any change to the table.
                var dtoPermDocType = ctx.DbContext.B2NPermDocType.FirstOrDefault(p => p.Id == obj.Id);
                if (dtoPermDocType != null)
                {
                    dtoPermDocType.Id = obj.Id;
                    dtoPermDocType.DocTypeId = obj.DocTypeId;
                    dtoPermDocType.PermMultiBlockId = obj.PermMultiBlockId;
                }
            }
        }

        private PermDocTypeEdit InsertObject(PermDocTypeEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                ctx.DbContext.B2NPermDocType.Add(new B2NPermDocType() {
                    Id = obj.Id,
                    DocTypeId = obj.DocTypeId,
                    PermMultiBlockId = obj.PermMultiBlockId
                });
            }

            return obj;
        }

        private void Delete(Guid id)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dtoPermDocType = ctx.DbContext.B2NPermDocType.FirstOrDefault(p => p.Id == id);
                if (dtoPermDocType != null)
                {
                    ctx.DbContext.B2NPermDocType.Remove(dtoPermDocType);
                }
            }
        }

        [RunLocal]
        public PermDocTypeEditList Fetch(Guid multiBlockId)
        {
            var list = new PermDocTypeEditList();
            list.RaiseListChangedEvents = false;

            List<B2NPermDocType> dtoList = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // ToList runs the query while the manager is still open, so the rows are in memory
                // before the context is released.
                dtoList = ctx.DbContext.B2NPermDocType.Where(d => d.PermMultiBlockId == multiBlockId).ToList();
            }

            foreach (var dtoPermDocType in dtoList)
            {
                var item = new PermDocTypeEdit();

                LoadProperty(item, PermDocTypeEdit.IdProperty, dtoPermDocType.Id);
                LoadProperty(item, PermDocTypeEdit.DocTypeIdProperty, dtoPermDocType.DocTypeId);
                LoadProperty(item, PermDocTypeEdit.PermMultiBlockIdProperty, dtoPermDocType.PermMultiBlockId);

                // MarkOld flags the loaded item as an unchanged existing row, so the next Update
                // skips it unless it is edited.
                MarkOld(item);
                MarkAsChild(item);
                list.Add(item);
            }

            list.RaiseListChangedEvents = true;
            // The list itself is marked old only after every item is added, so building it does
            // not count as an edit.
            MarkOld(list);
            return list;
        }
    }
}
