/*
 * Builds a user's security context from the base permission block and the user's roles. Each role
 * is passed to SC.Obj.AddRole and keyed by id in a concurrent dictionary. UserSC.Build combines
 * that dictionary, the base block and the user, and the result is stored on the command.
 */
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Security.Context.Command;
using DrasaVex.Domain.Security.Context.Role.Info;
using DrasaVex.Domain.Security.PermBlock.Info;
using System;
using System.Collections.Concurrent;
using System.Linq;
using UserSC = DrasaVex.Domain.Security.Context.User.SC;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Context.Command
{
  public class LoadUserContextCommandFactory : Csla.Server.ObjectFactory
  {
    public LoadUserContextCommand Execute(LoadUserContextCommand cmd)
    {
      var basePb = PermBlockInfo.GetBasePermBlock();
      // Only the first call sets BasePb; later calls keep it, but the freshly fetched basePb still
      // goes to Build.
      if (SC.Obj.BasePb == null) SC.Obj.BasePb = basePb;

      // pobranie ról i zbudowanie listy
      var roles = RoleInfoList.GetRolesOfUser(cmd.User.UserId);
      ConcurrentDictionary<Guid, RoleInfo> dictRol;


      if (roles.Any())
      {
        // ToDictionary throws if two roles share an Id.
        dictRol =
          new ConcurrentDictionary<Guid, RoleInfo>(roles.ToDictionary(r => r.Id));

        foreach (var role in roles)
        {
          SC.Obj.AddRole(role);
        }
      }
      else
      {
        // A user with no roles still gets a context, built with an empty dictionary.
        dictRol = new ConcurrentDictionary<Guid, RoleInfo>();
      }

      cmd.UserSc = UserSC.Build(basePb, dictRol, cmd.User);

      return cmd;
    }
  }
}
