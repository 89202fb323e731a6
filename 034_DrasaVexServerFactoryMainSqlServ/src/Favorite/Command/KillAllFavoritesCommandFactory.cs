/*
 * Deletes every row in the favorites table inside a transaction, commits, and then reports the
 * number of deleted rows on the command.
 */
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using DrasaVex.Domain.Favorite.Command;
namespace DrasaVex.Server.Factory.Main.SqlServer.Favorite.Command {
    /// <summary> Удаление всех документов из избранного </summary>
    public class KillAllFavoritesCommandFactory : Csla.Server.ObjectFactory {
        /// <summary> Выполнить команду </summary>
        /// <returns>Команда с данными</returns>
        public KillAllFavoritesCommand Execute(KillAllFavoritesCommand obj) {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            using (var cmdDelete = new SqlCommand("delete dbo.b2n_favorite", ctx.Connection)) {
                cmdDelete.CommandType = CommandType.Text;
                cmdDelete.Transaction = ctx.Transaction;
                var count = cmdDelete.ExecuteNonQuery();
                ctx.Commit();
                // The row count is stored as a string, so a table that is already empty gives "0".
                LoadProperty(obj, KillAllFavoritesCommand.RezultProperty, count.ToString());
            }
            return obj;
        }
    }
}
