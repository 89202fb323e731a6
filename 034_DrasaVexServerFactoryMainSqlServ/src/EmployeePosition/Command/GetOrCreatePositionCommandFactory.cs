/*
 * Resolves a position name to a position Id. It reuses the first position whose full or short name
 * equals the name, and otherwise inserts a new position with that name in both fields. Either way,
 * the Id ends up on the command.
 */
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.EmployeePosition.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.EmployeePosition.Command
{
    public class GetOrCreatePositionCommandFactory : ObjectFactory
    {
        public GetOrCreatePositionCommand Execute(GetOrCreatePositionCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var res = ctx.DbContext.B2NEmployeePosition.FirstOrDefault(e => e.FullName == cmd.PositionName || e.ShortName == cmd.PositionName);
                if (res != null)
                {
                    cmd.Id = res.Id;
                }
                else
                {
                    var id = System.Guid.NewGuid();
                    // New positions sort after existing ones with an order number of at least
                    // 1000: a highest value of 400 gives 1000, and a highest value of 1005 gives
                    // 1006.
                    var orderNum = ctx.DbContext.B2NEmployeePosition.Max(re => re.OrderNum);

                    if (orderNum < 1000)
                    {
                        orderNum = 1000;
                    }
                    else
                    {
                        orderNum++;
                    }

                    var data = new B2NEmployeePosition()
                                   {
                                       Id = id,
                                       FullName = cmd.PositionName,
                                       ShortName = cmd.PositionName,
                                       OrderNum = orderNum
                                   };

                    // The Id is generated before saving, so it can be copied to the command right
                    // after SaveChanges.
                    ctx.DbContext.B2NEmployeePosition.Add(data);
                    ctx.DbContext.SaveChanges();
                    cmd.Id = id;
                }
            }

            return cmd;
        }
    }
}
