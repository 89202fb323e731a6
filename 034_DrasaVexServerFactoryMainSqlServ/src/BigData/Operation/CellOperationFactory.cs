/*
 * Writes and removes cells of a row/cell tree kept in tables whose names BigDataControlClass
 * builds from dbName and tabNo. Rows can hang under a parent cell through parent_cell_id, so
 * deletion here and in RowOperationFactory calls back and forth until a level has no children.
 * DeleteCells calls DeleteCell for each cell that has child rows, DeleteCell calls
 * RowOperationFactory.DeleteRow for each child row, and DeleteRow calls DeleteCells again. Every
 * command runs on the connection and transaction of the caller's TransactionManager, so nothing
 * here commits, and a failure part way leaves the rollback to the caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation
{
    /// <summary>
    /// Holds no state; each call builds its own commands. UpdateCellValue chooses insert, update,
    /// delete or nothing from cellId, from whether value is blank (null, empty or whitespace) and
    /// from the two flags, and returns a cell id or 0. With cellId null and value "12" it inserts
    /// and returns the new id. With cellId 5, value "" and isNullCreate it sets cell 5 to NULL,
    /// drops its child rows and returns 5. With cellId 5, value " " and both flags false it deletes
    /// cell 5 and returns 0. With cellId null, value "" and both flags false it writes nothing and
    /// returns 0.
    /// </summary>
    public class CellOperationFactory
    {
        //Обновить значение ячейки
        public long? UpdateCellValue(string dbName, int? rowId, long? cellId, int? numCol, string value, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null, bool isNullCreate = false, bool isEdited = false)
        {
            //если ид ячейки нет, то тупо добавить ее
            if (!cellId.HasValue)
            {
                //только если введенное значение не Null или пустое (если нужно отослать пустое значение ячейки, параметр isNullCreate =true)
                if (!string.IsNullOrWhiteSpace(value) || isNullCreate || isEdited)
                {
                    // Insert path, taken only when no cell id exists yet. isEdited alone is enough
                    // to get here, so a cell that is edited but blank is still stored, with a NULL
                    // value.
                    var cmd = man.Connection.CreateCommand();
                    cmd.Transaction = man.Transaction;
                    cmd.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY in the same batch yields the identity made by this insert and
                    // copies it into the @id output parameter, which is read after execution.
                    cmd.CommandText = "insert into " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " (row_id, col_num, cell_value, isedited) " +
                                      "values(@row_id, @col_num, @cell_value, @isedited); SET @id = SCOPE_IDENTITY()";

                    var p1 = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Int32,
                        Value = rowId,
                        ParameterName = "@row_id"
                    };
                    cmd.Parameters.Add(p1);

                    var p2 = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Int32,
                        Value = numCol,
                        ParameterName = "@col_num"
                    };
                    cmd.Parameters.Add(p2);

                    // Blank input, including whitespace such as "  ", is stored as SQL NULL and
                    // not as the text.
                    var p3 = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.String,
                        Size = 500,
                        Value = string.IsNullOrWhiteSpace(value)? SqlString.Null : (SqlString) value,
                        ParameterName = "@cell_value"
                    };
                    cmd.Parameters.Add(p3);

                    // Output only: its Value is filled once ExecuteNonQuery returns.
                    var p4 = new SqlParameter
                    {
                        Direction = ParameterDirection.Output,
                        DbType = DbType.Int64,
                        ParameterName = "@id"
                    };
                    cmd.Parameters.Add(p4);

                    var p5 = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Boolean,
                        Value = isEdited,
                        ParameterName = "@isedited"
                    };
                    cmd.Parameters.Add(p5);

                    cmd.ExecuteNonQuery();

                    // Returns the new cell id.
                    return System.Convert.ToInt64(cmd.Parameters["@id"].Value);
                }
            }
            else
            {
                //если ид есть и не Null или пустое
                //только если введенное значение не Null или пустое (если нужно отослать пустое значение ячейки, параметр isNullCreate =true)
                  if (!string.IsNullOrWhiteSpace(value) || isNullCreate || isEdited)
                {

                    // Update path: keeps the existing id and overwrites both value and isedited,
                    // so an update with isEdited false clears an earlier edited mark.
                    var cmd = man.Connection.CreateCommand();
                    cmd.Transaction = man.Transaction;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "update " + BigDataControlClass.GetTableCellName(dbName, tabNo) + 
                                      " set cell_value = @cell_value, isedited =@isedited " +
                                      "where id = @id";
                    var p3 = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.String,
                        Size = 500,
                        Value = string.IsNullOrWhiteSpace(value) ? SqlString.Null : (SqlString)value,
                        ParameterName = "@cell_value"
                    };
                    cmd.Parameters.Add(p3);

                    var p4 = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Int64,
                        Value = cellId,
                        ParameterName = "@id"
                    };
                    cmd.Parameters.Add(p4);

                    var p5 = new SqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Boolean,
                        Value = isEdited,
                        ParameterName = "@isedited"
                    };
                    cmd.Parameters.Add(p5);

                    cmd.ExecuteNonQuery();
                    //Отдельно если Ячейка была NULL или пустым то удалить все дочерние строки и их ячейки
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        // Runs after the update, in the same transaction. A blank value at cell 5
                        // removes the rows whose parent_cell_id is 5 and those rows' cells, while
                        // cell 5 itself stays with a NULL value.
                        new RowOperationFactory().DeleteChildRows(dbName, (long)cellId, man, tabNo);
                    }

                    return cellId;
                }

                //если ид есть и Null или пустое - удалить ячейку
                  if (cellId.HasValue && string.IsNullOrWhiteSpace(value))
                  {
                      // Delete path, reached only with a blank value and both flags false, because
                      // either flag sends a blank value to the update above. The cell record is
                      // removed first and its child rows after.
                      var cmd = man.Connection.CreateCommand();
                      cmd.Transaction = man.Transaction;
                      cmd.CommandType = CommandType.Text;
                      cmd.CommandText = "delete " + BigDataControlClass.GetTableCellName(dbName, tabNo) +
                                        " where id = @id";

                      var p1 = new SqlParameter
                      {
                          Direction = ParameterDirection.Input,
                          DbType = DbType.Int64,
                          Value = cellId,
                          ParameterName = "@id"
                      };
                      cmd.Parameters.Add(p1);

                      cmd.ExecuteNonQuery();

                      //Отдельно если Ячейка была NULL или пустым то удалить все дочерние строки и их ячейки
                      if (string.IsNullOrWhiteSpace(value))
                      {
                          // The enclosing condition already requires a blank value, so this call
                          // always runs here. Child rows are found by parent_cell_id, which still
                          // holds the removed cell's id.
                          new RowOperationFactory().DeleteChildRows(dbName, (long)cellId, man, tabNo);
                      }

                  // 0 tells the caller the cell no longer exists. It is the same value as the
                  // no-op result below.
                  return 0;
                }

            }

            // Reached only when cellId is null and the value is blank with both flags false, so
            // nothing is written.
            return 0;
        }

        /// <summary>
        /// Removes every cell of a row. It first clears the subtree under each cell that owns child
        /// rows, then deletes all of the row's remaining cells in one statement. The row itself is
        /// left in place; RowOperationFactory.DeleteRow and ClearRow decide whether it goes.
        /// </summary>
        public void DeleteCells(string dbName, int rowId, TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {
            // Ids are gathered first and deleted afterwards, because the reader must be closed
            // before DeleteCell sends more commands over the same connection.
            List<long> handleCellIds = new List<long>();

            //Перебираем детей - метод разворачивается
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                // 0 removes the command time limit, so removing a large subtree is not cut off
                // part way.
                cmd.CommandTimeout = 0;
                // Picks only cells that have at least one child row. Cells without children are
                // covered by the bulk delete below.
                cmd.CommandText = "select id from " + BigDataControlClass.GetTableCellName(dbName, tabNo) +
                                  " cl where row_id = @rowId and exists (select * from " +
                                  BigDataControlClass.GetTableRowName(dbName, tabNo) +
                                  " where parent_cell_id = cl.id)";

                var p1 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int32,
                    Value = rowId,
                    ParameterName = "@rowId"
                };
                cmd.Parameters.Add(p1);

                var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // The id column is cast to long, matching the Int64 cell ids used in the other
                    // methods.
                    handleCellIds.Add((long)reader["ID"]);
                }

                reader.Close();

                foreach (var cellId in handleCellIds)
                {
                    // Each call recurses through the cell's child rows and then removes the cell,
                    // so the bulk delete below only meets cells without children.
                    DeleteCell(dbName, cellId, man, tabNo);
                }

            }

            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "delete from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " where row_id = @rowId";
                
                var p1 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int32,
                    Value = rowId,
                    ParameterName = "@rowId"
                };
                cmd.Parameters.Add(p1);

                cmd.ExecuteNonQuery();

            }

        }

        
        /// <summary>
        /// Removes one cell and everything beneath it. Child rows are collected by parent_cell_id
        /// and each is passed to RowOperationFactory.DeleteRow, which clears their cells and
        /// recurses further; only then is the cell deleted.
        /// </summary>
        public void DeleteCell(string dbName, long cellId , TransactionManager<SqlConnection, SqlTransaction> man, string tabNo = null)
        {
            List<int> handleRowIds = new List<int>();

            //берем все дочерние строки данной ячейки (даже если их нет то прокатит)
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "select rw.ID from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rw where parent_cell_id = @cellId";

                var p1 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int64,
                    Value = cellId,
                    ParameterName = "@cellId"
                };
                cmd.Parameters.Add(p1);

                var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // Row ids are read as int, while cell ids are long.
                    handleRowIds.Add((int)reader["ID"]);
                }

                // Closed before DeleteRow sends its own commands over this connection.
                reader.Close();

                //удаляем строчки детей
                foreach (var rowId in handleRowIds)
                {
                    new RowOperationFactory().DeleteRow(dbName, rowId, man, tabNo);
                }
            }

            //Удаляем еще и ячейку (конечным назначением )
            using (var cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                // Runs even when no child rows were found. An id that matches nothing deletes
                // nothing.
                cmd.CommandText = "delete from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " where id = @id";

                var p1 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int64,
                    Value = cellId,
                    ParameterName = "@id"
                };
                cmd.Parameters.Add(p1);

                cmd.ExecuteNonQuery();

            }

        }

    }
}
