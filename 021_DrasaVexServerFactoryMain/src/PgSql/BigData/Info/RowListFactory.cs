/*
 * Reads a window of rows and their cells for one part of a big-data document and returns them as a
 * read-only RowList. Fetch first finds the part's numeric ID from the document GUID and the part
 * code. It then selects top-level rows whose IDs fall around a requested row, and optionally adds
 * child rows linked through a parent cell. The flat result, ordered by rowid, is folded into row
 * objects that each carry a dictionary of cells keyed by column number. The table number in the
 * criteria is checked before any table name is built from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Csla.Server;
using Csla.Data;
using System.Data;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.RowCell;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Info
{
    internal class RowListFactory : ObjectFactory
    {
        /// <summary>
        /// Null or empty passes, and so does any all-digit string such as "12"; a value like "1a"
        /// throws before it can reach a table name.
        /// </summary>
        private static void CheckTableNo(string tabNo)
        {
            if (!String.IsNullOrEmpty(tabNo) && !tabNo.All(c => c >= '0' && c <= '9'))
                throw new ArgumentException("Invalid table number.", "tabNo");
        }

        /// <summary>
        /// The RunLocal attribute makes the CSLA data portal run this fetch in the caller's process
        /// rather than sending it on to a server.
        /// </summary>
        [Csla.RunLocalAttribute]
        public RowList Fetch(ListRowsInfoCriteria criteria)
        {
            RowList rows = new RowList();
            SetIsReadOnly(rows, false);
            List<B2BgRow> lRows = new List<B2BgRow>();
            B2BgRow row = new B2BgRow();
            Dictionary<int, B2BgCell> cells = new Dictionary<int, B2BgCell>();
            var dbName = "";
            CheckTableNo(criteria.TableNum);
            using (var cm = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = cm.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    // Step one finds the part row for this document and part code. If none
                    // matches, ExecuteScalar returns null and Convert.ToInt32 turns that into 0,
                    // so the row query then looks under part 0.
                    cmd.CommandText = "select ID from  " + BigDataControlClass.GetTablePartName(dbName, criteria.TableNum) + " prt where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode";
                    NpgsqlParameter p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid, Value = criteria.DocId, ParameterName = "docId" };
                    cmd.Parameters.Add(p0);
                    NpgsqlParameter p1 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar, Value = criteria.PartCode, ParameterName = "partCode" };
                    cmd.Parameters.Add(p1);
                    var partId = Convert.ToInt32(cmd.ExecuteScalar());
                    // The parameters are cleared so the same command can be reused for the row
                    // query with a fresh set.
                    cmd.Parameters.Clear();

                    cmd.CommandType = CommandType.Text;
                    // Selects top-level rows (no parent cell) in a window around the requested row
                    // ID: with RowId 100 and RowCount 10 the range is 90 through 110 inclusive.
                    // The left outer join keeps rows that have no cells and returns them with a
                    // null cellid.
                    cmd.CommandText = @"select rw.ID rowid, rw.PARENT_CELL_ID pcellid, bcell.ID cellid, bcell.COL_NUM, bcell.CELL_VALUE from  " + 
                        BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + @" rw left outer join " + 
                        BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + @" bcell on rw.ID = bcell.ROW_ID where rw.PART_ID = @Id and rw.ID between (@rowNum - @offset) and (@rownum + @offset) and rw.PARENT_CELL_ID is null";
                    if (criteria.IncludeChildRecords)
                    {
                        // Adds the child rows hanging off any cell of a row in the same window,
                        // together with their own cells. These joins are inner, so a child row
                        // with no cells is not returned, and the window itself does not limit the
                        // child rows' IDs.
                        cmd.CommandText = cmd.CommandText +
                            @" union all select prw.ID rowid, prw.PARENT_CELL_ID pcellid, pcell.ID cellid, pcell.COL_NUM, pcell.CELL_VALUE from " + 
BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + @" rw join " + 
BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + @" bcell on rw.ID = bcell.ROW_ID join " + 
BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + @" prw on prw.PARENT_CELL_ID = bcell.ID join " + 
BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + @" pcell on prw.ID = pcell.ROW_ID where rw.PART_ID = @Id and rw.ID between (@rowNum - @offset) and (@rownum + @offset)";
                    }
                    // The ordering applies to the whole union, so a child row appears at its own
                    // ID and not next to its parent row.
                    cmd.CommandText = cmd.CommandText + " order by rowid";

                    p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid, Value = criteria.DocId, ParameterName = "docId" };
                    cmd.Parameters.Add(p0);
                    p1 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar, Value = criteria.PartCode, ParameterName = "partCode" };
                    cmd.Parameters.Add(p1);
                    NpgsqlParameter rowNum = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer, Value = criteria.RowId, ParameterName = "rowNum" };
                    cmd.Parameters.Add(rowNum);
                    NpgsqlParameter offset = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer, Value = criteria.RowCount, ParameterName = "offset" };
                    cmd.Parameters.Add(offset);
                    NpgsqlParameter pId = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer, Value = partId, ParameterName = "Id" };
                    cmd.Parameters.Add(pId);

                    var dr = cmd.ExecuteReader();
                    // A currRow of 0 means no row has been started yet, so the first record does
                    // not flush an empty row.
                    int currRow = 0;
                    bool someValue = false;
                    // Rows are grouped by watching rowid change, so all cells of one row must come
                    // back together; the query orders by rowid to keep them so.
                    while (dr.Read())
                    {
                        someValue = true;
                        int rowId = (int)dr["rowid"];
                        // A new rowid closes the previous row: its cells are attached, it is added
                        // to the list, and fresh objects are started for the new one. The parent
                        // cell ID is taken from the first record of each row.
                        if (rowId != currRow)
                        {
                            if (currRow != 0)
                            {
                                row.Cells = cells;
                                lRows.Add(row);
                                row = new B2BgRow();
                                cells = new Dictionary<int, B2BgCell>();
                            }
                            row.Id = rowId;
                            if(dr["pcellid"] != null && dr["pcellid"] != DBNull.Value)
                                row.ParentCellId = Convert.ToInt32(dr["pcellid"]);
                            currRow = rowId;
                        }

                        // A null cellid comes from the left join for a row with no cells; the row
                        // is kept but gets no cell.
                        if (dr["cellid"] != null && dr["cellid"] != DBNull.Value)
                        {
                            B2BgCell cell = new B2BgCell();
                            cell.Id = Convert.ToInt32(dr["cellid"]);
                            cell.NumCol = Convert.ToInt32(dr["COL_NUM"]);
                            if (dr["CELL_VALUE"] != null && dr["CELL_VALUE"] != DBNull.Value)
                                cell.Value = (string)dr["CELL_VALUE"];
                            else
                                cell.Value = null;
                            // Cells are keyed by column number, so two cells with the same column
                            // in one row make Dictionary.Add throw.
                            cells.Add(cell.NumCol, cell);
                        }
                    }
                    // The last row is never closed inside the loop, so it is flushed here. When no
                    // record was read, the list stays empty instead of holding a blank row.
                    if (someValue)
                    {
                        row.Cells = cells;
                        lRows.Add(row);
                    }
                    dr.Close();
                }
            }
            // The list is loaded while the object is writable and then locked, so the caller
            // receives a read-only RowList.
            SetIsReadOnly(rows, false);
            LoadProperty(rows, RowList.RowsProperty, lRows);
            SetIsReadOnly(rows, true);
            return rows;
        }
    }
}
