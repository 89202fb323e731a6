/*
 * Deletes a power place and every power row linked to it by id, then returns the command object
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Command
{
    public class DeletePowerPlaceCommandFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocal]
        public DrasaVex.Domain.Warrant.Command.DeletePowerPlaceCommand Execute(DrasaVex.Domain.Warrant.Command.DeletePowerPlaceCommand obj)
		{                                       
			using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var power = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == obj.PowerPlaceId);
                // Removals are only marked here; nothing reaches the database until SaveChanges.
                ctx.DbContext.B2NWrntPower.RemoveRange(power);
                var powerPlace = ctx.DbContext.B2NWrntPowerPlace.FirstOrDefault(f => f.Id == obj.PowerPlaceId);
                // An unknown id raises no error; any matching power rows are still deleted.
                if (powerPlace != null)
                    ctx.DbContext.B2NWrntPowerPlace.Remove(powerPlace);
                // A single SaveChanges call sends both sets of removals together.
                ctx.DbContext.SaveChanges();
            }
            // No fields are set, so callers get no deletion result.
            return obj;
		}
    }
}
