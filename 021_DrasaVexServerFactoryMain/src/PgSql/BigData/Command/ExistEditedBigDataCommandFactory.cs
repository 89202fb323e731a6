/*
 * Checks whether any cell of a document's big-data table has been edited. It joins the part, row
 * and cell tables for the named table, filters by document id and the ISEDITED flag, and writes a
 * boolean Result back onto the command object it returns.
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
    public class ExistEditedBigDataCommandFactory : ObjectFactory
    {
        public ExistEditedBigDataCommand Execute(ExistEditedBigDataCommand ebdc)
        {
            string dbName = String.Empty;
            string tbName = ebdc.TbName;
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    // The query stops at the first edited cell because only existence matters. The
                    // three table names come from BigDataControlClass, built from dbName and the
                    // command's TbName.
                    cmd.CommandText = "select  cell.id from " + BigDataControlClass.GetTablePartName(dbName, tbName) + " prt join " + BigDataControlClass.GetTableRowName(dbName, tbName) +
                                        " grow on prt.ID = grow.PART_ID join " + BigDataControlClass.GetTableCellName(dbName, tbName) + " cell on cell.ROW_ID = grow.ID" +
                                        " where prt.DOCUMENT_ID = @docId and cell.ISEDITED limit 1;";

                    cmd.Parameters.Add("docId", NpgsqlDbType.Uuid).Value = ebdc.DocumentId;
                    cmd.Parameters.Add("rez", NpgsqlDbType.Bigint).Direction = ParameterDirection.InputOutput;
                    cmd.Parameters["rez"].Value = DBNull.Value;

                    cmd.ExecuteNonQuery();

                    // rez starts as DBNull, so Result stays false unless the provider places a
                    // value in it after the query runs.
                    ebdc.Result = (cmd.Parameters["rez"].Value != DBNull.Value);
                }
            }
            return ebdc;
        }
    }
}
