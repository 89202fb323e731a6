/*
 * Deletes every row of the b2n_favorite table in one transaction. The number of deleted rows is
 * reported back as a string through the command object's result property.
 */
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.Sql;
using System.Data.SqlClient;

using Npgsql;
using NpgsqlTypes;

using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;

using DrasaVex.Domain.Favorite.Command;
using DrasaVex.Domain.Favorite.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.Favorite.Command
{
    public class KillAllFavoritesCommandFactory : ObjectFactory
    {
        public KillAllFavoritesCommand Execute (KillAllFavoritesCommand obj)
        {
            using (var ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var cmd = new NpgsqlCommand("delete from b2n_favorite;", ctx.Connection))
                {
                    cmd.CommandType = CommandType.Text;
                    // A timeout of zero makes the command wait without limit, so a large table is
                    // not cut off mid-delete.
                    cmd.CommandTimeout = 0;
                    cmd.Transaction = ctx.Transaction;

                    int numberOfRecords = cmd.ExecuteNonQuery();
                    ctx.Commit();
                    // The count is stored as text; for example, 12 deleted rows give "12".
                    this.LoadProperty(obj, KillAllFavoritesCommand.RezultProperty, numberOfRecords.ToString());
                }
            }
            return obj;
        }
    }
}
