/*
 * Resolves an authenticated user name into the identity data carried back on
 * GetB2NIdentityCommand. An unknown name leaves the command untouched. A disabled user gets only
 * the Disabled flag. An active user gets the id, the user type and the ordered ids of enabled
 * roles of type 0.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Security.Enum;
using Csla;
using Csla.Data.EF6;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.Command
{
    public class GetB2NIdentityCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Получает на сервере информацию о конкретном пользователе, который прошел аутентификацию
        /// </summary>
        /// <remarks>
        /// См. описание свойств <see cref="GetB2NIdentityCommand"/>
        /// </remarks>
        public GetB2NIdentityCommand Execute(GetB2NIdentityCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The match is case-insensitive on UserName alone, with no UserType filter. If
                // several rows match, FirstOrDefault takes whichever comes first.
                B2NUser dto = ctx.DbContext.B2NUser
                    .FirstOrDefault(u => u.UserName.ToUpper() == cmd.UserName.ToUpper());
                // For an unknown user, every property keeps its default, including Disabled.
                if (dto == null)
                    return cmd;
                LoadProperty(cmd, GetB2NIdentityCommand.DisabledProperty, dto.Disabled);
                // cmd.Disabled reflects the value just loaded, so a disabled user returns without
                // an id or roles.
                if (cmd.Disabled)
                    return cmd;
                LoadProperty(cmd, GetB2NIdentityCommand.UserIdProperty, dto.Id);
                LoadProperty(cmd, GetB2NIdentityCommand.UserTypeProperty, (UserType)dto.UserType);
                // Only enabled roles with RoleType 0 are included, sorted by the link's OrderNum.
                // A user with none gets an empty list.
                List<Guid> roleIds = ctx.DbContext.B2NUserRole
                    .Include(ur => ur.B2NRole)
                    .Where(ur => ur.B2NRole.RoleType == 0
                                 && ur.B2NRole.Disabled == false
                                 && ur.UserId == dto.Id)
                    .OrderBy(ur => ur.OrderNum)
                    .Select(ur => ur.RoleId)
                    .ToList();
                LoadProperty(cmd, GetB2NIdentityCommand.RolesProperty, roleIds);
            }
            return cmd;
        }
    }
}
