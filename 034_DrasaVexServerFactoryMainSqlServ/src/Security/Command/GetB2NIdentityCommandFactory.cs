/*
 * Resolves a login name to identity data on the command. An unknown name loads nothing, a disabled
 * user loads only the disabled flag, and any other user loads the user id, user type and role ids.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Core;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Command
{
	public class GetB2NIdentityCommandFactory : ObjectFactory
	{
		public GetB2NIdentityCommand Execute(GetB2NIdentityCommand cmd)
		{
			using (DbContextManager<B2SqlDbContext> ctxMgr =
				DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				B2NUser dto = ctxMgr.DbContext.B2NUser.FirstOrDefault(u => u.UserName.ToUpper() == cmd.UserName.ToUpper());
				if (dto == null)
					return cmd;

				LoadProperty(cmd, GetB2NIdentityCommand.DisabledProperty, dto.Disabled);

				// Reads back the value just loaded, so a disabled account returns before its id or
				// roles are set.
				if (cmd.Disabled)
					return cmd;

				LoadProperty(cmd, GetB2NIdentityCommand.UserIdProperty, dto.Id);
				LoadProperty(cmd, GetB2NIdentityCommand.UserTypeProperty, (UserType)dto.UserType);

				// Keeps only enabled roles of role type 0 that are linked to this user, in the
				// user-role order.
				var roles = ctxMgr.DbContext.B2NUserRole.Include(ur => ur.B2NRole)
					.Where(ur => ur.B2NRole.RoleType == 0 &&
						ur.B2NRole.Disabled.Value == false &&
						ur.UserId == dto.Id)
					.OrderBy(ur => ur.OrderNum)
					.Select(ur => ur.RoleId).ToList();
				LoadProperty(cmd, GetB2NIdentityCommand.RolesProperty, roles);
			}
			return cmd;
		}
	}
}
