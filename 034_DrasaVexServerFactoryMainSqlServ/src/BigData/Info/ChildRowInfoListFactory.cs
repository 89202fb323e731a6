/*
 * Loads the child rows that hang under one parent cell in one document part. The query returns one
 * record per row and cell pair. The reader loop groups these into one ChildRowInfo per row, with
 * three parallel lists: cell IDs, column numbers and values. Each change of rowid between
 * consecutive records closes the current row and starts a new one, and the last row is closed
 * after the loop. The list and each row stay writable while being filled and are then set
 * read-only.
 */
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.Criteria;
using Csla.Server;
using Csla;
using System.Data.SqlClient;
using System.Data;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Info
{
    class ChildRowInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public ChildRowInfoList Fetch(ListChildRowsInfoCriteria criteria)
        {
            ChildRowInfoList list = new ChildRowInfoList();
            // The list must be writable while rows are added, and it is locked again just before
            // it is returned.
            SetIsReadOnly(list, false);
            string dbName = DataBaseOperationFactory.GetDatabaseName();
            // A non-blank DataBaseNum overrides the default database name. TableNum picks the
            // table set.
            if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
            {
                dbName = criteria.DataBaseNum;
            }
            using (var ctlx = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = ctlx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;
                    // The left outer join keeps child rows that have no cells; for those, cellid
                    // and the other cell columns come back as DBNull.
                    cmd.CommandText = "select rw.ID rowid, rw.PARENT_CELL_ID, bcell.ID cellid, bcell.COL_NUM, bcell.CELL_VALUE " +
                        "from " + BigDataControlClass.GetTablePartName(dbName, criteria.TableNum) + " prt join " + BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + " rw" +
                        " on prt.ID = rw.PART_ID and rw.PARENT_CELL_ID = @cellid left outer join  " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) +
                        " bcell on bcell.ROW_ID = rw.ID where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode ";
                    SqlParameter parDocId = new SqlParameter() { Direction = ParameterDirection.Input, DbType = DbType.Guid, Value = criteria.DocId, ParameterName = "@docId" };
                    cmd.Parameters.Add(parDocId);
                    SqlParameter parPartCode = new SqlParameter() { Direction = ParameterDirection.Input, DbType = DbType.String, Value = criteria.PartCode, ParameterName = "@partCode" };
                    cmd.Parameters.Add(parPartCode);
                    // @cellid sits in the join condition, so only rows whose PARENT_CELL_ID equals
                    // the given cell are returned.
                    SqlParameter parCellId = new SqlParameter() { Direction = ParameterDirection.Input, DbType = DbType.Int32, Value = criteria.CellId, ParameterName = "@cellid" };
                    cmd.Parameters.Add(parCellId);
                    SqlDataReader dr = cmd.ExecuteReader();
                    var row = new ChildRowInfo();
                    SetIsReadOnly(row, false);
                    List<int> IdCell = new List<int>();
                    List<int> colNum = new List<int>();
                    List<string> value = new List<string>();
                    // rowid 0 means no row has been started yet, so the first record does not
                    // close an empty row.
                    int rowid = 0;
                    bool isPresence = false;
                    while (dr.Read())
                    {
                        isPresence = true;
                        int readrowid = (int)dr["rowid"];
                        // For example, records (rowid 5, cell 11), (5, 12), (7, 13): the first
                        // sets Id 5, the second adds cell 12, and the third closes row 5 with
                        // cells 11 and 12 and starts row 7.
                        if (readrowid != rowid)
                        {
                            // Each closed row gets fresh lists, so rows never share list
                            // instances.
                            if (rowid != 0)
                            {
                                LoadProperty(row, ChildRowInfo.IdCellProperty, IdCell);
                                LoadProperty(row, ChildRowInfo.ColNumProperty, colNum);
                                LoadProperty(row, ChildRowInfo.ValueProperty, value);
                                SetIsReadOnly(row, true);
                                list.Add(row);
                                row = new ChildRowInfo();
                                SetIsReadOnly(row, false);
                                IdCell = new List<int>();
                                colNum = new List<int>();
                                value = new List<string>();
                            }
                            LoadProperty(row, ChildRowInfo.IdProperty, readrowid);
                            rowid = readrowid;
                        }
                        // A row with no cells still becomes a ChildRowInfo, with three empty
                        // lists.
                        if (dr["cellid"] != null && dr["cellid"] != DBNull.Value)
                        {
                            IdCell.Add(Convert.ToInt32(dr["cellid"]));
                            colNum.Add(Convert.ToInt32(dr["COL_NUM"]));
                            // A null cell value is added as null rather than skipped, so the three
                            // lists stay aligned by index.
                            if (dr["CELL_VALUE"] != null && dr["CELL_VALUE"] != DBNull.Value)
                            {
                                value.Add((string)dr["CELL_VALUE"]);
                            }
                            else
                            {
                                value.Add(null);
                            }
                        }
                    }
                    // The final row is added here. isPresence prevents an empty ChildRowInfo from
                    // being added when the reader returned nothing.
                    if (isPresence)
                    {
                        LoadProperty(row, ChildRowInfo.IdCellProperty, IdCell);
                        LoadProperty(row, ChildRowInfo.ColNumProperty, colNum);
                        LoadProperty(row, ChildRowInfo.ValueProperty, value);
                        SetIsReadOnly(row, true);
                        list.Add(row);
                    }
                    dr.Close();
                }
            }
            SetIsReadOnly(list, true);
            return list;
        }
    }
}
