/*
 * Bulk-loads the command's cells into B2N_CRS_SHEET_CELL with a PostgreSQL binary COPY over the
 * Entity Framework context's Npgsql connection, then empties the cell list before returning the
 * command.
 */
using System.Data;
using System.Linq;

using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Server.Factory.Main.PgSqlServer;

using Csla;
using Csla.Server;

using DrasaVex.Server.Factory.Main.PgSql.Util;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    internal class WriteCrsCellListCommandFactory : ObjectFactory
    {
        public WriteCrsCellListCommand Execute(WriteCrsCellListCommand cmd)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var Connection = (Npgsql.NpgsqlConnection)ctx.DbContext.Database.Connection;

                // The connection is opened only when it is not already open, because the binary
                // import needs an open connection.
                if (!(ConnectionState.Open == Connection.State)) Connection.Open();
                using (var writer = Connection.BeginBinaryImport("copy B2N_CRS_SHEET_CELL from STDIN (FORMAT BINARY)"))
                {
                    foreach (var item in cmd.Cells)
                    {
                        // The COPY statement gives no column list, so these three values must
                        // follow the table's column order.
                        writer.StartRow();
                        writer.Write(item.SheetId, NpgsqlTypes.NpgsqlDbType.Integer);    // CRS_SHEET_Cell list id;
                        writer.Write(item.CellKey, NpgsqlTypes.NpgsqlDbType.Varchar);
                        writer.Write(item.CellValue, NpgsqlTypes.NpgsqlDbType.Varchar);
                    }


                    // Complete finishes the import. Disposing the writer without calling it
                    // cancels the COPY.
                    writer.Complete();
                }

                cmd.Cells.Clear();
            }

            return cmd;
        }

    }
}
