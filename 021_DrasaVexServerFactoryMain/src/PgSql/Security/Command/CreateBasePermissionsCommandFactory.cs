/*
 * Seeds the security tables for first use: an "admin" user, a base role, one workarea permission
 * block for that role and one reference-items multi-block under that block. Nothing is written
 * unless no user of type 1 named admin exists, so the command can be run again without duplicating
 * rows. Generated Guids tie the rows together (role to block, block to multi-block), and all four
 * inserts go through one SaveChanges at the end. The command object itself is returned unchanged.
 */
using System;
using System.Linq;
using DrasaVex.Core;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using Csla.Server.Hosts;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.Command
{
    public class CreateBasePermissionsCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Создает На сервере стандартные учетные записи и роли
        /// </summary>
        /// <remarks>
        /// Создается стандартная учетная запись admin с пустым паролем
        /// и стандартная роль "Базовая роль", в которой указано:
        ///     - Базовая рабочая область не включена
        ///     - Любые действия со справочниками не включены
        /// </remarks>
        public CreateBasePermissionsCommand Execute(CreateBasePermissionsCommand cmd)
        {
            // Создаем пользователя admin
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                int adminUserType = 1;
                // The name check is case-insensitive, so an existing "ADMIN" of type 1 also
                // counts. When a match exists, the role and permission rows are skipped along with
                // the user.
                if (!ctx.DbContext.B2NUser.Any(u => u.UserType == adminUserType && u.UserName.ToUpper() == "admin".ToUpper()))
                {
                    // The id is generated before the entity so that it can also be passed to
                    // GetPasswordHash together with the empty password.
                    var userId = Guid.NewGuid();
                    ctx.DbContext.B2NUser.Add(new B2NUser()
                    {
                        Id = userId,
                        UserType = adminUserType,
                        UserName = "admin",
                        Comment = "Встроенная учетная запись администратора.",
                        Disabled = false,
                        FirstName = String.Empty,
                        LastName = String.Empty,
                        PatrName = String.Empty,
                        UserPassword = B2NSecurity.GetPasswordHash(userId.ToString(), String.Empty)
                    });
                    // roleId is reused as RoleId on the permission block below. No B2NUserRole row
                    // is added here, so the admin is not linked to this role.
                    var roleId = Guid.NewGuid();
                    var role = new B2NRole()
                    {
                        Id = roleId,
                        Name = "Базовая роль",
                        Comment = "Базовая роль для всех пользователей",
                        Disabled = false,
                        RoleType = 1
                    };
                    ctx.DbContext.B2NRole.Add(role);
                    //  Назначаем доступ к Рабочей области "Базовая" (все не отмечено)
                    var permBlockId = Guid.NewGuid();
                    // The masks work out to V1 = 15, V2 = 63, V3 = 31 and V4 = 7, while V5 and
                    // every M field are -1.
                    ctx.DbContext.B2NPermBlock.Add(new B2NPermBlock()
                    {
                        Id = permBlockId,
                        AreaType = 1,       // AreaType.workarea
                        BlockType = 1,      // BlockType.allow
                        OrderNum = 1,
                        RoleId = roleId,
                        M1 = -1,
                        V1 = 1 + 2 + 4 + 8,
                        M2 = -1,
                        V2 = 1 + 2 + 4 + 8 + 16 + 32,
                        M3 = -1,
                        V3 = 1 + 2 + 4 + 8 + 16,
                        M4 = -1,
                        V4 = 1 + 2 + 4,
                        M5 = -1,
                        V5 = -1
                    });
                    //  Назначаем доступ к справочникам ALL (все не отмечено)
                    var multiBlockId = Guid.NewGuid();
                    // PermBlockId links this multi-block to the block above, and its V mask sums
                    // to 255.
                    ctx.DbContext.B2NPermMultiBlock.Add(new B2NPermMultiBlock()
                    {
                        Id = multiBlockId,
                        M = -1,
                        V = 1 + 2 + 4 + 8 + 16 + 32 + 64 + 128,
                        OrderNum = 1,
                        PermBlockId = permBlockId,
                        AreaType = 1,   // AreaType.workarea
                        ItemType = 5    // ItemType.references
                    });
                    // All four inserts are committed in a single SaveChanges call, and nothing is
                    // stored before this point.
                    ctx.DbContext.SaveChanges();
                }
            }
            return cmd;
        }
    }
}
