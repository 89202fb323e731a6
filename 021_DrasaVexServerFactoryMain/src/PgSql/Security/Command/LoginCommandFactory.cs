/*
 * Looks up a user by name, ignoring case, and fills the login command with that user's data. The
 * command comes back untouched when no user matches. For a disabled user it carries only the
 * disabled flag. Otherwise it gets the user id, stored password, user type and the ordered ids of
 * the user's enabled B2B roles.
 */
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.Command
{
    public class LoginCommandFactory : ObjectFactory
    {
        public LoginCommand Execute(LoginCommand cmd)
        {
            // The context is taken by name from CSLA's DbContextManager, and the using block
            // releases this reference when the method ends.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Both sides are uppercased to make the match case-insensitive; if several names
                // differ only in case, the first row returned wins.
                var dto = ctx.DbContext.B2NUser.FirstOrDefault(u => u.UserName.ToUpper() == cmd.UserName.ToUpper());
                if (dto == null) return cmd;

                LoadProperty(cmd, LoginCommand.DisabledProperty, (bool) dto.Disabled);

                // Id, password, type and roles are left unloaded for disabled users, so callers
                // must check Disabled before using them.
                if (cmd.Disabled) return cmd;

                LoadProperty(cmd, LoginCommand.UserIdProperty, dto.Id);
                LoadProperty(cmd, LoginCommand.PasswordProperty, dto.UserPassword);
                LoadProperty(cmd, LoginCommand.UserTypeProperty, (Domain.Security.Enum.UserType) dto.UserType);

                // Keeps only links to roles that are of B2B type and not disabled, sorts them by
                // the link's OrderNum, and projects each to its RoleId.
                var roles = ctx.DbContext.B2NUserRole
                    .Include(ur => ur.B2NRole)
                    .Where(ur => ur.B2NRole.RoleType == (int) Domain.Security.Enum.RoleType.B2B &&
                                 ur.B2NRole.Disabled == false && ur.UserId == dto.Id)
                    .OrderBy(ur => ur.OrderNum)
                    .Select(ur => ur.RoleId).ToList();

                LoadProperty(cmd, LoginCommand.RolesProperty, roles);
            }

            return cmd;
        }
    }
}
