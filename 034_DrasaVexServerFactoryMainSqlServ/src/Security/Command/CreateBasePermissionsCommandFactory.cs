/*
 * Seeds the security tables when no admin-type user named admin exists. In that case it adds that
 * user, a base role, a main-area permission block for the role and one role-item multi-block under
 * that block, all in one SaveChanges. Only the admin check gates the seeding, so later runs change
 * nothing even if the role or blocks were removed.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Core;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Command
{
	public class CreateBasePermissionsCommandFactory : ObjectFactory
	{
		public CreateBasePermissionsCommand Execute(CreateBasePermissionsCommand cmd)
		{
			using (DbContextManager<B2SqlDbContext> ctxMgr =
				DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				int adminUserType = (int)UserType.Admin;
				// The name match ignores case and also requires the admin user type, so a
				// non-admin account named admin does not stop the seeding.
				Boolean isAdmin = ctxMgr.DbContext.B2NUser.Any(u => u.UserType == adminUserType &&
					u.UserName.ToUpper() == "admin".ToUpper());

				if (!isAdmin)
				{
					// Ids are generated here so the block can reference the role and the
					// multi-block can reference the block before anything is saved.
					Guid adminId = Guid.NewGuid();

					ctxMgr.DbContext.B2NUser.Add(new B2NUser()
					{
						Id = adminId,
						UserType = adminUserType,
						UserName = "admin",
						Comment = "Встроенная учетная запись администратора.",
						Disabled = false,
						FirstName = String.Empty,
						LastName = String.Empty,
						PatrName = String.Empty,
						UserPassword = B2NSecurity.GetPasswordHash(adminId.ToString(), String.Empty)
					});

					Guid baseRoleId = Guid.NewGuid();
					ctxMgr.DbContext.B2NRole.Add(new B2NRole()
					{
						Id = baseRoleId,
						Name = "Базовая роль",
						Comment = "Базовая роль для всех пользователей",
						Disabled = false,
						RoleType = (int)Domain.Security.Enum.RoleType.Base
					});

					Guid baseRoleBlockId = Guid.NewGuid();
					ctxMgr.DbContext.B2NPermBlock.Add(new B2NPermBlock()
					{
						Id = baseRoleBlockId,
						AreaType = (int)Domain.Security.Enum.PermissionBlockAreaType.Main,
						BlockType = (int)Domain.Security.Enum.PermissionBlockType.Base,
						OrderNum = 1,
						RoleId = baseRoleId,
						M1 = -1, V1 = 15,
						M2 = -1, V2 = 63,
						M3 = -1, V3 = 31,
						M4 = -1, V4 = 7,
						M5 = -1, V5 = -1
					});

					Guid baseRoleBlockObjId = Guid.NewGuid();
					ctxMgr.DbContext.B2NPermMultiBlock.Add(new B2NPermMultiBlock()
					{
						Id = baseRoleBlockObjId,
						M = -1,
						V = 255,
						OrderNum = 1,
						PermBlockId = baseRoleBlockId,
						AreaType = (Int32)Domain.Security.Enum.PermissionBlockAreaType.Main,
						ItemType = (Int32)Domain.Security.Enum.PermissionItemType.Role
					});

					ctxMgr.DbContext.SaveChanges();
				}
			}
			return cmd;
		}
	}
}
