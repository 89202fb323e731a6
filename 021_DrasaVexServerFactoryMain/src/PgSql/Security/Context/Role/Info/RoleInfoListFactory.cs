/*
 * Loads, through EF6, the roles of one user that are enabled and have RoleType 0, in OrderNum
 * order, as a read-only RoleInfo list. Fetch opens one DbContextManager and passes it down.
 * GetRole turns each role row into a RoleInfo. GetPermBlocks then uses the same manager to load
 * that role's permission blocks and group them by key. The list is unlocked for adding and locked
 * again once every role is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using System.Data.Entity;
using DrasaVex.Domain.Security.Context.Role.Info;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermBlock.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Server;


namespace DrasaVex.Server.Factory.Main.PgSql.Security.Context.Role.Info
{
    public class RoleInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public RoleInfoList Fetch(Guid userId)
        {
            var res = new RoleInfoList();
            // The list must be writable while roles are added; the lock comes back after the using
            // block.
            SetIsReadOnly(res, false);
            using (var man = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dtoList = man.DbContext.B2NUserRole.Where(ur => ur.UserId == userId && ur.B2NRole.Disabled == false && ur.B2NRole.RoleType == 0)
                    .Include(ur => ur.B2NRole).OrderBy(ur => ur.OrderNum).Select(ur=>ur.B2NRole).ToList();
                GetRole(dtoList, res, man);
            }
            SetIsReadOnly(res, true);

            return res;

        }

        private void GetRole(List<B2NRole> dtoList, RoleInfoList res, DbContextManager<B2PgDbContext> man)
        {
            
            foreach (var dto in dtoList)
            {
                var role = new RoleInfo();
                LoadProperty(role, RoleInfo.IdProperty, dto.Id);
                // RoleType.Value cannot be null here, because the query keeps only rows whose
                // RoleType equals 0.
                LoadProperty(role, RoleInfo.TypeProperty, (RoleType)dto.RoleType.Value);
                GetPermBlocks(role, man);
                res.Add(role);
            }
        }

        private void GetPermBlocks(RoleInfo role, DbContextManager<B2PgDbContext> man)
        {
            var dtoList = man.DbContext.B2NPermBlock.Where(b => b.RoleId == role.Id)
           .Include(b => b.B2NRole).Include(b=>b.B2NPermMultiBlock).Include(b=>b.B2NPermObject).OrderBy(b=>b.OrderNum).ToList();
            var res = new Dictionary<string, List<PermBlockInfo>>();
            foreach (var dto in dtoList)
            {
                // Each block row becomes a PermBlockInfo through the data portal, so every key
                // that refers to this block shares the same instance.
                var item = Csla.DataPortal.Fetch<PermBlockInfo>(dto);

                // A block linked to several objects is filed under one key per object, for example
                // three objects give three keys that point to the same item.
                if (dto.B2NPermObject.Any())
                {
                    foreach (var o in dto.B2NPermObject)
                    {
                        var key = PermBlockInfo.GetKey(item.BlockType, o.ObjectId.Value);

                        List<PermBlockInfo> listInfo = null;
                        if (res.TryGetValue(key, out listInfo))
                        {
                            listInfo.Add(item);
                        }
                        else
                        {
                            res.Add(key, new List<PermBlockInfo> { item });
                        }
                    }
                }
                else
                {
                    // A block with no linked objects is filed under its block type with
                    // Guid.Empty.
                    var key = PermBlockInfo.GetKey(item.BlockType, Guid.Empty);
                    List<PermBlockInfo> listInfo = null;
                    if (res.TryGetValue(key, out listInfo))
                    {
                        listInfo.Add(item);
                    }
                    else
                    {
                        res.Add(key, new List<PermBlockInfo> { item });
                    }


                }
            }

            // Within each key, blocks stay in OrderNum order because the query sorted them and
            // they were appended in that order.
            LoadProperty(role, RoleInfo.BlockDictProperty, res);
        }
    }
}
