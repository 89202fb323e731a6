/*
 * Loads the child rows attached to one parent cell of a stored table part and returns them as a
 * read-only list, one item per child row holding parallel lists of its cell ids, column numbers
 * and values. One joined query, ordered by row id, streams one record per cell. The loop groups
 * consecutive records by row id, adding the item being built each time the id changes and once
 * more after the last record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Server;
using NLog;
using Npgsql;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Server.Factory.Main.PgSql.Filter;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Info
{
    class ChildRowInfoListFactory : Csla.Server.ObjectFactory
    {
        [RunLocal]
        public ChildRowInfoList Fetch(ListChildRowsInfoCriteria criteria)
        {
            var result = new ChildRowInfoList();

            // The first item is created and unlocked before the loop, and later items are created
            // on each row-id change. The three lists are parallel: index i in each describes the
            // same cell.
            ChildRowInfo itemRow = new ChildRowInfo();
            this.SetIsReadOnly(itemRow, false);
            List<int> idsCell = new List<int>();
            List<int> colNums = new List<int>();
            List<string> values = new List<string>();

            /// перед каждым вызовом FieldManager.LoadProperty() нужно разрешать set для свойства объекта SetIsReadOnly(, false);
            this.SetIsReadOnly(result, false);

            string dbName = "";

            // A blank or whitespace DataBaseNum leaves dbName empty; in either case it goes with
            // TableNum into BigDataControlClass to build the part, row and cell table names.
            if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                dbName = criteria.DataBaseNum;

            using (var pgCtx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand cmd = pgCtx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Zero removes the command time limit, so a large part waits for the query to
                    // finish rather than timing out.
                    cmd.CommandTimeout = 0;
                    // The inner join keeps only rows whose PARENT_CELL_ID equals @cellid and whose
                    // part matches the document and part code. The left join keeps a child row
                    // with no cells as one record with null cell columns. Ordering by rw.id keeps
                    // each row's records adjacent, and the grouping loop depends on that.
                    cmd.CommandText =

                               "select rw.ID rowid, rw.PARENT_CELL_ID, bcell.ID cellid, bcell.COL_NUM, bcell.CELL_VALUE " +
                                "from " + BigDataControlClass.GetTablePartName(dbName, criteria.TableNum) + " prt " +
                               " join " + BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + " rw " +
                               " on prt.ID = rw.PART_ID and rw.PARENT_CELL_ID = @cellid " +
                               " left outer join " +
                               " " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + " bcell on bcell.ROW_ID = rw.ID " +
                               " where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode" +
                               " order by rw.id";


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

                    var parcellId = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                        Value = criteria.CellId,
                        ParameterName = "cellid"
                    };

                    cmd.Parameters.Add(parcellId);

                    var reader = cmd.ExecuteReader();
                    int prewRowId = 0;
                    bool ThereIsRow = false;

                    while (reader.Read())
                    {
                        ThereIsRow = true;

                        int rowId = (int)reader["rowid"];
                        // A new row id starts a new item. Example: records (7,c1), (7,c2), (8,no
                        // cell) give item 7 with two cells; on id 8, item 7 is loaded, locked and
                        // added, and item 8 begins with empty lists.
                        if (rowId != prewRowId)
                        {
                            // prewRowId starts at 0, so the first record skips the flush because
                            // nothing has been collected yet.
                            if (prewRowId != 0)
                            {
                                LoadProperty(itemRow, ChildRowInfo.IdCellProperty, idsCell);
                                LoadProperty(itemRow, ChildRowInfo.ColNumProperty, colNums);
                                LoadProperty(itemRow, ChildRowInfo.ValueProperty, values);
                                this.SetIsReadOnly(itemRow, true);
                                result.Add(itemRow);
                                itemRow = new ChildRowInfo();

                                idsCell = new List<int>();
                                colNums = new List<int>();
                                values = new List<string>();

                                this.SetIsReadOnly(itemRow, false);

                            }


                            LoadProperty(itemRow, ChildRowInfo.IdProperty, rowId);
                            prewRowId = rowId;
                        }

                        // Only records that have a cell extend the lists, so a row without cells
                        // ends with three empty lists.
                        if (reader["cellid"] != null && reader["cellid"] != DBNull.Value)
                        {
                            idsCell.Add(Convert.ToInt32(reader["cellid"]));
                            colNums.Add(Convert.ToInt32(reader["COL_NUM"]));

                            // A null CELL_VALUE still adds a null entry, which keeps values the
                            // same length as idsCell and colNums.
                            if (reader["CELL_VALUE"] != null && reader["CELL_VALUE"] != DBNull.Value)
                                values.Add((string)reader["CELL_VALUE"]);
                            else values.Add(null);
                        }

                    }

                    // The last row never sees a changing id, so it is added here. With no records
                    // at all, nothing is added and the list stays empty.
                    if (ThereIsRow)
                    {
                        LoadProperty(itemRow, ChildRowInfo.IdCellProperty, idsCell);
                        LoadProperty(itemRow, ChildRowInfo.ColNumProperty, colNums);
                        LoadProperty(itemRow, ChildRowInfo.ValueProperty, values);
                        this.SetIsReadOnly(itemRow, true);
                        result.Add(itemRow);
                    }

                    reader.Close();

                }
            }

            this.SetIsReadOnly(result, true);
            return result;
        }
    }
}
