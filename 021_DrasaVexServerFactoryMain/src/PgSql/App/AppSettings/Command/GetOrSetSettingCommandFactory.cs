/*
 * Reads or writes one key/value row in B2NSettings, choosing the path by whether the command
 * carries a value. A null SetVal means read, and the stored value goes into Rez. Any other value
 * updates the row whose key is SetName, or inserts one, and then saves. Both paths return the same
 * command object.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.App.AppSettings.Command;
using Npgsql;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.App.AppSettings.Command
{
    /// <summary>
    /// Серверная фабрика для <see cref="GetOrSetSettingCommand"/>.
    /// </summary>
    public class GetOrSetSettingCommandFactory : ObjectFactory
    {
        #region метод Execute()

#pragma warning disable 1998

        /// <summary>
        /// Серверный(локальный) метод <see cref="Execute(GetOrSetSettingCommand)"/>
        /// для <see cref="GetOrSetSettingCommand"/>.
        /// </summary>
        /// <returns><see cref="GetOrSetSettingCommand"/>.</returns>
        /// <exception cref="NpgsqlException">Ошибка на стороне npgsql.</exception>
        [RunLocal]
        public GetOrSetSettingCommand Execute(GetOrSetSettingCommand cmd)
        {
            // чтение настройки
            if (cmd.SetVal == null)
            {
                using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    // If no row has this key, Rez keeps whatever value it arrived with.
                    var setting = ctx.DbContext.B2NSettings.FirstOrDefault(b => b.Key == cmd.SetName);
                    if (setting != null)
                    {
                        cmd.Rez = setting.Value;
                    }
                }
            }
            // запись настройки
            else
            {
                using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    // If several rows share the key, only the first one found is changed.
                    var setting = ctx.DbContext.B2NSettings.FirstOrDefault(b => b.Key == cmd.SetName);
                    if (setting != null)
                    {
                        setting.Value = cmd.SetVal;
                    }
                    else
                    {
                        // DisplayName is set only when a new row is created; updating an existing
                        // row keeps its old display name.
                        ctx.DbContext.B2NSettings.Add(new B2NSettings { Value = cmd.SetVal, Key = cmd.SetName, DisplayName = cmd.SetFriendlyName });
                    }
                    // Writes either the tracked value change or the new row in this single call.
                    ctx.DbContext.SaveChanges();
                }
            }

            // On the write path Rez is not touched, so callers get back what they sent.
            return cmd;
        }

#pragma warning restore 1998

        #endregion метод Execute()
    }
}
