/*
 * Loads a LinearStruct for one part of a big-data document from PostgreSQL, turning table cells
 * into one record per cell. Both Fetch overloads first look up the part's ID by document ID and
 * part code. They then read cells from row and cell tables whose names BigDataControlClass builds
 * from the database number and table number. The first overload reads the results sorted by row,
 * column, child row and child column, so that a running counter can number the child rows under
 * each parent cell. Records go into a B2BGLinearStruct list or an OiDataTable, and both are loaded
 * into the LinearStruct's Rows and Srows properties while it is briefly writable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using NLog;
using Npgsql;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.ExportList;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Info
{
    /// <summary>
    /// CSLA object factory whose Fetch overloads the data portal picks by criteria type; it builds
    /// and fills LinearStruct itself instead of letting the business object load its own data.
    /// </summary>
    class LinearStructFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// RunLocal makes CSLA run this fetch where it is called instead of sending it to a remote
        /// data portal. It reads the rows whose IDs lie between FirstRowId and LastRowId,
        /// optionally with their nested child rows.
        /// </summary>
        [RunLocal]
        public LinearStruct Fetch(ListLinearStructCriteria criteria)
        {
            var result = new LinearStruct();

            /// перед каждым вызовом FieldManager.LoadProperty() нужно разрешать set для свойства объекта SetIsReadOnly(, false);
            this.SetIsReadOnly(result, false);

            // The constructor takes name/type pairs, giving ten columns. The last column,
            // rowOrderNum, is the ordinal of a child row within its parent cell, or 0 for a cell
            // without a child.
            OiDataTable resultSrows = new OiDataTable(new object[] { "rowNum", typeof(int), "colNum", typeof(int), "childRowNum", typeof(int), "childColNum", typeof(int), "cellValue", typeof(string), "rowId", typeof(int?), "cellId", typeof(long?), "childRowId", typeof(int?), "childCellId", typeof(long?), "rowOrderNum", typeof(int?) });
            var resultRows = new List<B2BGLinearStruct>();

            B2BGLinearStruct itemRow = new B2BGLinearStruct();

            // A null or blank DataBaseNum becomes an empty string before it reaches the table-name
            // builders, so they never receive null.
            string dbName = "";

            if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                dbName = criteria.DataBaseNum;

            // Gets the named PostgreSQL connection through CSLA's ConnectionManager; disposing the
            // manager at the end of the block releases this use of it.
            using (var pgCtx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand cmd = pgCtx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // A timeout of 0 lets large range reads run without an ADO.NET time limit.
                    cmd.CommandTimeout = 0;

                    // Only the table name is concatenated into the SQL; document ID and part code
                    // go in as typed parameters.
                    cmd.CommandText = "select ID from " + BigDataControlClass.GetTablePartName(dbName, criteria.TableNum) + " prt where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode";


                    var parDocId = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid,
                        Value = criteria.DocId,
                        ParameterName = "docId"
                    };

                    cmd.Parameters.Add(parDocId);

                    var parPartCode = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar,
                        Value = criteria.PartCode,
                        ParameterName = "partCode"
                    };

                    cmd.Parameters.Add(parPartCode);

                    // ExecuteScalar returns null when no part matches, and Convert.ToInt32(null)
                    // yields 0, so the cell query then runs with part ID 0.
                    int Id = Convert.ToInt32(cmd.ExecuteScalar());
                    // The same command object is reused for the cell query, so the lookup's
                    // parameters are removed first.
                    cmd.Parameters.Clear();

                    cmd.CommandType = CommandType.Text;
                    // First branch: cells of top-level rows only (PARENT_CELL_ID is null), with
                    // every child column selected as null. rowNum and rowId are both the row's
                    // database ID.
                    cmd.CommandText = "select rw.ID rowNum, bcell.COL_NUM colNum, null childRowNum, null childColNum, bcell.CELL_VALUE cellValue, rw.Id rowId, bcell.id cellId, null childRowId, null childCellId " +
                        " from " + BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + " rw " +
                        " join    " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + " bcell on rw.ID = bcell.ROW_ID " +
                        " where rw.PART_ID = @Id and rw.ID between @firstRow  and @lastRow and rw.PARENT_CELL_ID is null";

                    // Second branch: for each cell that owns nested rows (prw.PARENT_CELL_ID =
                    // bcell.ID), one record per nested cell. The parent's row/column stays in
                    // rowNum/colNum and the nested row/cell fill the child columns.
                    if (criteria.IncludeChildRecords)
                    {
                        cmd.CommandText = cmd.CommandText + " union all " +
                        " select rw.ID rowNum, bcell.COL_NUM colNum, prw.Id childRowNum, pcell.COL_NUM, pcell.CELL_VALUE cellValue, rw.Id rowID, bcell.id cellID, prw.Id childRowId, pcell.Id childCellId " +
                        " from " + BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + " rw " +
                        " join    " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + " bcell on rw.ID = bcell.ROW_ID " +
                        " join    " + BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + "  prw on prw.PARENT_CELL_ID = bcell.ID " +
                        " join    " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + "  pcell on prw.ID = pcell.ROW_ID " +
                        " where rw.PART_ID = @Id and rw.ID between @firstRow  and @lastRow ";
                    }

                    // This ordering is required by the counting loop below. All cells of one child
                    // row arrive together, and all child rows of one parent cell arrive together,
                    // so a change of key marks a new child row or a new parent cell.
                    cmd.CommandText = cmd.CommandText + " order by rowNum, colNum, childRowNum, childColNum ";


                    var parDocIds = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid,
                        Value = criteria.DocId,
                        ParameterName = "docId"
                    };

                    cmd.Parameters.Add(parDocIds);

                    var parPartCodes = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar,
                        Value = criteria.PartCode,
                        ParameterName = "partCode"
                    };

                    cmd.Parameters.Add(parPartCodes);

                    var parFirstrowIds = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                        Value = criteria.FirstRowId,
                        ParameterName = "firstRow"
                    };

                    cmd.Parameters.Add(parFirstrowIds);

                    var parLastrowIds = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                        Value = criteria.LastRowId,
                        ParameterName = "lastRow"
                    };

                    cmd.Parameters.Add(parLastrowIds);

                    var parIds = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                        Value = Id,
                        ParameterName = "Id"
                    };

                    cmd.Parameters.Add(parIds);

                    // The state below carries across records to number child rows.
                    // colNumRowNum/rowNumChildCol hold the current parent cell and intDataSetIndex
                    // the current child row ID.
                    var reader = cmd.ExecuteReader();

                    // childRowNum --> index 
                    int? intDataSetIndex = null;
                    // colNum --> childRowNum
                    int colNumRowNum = -1;
                    // rowNum --> childColNum
                    int rowNumChildCol = -1;
                    // rowOrderNum
                    int rowOrderNum = 0;
                    // Example: records (10,3,501,1), (10,3,501,2), (10,3,507,1), (10,4,600,1) get
                    // rowOrderNum 1, 1, 2, 1. The first resets the count for parent (10,3), 507
                    // raises it, and column 4 resets it.
                    while (reader.Read())
                    {
                        // With IgnoreEmpty, records with a null cellValue are skipped before they
                        // touch the counting state.
                        if (criteria.IgnoreEmpty && (reader["cellValue"] == null || reader["cellValue"] == DBNull.Value))
                        {
                            continue;
                        }

                        itemRow = new B2BGLinearStruct();
                        itemRow.rowNum = Convert.ToInt32(reader["rowNum"]);
                        // Convert.ToInt16 throws OverflowException if a column number exceeds the
                        // short range; the same holds for childColNum.
                        itemRow.colNum = Convert.ToInt16(reader["colNum"]);
                        itemRow.rowId = Convert.ToInt32(reader["rowId"]);
                        itemRow.cellId = Convert.ToInt64(reader["cellId"]);

                        var isDataSet = false;

                        // A non-null childRowId marks a record from the child branch. Top-level
                        // records skip this block, leave the counting state unchanged and get
                        // rowOrderNum 0.
                        if (reader["childRowId"] != null && reader["childRowId"] != DBNull.Value)
                        {
                            isDataSet = true;
                            itemRow.childRowNum = Convert.ToInt32(reader["childRowNum"]);
                            itemRow.childColNum = Convert.ToInt16(reader["childColNum"]);
                            itemRow.childRowId = Convert.ToInt32(reader["childRowId"]);
                            itemRow.childCellId = Convert.ToInt64(reader["childCellId"]);

                            // A new parent cell (different column or row) restarts numbering at 1
                            // and remembers which child row is current.
                            if ((colNumRowNum != itemRow.colNum) || (rowNumChildCol != itemRow.rowNum))
                            {
                                colNumRowNum = itemRow.colNum;
                                rowNumChildCol = itemRow.rowNum;
                                rowOrderNum = 1;
                                intDataSetIndex = itemRow.childRowNum;
                            }
                            else
                            {
                                // Within the same parent cell, only a new child row ID advances
                                // the ordinal; further cells of the same child row keep it.
                                if (intDataSetIndex != itemRow.childRowNum)
                                {
                                    intDataSetIndex = itemRow.childRowNum;
                                    rowOrderNum++;
                                }
                            }
                        }

                        // A null cellValue leaves itemRow.cellValue at its default, which only
                        // happens when IgnoreEmpty is off.
                        if (reader["cellValue"] != null && reader["cellValue"] != DBNull.Value)
                            itemRow.cellValue = Convert.ToString(reader["cellValue"]);

                        // Each record goes to exactly one target. Excel export fills the object
                        // list and leaves the table empty; otherwise the table is filled and the
                        // list stays empty.
                        if (criteria.forExportExcel)
                            resultRows.Add(itemRow);
                        else
                            resultSrows.AddRow(itemRow.rowNum, itemRow.colNum, itemRow.childRowNum, itemRow.childColNum, itemRow.cellValue, itemRow.rowId, itemRow.cellId, itemRow.childRowId, itemRow.childCellId, isDataSet ? rowOrderNum : 0);

                    }

                    reader.Close();
                }
            }

            // LoadProperty needs the object writable. It is made read-only again after both
            // properties are set, so callers receive a read-only LinearStruct.
            this.SetIsReadOnly(result, false);

            // Both properties are always loaded, one of them possibly empty, so neither is left
            // unset.
            LoadProperty(result, LinearStruct.RowsProperty, resultRows);
            LoadProperty(result, LinearStruct.SrowsProperty, resultSrows);

            this.SetIsReadOnly(result, true);
            return result;
        }

        /// <summary>
        /// Fetches cells for an explicit set of row IDs from criteria.ListRow rather than an ID
        /// range. It reads only the cell table, with no child rows.
        /// </summary>
        [RunLocal]
        public LinearStruct Fetch(ListLinearStructInoCriteria criteria)
        {
            var result = new LinearStruct();



            OiDataTable resultSrows = new OiDataTable(new object[] { "rowNum", typeof(int), "colNum", typeof(int), "childRowNum", typeof(int), "childColNum", typeof(int), "cellValue", typeof(string), "rowId", typeof(int?), "cellId", typeof(long?), "childRowId", typeof(int?), "childCellId", typeof(long?), "rowOrderNum", typeof(int?) });
            var resultRows = new List<B2BGLinearStruct>();

            /// перед каждым вызовом FieldManager.LoadProperty() нужно разрешать set для свойства объекта SetIsReadOnly(, false);
            this.SetIsReadOnly(result, false);
            B2BGLinearStruct itemRow = new B2BGLinearStruct();

            string dbName = "";

            if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                dbName = criteria.DataBaseNum;

            using (var pgCtx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand cmd = pgCtx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    cmd.CommandText = "select ID from " + BigDataControlClass.GetTablePartName(dbName, criteria.TableNum) + " prt where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode";


                    var parDocId = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid,
                        Value = criteria.DocId,
                        ParameterName = "docId"
                    };

                    cmd.Parameters.Add(parDocId);

                    var parPartCode = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar,
                        Value = criteria.PartCode,
                        ParameterName = "partCode"
                    };

                    cmd.Parameters.Add(parPartCode);

                    // Same part lookup as the other overload; a missing part gives 0 here too.
                    int Id = Convert.ToInt32(cmd.ExecuteScalar());


                    // With an empty ListRow the list stays {0}, so the filter becomes "row_id
                    // between 0 and 0".
                    List<int> listRowIds = new List<int> { 0 };
                    if (criteria.ListRow.Any())
                        listRowIds = criteria.ListRow.Select(s => s.RowId).ToList();


                    string whereStr = "";

                    // Distinct IDs that fill a gap-free run satisfy count == max - min + 1 and use
                    // BETWEEN. For example {5,6,7} gives 3 == 7-5+1, so the filter is "between 5
                    // and 7"; {5,7,9} gives 3 != 5, so the filter is "in (5,7,9)".
                    if (listRowIds.Count == listRowIds.Max() - listRowIds.Min() + 1)
                        whereStr = " row_id between " + listRowIds.Min() + " and " + listRowIds.Max();
                    else
                        whereStr = " row_id in (" + string.Join(",", listRowIds) + ") ";

                    // Clearing the parameters is needed because the cell query uses none: the row
                    // IDs are written into the SQL text as integers.
                    cmd.Parameters.Clear();

                    cmd.CommandType = CommandType.Text;
                    // Filters only by row_id in the cell table and selects null for every child
                    // column.
                    cmd.CommandText = "select row_id rowNum, COL_NUM colNum, null childRowNum, null childColNum, CELL_VALUE cellValue, row_id rowId, id cellId, null childRowId, null childCellId " +
                        " from " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + " where " + whereStr;

                    var orderBy = " order by rowNum, colNum, childRowNum, childColNum  ";

                    cmd.CommandText = cmd.CommandText + orderBy;

                   

                    // The reading loop matches the other overload's, but because the child columns
                    // are always null here, no record takes the child path and every rowOrderNum
                    // is 0.
                    var reader = cmd.ExecuteReader();

                    // childRowNum --> index 
                    int? intDataSetIndex = null;
                    // colNum --> childRowNum
                    int colNumRowNum = -1;
                    // rowNum --> childColNum
                    int rowNumChildCol = -1;
                    // rowOrderNum
                    int rowOrderNum = 0;
                    while (reader.Read())
                    {
                        // Unlike the range fetch, empty cells are skipped here always, not only
                        // under an IgnoreEmpty flag.
                        if (reader["cellValue"] == null || reader["cellValue"] == DBNull.Value)
                        {
                            continue;
                        }

                        itemRow = new B2BGLinearStruct();
                        itemRow.rowNum = Convert.ToInt32(reader["rowNum"]);
                        itemRow.colNum = Convert.ToInt16(reader["colNum"]);
                        itemRow.rowId = Convert.ToInt32(reader["rowId"]);
                        itemRow.cellId = Convert.ToInt64(reader["cellId"]);

                        var isDataSet = false;

                        if (reader["childRowId"] != null && reader["childRowId"] != DBNull.Value)
                        {
                            isDataSet = true;
                            itemRow.childRowNum = Convert.ToInt32(reader["childRowNum"]);
                            itemRow.childColNum = Convert.ToInt16(reader["childColNum"]);
                            itemRow.childRowId = Convert.ToInt32(reader["childRowId"]);
                            itemRow.childCellId = Convert.ToInt64(reader["childCellId"]);

                            if ((colNumRowNum != itemRow.colNum) || (rowNumChildCol != itemRow.rowNum))
                            {
                                colNumRowNum = itemRow.colNum;
                                rowNumChildCol = itemRow.rowNum;
                                rowOrderNum = 1;
                                intDataSetIndex = itemRow.childRowNum;
                            }
                            else
                            {
                                if (intDataSetIndex != itemRow.childRowNum)
                                {
                                    intDataSetIndex = itemRow.childRowNum;
                                    rowOrderNum++;
                                }
                            }
                        }

                        if (reader["cellValue"] != null && reader["cellValue"] != DBNull.Value)
                            itemRow.cellValue = Convert.ToString(reader["cellValue"]);

                        // Only the table is filled; resultRows stays an empty list.
                        resultSrows.AddRow(itemRow.rowNum, itemRow.colNum, itemRow.childRowNum, itemRow.childColNum, itemRow.cellValue, itemRow.rowId, itemRow.cellId, itemRow.childRowId, itemRow.childCellId, isDataSet ? rowOrderNum : 0);
                    }

                    reader.Close();
                }
            }

            this.SetIsReadOnly(result, false);

            // The empty list is still loaded into Rows so both properties are set, as in the range
            // fetch.
            LoadProperty(result, LinearStruct.RowsProperty, resultRows);
            LoadProperty(result, LinearStruct.SrowsProperty, resultSrows);

            this.SetIsReadOnly(result, true);
            return result;
        }
    }
}
