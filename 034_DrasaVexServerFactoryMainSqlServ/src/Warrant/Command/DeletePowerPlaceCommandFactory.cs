/*
 * Deletes one power place together with the powers that belong to it, in a single SaveChanges.
 */
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Warrant.Command;
using System.Linq;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command
{
    public class DeletePowerPlaceCommandFactory : ObjectFactory
    {
        [RunLocal]
        public DeletePowerPlaceCommand Execute(DeletePowerPlaceCommand obj)
        {
            using (DbContextManager<B2SqlDbContext> ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The query goes straight to RemoveRange, which enumerates it, so each matching
                // power is loaded before being marked deleted.
                var listPower = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == obj.PowerPlaceId);
                ctx.DbContext.B2NWrntPower.RemoveRange(listPower);

                var powerPlace = ctx.DbContext.B2NWrntPowerPlace.FirstOrDefault(f => f.Id == obj.PowerPlaceId);
                // If no place has this id, any matching powers are still removed and the save runs
                // with only those deletions.
                if (powerPlace != null)
                {
                    ctx.DbContext.B2NWrntPowerPlace.Remove(powerPlace);
                }

                ctx.DbContext.SaveChanges();
            }
            return obj;
        }
    }
}
