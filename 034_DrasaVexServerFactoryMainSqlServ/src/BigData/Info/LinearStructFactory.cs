/*
 * Loads the cells of one part of a big-data table into a read-only LinearStruct, flattened so that
 * each cell becomes one record. Optionally, each cell of a child row attached to a parent cell
 * becomes a record too. Both Fetch overloads resolve the database name the same way and open the
 * shared B2SqlDbContext connection. They build SQL whose table names come from BigDataControlClass
 * for that database and table number. Both look up the part id from document id and part code; the
 * range overload then reads rows of that part in an id range, and the other reads the cells of a
 * listed set of row ids. While the ordered reader is walked, each child record gets its position
 * inside its parent cell's block.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.ExportList;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Info
{
	using System.Data;
	using Csla;
	using Csla.Data;
	using Csla.Server;

	/// <summary>
	/// CSLA object factory; its methods carry RunLocal and fill the result through the
	/// ObjectFactory helpers SetIsReadOnly and LoadProperty.
	/// </summary>
	internal class LinearStructFactory : ObjectFactory
	{

		/// <summary>
		/// Returns the name of an existing database as stored on the server.
		/// </summary>
		private static string GetExistingDatabaseName(SqlConnection connection, string dbName)
		{
			// The name is looked up in sys.databases through a parameter, so the value returned is
			// the server's stored name; a name with no match throws ArgumentException before any
			// table name is built from it.
			using (var cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = "select name from sys.databases where name = @dbName";
				cmd.Parameters.Add(new SqlParameter("@dbName", SqlDbType.NVarChar) { Value = dbName });
				// The 'as string' cast turns both "no row" (null) and a DBNull result into null,
				// so either case ends in the exception.
				var name = cmd.ExecuteScalar() as string;
				if (name == null)
					throw new ArgumentException("Database not found: " + dbName);
				return name;
			}
		}

		#region Operation overrides

		#region Fetch by Criteria

		/// <summary>
		/// Load a LinearStruct object from the database.
		/// </summary>
		[RunLocal]
		public LinearStruct Fetch(ListLinearStructCriteria criteria)
		{
			// Range fetch: top-level rows of the part whose ids lie between FirstRowId and
			// LastRowId inclusive, plus, when IncludeChildRecords is set, the cells of child rows
			// attached to their cells; results go to Rows when forExportExcel is set, otherwise to
			// Srows.
			LinearStruct obj = new LinearStruct();
			SetIsReadOnly(obj, false);
			// Srows layout: nine cell fields plus rowOrderNum, the child row's position within its
			// block or 0 for top-level cells; the AddRow call below supplies values in exactly
			// this order.
			OiDataTable sTable = new OiDataTable(new Object[] { "rowNum",  typeof(int),  "colNum",  typeof(int),  "childRowNum",  typeof(int),  "childColNum",  typeof(int),  "cellValue",  typeof(string), "rowId", typeof (int?), "cellId", typeof (long?), "childRowId", typeof (int?), "childCellId", typeof(long?), "rowOrderNum", typeof(int?) });
            // Filled only for export requests; tempRow is replaced by a new instance for each
            // record kept.
            List<B2BGLinearStruct> rows = new List<B2BGLinearStruct>();
		    B2BGLinearStruct tempRow = new B2BGLinearStruct();
            // определение базы данных
            string dbName = DataBaseOperationFactory.GetDatabaseName();

            // если база данных отличается, то меняем
            if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                dbName = criteria.DataBaseNum;

			// The connection comes from CSLA's ConnectionManager under the name B2SqlDbContext and
			// is released when this block ends.
			using (var cm = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
			{
                // A caller-supplied database name is replaced by the server's stored name, so an
                // unknown name fails here before any data query runs.
                if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                    dbName = GetExistingDatabaseName(cm.Connection, dbName);
                using (var cmdEs = cm.Connection.CreateCommand())
				{
					cmdEs.CommandType = CommandType.Text;
                    // 0 means no command timeout, so reading a large part is not cut off.
                    cmdEs.CommandTimeout = 0;
				    // First query: the id of the part identified by document id and part code.
				    cmdEs.CommandText = "select ID from " + BigDataControlClass.GetTablePartName(dbName,criteria.TableNum) + " prt " +
										" where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode";
					SqlParameter sqlParam = new SqlParameter();
					sqlParam.Direction = ParameterDirection.Input;
					sqlParam.DbType = DbType.Guid;
					sqlParam.Value = criteria.DocId;
					sqlParam.ParameterName = "@docId";
					cmdEs.Parameters.Add(sqlParam);
					sqlParam = new SqlParameter();
					sqlParam.Direction = ParameterDirection.Input;
					sqlParam.DbType = DbType.String;
					sqlParam.Value = criteria.PartCode;
					sqlParam.ParameterName = "@partCode";
					cmdEs.Parameters.Add(sqlParam);
					// If no part matches, ExecuteScalar returns null and Convert.ToInt32 yields 0,
					// so partId becomes 0.
					var partId = Convert.ToInt32(cmdEs.ExecuteScalar());

					// The same command object is reused, so the part-query parameters are cleared
					// before the data query is built.
					cmdEs.Parameters.Clear();
					cmdEs.CommandType = CommandType.Text;
					// Top-level cells: rows without PARENT_CELL_ID in the id range, with the child
					// columns null. Example: FirstRowId 100 and LastRowId 120 select row ids 100
					// through 120 of the part.
					cmdEs.CommandText =
						" select rw.ID rowNum, bcell.COL_NUM colNum, null childRowNum, null childColNum, bcell.CELL_VALUE cellValue, rw.Id rowId, bcell.id cellId, null childRowId, null childCellId " +
						" from " + BigDataControlClass.GetTableRowName(dbName,criteria.TableNum)+ " rw " +
						" join " + BigDataControlClass.GetTableCellName(dbName,criteria.TableNum)+ " bcell on rw.ID = bcell.ROW_ID " +
						" where rw.PART_ID = @Id and rw.ID between @firstRow  and @lastRow and rw.PARENT_CELL_ID is null ";
                    if (criteria.IncludeChildRecords)
                    {
                        // Child cells: for each cell of a row in the range, the rows whose
                        // PARENT_CELL_ID is that cell, with their cells; rowNum and colNum are the
                        // parent's, childRowNum is the child row id and childColNum its column.
                        cmdEs.CommandText = cmdEs.CommandText+" union all select rw.ID rowNum, bcell.COL_NUM colNum, prw.Id childRowNum, pcell.COL_NUM, pcell.CELL_VALUE cellValue, rw.Id rowID, bcell.id cellID, prw.Id childRowId, pcell.Id childCellId "+
						                                     " from " + BigDataControlClass.GetTableRowName(dbName,criteria.TableNum)+ " rw " +
						                                     " join " + BigDataControlClass.GetTableCellName(dbName,criteria.TableNum)+ "  bcell on rw.ID = bcell.ROW_ID "+
						                                     " join " + BigDataControlClass.GetTableRowName(dbName,criteria.TableNum)+ "  prw on prw.PARENT_CELL_ID = bcell.ID "+
						                                     " join " + BigDataControlClass.GetTableCellName(dbName,criteria.TableNum)+ "  pcell on prw.ID = pcell.ROW_ID "+
						                                     " where rw.PART_ID = @Id and rw.ID between @firstRow  and @lastRow";
                    }
                    // The sort keeps each parent cell's records together and orders its children
                    // by child row, which the block counting below relies on; SQL Server sorts
                    // null first, so a top-level cell precedes its child cells.
                    cmdEs.CommandText = cmdEs.CommandText + " order by rowNum, colNum, childRowNum, childColNum ";
					sqlParam = new SqlParameter();
					sqlParam.Direction = ParameterDirection.Input;
					sqlParam.DbType = DbType.Guid;
					sqlParam.Value = criteria.DocId;
					sqlParam.ParameterName = "@docId";
					cmdEs.Parameters.Add(sqlParam);
					sqlParam = new SqlParameter();
					sqlParam.Direction = ParameterDirection.Input;
					sqlParam.DbType = DbType.String;
					sqlParam.Value = criteria.PartCode;
					sqlParam.ParameterName = "@partCode";
					cmdEs.Parameters.Add(sqlParam);
					sqlParam = new SqlParameter();
					sqlParam.Direction = ParameterDirection.Input;
					sqlParam.DbType = DbType.Int32;
					sqlParam.Value = criteria.FirstRowId;
					sqlParam.ParameterName = "@firstRow";
					cmdEs.Parameters.Add(sqlParam);
                    sqlParam = new SqlParameter();
                    sqlParam.Direction = ParameterDirection.Input;
                    sqlParam.DbType = DbType.Int32;
                    sqlParam.Value = criteria.LastRowId;
                    sqlParam.ParameterName = "@lastRow";
                    cmdEs.Parameters.Add(sqlParam);
					sqlParam = new SqlParameter();
					sqlParam.Direction = ParameterDirection.Input;
					sqlParam.DbType = DbType.Int32;
					sqlParam.Value = partId;
					sqlParam.ParameterName = "@Id";
					cmdEs.Parameters.Add(sqlParam);
					// The result is read in sort order; the last* variables and dublrows carry
					// state from one record to the next.
					var dr = cmdEs.ExecuteReader();

				    // Numbering state: the parent row and column of the current block, the last
				    // child row seen in it, and that child row's position (dublrows) in the block.
				    var lastChildRowId = -1;
					var lastcolNum = -1;
					var lastrowNum = -1;
					var dublrows = 0;
					while (dr.Read())
					{
					    var child = false;
					    // With IgnoreEmpty set, records whose cellValue is null are skipped
					    // entirely; otherwise every record is kept and a null value leaves
					    // cellValue unset.
					    if (!criteria.IgnoreEmpty || (dr["cellValue"] != null && dr["cellValue"] != DBNull.Value))
					    {
					        tempRow = new B2BGLinearStruct();
					        tempRow.rowNum = Convert.ToInt32(dr["rowNum"]);
					        tempRow.colNum = Convert.ToInt16(dr["colNum"]);
					        tempRow.rowId = Convert.ToInt32(dr["rowId"]);
					        tempRow.cellId = Convert.ToInt64(dr["cellId"]);
					        // A non-null childRowId marks a record from the child half of the
					        // union; only those records take part in the numbering.
					        if (dr["childRowId"] != null && dr["childRowId"] != DBNull.Value)
					        {
					            child = true;
					            tempRow.childRowNum = Convert.ToInt32(dr["childRowNum"]);
					            tempRow.childColNum = Convert.ToInt16(dr["childColNum"]);
					            tempRow.childRowId = Convert.ToInt32(dr["childRowId"]);
					            tempRow.childCellId = Convert.ToInt64(dr["childCellId"]);
					            //при смене колонки или родителя строка становится первой строкой блока
					            if (lastcolNum != tempRow.colNum||lastrowNum != tempRow.rowNum)
					            {
					                lastcolNum = tempRow.colNum;
                                    lastrowNum = tempRow.rowNum;
					                // Example: parent row 10, column 3 with child rows 50 (two
					                // cells) and 51: both cells of 50 get 1, the cell of 51 gets
					                // 2, and the first child under column 4 restarts at 1.
					                dublrows = 1;
					                lastChildRowId = tempRow.childRowNum;
					            }
                                //при смене ChildRowId в этой же колонке значит следующая строка внутри блока
					            else if (lastChildRowId != tempRow.childRowNum)
					            {
					                lastChildRowId = tempRow.childRowNum;
					                dublrows = dublrows + 1;
					            }
					        }
					        if (dr["cellValue"] != null && dr["cellValue"] != DBNull.Value)
					        {
					            tempRow.cellValue = Convert.ToString(dr["cellValue"]);
					        }
                            // Export requests collect B2BGLinearStruct items in Rows and leave
                            // Srows without rows; other requests fill only Srows, where top-level
                            // records get rowOrderNum 0.
                            if (criteria.forExportExcel)
                            {
                                rows.Add(tempRow);
                            }
                            else
						    sTable.AddRow(new Object[] { tempRow.rowNum, tempRow.colNum, tempRow.childRowNum, tempRow.childColNum, tempRow.cellValue, tempRow.rowId, tempRow.cellId, tempRow.childRowId, tempRow.childCellId, (child?dublrows:0) });
					    }
					}
                    // The reader is closed before the command and connection are disposed by their
                    // using blocks.
                    dr.Close();
				}
			}

			// Unlock, load both properties, then lock again, so the object handed back is
			// read-only.
			SetIsReadOnly(obj, false);
			LoadProperty(obj, LinearStruct.RowsProperty, rows);
			LoadProperty(obj, LinearStruct.SrowsProperty, sTable);
			SetIsReadOnly(obj, true);
			return obj;
		}

        /// <summary>
        /// Фетч по набору строк
        /// </summary>
        [RunLocal]
        public LinearStruct Fetch(ListLinearStructInoCriteria criteria)
        {
            // Fetch by row set: returns one Srows record for each cell with a value in the row ids
            // listed in ListRow.
            LinearStruct obj = new LinearStruct();
            SetIsReadOnly(obj, false);
            OiDataTable sTable = new OiDataTable(new Object[] { "rowNum", typeof(int), "colNum", typeof(int), "childRowNum", typeof(int), "childColNum", typeof(int), "cellValue", typeof(string), "rowId", typeof(int?), "cellId", typeof(long?), "childRowId", typeof(int?), "childCellId", typeof(long?), "rowOrderNum", typeof(int?) });
            List<B2BGLinearStruct> rows = new List<B2BGLinearStruct>();
            B2BGLinearStruct tempRow = new B2BGLinearStruct();
            // определение базы данных
            string dbName = DataBaseOperationFactory.GetDatabaseName();

            // если база данных отличается, то меняем
            if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                dbName = criteria.DataBaseNum;

            using (var cm = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                // Same database-name check as the range fetch: an unknown caller-supplied name
                // throws before querying.
                if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                    dbName = GetExistingDatabaseName(cm.Connection, dbName);
                using (var cmdEs = cm.Connection.CreateCommand())
                {
                    cmdEs.CommandType = CommandType.Text;
                    cmdEs.CommandTimeout = 0;
                    cmdEs.CommandText = "select ID from " + BigDataControlClass.GetTablePartName(dbName, criteria.TableNum) + " prt " +
                                        " where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode";
                    SqlParameter sqlParam = new SqlParameter();
                    sqlParam.Direction = ParameterDirection.Input;
                    sqlParam.DbType = DbType.Guid;
                    sqlParam.Value = criteria.DocId;
                    sqlParam.ParameterName = "@docId";
                    cmdEs.Parameters.Add(sqlParam);
                    sqlParam = new SqlParameter();
                    sqlParam.Direction = ParameterDirection.Input;
                    sqlParam.DbType = DbType.String;
                    sqlParam.Value = criteria.PartCode;
                    sqlParam.ParameterName = "@partCode";
                    cmdEs.Parameters.Add(sqlParam);
                    var partId = Convert.ToInt32(cmdEs.ExecuteScalar());

                    // An empty ListRow falls back to row id 0, which yields the condition "row_id
                    // between 0 and 0".
                    List<int> rowsId = new List<int> { 0 };
                    if (criteria.ListRow.Any())
                        rowsId = criteria.ListRow.Select(s => s.RowId).ToList();
                    string rowsIn = "";
                    // A gap-free id set becomes a range. Example: ids 4,5,6 give count 3 = 6-4+1,
                    // so "between 4 and 6". Any other set becomes an IN list. Duplicates are
                    // counted once: 4,4,5 gives 2 against 2, so a range is used.
                    var distinctRowsId = rowsId.Distinct().ToList();
                    if (distinctRowsId.Count == rowsId.Max() - rowsId.Min() + 1)
                        rowsIn = " row_id between " + rowsId.Min() + " and " + rowsId.Max();
                    else
                        rowsIn = " row_id in (" + String.Join(",", distinctRowsId) + ") ";

                    cmdEs.Parameters.Clear();
                    cmdEs.CommandType = CommandType.Text;
                    // The cell table is read directly by row id; rowNum equals rowId and the child
                    // columns come back null, so every record gets rowOrderNum 0.
                    cmdEs.CommandText =
                        " select row_id rowNum, COL_NUM colNum, null childRowNum, null childColNum, CELL_VALUE cellValue, row_id rowId, id cellId, null childRowId, null childCellId " +
                        " from " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) +
                        " where " + rowsIn;
                    string order = " order by rowNum, colNum, childRowNum, childColNum  ";
                    cmdEs.CommandText = cmdEs.CommandText+ order;
                    // No parameters are attached here: the row condition is literal text built
                    // from integer ids.
                    var dr = cmdEs.ExecuteReader();

                    var lastChildRowId = -1;
                    var lastcolNum = -1;
                    var lastrowNum = -1;
                    var dublrows = 0;
                    while (dr.Read())
                    {
                        var child = false;
                        // Cells without a value are always dropped in this overload; there is no
                        // IgnoreEmpty choice here.
                        if (dr["cellValue"] != null && dr["cellValue"] != DBNull.Value)
                        {
                            tempRow = new B2BGLinearStruct();
                            tempRow.rowNum = Convert.ToInt32(dr["rowNum"]);
                            tempRow.colNum = Convert.ToInt16(dr["colNum"]);
                            tempRow.rowId = Convert.ToInt32(dr["rowId"]);
                            tempRow.cellId = Convert.ToInt64(dr["cellId"]);
                            if (dr["childRowId"] != null && dr["childRowId"] != DBNull.Value)
                            {
                                child = true;
                                tempRow.childRowNum = Convert.ToInt32(dr["childRowNum"]);
                                tempRow.childColNum = Convert.ToInt16(dr["childColNum"]);
                                tempRow.childRowId = Convert.ToInt32(dr["childRowId"]);
                                tempRow.childCellId = Convert.ToInt64(dr["childCellId"]);
                                //при смене колонки или родителя строка становится первой строкой блока
                                if (lastcolNum != tempRow.colNum || lastrowNum != tempRow.rowNum)
                                {
                                    lastcolNum = tempRow.colNum;
                                    lastrowNum = tempRow.rowNum;
                                    dublrows = 1;
                                    lastChildRowId = tempRow.childRowNum;
                                }
                                //при смене ChildRowId в этой же колонке значит следующая строка внутри блока
                                else if (lastChildRowId != tempRow.childRowNum)
                                {
                                    lastChildRowId = tempRow.childRowNum;
                                    dublrows = dublrows + 1;
                                }
                            }
                            if (dr["cellValue"] != null && dr["cellValue"] != DBNull.Value)
                            {
                                tempRow.cellValue = Convert.ToString(dr["cellValue"]);
                            }
                            // Records are added in the same column order as in the range fetch, so
                            // both overloads fill Srows alike.
                            sTable.AddRow(new Object[] { tempRow.rowNum, tempRow.colNum, tempRow.childRowNum, tempRow.childColNum, tempRow.cellValue, tempRow.rowId, tempRow.cellId, tempRow.childRowId, tempRow.childCellId, (child ? dublrows : 0) });
                        }
                    }
                    dr.Close();
                }
            }
            // The object is unlocked for loading and locked again before it is returned.
            SetIsReadOnly(obj, false);
            LoadProperty(obj, LinearStruct.RowsProperty, rows);
            LoadProperty(obj, LinearStruct.SrowsProperty, sTable);
            SetIsReadOnly(obj, true);
            return obj;
        }
        #endregion
		
		#endregion

	}
}
