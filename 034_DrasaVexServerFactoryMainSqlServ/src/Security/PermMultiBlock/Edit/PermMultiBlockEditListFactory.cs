/*
 * Saves a list of PermMultiBlockEdit children to the B2NPermMultiBlock table. Update processes the
 * deleted items first and then the live ones. UpdateItem chooses delete, insert or update from
 * each item's state flags. Insert and update also save the item's PermDocTypes list while the
 * context manager is still open, and store the returned list back on the item.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Security.PermDocType.Edit;
using DrasaVex.Domain.Security.PermMultiBlock.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.PermMultiBlock.Edit
{
    /// <summary>
    /// Реализует основные методы получения данных EDBPermMultiBlockEdit из БД
    /// </summary>
    public class PermMultiBlockEditListFactory : ObjectFactory
    {
        #region Update

        /// <summary>
        /// Сохранение списка ограничений прав при редактировании
        /// </summary>
        /// <param name="list">Список фасадных объектов</param>
        /// <returns>Фасадный объект</returns>
        [RunLocal]
        public PermMultiBlockEditList Update(PermMultiBlockEditList list)
        {
            list.RaiseListChangedEvents = false;

            // Deleted items are removed before the remaining items are written. Clearing the
            // deleted list afterwards stops a later save from removing them a second time.
            foreach (var child in this.GetDeletedList(list))
            {
                this.UpdateItem(child);
            }

            this.GetDeletedList(list).Clear();

            foreach (var child in list)
            {
                this.UpdateItem(child);
            }

            list.RaiseListChangedEvents = true;
            return list;
        }

        private void UpdateItem(PermMultiBlockEdit obj)
        {
            // Deleted items that were never stored are skipped. Stored ones are removed and marked
            // new. New items are inserted and dirty existing items updated, and both are then
            // marked old. Clean items are left alone.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (this.BypassPropertyChecks(obj))
                    {
                        this.Delete(obj.Id);
                    }

                    // With its row gone, the object counts as new again, so a repeated save would
                    // insert it.
                    this.MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (this.BypassPropertyChecks(obj))
                {
                    obj = this.InsertObject(obj);
                }

                this.MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (this.BypassPropertyChecks(obj))
                {
                    this.UpdateObject(obj);
                }

                this.MarkOld(obj);
            }
        }

        /// <summary>
        /// PermBlockId is copied too, so an existing block can be moved to another parent block
        /// here.
        /// </summary>
        private void UpdateObject(PermMultiBlockEdit obj)
        {
            // A block with no row for its Id gets no column changes, and no error is raised.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var pData = ctx.DbContext.B2NPermMultiBlock.FirstOrDefault(p => p.Id == obj.Id);
                if (pData != null)
                {
                    // Enum values are written as their underlying integers, matching the casts
                    // used when the row is read.
                    pData.AreaType = (int) obj.AreaType;
                    pData.PermBlockId = obj.PermBlockId;
                    pData.ItemType = (int) obj.ItemType;
                    pData.M = obj.M;
                    pData.V = obj.V;
                    pData.OrderNum = obj.OrderNum;
                }

                // Save returns the saved list, which can be a different instance from the one held
                // on the item, so the result is loaded back into the property. This call runs
                // whether or not the block row was found.
                this.LoadProperty(obj, PermMultiBlockEdit.PermDocTypesProperty, obj.PermDocTypes.Save());
            }
        }

        private PermMultiBlockEdit InsertObject(PermMultiBlockEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                ctx.DbContext.B2NPermMultiBlock.Add(
                    new B2NPermMultiBlock
                    {
                        Id = obj.Id,
                        ItemType = (int)obj.ItemType,
                        AreaType = (int)obj.AreaType,
                        OrderNum = obj.OrderNum,
                        PermBlockId = obj.PermBlockId,
                        M = obj.M,
                        V = obj.V
                    });

                // The doc types are saved after the block entity has been added to the context and
                // while the manager is still open.
                this.LoadProperty(obj, PermMultiBlockEdit.PermDocTypesProperty, obj.PermDocTypes.Save());
            }

            return obj;
        }

        private void Delete(Guid id)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Include loads the block's doc-type rows into the context together with the block
                // before it is removed. An Id with no matching row is ignored.
                var existsPermMultiBlock = ctx.DbContext.B2NPermMultiBlock.Include(p => p.B2NPermDocType).FirstOrDefault(p => p.Id == id);
                if (existsPermMultiBlock != null)
                {
                    ctx.DbContext.B2NPermMultiBlock.Remove(existsPermMultiBlock);
                }
            }
        }

        #endregion Update
    }
}
