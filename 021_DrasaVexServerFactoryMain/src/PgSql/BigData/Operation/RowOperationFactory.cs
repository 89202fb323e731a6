/*
 * Writes the row level of big-data tables: inserting a row under a part and optionally under a
 * parent cell, deleting or emptying a row, and replacing or removing the nested rows that hang
 * from a cell. Rows with a parent_cell_id form child tables inside a cell, so removing them takes
 * two steps, first the cells of those rows and then the rows. Cell-level work is passed to
 * CellOperationFactory. Every method runs on the connection and transaction of the
 * TransactionManager the caller supplies, with table names built from dbName and tabNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla.Data;
using NLog;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Operation
{
    public class RowOperationFactory
    {
        #region Методы

        public int InsertRow(string dbName, int partId, long? parentCellId, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            using (var c = man.Connection.CreateCommand())
            {
                c.Transaction = man.Transaction;
                c.CommandType = CommandType.Text;
                c.CommandTimeout = 0;
                c.CommandText = @"insert into " + BigDataControlClass.GetTableRowName(dbName, tabNo) + @" (part_id, parent_cell_id) 
                                  values(@part_id, @parent_cell_id) returning id;";
                var pid = new NpgsqlParameter()
                          {
                              Direction = ParameterDirection.Input,
                              NpgsqlDbType = NpgsqlDbType.Integer,
                              Value = partId,
                              ParameterName = "part_id"
                          };
                c.Parameters.Add(pid);
                var cid = new NpgsqlParameter()
                          {
                              Direction = ParameterDirection.Input,
                              NpgsqlDbType = NpgsqlDbType.Bigint,
                              ParameterName = "parent_cell_id"
                          };
                // Without a parent cell the column is set to SQL NULL, which gives a row that is
                // not nested in any cell.
                if (parentCellId != null)
                    cid.Value = parentCellId.Value;
                else
                    cid.Value = DBNull.Value;
                c.Parameters.Add(cid);
                
                // The new row's id comes back through this parameter: Npgsql fills output
                // parameters by name from the first result row of the returning clause, and the
                // value is converted to int after execution.
                var rid = new NpgsqlParameter()
                          {
                              Direction = ParameterDirection.InputOutput,
                              NpgsqlDbType = NpgsqlDbType.Integer,
                              ParameterName = "id",
                              Value = DBNull.Value
                          };
                c.Parameters.Add(rid);

                c.ExecuteNonQuery();
                return Convert.ToInt32(c.Parameters["id"].Value);
            }
        }

        public int DeleteRow(string dbName, int rowId, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            // The row's cells are deleted before the row itself, so no cell is left pointing at a
            // removed row id.
            var cfp = new CellOperationFactory();

            cfp.DeleteCells(dbName, rowId, man, tabNo);

            using (var c = man.Connection.CreateCommand())
            {
                c.Transaction = man.Transaction;
                c.CommandType = CommandType.Text;
                c.CommandTimeout = 0;
                c.CommandText = @"delete from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " where id = @rowid;";
                var cid = new NpgsqlParameter()
                          {
                              Direction = ParameterDirection.Input,
                              NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                              Value = rowId,
                              ParameterName = "rowid"
                          };
                c.Parameters.Add(cid);

                c.ExecuteNonQuery();
                // The result is the id that was passed in, not a count of deleted rows.
                return rowId;
            }
        }

        /// <summary>
        /// partId is used only for the re-inserted rows; the deletes pick rows by parent cell
        /// alone.
        /// </summary>
        public void RecreateChildRows(string dbName, int partId, long cellId, List<B2BgRow> list, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            using (var c = man.Connection.CreateCommand())
            {
                c.Transaction = man.Transaction;
                c.CommandTimeout = 0;
                c.CommandType = CommandType.Text;
                // The first step deletes the cells of every row whose parent_cell_id is the given
                // cell; the rows themselves go in the next statement, after their cells.
                c.CommandText = @"delete from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + @" 
                                  where row_id in (select id from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + 
                                  @" where parent_cell_id = @cellid);";
                var cid = new NpgsqlParameter()
                          {
                              Direction = ParameterDirection.Input,
                              NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Bigint,
                              Value = cellId,
                              ParameterName = "cellid"
                          };
                c.Parameters.Add(cid);

                c.ExecuteNonQuery();

                // The same command object is reused, so the old parameter has to be cleared before
                // a parameter with the same name is added again.
                c.Parameters.Clear();
                c.CommandType = CommandType.Text;
                c.CommandText = @"delete from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + @" where parent_cell_id = @cellid;";
                cid = new NpgsqlParameter()
                      {
                          Direction = ParameterDirection.Input,
                          NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Bigint, 
                          Value = cellId,
                          ParameterName = "cellid"
                      };
                c.Parameters.Add(cid);
                
                c.ExecuteNonQuery();
            }

            var row = new RowOperationFactory();
            var cell = new CellOperationFactory();

            // Each list item becomes a new row under the same part and parent cell. Each of its
            // cells is written by UpdateCellValue with no existing cell id, using the column
            // number and value the item carries. An empty list leaves the cell with no child rows.
            foreach (var item in list)
            {
                var nrowId = row.InsertRow(dbName, partId, cellId, man, tabNo);
                foreach (var citem in item.Cells)
                {
                    var newCellId = cell.UpdateCellValue(dbName, nrowId, null, citem.Value.NumCol,
                        citem.Value.Value, man, tabNo, false);
                }
            }

            
        }

        /// <summary>
        /// Empties a row by deleting all of its cells while the row record stays, then returns the
        /// same row id.
        /// </summary>
        public int ClearRow(string dbName, int rowId, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            var cfp = new CellOperationFactory();

            cfp.DeleteCells(dbName, rowId, man, tabNo);

            return rowId;
        }

        /// <summary>
        /// Removes a cell's nested rows in the same order as RecreateChildRows, cells first and
        /// rows second, each in its own command, and inserts nothing afterwards.
        /// </summary>
        public void DeleteChildRows(string dbName, long cellId, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            using (var c = man.Connection.CreateCommand())
            {
                c.Transaction = man.Transaction;
                c.CommandTimeout = 0;
                c.CommandType = CommandType.Text;
                c.CommandText = @"delete from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + @"
                                  where row_id in (select id from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + 
                                  @" where parent_cell_id = @cellid);";
                var cid = new NpgsqlParameter()
                          {
                              Direction = ParameterDirection.Input,
                              NpgsqlDbType = NpgsqlDbType.Bigint,
                              Value = cellId,
                              ParameterName = "cellid"
                          };
                c.Parameters.Add(cid);

                c.ExecuteNonQuery();
            }

            using (var c = man.Connection.CreateCommand())
            { 
                c.Transaction = man.Transaction;
                c.CommandTimeout = 0;
                c.CommandType = CommandType.Text;
                c.CommandText = @"delete from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + @" 
                                  where parent_cell_id = @cellid;";
                var cid = new NpgsqlParameter()
                          {
                              Direction = ParameterDirection.Input,
                              NpgsqlDbType = NpgsqlDbType.Bigint,
                              Value = cellId,
                              ParameterName = "cellid"
                          };
                c.Parameters.Add(cid);

                c.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
