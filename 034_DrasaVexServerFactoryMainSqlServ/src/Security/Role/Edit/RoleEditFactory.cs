/*
 * Creates, loads and saves RoleEdit objects against the B2NRole set, together with each role's
 * RolePermBlocks child list. Update picks Delete, InsertObject or UpdateObject from IsDeleted,
 * IsNew and IsDirty. Each of these takes the shared context from CSLA's reference-counted
 * DbContextManager and saves or deletes child blocks while holding it. It calls SaveChanges only
 * when RefCount is 1, so nested work in the same context is committed in one call by the outermost
 * holder.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Csla.Server;
using Csla;
using Csla.Core;
using DrasaVex.Domain.Security.Role.Edit;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.Role.Criteria;
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Role.Edit
{
	public class RoleEditFactory : ObjectFactory
	{
		#region Create

        [RunLocal]
        public RoleEdit Create(RoleCreateCriteria criteria)
        {
            // The object is built through property setters with no MarkOld, so it keeps its
            // default new state: a fresh Guid, enabled, and the criteria's Type.
            return new RoleEdit { Id = Guid.NewGuid(), Disabled = false, Type = criteria.Type };
        }

		#endregion

        #region Update

		[RunLocal]
        public RoleEdit Update(RoleEdit obj)
        {
            if (obj.IsDeleted)
            {
                // A deleted role that was never stored needs no database work.
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // MarkNew lets this same instance be inserted again if it is saved later.
                    MarkNew(obj);
                }
            }
            else
            {
                if (obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        InsertObject(obj);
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

            return obj;
        }

        private void UpdateObject(RoleEdit obj)
        {
            // если этот вызов обернуть в using (!), то получается ошибка
            var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext");

            try
            {
                var dto = manager.DbContext.B2NRole.FirstOrDefault(p => p.Id == obj.Id);

                // When the row is missing, the role fields are skipped, but the child blocks below
                // are still saved.
                if (dto != null)
                {
                    dto.Disabled = obj.Disabled;
                    dto.Comment = obj.Comment;
                    dto.Name = obj.Name;
                    dto.RoleType = (int)(obj.Type);
                }

                // Children are saved while this manager is held. Any GetManager with the same name
                // inside that save therefore gets this context and sees RefCount above 1. Save
                // returns a new list instance, so the property is reassigned.
                obj.RolePermBlocks = obj.RolePermBlocks.Save();
                // Called directly, RefCount is 1 and the role and child changes go out in one
                // SaveChanges. Under one enclosing manager it is 2, and this call leaves the
                // commit to that holder.
                if (manager.RefCount == 1)
                    manager.DbContext.SaveChanges();
            }
            finally
            {
                if (manager != null)
                    manager.Dispose();
            }
        }

        private void InsertObject(RoleEdit obj)
        {
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                manager.DbContext.B2NRole.Add(new B2NRole
                            {
                                       Id = obj.Id, Disabled = obj.Disabled, Comment = obj.Comment, Name = obj.Name, RoleType = (int)(obj.Type)});

                // Same order as in UpdateObject: stage the role, save the children in the shared
                // context, then commit only if this is the outermost holder.
                obj.RolePermBlocks = obj.RolePermBlocks.Save();
                if (manager.RefCount == 1)
                    manager.DbContext.SaveChanges();
            }

           
        }

        private void Delete(Guid id)
        {
            // если этот вызов обернуть в using (!), то получается ошибка
            var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext");

            try
            {
                var dto = manager.DbContext.B2NRole.FirstOrDefault(p => p.Id == id);

                if (dto != null)
                {
                    // The role's blocks are deleted first, while this manager is held. If no role
                    // row matches the Id, neither the blocks nor the role are touched.
                    PermBlockEditList.DeleteAll(id);
                    manager.DbContext.B2NRole.Remove(dto);
                    if (manager.RefCount == 1)
                        manager.DbContext.SaveChanges();
                }
            }
            finally
            {
                if (manager != null)
                    manager.Dispose();
            }
        }

		#endregion
		#region Fetch
        [RunLocal]
        public RoleEdit Fetch(Guid id)
        {
            RoleEdit result = null;
            B2NRole dto = null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
               // FirstOrDefault yields null for an unknown Id, and Fetch then returns null.
               dto =   manager.DbContext.B2NRole.FirstOrDefault(p => p.Id == id);
            }

            if (dto != null)
            {
                result = new RoleEdit();
                LoadProperty(result, RoleEdit.IdProperty, dto.Id);
                LoadProperty(result, RoleEdit.NameProperty, dto.Name);
                LoadProperty(result, RoleEdit.CommentProperty, dto.Comment);
                LoadProperty(result, RoleEdit.DisabledProperty, dto.Disabled);
                // RoleType is nullable in the entity, and .Value throws if the stored value is
                // null.
                LoadProperty(result, RoleEdit.TypeProperty, (RoleType)dto.RoleType.Value);
                // The child list is loaded after this method's context scope has ended, through
                // PermBlockEditList.Get.
                LoadProperty(result, RoleEdit.RolePermBlocksProperty,PermBlockEditList.Get(result.Id));
                MarkOld(result);
            }
            return result;
        }

		#endregion
	}
}
