/*
 * Decides whether one part of a document has any cell with a value. GetDbParam first picks the
 * database and table number for the document. The query then walks the part, row and cell tables
 * and stops at the first non-null CELL_VALUE, and Result is set from the output parameter named
 * count.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Calculate;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class IsEmptyPartBigDataCommandFactory : ObjectFactory
    {
        public IsEmptyPartBigDataCommand Execute(IsEmptyPartBigDataCommand ebdc)
        {
            string tabNo = "", dbName = "";
            // The table names below are built from dbName and tabNo, which GetDbParam fills from
            // the document id.
            BigDataControlClass.GetDbParam(ebdc.DocumentId, ref dbName, ref tabNo);

            using (ConnectionManager<Npgsql.NpgsqlConnection> cn = ConnectionManager<Npgsql.NpgsqlConnection>.GetManager("B2PgDbContext"))
            {

                using (var cmd = cn.Connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandTimeout = 0;

                    // limit 1 stops the scan at the first matching cell, because only whether one
                    // exists matters, not how many.
                    cmd.CommandText = "select prt.id from " +
                                      BigDataControlClass.GetTablePartName(dbName, tabNo) + " prt " +
                                      " join " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " grow on prt.ID = grow.PART_ID " +
                                      " join " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " gcell on grow.ID = gcell.ROW_ID" +
                                      " where prt.DOCUMENT_ID = @docId" +
                                      " and prt.CODE = @partId and gcell.CELL_VALUE is not null limit 1;";

                    cmd.Parameters.Add("docId", NpgsqlTypes.NpgsqlDbType.Uuid).Value = ebdc.DocumentId;
                    cmd.Parameters.Add("partId", NpgsqlTypes.NpgsqlDbType.Varchar, 10).Value = ebdc.PartCode;
                    cmd.Parameters.Add("count", NpgsqlTypes.NpgsqlDbType.Integer).Direction = System.Data.ParameterDirection.InputOutput;
                    // Because the parameter starts as DBNull, Result is true, meaning the part
                    // counts as empty, unless running the query replaces that value.
                    cmd.Parameters["count"].Value = System.DBNull.Value;
                    cmd.ExecuteNonQuery();
                    ebdc.Result = cmd.Parameters["count"].Value == System.DBNull.Value;
                }
            }

            return ebdc;
        }
    }
}
