/*
 * Fetches a user's enabled Normal roles in OrderNum order as a list of role infos. Each role
 * carries its id, its type and a dictionary of permission blocks. The blocks are grouped by a key
 * built from block type and object id.
 */
using System;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.Context.Role.Info;
using DrasaVex.Domain.Security.Enum;
using System.Linq;
using System.Collections.Generic;
using DrasaVex.Domain.Security.PermBlock.Info;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Context.Role.Info
{
  public class RoleInfoListFactory : Csla.Server.ObjectFactory
  {
    // ################# FETCH ###################
    [Csla.RunLocalAttribute()]
    public RoleInfoList Fetch(Guid userId)
    {
      var li = new RoleInfoList();
      // The list must be writable while it is being filled and is locked again before it is
      // returned.
      SetIsReadOnly(li, false);

      using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        var dtoList = man.DbContext.B2NUserRole
          .Include(ur => ur.B2NRole)
          .Where(ur => ur.UserId == userId && ur.B2NRole.Disabled == false && ur.B2NRole.RoleType == (int)RoleType.Normal)
          .OrderBy(ur => ur.OrderNum)
          .Select(ur => ur.B2NRole)
          .ToList();

        GetRole(dtoList, li, man);
      }

      SetIsReadOnly(li, true);

      return li;
    }

    private void GetRole(List<B2NRole> dtoList, RoleInfoList res, DbContextManager<B2SqlDbContext> man)
    {
      foreach (var d in dtoList)
      {
        var nItem = new RoleInfo();
        LoadProperty(nItem, RoleInfo.IdProperty, d.Id);
        LoadProperty(nItem, RoleInfo.TypeProperty, (RoleType)d.RoleType.Value);
        // This runs one more query per role, so the cost grows with the number of roles.
        GetPermBlocks(nItem, man);

        res.Add(nItem);
      }
    }

    void GetPermBlocks(RoleInfo role, DbContextManager<B2SqlDbContext> man)
    {
      var dto = man.DbContext.B2NPermBlock.Include(b => b.B2NRole).Include(b => b.B2NPermMultiBlock).Include(b => b.B2NPermObject)
         .Where(b => b.RoleId == role.Id)
         .OrderBy(b => b.OrderNum).ToList();

      var blocks = new Dictionary<string, List<PermBlockInfo>>();

      foreach (var b in dto)
      {
        // Each block row goes through the data portal to become a PermBlockInfo, and the key uses
        // its BlockType.
        var block = Csla.DataPortal.Fetch<PermBlockInfo>(b);

        // A block tied to objects O1 and O2 is added under both keys, GetKey(type, O1) and
        // GetKey(type, O2), and both lists share the same instance.
        if (b.B2NPermObject.Any())
        {
          foreach (var o in b.B2NPermObject)
          {
            var key = PermBlockInfo.GetKey(block.BlockType, o.ObjectId.Value);
            List<PermBlockInfo> argVal = null;
            if (blocks.TryGetValue(key, out argVal)) 
            {
              argVal.Add(block);
            }
            else
            {
              blocks.Add(key, new List<PermBlockInfo> { block });
            }
          }
        }
        else
        {
          // Blocks with no objects go under Guid.Empty, so all such blocks of one type share one
          // list, still in OrderNum order.
          var key = PermBlockInfo.GetKey(block.BlockType, Guid.Empty);
          List<PermBlockInfo> argVal = null;
          if (blocks.TryGetValue(key, out argVal))
          {
            argVal.Add(block);
          }
          else
          {
            blocks.Add(key, new List<PermBlockInfo> { block });
          }
        }
      }
      
      LoadProperty(role, RoleInfo.BlockDictProperty, blocks);
    }

  }
}
