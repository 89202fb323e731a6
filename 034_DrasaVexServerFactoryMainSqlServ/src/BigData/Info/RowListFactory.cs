/*
 * Loads a window of rows around one row id of a big-data part and returns them in a read-only
 * RowList. Each row becomes a B2BgRow that holds its cells keyed by column number. The method
 * resolves the database name, looks up the part id from document id and part code, and runs one
 * query. That query is ordered so that all cells of one row arrive together. The read loop builds
 * one row at a time, adds it when the row id changes, and adds the last row after the loop.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DrasaVex.Domain.BigData.Criteria;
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
	/// CSLA object factory with a single local Fetch that builds a RowList through SetIsReadOnly
	/// and LoadProperty.
	/// </summary>
	internal class RowListFactory : ObjectFactory
	{

		/// <summary>
		/// Returns the name of an existing database as stored on the server.
		/// </summary>
		private static string GetExistingDatabaseName(SqlConnection connection, string dbName)
		{
			// Parameterised lookup in sys.databases; an unknown name throws ArgumentException
			// instead of returning a value.
			using (var cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = "select name from sys.databases where name = @dbName";
				cmd.Parameters.Add(new SqlParameter("@dbName", SqlDbType.NVarChar) { Value = dbName });
				var name = cmd.ExecuteScalar() as string;
				if (name == null)
					throw new ArgumentException("Database not found: " + dbName);
				return name;
			}
		}

		#region Operation overrides

		#region Fetch by Criteria

		/// <summary>
		/// Load a RowList object from the database.
		/// </summary>
		[RunLocal]
		public RowList Fetch(ListRowsInfoCriteria criteria)
		{
			// Reads the rows whose id lies within RowCount of RowId and, when IncludeChildRecords
			// is set, the child rows hanging off their cells.
			RowList obj = new RowList();
			SetIsReadOnly(obj, false);
            
            List<B2BgRow> rows = new List<B2BgRow>();
			B2BgRow tempRow = new B2BgRow();
			Dictionary<int, B2BgCell> tempCells = new Dictionary<int, B2BgCell>();
            // определение базы данных
            string dbName = DataBaseOperationFactory.GetDatabaseName();

            // если база данных отличается, то меняем
            if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                dbName = criteria.DataBaseNum;

			using (var cm = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
			{
                // A caller-supplied name is swapped for the server's stored name, or fails here if
                // the server has no such database.
                if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                    dbName = GetExistingDatabaseName(cm.Connection, dbName);
                using (var cmdEs = cm.Connection.CreateCommand())
				{
					cmdEs.CommandType = CommandType.Text;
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
					// With no matching part, ExecuteScalar returns null and partId becomes 0.
					var partId = Convert.ToInt32(cmdEs.ExecuteScalar());

					cmdEs.Parameters.Clear();
					cmdEs.CommandType = CommandType.Text;
					// Top-level rows in the window RowId − RowCount to RowId + RowCount inclusive.
					// Example: RowId 100 and RowCount 5 select ids 95 through 105. The left outer
					// join keeps a row that has no cells, with null cell columns.
					cmdEs.CommandText =
						" select rw.ID rowid, rw.PARENT_CELL_ID pcellid, bcell.ID cellid, bcell.COL_NUM, bcell.CELL_VALUE " +
						" from " + BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + " rw " +
						" left outer join " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + " bcell on rw.ID = bcell.ROW_ID " +
						" where rw.PART_ID = @Id and rw.ID between (@rowNum - @offset) and (@rownum + @offset) and rw.PARENT_CELL_ID is null ";
					// Child rows of cells in that window; these use inner joins, so a child row
					// without cells is not returned.
					if (criteria.IncludeChildRecords)
						cmdEs.CommandText = cmdEs.CommandText+
											" union all select prw.ID rowid, prw.PARENT_CELL_ID pcellid, pcell.ID cellid, pcell.COL_NUM, pcell.CELL_VALUE "+
											" from " + BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + " rw " +
											" join " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + " bcell on rw.ID = bcell.ROW_ID "+
											" join " + BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + " prw on prw.PARENT_CELL_ID = bcell.ID "+
											" join " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + " pcell on prw.ID = pcell.ROW_ID "+
											" where rw.PART_ID = @Id and rw.ID between (@rowNum - @offset) and (@rownum + @offset)" ;
					// Ordering by pcellid then rowid puts top-level rows first (null sorts first
					// in SQL Server) and keeps all cells of one row adjacent, which the grouping
					// loop needs.
					cmdEs.CommandText = cmdEs.CommandText + " order by pcellid, rowid";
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
					sqlParam.Value = criteria.RowId;
					sqlParam.ParameterName = "@rowNum";
					cmdEs.Parameters.Add(sqlParam);
					sqlParam = new SqlParameter();
					sqlParam.Direction = ParameterDirection.Input;
					sqlParam.DbType = DbType.Int32;
					sqlParam.Value = criteria.RowCount;
					sqlParam.ParameterName = "@offset";
					cmdEs.Parameters.Add(sqlParam);
					sqlParam = new SqlParameter();
					sqlParam.Direction = ParameterDirection.Input;
					sqlParam.DbType = DbType.Int32;
					sqlParam.Value = partId;
					sqlParam.ParameterName = "@Id";
					cmdEs.Parameters.Add(sqlParam);
                    cmdEs.CommandTimeout = 0;

                    var dr = cmdEs.ExecuteReader();

					// temprowid 0 means no row has been started yet; rowfetch records whether
					// anything was read, so the last row is added after the loop.
					var temprowid = 0;
					bool rowfetch = false;
					while (dr.Read())
					{
						rowfetch = true;
						var rowid = (int) dr["rowid"];
						// A new row id closes the row being built: its cells are attached and it
						// is added before a fresh row and dictionary are started.
						if (rowid != temprowid)
						{
							if (temprowid != 0)
							{
								tempRow.Cells = tempCells;
								rows.Add(tempRow);
								tempRow = new B2BgRow();
								tempCells = new Dictionary<int, B2BgCell>();
							}

							tempRow.Id = rowid;
							if (dr["pcellid"] != null && dr["pcellid"] != DBNull.Value)
							{
								tempRow.ParentCellId = Convert.ToInt32(dr["pcellid"]);
							}
							temprowid = rowid;
						}
						// A null cellid comes from a row without cells and adds nothing, leaving
						// that row with an empty dictionary.
						if (dr["cellid"] != null && dr["cellid"] != DBNull.Value)
						{
							var tempCell = new B2BgCell();
							tempCell.Id = Convert.ToInt32(dr["cellid"]);
							tempCell.NumCol = Convert.ToInt32(dr["COL_NUM"]); // значение из БД
						    if (dr["CELL_VALUE"] != null && dr["CELL_VALUE"] != DBNull.Value)
						    {
						        tempCell.Value = (string) dr["CELL_VALUE"];
						    }
						    else
						    {
						        tempCell.Value = null;
						    }
						    // Cells are keyed by column number; a second cell with the same column
						    // in one row makes Dictionary.Add throw.
						    tempCells.Add(tempCell.NumCol, tempCell);
						}
					}
					// The loop adds a row only when a later row id appears, so the last row is
					// added here.
					if (rowfetch)
					{
						tempRow.Cells = tempCells;
						rows.Add(tempRow);
					}
					dr.Close();
				}
			}

			// Unlock, load Rows, lock again: the returned RowList is read-only.
			SetIsReadOnly(obj, false);
			LoadProperty(obj, RowList.RowsProperty, rows);
			SetIsReadOnly(obj, true);
			return obj;
		}
		#endregion

		#endregion

	}
}
