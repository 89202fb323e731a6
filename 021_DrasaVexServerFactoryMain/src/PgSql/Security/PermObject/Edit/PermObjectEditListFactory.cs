/*
 * Saves a list of PermObjectEdit children to the B2NPermObject table through the context that
 * DbContextManager provides as "B2PgDbContext". Update first deletes the removed items and clears
 * them, then inserts new items and updates edited ones. Each state change on an object is followed
 * by MarkNew or MarkOld so its flags match the table.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.PermObject.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Expressions = System.Linq.Expressions.Expression;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.PermObject.Edit
{
    public class PermObjectEditListFactory : Csla.Server.ObjectFactory
    {
        [RunLocal]
        public PermObjectEditList Update(PermObjectEditList list)
        {
            list.RaiseListChangedEvents = false;
            foreach (var item in GetDeletedList(list)) UpdateItem(item);
            // Emptying the removed list keeps a second Update from deleting these rows again.
            GetDeletedList(list).Clear();
            foreach (var item in list) UpdateItem(item);
            list.RaiseListChangedEvents = true;

            return list;
        }

        private void UpdateItem(PermObjectEdit obj)
        {
            if (obj.IsDeleted)
            {
                // A removed object that was never inserted has no row to delete.
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj)) Delete(obj.Id);
                    // Once its row is gone the object is marked new, so saving it again would
                    // insert it.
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

        private void UpdateObject(PermObjectEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // When no row has this Id, the ObjectId and PermBlockId changes are not applied
                // anywhere.
                var dtoPermObject = ctx.DbContext.B2NPermObject.FirstOrDefault(p => p.Id == obj.Id);
                if (dtoPermObject != null)
                {
                    dtoPermObject.ObjectId = obj.ObjectId;
                    dtoPermObject.PermBlockId = obj.PermBlockId;
                }
            }
        }

        private PermObjectEdit InsertObject(PermObjectEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The new row keeps the object's own Id, so later updates and deletes can find it
                // by that key.
                ctx.DbContext.B2NPermObject.Add(new B2NPermObject() {
                    Id = obj.Id,
                    ObjectId = obj.ObjectId,
                    PermBlockId = obj.PermBlockId
                });
            }

            return obj;
        }

        private void Delete(Guid id)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dtoPermObject = ctx.DbContext.B2NPermObject.FirstOrDefault(p => p.Id == id);
                if (dtoPermObject != null)
                {
                    ctx.DbContext.B2NPermObject.Remove(dtoPermObject);
                }
            }
        }
    }
}
