/*
 * Loads, creates and saves user records and their role assignments through CSLA object-factory
 * methods backed by the shared EF6 context manager. Create builds an unsaved user that holds the
 * base role when that role exists. Fetch maps a user row and its role rows into a UserEdit and
 * masks the password. Update chooses InsertObject, UpdateObject or Delete from the object's state.
 * Both save paths rewrite the whole role set through UpdateUserRoles, so the Roles list in memory
 * decides the stored assignments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.User.Criteria;
using DrasaVex.Domain.Security.User.Edit;
using DrasaVex.Domain.Security.UserRole.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.User.Edit
{
	public class UserEditFactory : Csla.Server.ObjectFactory
	{
        [RunLocal]
        public UserEdit Create(UserCreateCriteria criteria)
        {
            // A fresh Guid keys both the user and its role row. The object stays new, so a later
            // Update inserts it.
            var user = new UserEdit
            {
                Id = Guid.NewGuid(),
                Disabled = false,
                Type = criteria.Type,
            };

            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var impl = 1;
                // Looks for the role whose name equals the fixed literal and whose RoleType is 1.
                // If none exists, the user is returned with no roles.
                var baseRole = mgr.DbContext.B2NRole.FirstOrDefault(r => r.Name == "Базовая роль" && r.RoleType == impl);

                if (baseRole != null)
                {
                    // List-change events are off while the role is added and back on afterwards.
                    // The list is then marked old so this default role does not make Roles look
                    // edited.
                    user.Roles.RaiseListChangedEvents = false;

                    var role = new UserRoleEdit();
                    LoadProperty(role, UserRoleEdit.OrderProperty, 1);
                    LoadProperty(role, UserRoleEdit.RoleCommentProperty, baseRole.Comment);
                    LoadProperty(role, UserRoleEdit.RoleIdProperty, baseRole.Id);
                    LoadProperty(role, UserRoleEdit.RoleNameProperty, baseRole.Name);
                    LoadProperty(role, UserRoleEdit.UserIdProperty, user.Id);
                    // Always true here, since the query already matched both conditions.
                    LoadProperty(role, UserRoleEdit.IsBaseRoleProperty, baseRole.RoleType == impl && baseRole.Name == "Базовая роль");

                    MarkAsChild(role);
                    MarkOld(role);

                    user.Roles.Add(role);

                    user.Roles.RaiseListChangedEvents = true;
                    MarkOld(user.Roles);
                }
            }

            return user;
        }

		[RunLocal]
		public UserEdit Update(UserEdit obj)
		{
			// Deleted objects that were never saved need no database work. New ones are inserted,
			// and existing ones are written only when dirty, so a clean fetched object causes no
			// query.
			if (obj.IsDeleted)
			{
				if (!obj.IsNew)
				{
					using (BypassPropertyChecks(obj))
					{
						Delete(obj.Id);
					}

					// After deletion the object is marked new, so saving it again would insert
					// rather than update.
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
				else
				{
					if (obj.IsDirty)
					{
						using (BypassPropertyChecks(obj))
						{
							UpdateObject(obj);
						}

                        MarkOld(obj);
					}
				}
			}

			return obj;
		}

		private void UpdateObject(UserEdit obj)
		{
            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Field changes and the role rewrite are committed together. Any exception rolls
                // both back and is rethrown to the caller.
                using (var transaction = mgr.DbContext.Database.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    try
                    {
                        var user = mgr.DbContext.B2NUser.Include(u => u.B2NUserRole)
                            .FirstOrDefault(p => p.Id == obj.Id);

		                if (user != null)
		                {
		                    user.Disabled = obj.Disabled;
		                    user.Comment = obj.Comment;
		                    user.FirstName = obj.FirstName;
		                    user.LastName = obj.LastName;
		                    user.PatrName = obj.PatrName;
		                    user.UserName = obj.Name;
		                    user.UserType = (int) obj.Type;
                            user.DomainUser = obj.DomainUser;
		                    
                            if (obj.DomainUser)
		                        user.UserPassword = string.Empty;
                            else 
                            {
		                        // Fetch fills the password with asterisks, so a value that is
		                        // empty after trimming '*' keeps the stored password. For example
		                        // "*****" trims to empty and is skipped, while "abc" replaces it.
		                        if (!string.IsNullOrEmpty(obj.Password.Trim('*')))
		                            user.UserPassword = obj.Password;
		                    }    

                            UpdateUserRoles(obj, user);
		                }

		                // If no row matched the Id nothing was changed, and the save and commit
		                // still run without error.
		                mgr.DbContext.SaveChanges();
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

        private static void UpdateUserRoles(UserEdit obj, B2NUser dto)
        {
            // Clears every existing assignment and re-adds one row per item in obj.Roles, whatever
            // each item's own state. For example, roles ordered 1 and 2 cut down in memory to the
            // second leave a single row with OrderNum 2.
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

        private void InsertObject(UserEdit obj)
		{
            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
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

                UpdateUserRoles(obj, dto);
                
                mgr.DbContext.B2NUser.Add(dto);
                mgr.DbContext.SaveChanges();
            }
		}

		private void Delete(Guid id)
		{
			using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var user = mgr.DbContext.B2NUser.FirstOrDefault(p => p.Id == id);
				if (user != null)
				{
				    // Role assignments are cleared before the user row is removed in the same
				    // save. An unknown id does nothing.
				    user.B2NUserRole.Clear();
                    mgr.DbContext.B2NUser.Remove(user);
					mgr.DbContext.SaveChanges();
				}
			}
		}

		public UserEdit Fetch(Guid id)
		{
			UserEdit obj = null;
			using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// Returns null when no row has this Id.
				var user = mgr.DbContext.B2NUser.FirstOrDefault(p => p.Id == id);

				if (user != null)
				{
					obj = new UserEdit();

					LoadProperty(obj, UserEdit.IdProperty, user.Id);
					LoadProperty(obj, UserEdit.NameProperty, user.UserName);
					LoadProperty(obj, UserEdit.CommentProperty, user.Comment);
					LoadProperty(obj, UserEdit.DisabledProperty, user.Disabled);
					LoadProperty(obj, UserEdit.FirstNameProperty, user.FirstName);
					LoadProperty(obj, UserEdit.LastNameProperty, user.LastName);
					LoadProperty(obj, UserEdit.PatrNameProperty, user.PatrName);
					// UserType is read with .Value, so the row is expected to hold a type.
					LoadProperty(obj, UserEdit.TypeProperty, (UserType) user.UserType.Value);
                    LoadProperty(obj, UserEdit.DomainUserProperty, user.DomainUser);
                    
				    // Domain users get no password. Others get a fixed asterisk mask instead of
				    // the stored value, which UpdateObject recognises and leaves alone.
				    if (!user.DomainUser) LoadProperty(obj, UserEdit.PasswordProperty, "*****"); 

                    var userRoles = mgr.DbContext.B2NUserRole
                                        .Include(ur => ur.B2NRole)
                                        .Where(ur => ur.UserId == id)
                                        .OrderByDescending(ur => ur.OrderNum).ToList();

				    var roles = new UserRoleEditList {RaiseListChangedEvents = false};

				    foreach (var userRole in userRoles)
				    {
				        var role = new UserRoleEdit();
                        LoadProperty(role, UserRoleEdit.OrderProperty, userRole.OrderNum);
                        LoadProperty(role, UserRoleEdit.RoleCommentProperty, userRole.B2NRole.Comment);
                        LoadProperty(role, UserRoleEdit.RoleIdProperty, userRole.RoleId);
                        LoadProperty(role, UserRoleEdit.RoleNameProperty, userRole.B2NRole.Name);
                        LoadProperty(role, UserRoleEdit.UserIdProperty, userRole.UserId);
                        LoadProperty(role, UserRoleEdit.IsBaseRoleProperty, userRole.B2NRole.RoleType == 1 && userRole.B2NRole.Name == "Базовая роль");

                        // Each role is marked as a child and as old, so it reads as loaded rather
                        // than as a pending insert.
                        MarkAsChild(role);
                        MarkOld(role);
                        roles.Add(role);
				    }

				    roles.RaiseListChangedEvents = true;
					MarkOld(roles);

                    LoadProperty(obj, UserEdit.RolesProperty, roles);
					
                    MarkOld(obj);
				}
			}

		    return obj;
		}
	}
}
