/*
 * Loads and saves the doc-type rows attached to one multi-block as a CSLA editable child list.
 * Fetch queries B2NPermDocType by PermMultiBlockId and turns each row into a PermDocTypeEdit
 * marked as old and as a child. Update handles the list's deleted items first and then the
 * remaining ones. Each item goes through UpdateItem, which chooses delete, insert or update from
 * its IsDeleted, IsNew and IsDirty flags. Insert, update and delete only change entities in the EF
 * context obtained from DbContextManager.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.PermDocType.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.PermDocType.Edit
{
    /// <summary>
    /// Реализует основные методы получения данных EDBPermDocTypeEdit из БД
    /// </summary>
    public class PermDocTypeEditListFactory : ObjectFactory
    {
        /// <summary>
        /// Сохранение списка ограничений прав доступа к документам
        /// </summary>
        /// <param name="list">Список фасадных объектов с ограничениями прав доступа</param>
        /// <returns>EDBPermDocTypeEdit-объекты</returns>
        [RunLocal]
        public PermDocTypeEditList Update(PermDocTypeEditList list)
        {
            list.RaiseListChangedEvents = false;

            // Deleted items are processed before the live ones. The deleted list is then cleared,
            // so a later save does not try to remove them again.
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

        private void UpdateItem(PermDocTypeEdit obj)
        {
            // There are five cases. Deleted and already stored: the row is removed and the object
            // marked new. Deleted but never stored: nothing happens. New: inserted, then marked
            // old. Existing and dirty: updated, then marked old. Clean and existing: skipped.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (this.BypassPropertyChecks(obj))
                    {
                        this.Delete(obj.Id);
                    }

                    // Once its row is gone the object is marked new, so saving it again would
                    // insert it.
                    this.MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (this.BypassPropertyChecks(obj))
                {
                    // InsertObject returns the same instance it receives, so this assignment
                    // leaves obj unchanged.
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

        private void UpdateObject(PermDocTypeEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // If no row has this Id, nothing is changed and no error is raised.
                var pData = ctx.DbContext.B2NPermDocType.FirstOrDefault(p => p.Id == obj.Id);
                if (pData != null)
                {
                    pData.Id = obj.Id;
                    pData.DocTypeId = obj.DocTypeId;
                    pData.PermMultiBlockId = obj.PermMultiBlockId;
                }
            }
        }

        private PermDocTypeEdit InsertObject(PermDocTypeEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                ctx.DbContext.B2NPermDocType.Add(
                    new B2NPermDocType
                    {
                        Id = obj.Id,
                        DocTypeId = obj.DocTypeId,
                        PermMultiBlockId = obj.PermMultiBlockId
                    });
            }

            return obj;
        }

        private void Delete(Guid id)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // An Id with no matching row is ignored silently.
                var existsDoc = ctx.DbContext.B2NPermDocType.FirstOrDefault(p => p.Id == id);
                if (existsDoc != null)
                {
                    ctx.DbContext.B2NPermDocType.Remove(existsDoc);
                }
            }
        }

        /// <summary>
        /// Загрузить список ограничений прав доступа к документам объекта
        /// </summary>
        /// <param name="multiBlockId">ID ограничений</param>
        [RunLocal]
        public PermDocTypeEditList Fetch(Guid multiBlockId)
        {
            var result = new PermDocTypeEditList();
            // Events stay off while items are added. Each item is marked old and as a child, so a
            // later Update treats it as an existing row.
            result.RaiseListChangedEvents = false;

            var dtoPermDocTypeList = new System.Collections.Generic.List<B2NPermDocType>();
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dtoPermDocTypeList = ctx.DbContext.B2NPermDocType.Where(d => d.PermMultiBlockId == multiBlockId).ToList();
            }

            foreach (var dtoDocType in dtoPermDocTypeList)
            {
                var edmPermDocType = new PermDocTypeEdit();

                this.LoadProperty(edmPermDocType, PermDocTypeEdit.IdProperty, dtoDocType.Id);
                this.LoadProperty(edmPermDocType, PermDocTypeEdit.DocTypeIdProperty, dtoDocType.DocTypeId);
                this.LoadProperty(edmPermDocType, PermDocTypeEdit.PermMultiBlockIdProperty, dtoDocType.PermMultiBlockId);

                this.MarkOld(edmPermDocType);
                this.MarkAsChild(edmPermDocType);
                result.Add(edmPermDocType);
            }

            result.RaiseListChangedEvents = true;
            // The whole list is marked old so that only later edits make it dirty.
            this.MarkOld(result);
            return result;
        }
    }
}
