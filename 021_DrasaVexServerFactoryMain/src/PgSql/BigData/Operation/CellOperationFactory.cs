/*
 * Inserts, updates and removes cells of a big-data table, running every command on the connection
 * and transaction of the TransactionManager the caller passes in. UpdateCellValue looks at the
 * cell ID, the value and two flags to decide whether to insert, update or delete one cell, and
 * returns the cell's ID, or 0 when no cell remains. Deleting a cell first removes the rows that
 * hang beneath it through their parent cell ID, by way of RowOperationFactory. DeleteCells does
 * this for each cell of a row that has children, then removes all of the row's cells in one
 * statement. Each public method validates the table number first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Csla.Server;
using Csla.Data;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Operation
{
    public class CellOperationFactory
    {
        /// <summary>
        /// Null or empty passes; any non-digit character throws before the number is used in a
        /// table name.
        /// </summary>
        private static void CheckTableNo(string tabNo)
        {
            if (!String.IsNullOrEmpty(tabNo) && !tabNo.All(c => c >= '0' && c <= '9'))
                throw new ArgumentException("Invalid table number.", "tabNo");
        }
        /// <summary>
        /// Chooses one of four outcomes. With no cellId and a non-blank value (or either flag set),
        /// it inserts and returns the new ID. With a cellId and the same condition, it updates and
        /// returns cellId. With a cellId, a blank value and both flags false, it deletes the cell
        /// and returns 0. With no cellId, a blank value and no flags, nothing is written and it
        /// returns 0. Whitespace-only values count as blank.
        /// </summary>
        public long? UpdateCellValue(string dbName, int? rowId, long? cellId, int? numCol, string value, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null, bool isNullCreate = false, bool isEdited = false)
        {
            NpgsqlCommand cmd;
            NpgsqlParameter p0, p1, p2, p3, p4;
            CheckTableNo(tabNo);
            if (!cellId.HasValue && (!String.IsNullOrWhiteSpace(value) || isNullCreate || isEdited))
            {
                cmd = man.Connection.CreateCommand();
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;

                cmd.CommandText = @"insert into " +
                    BigDataControlClass.GetTableCellName(dbName, tabNo) +
                    @" (row_id, col_num, cell_value, isedited) values(@row_id, @col_num, @cell_value, @isedited) returning id;";

                p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer, Value = rowId, ParameterName = "row_id" };
                cmd.Parameters.Add(p0);
                p1 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Smallint, Value = numCol, ParameterName = "col_num" };
                cmd.Parameters.Add(p1);
                // Blank values are stored as SQL NULL, so an insert made only because isNullCreate
                // or isEdited is set creates a cell with no value.
                p2 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar, Size = 500, ParameterName = "cell_value" };
                if (String.IsNullOrWhiteSpace(value))
                    p2.Value = DBNull.Value;
                else
                    p2.Value = value;
                cmd.Parameters.Add(p2);
                p3 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Boolean, Value = isEdited, ParameterName = "isedited" };
                cmd.Parameters.Add(p3);
                // The ID produced by the RETURNING clause is read back through this parameter,
                // whose name matches the returned column, and is then converted to long.
                p4 = new NpgsqlParameter()
                {
                            Direction = ParameterDirection.InputOutput,
                            NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Bigint,
                            ParameterName = "id",
                            Value = DBNull.Value
                };
                    cmd.Parameters.Add(p4);
                cmd.ExecuteNonQuery();
                return Convert.ToInt64(cmd.Parameters["id"].Value);
            }
            else
            {
                // Here the cell already exists. With a blank value and a flag set, the value is
                // set to NULL instead of the cell being deleted.
                if (cellId.HasValue && (!String.IsNullOrWhiteSpace(value) || isNullCreate ||isEdited))
                {
                    cmd = man.Connection.CreateCommand();
                    cmd.Transaction = man.Transaction;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    cmd.CommandText = @"update " +
                        BigDataControlClass.GetTableCellName(dbName, tabNo) +
                        @" set cell_value = @cell_value, isedited =@isedited where id = @id;";

                    p2 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar, Size = 500, ParameterName = "cell_value" };
                    if (String.IsNullOrWhiteSpace(value))
                        p2.Value = DBNull.Value;
                    else
                        p2.Value = value;
                    cmd.Parameters.Add(p2);
                    p4 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Bigint, Value = cellId, ParameterName = "id" };
                    cmd.Parameters.Add(p4);
                    p3 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Boolean, Value = isEdited, ParameterName = "isedited" };
                    cmd.Parameters.Add(p3);
                    cmd.ExecuteNonQuery();
                    // Blanking a cell's value also removes the rows nested under that cell, once
                    // the update has run.
                    if (String.IsNullOrWhiteSpace(value))
                    {
                        new RowOperationFactory().DeleteChildRows(dbName, cellId.Value, man, tabNo);
                    }

                    return cellId;
                }
                else
                {
                    // With neither flag set, a blank value removes the existing cell entirely,
                    // followed by its child rows.
                    if (cellId.HasValue && String.IsNullOrWhiteSpace(value))
                    {
                        cmd = man.Connection.CreateCommand();
                        cmd.Transaction = man.Transaction;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandTimeout = 0;

                        cmd.CommandText = @"delete from " +
                            BigDataControlClass.GetTableCellName(dbName, tabNo) +
                            @" where id = @id;";

                        p4 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Bigint, Value = cellId, ParameterName = "id" };
                        cmd.Parameters.Add(p4);
                        cmd.ExecuteNonQuery();
                        if (String.IsNullOrWhiteSpace(value))
                        {
                            new RowOperationFactory().DeleteChildRows(dbName, cellId.Value, man, tabNo);
                        }

                        // 0 tells the caller that the cell no longer exists.
                        return 0;
                    }
                    else
                        return 0;
                }
            }
        }

        /// <summary>
        /// Removes every cell of one row. Cells that own child rows are found first and each is
        /// passed to DeleteCell so its children go too; then a single statement deletes all
        /// remaining cells of the row, including those with no children.
        /// </summary>
        public void DeleteCells(string dbName, int rowId, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            List<long> cellList = new List<long>();
            CheckTableNo(tabNo);
            using (NpgsqlCommand cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                // Selects only the cells that some row names as its parent cell; the other cells
                // need no cascading.
                cmd.CommandText = @"select id from " +
                    BigDataControlClass.GetTableCellName(dbName, tabNo) +
                    @" cl where row_id = @rowId and exists (select * from " +
                    BigDataControlClass.GetTableRowName(dbName, tabNo) +
                    " where parent_cell_id = cl.id);";
                NpgsqlParameter p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer, Value = rowId, ParameterName = "rowId" };
                cmd.Parameters.Add(p0);
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The value is unboxed straight to long, so the cell ID column must come back
                    // as a 64-bit integer or the cast throws.
                    cellList.Add((long)dr["ID"]);
                }
                // The reader is closed before the loop because each DeleteCell runs further
                // commands on the same connection, which cannot have a reader open at the same
                // time.
                dr.Close();

                foreach (long cellId in cellList)
                {
                    DeleteCell(dbName, cellId, man, tabNo);
                }
            }
            using (NpgsqlCommand cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = @"delete from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " where row_id = @rowId;";
                NpgsqlParameter p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer, Value = rowId, ParameterName = "rowId" };
                cmd.Parameters.Add(p0);

                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Removes one cell after first removing every row whose parent cell is this cell, each
        /// through RowOperationFactory.DeleteRow. The cell itself is deleted last.
        /// </summary>
        public void DeleteCell(string dbName, long cellId, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tabNo = null)
        {
            List<int> rowList = new List<int>();
            CheckTableNo(tabNo);
            using (NpgsqlCommand cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                cmd.CommandText = @"select rw.ID from " + BigDataControlClass.GetTableRowName(dbName, tabNo) + " rw where parent_cell_id = @cellId;";
                NpgsqlParameter p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Bigint, Value = cellId, ParameterName = "cellId" };
                cmd.Parameters.Add(p0);
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Row IDs are unboxed to int here while cell IDs are unboxed to long, so each
                    // must match the column type its table returns.
                    rowList.Add((int)dr["ID"]);
                }
                // As in DeleteCells, the reader is closed before DeleteRow issues more commands on
                // the connection.
                dr.Close();

                foreach (int rowId in rowList)
                {
                    new RowOperationFactory().DeleteRow(dbName, rowId, man, tabNo);
                }
            }
            using (NpgsqlCommand cmd = man.Connection.CreateCommand())
            {
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 0;
                // The cell is deleted only after its child rows, so no row is left pointing at a
                // removed cell.
                cmd.CommandText = @"delete from " + BigDataControlClass.GetTableCellName(dbName, tabNo) + " where id = @id;";
                NpgsqlParameter p0 = new NpgsqlParameter() { Direction = ParameterDirection.Input, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Bigint, Value = cellId, ParameterName = "id" };
                cmd.Parameters.Add(p0);

                cmd.ExecuteNonQuery();
            }
        }
    }
}
