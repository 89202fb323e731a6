/*
 * Loads a login command's user data from the database. It finds the user by name, ignoring case,
 * and stops early when no user matches or the user is disabled. Otherwise it loads the user id,
 * stored password and user type. It also loads the ids of the user's enabled Normal roles, ordered
 * by OrderNum.
 */
using Csla.Data.EF6;
using DrasaVex.Domain.Security.Command;
using System;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Command
{
  public class LoginCommandFactory : Csla.Server.ObjectFactory
  {
    public LoginCommand Execute(LoginCommand cmd)
    {
      using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // Both names are upper-cased, so "admin" matches "Admin"; if several rows match, only the
        // first is used.
        var dto = man.DbContext.B2NUser.FirstOrDefault(u => u.UserName.ToUpper() == cmd.UserName.ToUpper());
        if (dto == null) return cmd;

        LoadProperty(cmd, LoginCommand.DisabledProperty, dto.Disabled);
        // A disabled user gets only the Disabled flag, so id, password and roles are left unset.
        if (cmd.Disabled) return cmd;

        LoadProperty(cmd, LoginCommand.UserIdProperty, dto.Id);
        LoadProperty(cmd, LoginCommand.PasswordProperty, dto.UserPassword);
        LoadProperty(cmd, LoginCommand.UserTypeProperty, (Domain.Security.Enum.UserType)(dto.UserType.Value));

        var roles = man.DbContext.B2NUserRole.Include(ur => ur.B2NRole)
          .Where(ur => ur.B2NRole.RoleType == (int)Domain.Security.Enum.RoleType.Normal && ur.B2NRole.Disabled.Value == false && ur.UserId == dto.Id)
          .OrderBy(ur => ur.OrderNum)
          .Select(ur => ur.RoleId)
          .ToList();

        LoadProperty(cmd, LoginCommand.RolesProperty, roles);
      }

      return cmd;
    }
  }
}
