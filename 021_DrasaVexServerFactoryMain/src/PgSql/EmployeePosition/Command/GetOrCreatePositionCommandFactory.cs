/*
 * Resolves a position name to a position id, creating the position when none matches. An existing
 * row is matched by either its full or its short name. Otherwise a new row is inserted with both
 * names set to the given text and an order number of at least 1000. The id is written back onto
 * the command, which is then returned.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Rules;
using System.Linq;
using Csla.Data.EF6;

using DrasaVex.Domain.Employee.Command;
using DrasaVex.Domain.EmployeePosition.Command;
using DrasaVex.CoreLib;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.EmployeePosition.Command
{
    public class GetOrCreatePositionCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Выполняет серверную часть команды
        /// </summary>
        /// <param name="cmd">Ссылка на команду</param>
        /// <returns>Обновлённый объект</returns>
        public GetOrCreatePositionCommand Execute(GetOrCreatePositionCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2ContextString.B2PgDbContext))
            {
                // Either name column can match. If several rows match, whichever one the query
                // returns first is used.
                var positioninDb = ctx.DbContext.B2NEmployeePosition.FirstOrDefault(e => e.FullName == cmd.PositionName || e.ShortName == cmd.PositionName);
                if (positioninDb != null)
                {
                    cmd.Id = positioninDb.Id;
                }
                else
                {
                    var pid = Guid.NewGuid();
                    // Taking the maximum over a nullable value turns an empty table into null, and
                    // from there into 0, instead of throwing. For example, no rows gives 0, then
                    // 1000; a maximum of 999 gives 1000; a maximum of 1005 gives 1006.
                    int posOrderNum = ctx.DbContext.B2NEmployeePosition.Max(re => (int?)re.OrderNum) ?? 0;
                    if (posOrderNum < 1000)
                        posOrderNum = 1000;
                    else
                        ++posOrderNum;
                    var newposition = new B2NEmployeePosition
                    {
                        Id = pid,
                        FullName = cmd.PositionName,
                        ShortName = cmd.PositionName,
                        OrderNum = posOrderNum
                    };
                    ctx.DbContext.B2NEmployeePosition.Add(newposition);
                    // Подтверждение транзакции
                    ctx.DbContext.SaveChanges();
                    cmd.Id = pid;
                }
            }
            return cmd;
        }
    }
}
