/*
 * Loads a window of rows from one part of a document, each with its cells, grouped into RowInfo
 * objects inside a RowInfoList. The first query finds the part ID from the document ID and part
 * code. The second query joins rows to cells for row IDs within RowCount of RowId, and it can add
 * child rows attached to cells of those rows. The reader returns one record per cell, sorted by
 * row ID. A loop groups consecutive records with the same row ID into a single RowInfo and flushes
 * the last group after the loop. Every RowInfo and the list itself are read-only when returned.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Info
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;

  using Csla;
  using Csla.Data;
  using Csla.Server;

  using DrasaVex.Domain.BigData.Criteria;
  using DrasaVex.Domain.BigData.Info;
  using DrasaVex.Domain.BigData.RowCell;
  using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;

  /// <summary>
  /// The row info list factory.
  /// </summary>
  internal class RowInfoListFactory : ObjectFactory
  {
    /// <summary>
    /// Метод получения списка компонентов RowInfo по заданному критерию.
    /// </summary>
    /// <param name="criteria">
    /// Критерий компонента RowInfoList.
    /// </param>
    /// <returns>
    /// Список компонентов RowInfo.
    /// </returns>
    [RunLocal]
    public RowInfoList Fetch(ListRowsInfoCriteria criteria)
    {
        var nk = new RowInfoList();
        this.SetIsReadOnly(nk, false);

        using (var mg = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
        {
            using (var cmd = mg.Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // DataBaseNum is passed straight to BigDataControlClass here, with no fallback to
                // a default database name.
                cmd.CommandText =
                "select ID from " +
                " " +
                BigDataControlClass.GetTablePartName(criteria.DataBaseNum, criteria.TableNum) +
                " " +
                " prt where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode";
                var param0 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Guid,
                    Value = criteria.DocId,
                    ParameterName = "@docId"
                };
                cmd.Parameters.Add(param0);
                param0 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.String,
                    Value = criteria.PartCode,
                    ParameterName = "@partCode"
                };
                cmd.Parameters.Add(param0);

                // If no part matches, ExecuteScalar gives null, which Convert.ToInt32 turns into
                // 0.
                var partId = System.Convert.ToInt32(cmd.ExecuteScalar());

                cmd.Parameters.Clear();
                cmd.CommandType = CommandType.Text;
                // The left outer join keeps rows that have no cells, returning them with a null
                // cellid. "between" is inclusive, so RowId 100 with RowCount 10 returns top-level
                // rows with IDs 90 through 110.
                cmd.CommandText =
                "select rw.ID rowid, rw.PARENT_CELL_ID pcellid, bcell.ID cellid, bcell.COL_NUM, bcell.CELL_VALUE, bcell.ISEDITED from " +
                " " +
                BigDataControlClass.GetTableRowName(criteria.DataBaseNum, criteria.TableNum) +
                " " +
                " rw left outer join " +
                "   " +
                BigDataControlClass.GetTableCellName(criteria.DataBaseNum, criteria.TableNum) +
                " " +
                " " +
                " bcell on rw.ID = bcell.ROW_ID where rw.PART_ID = @Id and rw.ID between (@rowNum - @offset) and (@rownum + @offset) and rw.PARENT_CELL_ID is null";
                if (criteria.IncludeChildRecords)
                {
                // The union adds rows whose PARENT_CELL_ID points at a cell of any row in the
                // window. Its inner joins drop child rows that have no cells. The final "order by
                // 1" sorts the combined result by rowid, which the grouping loop depends on.
                cmd.CommandText +=
                    " union all select prw.ID rowid, prw.PARENT_CELL_ID pcellid, pcell.ID cellid, pcell.COL_NUM, pcell.CELL_VALUE, pcell.ISEDITED from " +
                    " " +
                    BigDataControlClass.GetTableRowName(criteria.DataBaseNum, criteria.TableNum) +
                    " " +
                    "rw join " +
                    BigDataControlClass.GetTableCellName(criteria.DataBaseNum, criteria.TableNum) +
                    " " +
                    "bcell on rw.ID = bcell.ROW_ID join " +
                    BigDataControlClass.GetTableRowName(criteria.DataBaseNum, criteria.TableNum) +
                    " " +
                    "prw on prw.PARENT_CELL_ID = bcell.ID join " +
                    BigDataControlClass.GetTableCellName(criteria.DataBaseNum, criteria.TableNum) +
                    " " +
                    "pcell on prw.ID = pcell.ROW_ID where rw.PART_ID = @Id and rw.ID between (@rowNum - @offset) and (@rownum + @offset) order by 1";
                }
                else
                {
                cmd.CommandText += " order by 1";
                }

                param0 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Guid,
                    Value = criteria.DocId,
                    ParameterName = "@docId"
                };
                cmd.Parameters.Add(param0);
                param0 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.String,
                    Value = criteria.PartCode,
                    ParameterName = "@partCode"
                };
                cmd.Parameters.Add(param0);
                // @rowNum is the centre of the window and @offset its half-width. Both are applied
                // to row IDs, not to row positions.
                var param = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int32,
                    Value = criteria.RowId,
                    ParameterName = "@rowNum"
                };
                cmd.Parameters.Add(param);
                var param1 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int32,
                    Value = criteria.RowCount,
                    ParameterName = "@offset"
                };
                cmd.Parameters.Add(param1);
                var param3 = new SqlParameter
                {
                    Direction = ParameterDirection.Input,
                    DbType = DbType.Int32,
                    Value = partId,
                    ParameterName = "@Id"
                };
                cmd.Parameters.Add(param3);

                // A timeout of 0 means no limit, which matters for wide windows with child
                // records.
                cmd.CommandTimeout = 0;

                var dr = cmd.ExecuteReader();

                // These variables hold the grouping state: rinf is the row being built, lcell its
                // cells, oldrow the previous row ID, and isempty becomes true once any record has
                // been read.
                var rinf = new RowInfo();
                this.SetIsReadOnly(rinf, false);
                var lcell = new List<B2BgCell>();
                var oldrow = 0;
                var isempty = false;
                while (dr.Read())
                {
                    isempty = true;
                    var rowid = (int)dr["rowid"];
                    // A change of row ID closes the current group. Because the records are sorted
                    // by rowid, each row ID forms exactly one group; unsorted input would split a
                    // row into several RowInfo objects.
                    if (rowid != oldrow)
                    {
                        // 0 means "no row yet", so the first record starts a group without adding
                        // anything; row IDs are therefore treated as nonzero.
                        if (oldrow != 0)
                        {
                            this.LoadProperty(rinf, RowInfo.CellsProperty, lcell);
                            this.SetIsReadOnly(rinf, true);
                            nk.Add(rinf);
                            rinf = new RowInfo();
                            this.SetIsReadOnly(rinf, false);
                            lcell = new List<B2BgCell>();
                        }

                        this.LoadProperty(rinf, RowInfo.IdProperty, rowid);
                        // ParentCellId is set only for child rows and stays unset for top-level
                        // rows, whose pcellid is NULL.
                        if (dr["pcellid"] != null && dr["pcellid"] != DBNull.Value)
                        {
                            this.LoadProperty(rinf, RowInfo.ParentCellIdProperty, (long?)System.Convert.ToInt64(dr["pcellid"]));
                        }

                        oldrow = rowid;
                    }

                    // A row without cells, from the left join, still gets its RowInfo, with an
                    // empty cell list.
                    if (dr["cellid"] == null || dr["cellid"] == DBNull.Value)
                    {
                        continue;
                    }

                    // Each record that has a cell becomes one B2BgCell, built from the cell ID,
                    // column number, value and edit flag.
                    var cell = new B2BgCell
                    {
                      Id = System.Convert.ToInt64(dr["cellid"]),
                      NumCol = System.Convert.ToInt32(dr["COL_NUM"]),
                    };

                    if (dr["CELL_VALUE"] != null && dr["CELL_VALUE"] != DBNull.Value)
                    {
                      cell.Value = (string)dr["CELL_VALUE"];
                    }
                    else
                    {
                      cell.Value = null;
                    }

                    if (dr["ISEDITED"] != null)
                    {
                      cell.IsEdited = (bool)dr["ISEDITED"];
                    }

                    lcell.Add(cell);
                }

                // The last group is never followed by a new row ID, so it is added here. If the
                // reader returned nothing, no RowInfo is added and the list stays empty.
                if (isempty)
                {
                    this.LoadProperty(rinf, RowInfo.CellsProperty, lcell);
                    this.SetIsReadOnly(rinf, true);
                    nk.Add(rinf);
                }

                dr.Close();
            }
        }

      // The list is made read-only only after all rows have been added, because nk.Add needs it
      // writable.
      this.SetIsReadOnly(nk, true);
      return nk;
    }
  }
}
