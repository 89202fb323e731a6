/*
 * Loads and saves the user edit model against the SQL Server context through the CSLA
 * object-factory methods. Create builds a new user in memory and, when the database holds the base
 * role, attaches it as one already-clean child. Fetch reads the user row and its role links,
 * putting a mask in place of the stored password. Update picks Delete, InsertObject or
 * UpdateObject from the object's state. Both save paths rewrite the whole set of role links
 * through UpdateUserRoles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.User.Criteria;
using DrasaVex.Domain.Security.User.Edit;
using DrasaVex.Domain.Security.UserRole.Edit;
using Csla.Data.EF6;
using UserRoleType = DrasaVex.Domain.Security.Enum.RoleType;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.User.Edit
{
    /// <summary>
    /// Объект доступа к данным для модели представления
    /// <see cref="DrasaVex.Domain.Security.User.Edit.UserEdit"/>.
    /// </summary>
    public class UserEditFactory : ObjectFactory
    {
        /// <summary>
        /// Создание нового объекта.
        /// </summary>
        /// <returns>Экземпляр класса <see cref="DrasaVex.Domain.Security.User.Edit.UserEdit"/>.</returns>
        [RunLocal]
        public UserEdit Create(UserCreateCriteria criteria)
        {
            // The id is generated here, not by the database, because it is copied into the base
            // role link as UserId and later written as the row key by InsertObject.
            UserEdit obj = new UserEdit
            {
                Id = Guid.NewGuid(),
                Disabled = false,
                Type = criteria.Type
            };

            using(var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // добавление базовой роли
                var impl = (int)UserRoleType.BaseOrAdvRole;
                // The base role is matched by both the fixed name and the BaseOrAdvRole type; when
                // no row matches, the new user is returned with an empty role list.
                var baseRole = context.DbContext.B2NRole.FirstOrDefault(r => r.Name == "Базовая роль" && r.RoleType == impl);
                if (baseRole != null)
                {
                    // Notifications are off while the list is filled, so adding the preloaded role
                    // raises no list-change handling; they are turned back on right after the add.
                    obj.Roles.RaiseListChangedEvents = false;
                    
                    var role = new UserRoleEdit();
                    // LoadProperty writes values without running business rules or authorization;
                    // Order 1 makes the base role the first link.
                    LoadProperty(role, UserRoleEdit.OrderProperty, 1);
                    LoadProperty(role, UserRoleEdit.RoleCommentProperty, baseRole.Comment);
                    LoadProperty(role, UserRoleEdit.RoleIdProperty, baseRole.Id);
                    LoadProperty(role, UserRoleEdit.RoleNameProperty, baseRole.Name);
                    LoadProperty(role, UserRoleEdit.UserIdProperty, obj.Id);
                    // Given the lookup condition this is always true here; it uses the same test
                    // as Fetch, so both paths set the flag the same way.
                    LoadProperty(role, UserRoleEdit.IsBaseRoleProperty, baseRole.RoleType == impl && baseRole.Name == "Базовая роль");

                    MarkAsChild(role);
                    // Marking the role and the list old keeps them from counting as unsaved
                    // changes of the new user; InsertObject still writes them, because
                    // UpdateUserRoles copies every role in the list whatever its state.
                    MarkOld(role);
                    obj.Roles.Add(role);
                    obj.Roles.RaiseListChangedEvents = true;
                    MarkOld(obj.Roles);
                }
            }
            return obj;
        }

        /// <summary>
        /// Обновление данных.
        /// </summary>
        /// <param name="obj">Модель представления.</param>
        /// <returns>Измененный объект.</returns>
        [RunLocal]
        public UserEdit Update(UserEdit obj)
        {
            // A deleted object that was never saved needs no database work, and an object that is
            // neither deleted, new nor dirty is returned untouched.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the factory read properties without authorization
                    // checks for the length of the block.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After deletion the object is marked new, so saving it again would insert
                    // rather than update.
                    MarkNew(obj);
                }
            }
            else if(obj.IsNew)
            {
                using(BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // Marking old clears the new and dirty flags, so the next save of changes goes
                // through UpdateObject.
                MarkOld(obj);
            }
            else if(obj.IsDirty)
            {
                using(BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                MarkOld(obj);
            }
            return obj;
        }

        /// <summary>
        /// Обновление данных.
        /// </summary>
        /// <param name="obj">Модель представления.</param>
        private void UpdateObject(UserEdit obj)
        {
            using(var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // через транзакцию (чтобы при ошибке стереть all)
                using (var transaction = context.DbContext.Database.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    // The field changes and the role rewrite are saved in one transaction; on any
                    // exception it is rolled back and the exception is rethrown to the caller.
                    try
                    {
                        // Include loads the current role links together with the user, so
                        // UpdateUserRoles can clear them.
                        var dto = context.DbContext.B2NUser.Include(u => u.B2NUserRole)
                                                           .FirstOrDefault(p => p.Id == obj.Id);
                        // When no row has this id, no field is changed, and the empty transaction
                        // is still committed.
                        if (dto != null)
                        {
                            dto.Disabled = obj.Disabled;
                            dto.Comment = obj.Comment;
                            dto.FirstName = obj.FirstName;
                            dto.LastName = obj.LastName;
                            dto.PatrName = obj.PatrName;
                            dto.UserName = obj.Name;
                            dto.UserType = (int) obj.Type;
                            dto.DomainUser = obj.DomainUser;

                            // смотрим что там по паролю
                            if (obj.DomainUser)
                            {
                                // Domain users keep no password of their own, so the stored value
                                // is blanked.
                                dto.UserPassword = String.Empty;
                            }
                            else
                            {
                                // Fetch shows "*****" in place of the real password, so a value
                                // made only of asterisks means it was not edited and the stored
                                // one stays; e.g. "*****" trims to empty and is skipped, while
                                // "ab*" trims to "ab" and the full "ab*" is stored.
                                if (!String.IsNullOrEmpty(obj.Password.Trim('*')))
                                {
                                    dto.UserPassword = obj.Password;
                                }
                            }

                            UpdateUserRoles(obj, dto);
                        }
                        context.DbContext.SaveChanges();
                        transaction.Commit();
                    }
                    catch (Exception)
                    {
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }
        
        /// <summary>
        /// Replaces the links in the loaded collection with fresh rows built from each role's
        /// UserId, RoleId and Order; with an empty role list the user ends up with no links.
        /// </summary>
        private static void UpdateUserRoles(UserEdit obj, B2NUser dto)
        {
            dto.B2NUserRole.Clear();
            foreach (var role in obj.Roles)
            {
                dto.B2NUserRole.Add(new B2NUserRole
                {
                    UserId = role.UserId,
                    RoleId = role.RoleId,
                    OrderNum = role.Order
                });
            }
        }
        
        /// <summary>
        /// Создание нового объекта.
        /// </summary>
        /// <param name="obj">Модель представления.</param>
        private void InsertObject(UserEdit obj)
        {
            using(var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The password is copied exactly as given, unlike UpdateObject, which skips
                // asterisk-only values.
                var dto = new B2NUser
                {
                    Id = obj.Id,
                    Disabled = obj.Disabled,
                    Comment = obj.Comment,
                    FirstName = obj.FirstName,
                    LastName = obj.LastName,
                    PatrName = obj.PatrName,
                    UserName = obj.Name,
                    UserPassword = obj.Password,
                    UserType = (int) obj.Type,
                    DomainUser = obj.DomainUser
                };
                // Roles are attached before the user row is added, so one SaveChanges writes the
                // user and its links; no explicit transaction is opened here.
                UpdateUserRoles(obj, dto);
                context.DbContext.B2NUser.Add(dto);
                context.DbContext.SaveChanges();
            }
        }
        
        /// <summary>
        /// Удаление объекта.
        /// </summary>
        /// <param name="id">Идентификатор удаленного объекта.</param>
        private void Delete(Guid id)
        {
            using(var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var dto = context.DbContext.B2NUser.FirstOrDefault(p => p.Id == id);
                if (dto != null)
                {
                    // The role links are cleared first, so the same SaveChanges that removes the
                    // user also detaches them; when no row has the id, nothing happens.
                    dto.B2NUserRole.Clear();

                    context.DbContext.B2NUser.Remove(dto);
                    context.DbContext.SaveChanges();
                }
            }
        }
        
        /// <summary>
        /// Запрос данных.
        /// </summary>
        /// <param name="id">Идентификатор.</param>
        /// <returns>Экземпляр класса <see cref="UserEdit"/>.</returns>
        public UserEdit Fetch(Guid id)
        {
            // Stays null when no user has the id, so the caller gets null rather than an
            // exception.
            UserEdit obj = null;
            
            using(var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var dto = context.DbContext.B2NUser.FirstOrDefault(p => p.Id == id);
                if (dto != null)
                {
                    obj = new UserEdit();

                    LoadProperty(obj, UserEdit.IdProperty, dto.Id);
                    LoadProperty(obj, UserEdit.NameProperty, dto.UserName);
                    LoadProperty(obj, UserEdit.CommentProperty, dto.Comment);
                    LoadProperty(obj, UserEdit.DisabledProperty, dto.Disabled);
                    LoadProperty(obj, UserEdit.FirstNameProperty, dto.FirstName);
                    LoadProperty(obj, UserEdit.LastNameProperty, dto.LastName);
                    LoadProperty(obj, UserEdit.PatrNameProperty, dto.PatrName);
                    LoadProperty(obj, UserEdit.TypeProperty, (UserType) dto.UserType);
                    LoadProperty(obj, UserEdit.DomainUserProperty, dto.DomainUser);
                    // Only non-domain users get the "*****" mask, and the real password is never
                    // loaded, which is why UpdateObject ignores a value made only of asterisks.
                    if(!dto.DomainUser)
                    {
                        LoadProperty(obj, UserEdit.PasswordProperty, "*****");
                    }

                    // Links are read with their role rows and sorted by OrderNum descending, e.g.
                    // orders 1 and 3 put the order-3 role first.
                    var dtoRoles = context.DbContext.B2NUserRole.Include(ur => ur.B2NRole)
                                                                .Where(ur => ur.UserId == id)
                                                                .OrderByDescending(ur => ur.OrderNum)
                                                                .ToList();
                    var rolesList = new UserRoleEditList();
                    rolesList.RaiseListChangedEvents = false;
                    foreach (var dtoRole in dtoRoles)
                    {
                        var role = new UserRoleEdit();
                        LoadProperty(role, UserRoleEdit.OrderProperty, dtoRole.OrderNum);
                        LoadProperty(role, UserRoleEdit.RoleCommentProperty, dtoRole.B2NRole.Comment);
                        LoadProperty(role, UserRoleEdit.RoleIdProperty, dtoRole.RoleId);
                        LoadProperty(role, UserRoleEdit.RoleNameProperty, dtoRole.B2NRole.Name);
                        LoadProperty(role, UserRoleEdit.UserIdProperty, dtoRole.UserId);
                        // A role counts as the base one only when its type is BaseOrAdvRole and
                        // its name is the fixed base role name, the same test Create uses.
                        LoadProperty(role, UserRoleEdit.IsBaseRoleProperty, 
                                     dtoRole.B2NRole.RoleType == (int)UserRoleType.BaseOrAdvRole && dtoRole.B2NRole.Name == "Базовая роль");
                        // Each role is a child marked old, so the freshly read list carries no
                        // pending changes.
                        MarkAsChild(role);
                        MarkOld(role);
                        rolesList.Add(role);
                    }

                    rolesList.RaiseListChangedEvents = true;
                    MarkOld(rolesList);
                    LoadProperty(obj, UserEdit.RolesProperty, rolesList);
                    // The root is marked old after loading, so an unchanged object passed to
                    // Update makes no database call.
                    MarkOld(obj);
                }
            }

            return obj;
        }
    }
}
