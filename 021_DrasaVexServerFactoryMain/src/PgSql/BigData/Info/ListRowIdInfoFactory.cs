/*
 * Returns the ids, in ascending order, of the top-level rows in one stored table part, selected by
 * document and part code. A first query resolves the part id. The command is then cleared and
 * reused to list the rows of that part that have no parent cell, optionally narrowed to rows
 * holding at least one non-null value and by a filter clause. The ids are loaded into the result,
 * which is then locked.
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
    class ListRowIdInfoFactory : Csla.Server.ObjectFactory
    {
        [RunLocal]
        public ListRowIdInfo Fetch(ListRowIdInfoCriteria criteria)
        {
            var result = new ListRowIdInfo();
            this.SetIsReadOnly(result, false);

            string dbName = "";

            if (!string.IsNullOrWhiteSpace(criteria.DataBaseNum))
                dbName = criteria.DataBaseNum;

            using (var pgCtx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand cmd = pgCtx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;

                    cmd.CommandText = "select prt.ID from " + BigDataControlClass.GetTablePartName(dbName, criteria.TableNum) + " prt where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode";


                    var par1 = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Uuid,
                        Value = criteria.DocId,
                        ParameterName = "docId"
                    };

                    cmd.Parameters.Add(par1);

                    var par2 = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar,
                        Value = criteria.PartCode,
                        ParameterName = "partCode"
                    };

                    cmd.Parameters.Add(par2);



                    // When no part matches, the scalar is null, which Convert.ToInt32 turns into
                    // 0, so the row query then looks for PART_ID 0.
                    int Id = Convert.ToInt32(cmd.ExecuteScalar());
                    cmd.Parameters.Clear();

                    // The PARENT_CELL_ID is null condition keeps only top-level rows and excludes
                    // child rows that hang off a cell.
                    cmd.CommandText = "select rw.ID from " + BigDataControlClass.GetTableRowName(dbName, criteria.TableNum) + " rw where rw.PART_ID = @idd and rw.PARENT_CELL_ID is null";

                    if (criteria.IgnoreEmptyRow)
                        cmd.CommandText += " and exists (select 1 from " + BigDataControlClass.GetTableCellName(dbName, criteria.TableNum) + " cell where cell.ROW_ID = rw.ID and cell.CELL_VALUE is not null)";

                    // The filter text is appended directly after the existing conditions, so it
                    // must continue the where clause. A null or cleared filter adds nothing.
                    if (criteria.Filter != null && !criteria.Filter.IsClear())
                        cmd.CommandText += FilterCreate.GetFilter(criteria.Filter, dbName, criteria.TableNum);

                    // order by 1 sorts by the first selected column, rw.ID, in ascending order.
                    cmd.CommandText += " order by 1";


                    var par3 = new NpgsqlParameter()
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                        Value = Id,
                        ParameterName = "idd"
                    };
                    cmd.Parameters.Add(par3);

                    var reader = cmd.ExecuteReader();

                    List<int> rowIds = new List<int>();

                    while (reader.Read())
                    {
                        // The unboxing cast requires the column to arrive as a 32-bit integer; any
                        // other numeric type would throw.
                        int rowId = (int)reader["ID"];

                        rowIds.Add(rowId);
                    }

                    reader.Close();

                    // The result is still unlocked from the start of the method at this point.
                    // Returning inside the using blocks still disposes the command and the
                    // connection manager.
                    LoadProperty(result, ListRowIdInfo.RowIdsProperty, rowIds);

                    this.SetIsReadOnly(result, true);
                    return result;
                }
            }
        }
    }
}
