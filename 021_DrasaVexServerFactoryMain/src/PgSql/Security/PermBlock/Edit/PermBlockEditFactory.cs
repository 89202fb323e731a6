/*
 * Loads, creates, saves and deletes permission-block edit objects for CSLA against the PostgreSQL
 * EF6 context. Fetch paths read a B2NPermBlock entity with its role, multi-blocks and permission
 * objects. GetEditFromDto then copies those fields into a PermBlockEdit and builds both child
 * lists through the data portal. Update picks Delete, InsertObject or UpdateObject from the
 * object's state. Each of these opens the same named DbContextManager, so nested child saves can
 * share one context, and only the holder with RefCount 1 calls SaveChanges.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermBlock.Criteria;
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.PermObject.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.PermBlock.Edit
{
    /// <summary>
    /// Фабрика объекта редактирования настроек прав доступа объекта.
    /// </summary>
    public class PermBlockEditFactory : ObjectFactory
    {
        #region Основные методы

        /// <summary>
        /// Создает новый объект.
        /// </summary>
        /// <returns></returns>
        [RunLocal]
        public PermBlockEdit Create()
        {
            // Returns a fresh object in its default new state; nothing is read from the database.
            return new PermBlockEdit();
        }

        /// <summary>
        /// Возвращает объект для указанного критерия.
        /// </summary>
        [RunLocal]
        public PermBlockEdit Fetch(FetchBaseCriteria criteria)
        {
            PermBlockEdit result = null;
            B2NPermBlock permBlockEdit = null;
            // Mapping runs after this block closes, so the role, multi-blocks and permission
            // objects it reads are eager-loaded here.
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var impl = 1;

                // Picks the first block whose role has RoleType 1 and the fixed name literal; with
                // several matches, which one comes first is not fixed because the query has no
                // ordering.
                permBlockEdit = dbContextManager.DbContext.B2NPermBlock
                    .Include(b => b.B2NRole)
                    .Include(b => b.B2NPermMultiBlock)
                    .Include(b => b.B2NPermObject)
                    .FirstOrDefault(b => b.B2NRole.RoleType == impl && b.B2NRole.Name == "Базовая роль");
            }
            // When no block matches, the method returns null rather than throwing.
            if (permBlockEdit != null)
            {
                {
                    var permB = permBlockEdit;
                    result = GetEditFromDto(permB);
                    MarkOld(result);
                }
            }

            return result;
        }

        [RunLocal]
        public PermBlockEdit Fetch(Guid permBlockId)
        {
            PermBlockEdit result = null;
            B2NPermBlock permBlockEdit = null;
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Looks the block up by primary key; an unknown id leaves result null.
                permBlockEdit = dbContextManager.DbContext.B2NPermBlock
                    .Include(b => b.B2NRole)
                    .Include(b => b.B2NPermMultiBlock)
                    .Include(b => b.B2NPermObject)
                    .FirstOrDefault(b => b.Id == permBlockId);
            }
            if (permBlockEdit != null)
            {
                {
                    var permB = permBlockEdit;
                    result = GetEditFromDto(permB);
                    MarkOld(result);
                }
            }

            return result;
        }

        [RunLocal]
        public PermBlockEdit Fetch(B2NPermBlock permB)
        {
            // Maps an entity the caller already loaded, without opening a context; the entity's
            // B2NRole must be present, since the mapping reads its Name.
            return GetEditFromDto(permB);
        }

        [RunLocal]
        private PermBlockEdit GetEditFromDto(B2NPermBlock permB)
        {
            var editPermBlock = new PermBlockEdit();
            // LoadProperty writes the managed fields directly, so no rules or authorization run
            // and the object is not made dirty while it is filled.
            LoadProperty(editPermBlock, PermBlockEdit.IdProperty, permB.Id);
            // Stored integers are cast straight to the enums; a value outside the defined members
            // is kept as is, not rejected.
            LoadProperty(editPermBlock, PermBlockEdit.AreaTypeProperty, (PermissionBlockAreaType) permB.AreaType);
            LoadProperty(editPermBlock, PermBlockEdit.BlockTypeProperty, (PermissionBlockType) permB.BlockType);
            LoadProperty(editPermBlock, PermBlockEdit.OrderNumProperty, permB.OrderNum);
            LoadProperty(editPermBlock, PermBlockEdit.M1Property, permB.M1);
            LoadProperty(editPermBlock, PermBlockEdit.V1Property, permB.V1);
            LoadProperty(editPermBlock, PermBlockEdit.M2Property, permB.M2);
            LoadProperty(editPermBlock, PermBlockEdit.V2Property, permB.V2);
            LoadProperty(editPermBlock, PermBlockEdit.M3Property, permB.M3);
            LoadProperty(editPermBlock, PermBlockEdit.V3Property, permB.V3);
            LoadProperty(editPermBlock, PermBlockEdit.M4Property, permB.M4);
            LoadProperty(editPermBlock, PermBlockEdit.V4Property, permB.V4);
            LoadProperty(editPermBlock, PermBlockEdit.M5Property, permB.M5);
            LoadProperty(editPermBlock, PermBlockEdit.V5Property, permB.V5);
            LoadProperty(editPermBlock, PermBlockEdit.RoleIdProperty, permB.RoleId);
            // Throws NullReferenceException if the role navigation is null.
            LoadProperty(editPermBlock, PermBlockEdit.RoleNameProperty, permB.B2NRole.Name);
            LoadProperty(editPermBlock, PermBlockEdit.MultiBlocksProperty, LoadMultiBlockList(permB));
            LoadProperty(editPermBlock, PermBlockEdit.PermObjectsProperty, LoadPermObjectList(permB));
            editPermBlock.RefreshDisplayText();
            // Marking old makes a later save of this object take the UpdateObject path rather than
            // InsertObject.
            MarkOld(editPermBlock);
            return editPermBlock;
        }

        /// <summary>
        /// Загружает коллекцию видимости полей документов.
        /// </summary>
        /// <param name="dto">B2NPermBlock.</param>
        /// <returns>Коллекция.</returns>
        private PermObjectEditList LoadPermObjectList(B2NPermBlock dto)
        {
            // List-changed events are off while children are added and switched back on before
            // returning, so handlers are not raised once per added child.
            var result = new PermObjectEditList {RaiseListChangedEvents = false};
            // A null entity or null collection yields an empty list that is still marked old.
            if (dto != null && dto.B2NPermObject != null)
            {
                foreach (var item in dto.B2NPermObject)
                {

                    // Each child is built through the data portal from the already-loaded entity,
                    // then flagged old and as a child so it is saved through this list.
                    var child = DataPortal.Fetch<PermObjectEdit>(item);
                    MarkOld(child);
                    MarkAsChild(child);
                    result.Add(child);
                }
            }
            MarkOld(result);
            result.RaiseListChangedEvents = true;
            return result;
        }

        /// <summary>
        /// Загружает коллекцию дополнительных прав доступа.
        /// </summary>
        /// <param name="dto">B2NPermBlock.</param>
        /// <returns>Коллекция.</returns>
        private Domain.Security.PermMultiBlock.Edit.PermMultiBlockEditList LoadMultiBlockList(B2NPermBlock dto)
        {
            var result = new Domain.Security.PermMultiBlock.Edit.PermMultiBlockEditList {RaiseListChangedEvents = false};
            if (dto != null && dto.B2NPermMultiBlock != null)
            {
                // Multi-blocks are added in descending OrderNum, so OrderNum values 1, 3, 2 end up
                // in list order 3, 2, 1.
                foreach (var item in dto.B2NPermMultiBlock.OrderByDescending(b => b.OrderNum))
                {
                    var child = DataPortal.Fetch<Domain.Security.PermMultiBlock.Edit.PermMultiBlockEdit>(item);
                    MarkOld(child);
                    MarkAsChild(child);
                    result.Add(child);
                }
            }
            MarkOld(result);
            result.RaiseListChangedEvents = true;
            return result;
        }

        #endregion

        #region UpdateMethods (Update, Insert, Delete)

        /// <summary>
        /// Сохранение объекта.
        /// </summary>
        /// <param name="obj">Объект для сохранения.</param>
        [RunLocal]
        public PermBlockEdit Update(PermBlockEdit obj)
        {
            // State decides the action: deleted and old goes to Delete, deleted and new is dropped
            // with no database call, new goes to insert, dirty to update, and a clean old object
            // comes back unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the persistence code read properties without
                    // authorization and rule checks.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // Once its row is gone, the object is marked new, so saving it again would
                    // insert.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // Marking old after the insert sends the next save of the same object down the
                // update path.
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
            return obj;
        }

        /// <summary>
        /// Update in DAL.
        /// </summary>
        /// <param name="obj">Объект для сохранения.</param>
        private void UpdateObject(PermBlockEdit obj)
        {
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The tracked entity is loaded so the assignments below become EF change-tracked
                // updates; if the row is missing, nothing is written, child lists included.
                var perm =
                        dbContextManager.DbContext.B2NPermBlock.FirstOrDefault(p => p.Id == obj.Id);
                if (perm != null)
                {
                    perm.AreaType = (int) obj.AreaType;
                    perm.BlockType = (int) obj.BlockType;
                    perm.M1 = obj.M1;
                    perm.V1 = obj.V1;
                    perm.M2 = obj.M2;
                    perm.V2 = obj.V2;
                    perm.M3 = obj.M3;
                    perm.V3 = obj.V3;
                    perm.M4 = obj.M4;
                    perm.V4 = obj.V4;
                    perm.M5 = obj.M5;
                    perm.V5 = obj.V5;
                    perm.OrderNum = obj.OrderNum;
                    


                    // Child lists are saved while this manager is open, so child code that opens
                    // the same named manager works in this context; Save returns the saved list,
                    // which is assigned back so obj holds it.
                    obj.MultiBlocks =
                        (Domain.Security.PermMultiBlock.Edit.PermMultiBlockEditList)obj.MultiBlocks.Save();
                    obj.PermObjects = (PermObjectEditList) obj.PermObjects.Save();
                    // RefCount of 1 means no outer caller holds this context, so this method
                    // commits; inside an outer save, the outermost holder commits instead.
                    if (dbContextManager.RefCount == 1)
                        dbContextManager.DbContext.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Insert in DAL.
        /// </summary>
        /// <param name="obj">Объект для сохранения.</param>
        private void InsertObject(PermBlockEdit obj)
        {
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The key is taken from obj.Id, so the Id already on the object becomes the row's
                // primary key.
                var myB2nMultiBlock = new B2NPermBlock
                {
                    Id = obj.Id,
                    RoleId = obj.RoleId,
                    AreaType = (int) obj.AreaType,
                    BlockType = (int) obj.BlockType,
                    M1 = obj.M1,
                    V1 = obj.V1,
                    M2 = obj.M2,
                    V2 = obj.V2,
                    M3 = obj.M3,
                    V3 = obj.V3,
                    M4 = obj.M4,
                    V4 = obj.V4,
                    M5 = obj.M5,
                    V5 = obj.V5,
                    OrderNum = obj.OrderNum
                };
                // The entity is added to the context before the children are saved, so child rows
                // in the same context are committed by the same SaveChanges.
                dbContextManager.DbContext.B2NPermBlock.Add(myB2nMultiBlock);

                obj.MultiBlocks =
                    (DrasaVex.Domain.Security.PermMultiBlock.Edit.PermMultiBlockEditList)obj.MultiBlocks.Save();
                obj.PermObjects = (PermObjectEditList) obj.PermObjects.Save();
                // Same outermost-holder rule as in UpdateObject.
                if (dbContextManager.RefCount == 1)
                    dbContextManager.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Delete in DAL.
        /// </summary>
        /// <param name="id">Id блока прав доступа.</param>
        [RunLocal]
        public void Delete(Guid id)
        {
            using (var man = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // SingleOrDefault throws if two blocks share the id; a missing id makes the method
                // do nothing.
                var dto = man.DbContext.B2NPermBlock
                    .Include(b => b.B2NPermMultiBlock)
                    .Include(b => b.B2NPermObject)
                    .SingleOrDefault(b => b.Id == id);
                if (dto != null)
                {
                    // Document-type rows are found per multi-block id; the multi-block collection
                    // is in memory, so each id runs its own query, and three multi-blocks mean
                    // three queries.
                    var docTypes = dto.B2NPermMultiBlock.Select(b2NPermMultiBlock => b2NPermMultiBlock.Id)
                        .SelectMany(pmbId => man.DbContext.B2NPermDocType.Where(dt => dt.PermMultiBlockId == pmbId)).ToList();

                    // Dependents are marked for removal first: document types, then multi-blocks
                    // and permission objects, then the block itself, all committed by one
                    // SaveChanges.
                    man.DbContext.B2NPermDocType.RemoveRange(docTypes);
                    man.DbContext.B2NPermMultiBlock.RemoveRange(dto.B2NPermMultiBlock);
                    man.DbContext.B2NPermObject.RemoveRange(dto.B2NPermObject);

                    man.DbContext.B2NPermBlock.Remove(dto);
                    // Commits only when this is the outermost holder of the context, as in
                    // UpdateObject.
                    if (man.RefCount == 1)
                    {
                        man.DbContext.SaveChanges();
                    }
                }
            }
        }

        #endregion
    }
}
