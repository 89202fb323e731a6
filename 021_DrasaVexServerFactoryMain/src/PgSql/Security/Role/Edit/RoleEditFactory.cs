/*
 * Creates, fetches and saves roles in the B2NRole table together with each role's permission block
 * list. Update picks one path from the object's state: deleting a stored role, inserting a new
 * one, or updating a dirty one. Each path opens a context through DbContextManager and calls
 * SaveChanges only when it holds the single reference, leaving the commit to an outer holder
 * otherwise. Fetch loads the role row and its permission blocks and marks the result old.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.Role.Edit;
using DrasaVex.Domain.Security.Role.Criteria;

using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Security.PermBlock.Edit;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.Role.Edit
{
    /// <summary>
    /// Фабрика страницы ролей
    /// </summary>
    public class RoleEditFactory : ObjectFactory
    {
        
        /// <summary>
        /// Создаем новый объект на клиенте
        /// </summary>
        /// <param name="criteria">Критерий для созадния нового объекта на клиенте</param>
        [RunLocal]
        public RoleEdit Create(RoleCreateCriteria criteria)
        {
            // The id is assigned here; nothing is stored until Update inserts the object.
            return new RoleEdit {Id = Guid.NewGuid(), Disabled = false, Type = criteria.Type};
        }

        /// <summary>
        /// Обновление данных на сервере
        /// </summary>
        /// <param name="obj">Объект роли</param>
        [RunLocal]
        public RoleEdit Update(RoleEdit obj)
        {
            // A deleted object that was never stored needs no database work and falls through
            // unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the factory read properties without authorization
                    // and rule checks; MarkNew afterwards means a later save would insert it
                    // again.
                    using (BypassPropertyChecks(obj)) Delete(obj.Id);
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj)) InsertObject(obj);
                // MarkOld clears the new and dirty state so the next save takes the update path.
                // An object that is neither new nor dirty is returned untouched.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj)) UpdateObject(obj);
                MarkOld(obj);
            }

            return obj;
        }

        private void UpdateObject(RoleEdit obj)
        {
            using (var context = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
            {
                // If the row is gone, no fields are copied, but the permission blocks are still
                // saved below.
                var result = context.DbContext.B2NRole.FirstOrDefault(p => p.Id == obj.Id);
                if (result != null)
                {
                    result.Disabled = obj.Disabled;
                    result.Comment = obj.Comment;
                    result.Name = obj.Name;
                    result.RoleType = (int)obj.Type;
                }
                // Save returns the saved list instance, so it is assigned back to keep the role
                // pointing at current data.
                obj.RolePermBlocks = obj.RolePermBlocks.Save();
                
                // A count above one means an enclosing caller shares this context and will save
                // it.
                if (context.RefCount == 1) context.DbContext.SaveChanges();
            }
        }

        private void InsertObject(RoleEdit obj)
        {
            using (var context = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
            {
                context.DbContext.B2NRole.Add(new B2NRole()
                {
                    Id = obj.Id,
                    Disabled = obj.Disabled,
                    Comment = obj.Comment,
                    Name = obj.Name,
                    RoleType = (int)obj.Type
                });
                // The role row is added to the context before its permission blocks are saved, so
                // both changes are pending when the count-one caller calls SaveChanges.
                obj.RolePermBlocks = obj.RolePermBlocks.Save();
                if (context.RefCount == 1)
                    context.DbContext.SaveChanges();
            }
        }

        private void Delete(Guid id)
        {
            using (var context = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
            {
                var existing = context.DbContext.B2NRole.FirstOrDefault(p => p.Id == id);
                if (existing != null)
                {
                    // Permission blocks are removed before the role; when the role row is missing,
                    // neither is touched.
                    PermBlockEditList.DeleteAll(id);
                    context.DbContext.B2NRole.Remove(existing);
                    if (context.RefCount == 1) context.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Заполняем клиентский объект данными с сервера
        /// </summary>
        /// <param name="id">Идентификатор роли</param>
        [RunLocal]
        public RoleEdit Fetch(Guid id)
        {
            B2NRole item = null;
            RoleEdit result = null;

            // The context is released right after the query; the view is built from the detached
            // entity afterwards.
            using (var context = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
                item = context.DbContext.B2NRole.FirstOrDefault(p => p.Id == id);

            // An unknown id returns null instead of throwing.
            if (item != null)
            {
                result = new RoleEdit();
                LoadProperty(result, RoleEdit.IdProperty, item.Id);
                LoadProperty(result, RoleEdit.NameProperty, item.Name);
                LoadProperty(result, RoleEdit.CommentProperty, item.Comment);
                LoadProperty(result, RoleEdit.DisabledProperty, item.Disabled);
                // The stored integer is cast to the enum without a range check.
                LoadProperty(result, RoleEdit.TypeProperty, (DrasaVex.Domain.Security.Enum.RoleType) item.RoleType);
                // The permission block list is loaded by the role id just copied into the result.
                LoadProperty(result, RoleEdit.RolePermBlocksProperty, PermBlockEditList.Get(result.Id));

                MarkOld(result);
            }

            return result;
        }
    }
}
