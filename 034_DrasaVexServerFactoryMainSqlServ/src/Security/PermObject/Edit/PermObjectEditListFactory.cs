/*
 * Saves a PermObjectEditList against the B2NPermObject set of the B2SqlDbContext. It first walks
 * the removed items, then the live ones, and turns each into a delete, insert or update. Each
 * helper gets its context from CSLA's reference-counted DbContextManager under the name
 * "B2SqlDbContext". A caller already holding that manager therefore shares the same context and
 * its tracked changes. None of the helpers calls SaveChanges; they only stage changes in the
 * tracked context.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Csla.Server;
using Csla;
using Csla.Core;
using DrasaVex.Domain.Security.PermObject.Edit;
using Csla.Data;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.PermObject.Edit
{
	public class PermObjectEditListFactory : ObjectFactory
	{
		#region Update

		[RunLocal]
        public PermObjectEditList Update(PermObjectEditList list)
        {
            // List-changed notifications stay off while items change state. They are switched back
            // on after both passes.
            list.RaiseListChangedEvents = false;

            foreach (var obj in GetDeletedList(list))
            {
                UpdateItem(obj);
            }

            // Deleted items are cleared once handled, so a later save of the same list does not
            // issue their deletes again.
            GetDeletedList(list).Clear();

            foreach (var obj in list)
            {
                UpdateItem(obj);
            }
            list.RaiseListChangedEvents = true;

            return list;
        }

        private void UpdateItem(PermObjectEdit obj)
        {
            if (obj.IsDeleted)
            {
                // An item that is both new and deleted was never stored, so it is dropped with no
                // database call.
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After the delete the object counts as new again, so saving it later would
                    // insert it rather than update it.
                    MarkNew(obj);
                }
            }
            else
            {
                if (obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        // InsertObject returns the same instance it was given, so this
                        // reassignment still points at the list item.
                        obj = InsertObject(obj);
                    }
                    MarkOld(obj);
                }
                else if (obj.IsDirty)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        UpdateObject(obj);
                    }
                    MarkOld(obj);
                }

            }
        }

        private void UpdateObject(PermObjectEdit obj)
        {
            // если этот вызов обернуть в using (!), то получается ошибка
            var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext");

            try
            {
                // If no row has this Id, the item's values are not written anywhere.
                var dto = manager.DbContext.B2NPermObject.FirstOrDefault(p => p.Id == obj.Id);

                if (dto != null)
                {
                    dto.ObjectId = obj.ObjectId;
                    dto.PermBlockId = obj.PermBlockId;
                }
            }
            finally
            {
                if (manager != null)
                    manager.Dispose();
            }
        }

        private PermObjectEdit InsertObject(PermObjectEdit obj)
        {
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The new entity is only added to the tracked set, with its Id taken from the
                // business object rather than generated here.
                manager.DbContext.B2NPermObject.Add(new B2NPermObject
                {
                    Id = obj.Id,
                    ObjectId = obj.ObjectId,
                    PermBlockId = obj.PermBlockId
                });
            }

            return obj;
        }

        private void Delete(Guid id)
        {
            // если этот вызов обернуть в using (!), то получается ошибка
            var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext");

            try
            {
                // A missing row is not an error; nothing is removed.
                var dto = manager.DbContext.B2NPermObject.FirstOrDefault(p => p.Id == id);

                if (dto != null)
                {
                    manager.DbContext.B2NPermObject.Remove(dto);
                }
            }
            finally
            {
                if (manager != null)
                    manager.Dispose();
            }
        }


		#endregion
	}
}
