/*
 * Inserts, clears and deletes rows of the row/cell tree. Each row belongs to a part and may hang
 * under a parent cell through parent_cell_id. Deletion works together with CellOperationFactory:
 * DeleteRow clears the row's cells through DeleteCells, which first descends into the child rows
 * of those cells. RecreateChildRows replaces the rows under one cell by deleting them and
 * inserting a new set built from B2BgRow objects. All commands run on the connection and
 * transaction of the caller's TransactionManager.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using Csla.Data;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation
{
    public class RowOperationFactory
    {
        public int InsertRow(string dbName, int partId, long? parentCellId, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {
            var cmd = man.Connection.CreateCommand();
            cmd.Transaction = man.Transaction;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "insert into " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " (part_id, parent_cell_id) " +
                          " values(@part_id, @parent_cell_id); SET @id = SCOPE_IDENTITY()";

            var p1 = new SqlParameter
            {
                Direction = ParameterDirection.Input,
                DbType = DbType.Int32,
                Value = partId,
                ParameterName = "@part_id"
            };
            cmd.Parameters.Add(p1);

            // A missing parent is sent as SqlInt64.Null, so the column receives NULL.
            var p2 = new SqlParameter
            {
                Direction = ParameterDirection.InputOutput,
                DbType = DbType.Int64,
                Value = parentCellId.HasValue ? (SqlInt64)parentCellId.Value : SqlInt64.Null,
                ParameterName = "@parent_cell_id"
            };

            cmd.Parameters.Add(p2);

            var p3 = new SqlParameter
            {
                Direction = ParameterDirection.Output,
                DbType = DbType.Int64,
                ParameterName = "@id"
            };
            cmd.Parameters.Add(p3);
            
            cmd.ExecuteNonQuery();

            return System.Convert.ToInt32(cmd.Parameters["@id"].Value);
        }

        /// <summary>
        /// Cells are removed first through DeleteCells, which takes the subtrees under them with
        /// them, and then the row is deleted. Returns the rowId it was given, whether or not a row
        /// matched.
        /// </summary>
        public int DeleteRow(string dbName, int rowId, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {
            //Сначала удаляем все значения ячеек
            new CellOperationFactory().DeleteCells(dbName, rowId, man, tabNo);
            //Затем удаляем реально строку
            var cmd = man.Connection.CreateCommand();
            cmd.Transaction = man.Transaction;
            cmd.CommandTimeout = 0;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "delete from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + 
                            " where id = @rowid";

            var p1 = new SqlParameter
            {
                Direction = ParameterDirection.Input,
                DbType = DbType.Int32,
                Value = rowId,
                ParameterName = "@rowid"
            };
            cmd.Parameters.Add(p1);

            cmd.ExecuteNonQuery();

            return rowId;

        }

        /// <summary>
        /// Replaces the rows directly under cellId: their cells are deleted, then the rows, then
        /// each B2BgRow in list becomes a new row in partId with parent cellId. Its cells are
        /// written through UpdateCellValue with a null id and both flags false, so blank values are
        /// not stored. An empty list just leaves the cell without child rows.
        /// </summary>
        public void RecreateChildRows(string dbName, int partId, long cellId, List<B2BgRow> list, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                // Cells go first, while the child rows still exist for the subquery to find them
                // by parent_cell_id.
                cmd.CommandText = "delete from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + 
                                  " where row_id in (select id from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + 
                                  " where parent_cell_id = @cellid)";

                var p1 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int64,
                    Value = cellId,
                    ParameterName = "@cellid"
                };
                cmd.Parameters.Add(p1);

                cmd.ExecuteNonQuery();

                // The command is reused, so the first statement's parameter is cleared before
                // @cellid is added again.
                cmd.Parameters.Clear();

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "delete from " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                  " where parent_cell_id = @cellid";

                var p2 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int64,
                    Value = cellId,
                    ParameterName = "@cellid"
                };
                cmd.Parameters.Add(p2);

                cmd.ExecuteNonQuery();
            }

            foreach (var bgRow in list)
            {
                // Each new row's id is used at once as the row_id of its cells.
                var rowId = InsertRow(dbName, partId, cellId, man, tabNo);
                foreach (var kvp in bgRow.Cells)
                {
                    // kvp.Value supplies the column number and the text; the entry's key is not
                    // used.
                    new CellOperationFactory().UpdateCellValue(dbName, rowId, null, kvp.Value.NumCol, kvp.Value.Value, man, tabNo);
                }
            }

        }

        /// <summary>
        /// Empties a row of its cells, including the subtrees under them, but keeps the row, and
        /// returns its id.
        /// </summary>
        public int ClearRow(string dbName, int rowId, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {
            //Сначала удаляем все значения ячеек
            new CellOperationFactory().DeleteCells(dbName, rowId, man, tabNo);

            return rowId;
        }

        /// <summary>
        /// Removes the rows whose parent_cell_id equals cellId together with their cells, in two
        /// commands. UpdateCellValue calls this when a cell becomes blank.
        /// </summary>
        public void DeleteChildRows(string dbName, long cellId, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {

            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                // Cells of the child rows are deleted first, while the rows are still there for
                // the subquery to find.
                cmd.CommandText = "delete from " + BigDataControlClass.GetTableCellName(dbName, tabNo) +
                                  " where row_id in (select id from " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                  " where parent_cell_id = @cellid)";

                var p1 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int64,
                    Value = cellId,
                    ParameterName = "@cellid"
                };
                cmd.Parameters.Add(p1);

                cmd.ExecuteNonQuery();
            }

            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "delete from " + BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                  " where parent_cell_id = @cellid";

                var p2 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int64,
                    Value = cellId,
                    ParameterName = "@cellid"
                };
                cmd.Parameters.Add(p2);

                cmd.ExecuteNonQuery();
            }
        }


    }
}
