/*
 * Reports whether event logging is enabled, based on the NeedLogEvent setting.
 */
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.EventLog.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.EventLog.Command
{
    public class NeedLogCommandFactory
        : Csla.Server.ObjectFactory
    {
        public NeedLogCommand Execute(NeedLogCommand cmd)
        {
            using (var mg = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var res = mg.DbContext.B2NSettings.FirstOrDefault(w => w.Key == "NeedLogEvent");
                // Only the exact value "1" turns logging on; a missing row or any other value
                // gives false.
                cmd.Result = res != null && res.Value == "1";
            }
            return cmd;
        }
    }
}
