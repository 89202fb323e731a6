/*
 * Builds three export lists for one document part code. It looks up the document's parts through
 * PartOperationFactory, maps the requested PartCode to up to three part ids, and then runs the
 * same pivot query once per id. The results fill List1, List2 and List3 on the command object,
 * which it returns. Each query collapses a row's cells into their column 1 and column 2 values and
 * sorts by the first. The three blocks run one after another, each under its own connection
 * manager for the B2PgDbContext name.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using NpgsqlTypes;
using DrasaVex.CoreLib;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.ExportList;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Operation;
using System;
using System.Linq;
using System.Data;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class GetExportListCommandFactory : ObjectFactory
    {
        public GetExportListCommand Execute(GetExportListCommand cmd2)
        {
            string dbName = cmd2.DbName;
            string tbName = cmd2.TbName;

            // All three ids start at 0 and keep that value for part codes not matched below. Only
            // "32" sets partIdRow, and "42" leaves the exclude id at 0.
            int partIdInculeSet = 0;
            int partIdExculeSet = 0;
            int partIdRow = 0;
            
            // Each entry of dir pairs a part's numeric id (Key) with its code string (Value). The
            // lookups below pick ids by code.
            var dir = PartOperationFactory.GetPartList(cmd2.DocId, cmd2.DbName, cmd2.TbName);
            // For example, with parts {7:"32", 8:"33", 9:"34"} and PartCode "32", the include,
            // exclude and row ids become 7, 8 and 9, which feed List1, List2 and List3.
            if (cmd2.PartCode == "3")
            {
                partIdInculeSet = dir.FirstOrDefault(f => f.Value == "3").Key;
                partIdExculeSet = dir.FirstOrDefault(f => f.Value == "31").Key;
            }
            else if (cmd2.PartCode == "4")
            {
                partIdInculeSet = dir.FirstOrDefault(f => f.Value == "4").Key;
                partIdExculeSet = dir.FirstOrDefault(f => f.Value == "41").Key;
            }
            else if (cmd2.PartCode == "32")
            {
                partIdInculeSet = dir.FirstOrDefault(f => f.Value == "32").Key;
                partIdExculeSet = dir.FirstOrDefault(f => f.Value == "33").Key;
                partIdRow = dir.FirstOrDefault(f => f.Value == "34").Key;
            }
            else if (cmd2.PartCode == "42")
            {
                partIdInculeSet = dir.FirstOrDefault(f => f.Value == "42").Key;
                partIdExculeSet = 0;
            }

            #region send list1 info
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    // The inner query pivots each row: MAX over CASE picks the cell_value of
                    // column 1 and of column 2 for that row_id, giving one output row per table
                    // row in the part. The outer query orders by col1 and then by rowId.
                    cmd.CommandText = "Select * from (SELECT row_id rowid, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1," +
                                        "COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col2 " +
                                        " FROM " + BigDataControlClass.GetTableCellName(dbName, tbName) + " cc, " +
                                        BigDataControlClass.GetTableRowName(dbName, tbName) +
                                        " rr  where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partIdInculeSet +
                                        " group by ROW_ID) iner order by col1, rowId";

                    // Id is a 1-based position in sorted order, separate from the database row id.
                    int i = 1;
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Convert.ToInt32 throws if a row id exceeds the Int32 range. A SQL
                            // NULL in col1 or col2 arrives as DBNull, whose ToString yields an
                            // empty string.
                            cmd2.List1.Add(new B2ExportRow()
                                { Id = i, RowId = Convert.ToInt32(rdr["rowid"]), UniqueNo = (rdr["col1"] ?? "").ToString(), OrderNo = (rdr["col2"] ?? "").ToString() });
                            i++;
                        }
                        rdr.Close();
                    }
                }
            }
            #endregion

            #region send list2 info
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
            using (var cmd = ctx.Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;

                // This is the same pivot as List1, but over the part chosen as partIdExculeSet, so
                // List2 holds that part's rows.
                cmd.CommandText = "Select * from (SELECT row_id rowid, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1," +
                                    "COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col2 " +
                                    " FROM " + BigDataControlClass.GetTableCellName(dbName, tbName) + " cc, " +
                                    BigDataControlClass.GetTableRowName(dbName, tbName) +
                                    " rr  where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partIdExculeSet +
                                    " group by ROW_ID) iner order by col1, rowId";


                // Numbering restarts at 1 for each list.
                int i = 1;
                using (var rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        cmd2.List2.Add(new B2ExportRow()
                           { Id = i, RowId = Convert.ToInt32(rdr["rowid"]), UniqueNo = (rdr["col1"] ?? "").ToString(), OrderNo = (rdr["col2"] ?? "").ToString() });
                        i++;
                    }
                    rdr.Close();
                }
            }
            }
            #endregion

            #region send list3 info

            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    // This third pass runs over partIdRow. It reads cmd2.DbName and cmd2.TbName
                    // directly, which hold the same values as dbName and tbName.
                    cmd.CommandText = "Select * from (SELECT row_id rowid, COALESCE(MAX(CASE WHEN col_num = 1 THEN cell_value END), null) col1," +
                                        "COALESCE(MAX(CASE WHEN col_num = 2 THEN cell_value END), null) col2 " +
                                        " FROM " + BigDataControlClass.GetTableCellName(cmd2.DbName, cmd2.TbName) + " cc, " +
                                        BigDataControlClass.GetTableRowName(cmd2.DbName, cmd2.TbName) +
                                        " rr  where  cc.ROW_ID = rr.ID and rr.PART_ID = " + partIdRow +
                                        " group by ROW_ID) iner order by col1, rowId";


                    int i = 1;
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            cmd2.List3.Add(new B2ExportRow()
                            { Id = i, RowId = Convert.ToInt32(rdr["rowid"]), UniqueNo = (rdr["col1"] ?? "").ToString(), OrderNo = (rdr["col2"] ?? "").ToString() });
                            i++;
                        }
                        rdr.Close();
                    }
                }
            }
            #endregion
            // The command object is returned carrying the rows appended by the three passes.
            return cmd2;
        }
    }
}
