/*
 * Counts the top-level rows of one document part that hold at least one non-null cell, and stores
 * the count in the command's Result. Table names come from BigDataControlClass using the command's
 * TbName and an empty database name. The query runs on the shared B2PgDbContext connection, and a
 * CommandTimeout of 0 lets it run without a time limit.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using NpgsqlTypes;
using DrasaVex.CoreLib;
using DrasaVex.Domain.BigData.Command;
using System;
using System.Data;
using System.Linq;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class ExistBigDataCommandFactory : ObjectFactory
    {
        public ExistBigDataCommand Execute(ExistBigDataCommand ebdc)
        {
            string dbName = String.Empty;
            string tbName = ebdc.TbName;
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    // Rows with a PARENT_CELL_ID hang under a cell and are left out. The EXISTS
                    // test drops rows whose cells are all null, so such a row is not counted.
                    cmd.CommandText = "select count(grow.ID) from " + BigDataControlClass.GetTablePartName(dbName, tbName) +
                                      " prt join " + BigDataControlClass.GetTableRowName(dbName, tbName) +
                                      " grow on prt.ID = grow.PART_ID where prt.DOCUMENT_ID = @docId and prt.CODE = @partId and grow.PARENT_CELL_ID is null and " +
                                        "exists (select 1 from " + BigDataControlClass.GetTableCellName(dbName, tbName) + " cell " +
                                          "where cell.ROW_ID = grow.ID and cell.CELL_VALUE is not null);";

                    cmd.Parameters.Add("docId", NpgsqlDbType.Uuid).Value = ebdc.DocumentId;
                    cmd.Parameters.Add("partId", NpgsqlDbType.Varchar, 10).Value = ebdc.PartName;

                    cmd.Parameters.Add("count", NpgsqlDbType.Integer).Direction = ParameterDirection.InputOutput;
                    cmd.Parameters["count"].Value = DBNull.Value;

                    cmd.ExecuteNonQuery();//execute command

                    int cou;
                    // TryParse leaves cou at 0 when the parameter text is not a number. A DBNull
                    // value prints as an empty string, so in that case Result becomes 0 and no
                    // exception is thrown.
                    Int32.TryParse(cmd.Parameters["count"].Value.ToString(), out cou);
                    ebdc.Result = cou;

                }
            }
            return ebdc;
        }
    }
}
