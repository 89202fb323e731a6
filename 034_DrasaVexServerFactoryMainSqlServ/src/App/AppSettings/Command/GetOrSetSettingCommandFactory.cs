/*
 * Reads or writes one settings row by key through an EF context, choosing the direction by whether
 * the command carries a value to set.
 */
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.App.AppSettings.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.App.AppSettings.Command
{
    public class GetOrSetSettingCommandFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// A null SetVal means read: Rez gets the stored value, or keeps its previous value when
        /// the key is absent. Otherwise the value is upserted. An existing row gets only its Value
        /// changed and keeps its DisplayName, while a new row takes SetFriendlyName as its display
        /// name. One SaveChanges writes either case, and the same command instance is returned.
        /// </summary>
        [RunLocal]
        public GetOrSetSettingCommand Execute(GetOrSetSettingCommand cmd)
        {
            if (cmd.SetVal == null)
            {
                using (var ctxMgr = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    var val = ctxMgr.DbContext.B2NSettings.FirstOrDefault(b => b.Key == cmd.SetName);
                    if (val != null)
                        cmd.Rez = val.Value;
                }
            }
            else
            {
                using (var ctxMgr = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    var val = ctxMgr.DbContext.B2NSettings.FirstOrDefault(b => b.Key == cmd.SetName);
                    if (val != null)
                    {
                        val.Value = cmd.SetVal;
                    }
                    else
                    {
                        ctxMgr.DbContext.B2NSettings.Add(new B2NSettings()
                        {
                            Value = cmd.SetVal,
                            Key = cmd.SetName,
                            DisplayName = cmd.SetFriendlyName
                        });
                    }
                    ctxMgr.DbContext.SaveChanges();
                }
            }
            return cmd;
        }
    }
}
