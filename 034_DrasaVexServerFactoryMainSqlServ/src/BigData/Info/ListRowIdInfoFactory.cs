/*
 * Returns, in ascending order, the IDs of the top-level rows in one part of a document. The first
 * query finds the part's ID from the document ID and part code. The same command is then reused to
 * select that part's rows, optionally keeping only rows with a non-null cell and adding a
 * caller-supplied filter. Table names come from BigDataControlClass for the chosen database and
 * table number. The IDs are loaded into a ListRowIdInfo that is read-only when returned.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Info
{
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;

  using Csla;
  using Csla.Data;
  using Csla.Server;

  using DrasaVex.Domain.BigData.Criteria;
  using DrasaVex.Domain.BigData.Info;
  using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;
  using DrasaVex.Server.Factory.Main.SqlServer.Filter;

  /// <summary>
  /// The list row id info factory.
  /// </summary>
  internal class ListRowIdInfoFactory : ObjectFactory
  {
    /// <summary>
    /// Метод получения списка идентификаторов строк по заданным параметрам.
    /// </summary>
    /// <param name="criteria">
    /// Критерий компонента ListRowIdInfo.
    /// </param>
    /// <returns>
    /// Список идентификаторов строк.
    /// </returns>
    [RunLocal]
    public ListRowIdInfo Fetch(ListRowIdInfoCriteria criteria)
    {
      // The result is made writable so LoadProperty can set RowIds, and it is made read-only again
      // just before it is returned.
      var nk = new ListRowIdInfo();
      this.SetIsReadOnly(nk, false);

      // The database name from DataBaseOperationFactory is the default, and a non-blank
      // DataBaseNum replaces it.
      var db = DataBaseOperationFactory.GetDatabaseName();

      if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
      {
        db = criteria.DataBaseNum;
      }

      using (var mg = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
      {
        using (var cmd = mg.Connection.CreateCommand())
        {
          cmd.CommandType = CommandType.Text;
          // A timeout of 0 lets ADO.NET wait without limit, so a large part is never cut off.
          cmd.CommandTimeout = 0;

          cmd.CommandText =
            "select prt.ID from " +
            " " +
            BigDataControlClass.GetTablePartName(db, criteria.TableNum) +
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

          // If no part matches, ExecuteScalar returns null and Convert.ToInt32 turns it into 0, so
          // the row query runs with PART_ID = 0.
          var partId = System.Convert.ToInt32(cmd.ExecuteScalar());

          // The part parameters are cleared so the reused command carries only @idd, which is
          // added after the text is finished.
          cmd.Parameters.Clear();
          cmd.CommandText =
            "select rw.ID from " +
            BigDataControlClass.GetTableRowName(db, criteria.TableNum) +
            " rw where rw.PART_ID = @idd and rw.PARENT_CELL_ID is null";

          // When IgnoreEmptyRow is set, a row is kept only if at least one of its cells has a
          // non-null CELL_VALUE, so rows with no cells are dropped as well.
          if (criteria.IgnoreEmptyRow)
          {
            cmd.CommandText +=
              " and exists (select 1 from " +
              BigDataControlClass.GetTableCellName(db, criteria.TableNum) +
              " cell where cell.ROW_ID = rw.ID and cell.CELL_VALUE is not null)";
          }

          if (criteria.Filter != null && !criteria.Filter.IsClear())
          {
            // The filter text is appended after the base conditions and before the sort, so "order
            // by" stays the last clause.
            cmd.CommandText += FilterCreate.GetFilter(criteria.Filter, db, criteria.TableNum);
          }

          // "order by 1" sorts on the first selected column, rw.ID, so the list ascends by row ID.
          cmd.CommandText += " order by 1";
          param0 = new SqlParameter
          {
            Direction = ParameterDirection.Input,
            DbType = DbType.Int32,
            Value = partId,
            ParameterName = "@idd"
          };
          cmd.Parameters.Add(param0);
          var dr = cmd.ExecuteReader();

          var row = new List<int>();
          while (dr.Read())
          {
            // The direct cast needs ID to come back as an int column.
            var rId = (int)dr["ID"];
            row.Add(rId);
          }

          dr.Close();

          this.LoadProperty(nk, ListRowIdInfo.RowIdsProperty, row);

          this.SetIsReadOnly(nk, true);
          return nk;

        }
      }
    }
  }
}
