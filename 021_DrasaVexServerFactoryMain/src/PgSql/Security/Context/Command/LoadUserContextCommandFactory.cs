/*
 * Builds the security context for the user carried by the command and stores it on cmd.UserSc. It
 * fetches the base permission block and sets it on SC.Obj only if none is there yet. It then
 * fetches the user's roles and adds each one to SC.Obj. Finally it passes the base block, the
 * roles keyed by Id and the user to SC.Build.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.Context.Command;
using DrasaVex.Domain.Security.Context.Role.Info;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Security.PermBlock.Info;
using DrasaVex.Domain.Security.PermMultiBlock.Info;



namespace DrasaVex.Server.Factory.Main.PgSql.Security.Context.Command
{
    public class LoadUserContextCommandFactory : ObjectFactory
    {
        public LoadUserContextCommand Execute(LoadUserContextCommand cmd)
        {
            var basePermBlock = PermBlockInfo.GetBasePermBlock();

            // The base block is stored only once, so an earlier value is kept; the block fetched
            // here is still the one passed to Build.
            if (SC.Obj.BasePb == null)
                SC.Obj.BasePb = basePermBlock;

            var roles = RoleInfoList.GetRolesOfUser(cmd.User.UserId);
            ConcurrentDictionary<Guid, RoleInfo> rolesDict;
            if (roles.Any())
            {
                // ToDictionary throws if two roles share an Id.
                rolesDict = new ConcurrentDictionary<Guid, RoleInfo>(roles.ToDictionary(r => r.Id));
                foreach (var role in roles)
                {
                    SC.Obj.AddRole(role);
                }
            }
            else
            {
                // A user with no roles still gets a context, built from an empty role dictionary.
                rolesDict = new ConcurrentDictionary<Guid, RoleInfo>();
            }

            cmd.UserSc = DrasaVex.Domain.Security.Context.User.SC.Build(basePermBlock, rolesDict, cmd.User);
            return cmd;
        }
    }
}
