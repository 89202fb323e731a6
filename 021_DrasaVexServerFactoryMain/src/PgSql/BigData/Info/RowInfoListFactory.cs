/*
 * Loads a window of rows of one form part, together with their cells, into a read-only list of
 * read-only row objects. A first query resolves the part id from the document id and part code. A
 * second query reads rows whose id lies within RowCount of RowId, left-joined to their cells, and
 * can also add the child rows hung under those rows' cells. The result is ordered by row id, and
 * the read loop groups consecutive records with the same id into one RowInfo carrying its cell
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Info;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Info
{
    /// <summary>
    /// CSLA object factory. The [RunLocal] attribute on Fetch makes the data portal run it in the
    /// calling process.
    /// </summary>
    internal class RowInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Получение строки из фабрики
        /// </summary>
        /// <param name="criteria">Критерии выборки строки (идентификатор строки и его фурмы код + DocId)</param>
        [RunLocal]
        public RowInfoList Fetch(ListRowsInfoCriteria criteria)
        {
            var rtn = new RowInfoList();
            SetIsReadOnly(rtn, false);
            using (var cm = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = cm.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // A timeout of 0 removes the time limit for both queries, since the same
                    // command object is reused.
                    cmd.CommandTimeout = 0;
                    // DataBaseNum and TableNum select the physical part table; the row and cell
                    // tables below are chosen the same way.
                    cmd.CommandText = "select ID from  " +
                        BigDataControlClass.GetTablePartName(criteria.DataBaseNum, criteria.TableNum) +
                        " prt where prt.DOCUMENT_ID = @docId and prt.CODE = @partCode";
                    var p_docId = new NpgsqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar,
                        Value = criteria.DocId,
                        ParameterName = "docId"
                    };
                    cmd.Parameters.Add(p_docId);
                    var p_partCode = new NpgsqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Char,
                        Value = criteria.PartCode,
                        ParameterName = "partCode"
                    };
                    cmd.Parameters.Add(p_partCode);
                    // Фетчится id раздела формы
                    var prtId = Convert.ToInt32(cmd.ExecuteScalar());
                    // ExecuteScalar returns null when no part matches, and Convert.ToInt32(null)
                    // gives 0, so the row query then runs with part id 0. The parameters must be
                    // cleared because the same command object is reused for the second query.
                    cmd.Parameters.Clear();
                    // Selects top-level rows of the part with rw.ID between RowId - RowCount and
                    // RowId + RowCount. For example, RowId 100 and RowCount 5 select ids 95 to
                    // 105, which is at most 11 rows since ids may have gaps. The left outer join
                    // keeps rows that have no cells, with NULL cell columns.
                    cmd.CommandType = CommandType.Text;

                    // Получаем информацию о строке
                    cmd.CommandText = "select rw.ID rowid, rw.PARENT_CELL_ID pcellid, bcell.ID cellid, bcell.COL_NUM, bcell.CELL_VALUE, bcell.ISEDITED " +
                        "from  " + BigDataControlClass.GetTableRowName(criteria.DataBaseNum, criteria.TableNum) + " rw left outer join " +
                        "   " + BigDataControlClass.GetTableCellName(criteria.DataBaseNum, criteria.TableNum) + " bcell " +
                        "on rw.ID = bcell.ROW_ID where rw.PART_ID = @Id and rw.ID between (@rowNum - @offset) and (@rownum + @offset) " +
                        "and rw.PARENT_CELL_ID is null";
                    // The child branch follows each windowed row's cells to rows whose
                    // PARENT_CELL_ID is that cell, and then to those rows' cells. Inner joins mean
                    // child rows without cells are not returned. "order by 1" sorts the whole
                    // union by row id, which keeps all records of one row adjacent; the grouping
                    // loop below depends on this.
                    if (criteria.IncludeChildRecords)
                        cmd.CommandText += " union all select prw.ID rowid, prw.PARENT_CELL_ID pcellid, pcell.ID cellid, pcell.COL_NUM, pcell.CELL_VALUE, pcell.ISEDITED " +
                            "from  " + BigDataControlClass.GetTableRowName(criteria.DataBaseNum, criteria.TableNum) + " rw join " +
                            BigDataControlClass.GetTableCellName(criteria.DataBaseNum, criteria.TableNum) + " bcell " +
                            "on rw.ID = bcell.ROW_ID join " +
                            BigDataControlClass.GetTableRowName(criteria.DataBaseNum, criteria.TableNum) + " prw " +
                            "on prw.PARENT_CELL_ID = bcell.ID join " +
                            BigDataControlClass.GetTableCellName(criteria.DataBaseNum, criteria.TableNum) + " pcell " +
                            "on prw.ID = pcell.ROW_ID where rw.PART_ID = @Id and rw.ID between (@rowNum - @offset) and (@rownum + @offset) " +
                            "order by 1";
                    else cmd.CommandText += " order by 1";
                    p_docId = new NpgsqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar,
                        Value = criteria.DocId,
                        ParameterName = "docId"
                    };
                    cmd.Parameters.Add(p_docId);
                    p_partCode = new NpgsqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Char,
                        Value = criteria.PartCode,
                        ParameterName = "partCode"
                    };
                    cmd.Parameters.Add(p_partCode);
                    // rowNum is the centre of the id window and offset its half-width.
                    var p_rowNum = new NpgsqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                        Value = criteria.RowId,
                        ParameterName = "rowNum"
                    };
                    cmd.Parameters.Add(p_rowNum);
                    var p_offset = new NpgsqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                        Value = criteria.RowCount,
                        ParameterName = "offset"
                    };
                    cmd.Parameters.Add(p_offset);
                    // Id раздела формы
                    var p_prtId = new NpgsqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer,
                        Value = prtId,
                        ParameterName = "Id"
                    };
                    // Part id found by the first query; it limits both branches of the row query.
                    cmd.Parameters.Add(p_prtId);
                    var reader = cmd.ExecuteReader();
                    // rw and cls hold the row being built. A curRwId of 0 means no row has been
                    // started yet, and w records whether any record was read at all.
                    var rw = new RowInfo();
                    SetIsReadOnly(rw, false);
                    var cls = new List<B2BgCell>();
                    var curRwId = 0;
                    var w = false;
                    // Цикл по всем строкам и ячейкам для текущей строки
                    while (reader.Read())
                    {
                        w = true;
                        var rid = (int)reader["rowid"];
                        // Для каждой новой строки надо добавить все ячейки в коллекцию
                        if (rid != curRwId)
                        {
                            // When a new id arrives, the finished row gets its cells, is locked
                            // and is added, and fresh objects are started. This is skipped on the
                            // very first record, when nothing is pending.
                            if (curRwId != 0)
                            {
                                LoadProperty(rw, RowInfo.CellsProperty, cls);
                                SetIsReadOnly(rw, true);
                                rtn.Add(rw);
                                rw = new RowInfo();
                                SetIsReadOnly(rw, false);
                                cls = new List<B2BgCell>();
                            }
                            LoadProperty(rw, RowInfo.IdProperty, rid);
                            // Для дочерних строк - идентификатор родительской ячейки
                            if (reader["pcellid"] != null && reader["pcellid"] != DBNull.Value)
                                LoadProperty(rw, RowInfo.ParentCellIdProperty, (long?)Convert.ToInt64(reader["pcellid"]));
                            curRwId = rid;
                        }
                        // A NULL cellid comes from the left join on a row without cells. Such a
                        // row is still emitted, with an empty cell list.
                        if (reader["cellid"] != null && reader["cellid"] != DBNull.Value)
                        {
                            var cl = new B2BgCell();
                            cl.Id = Convert.ToInt64(reader["cellid"]);
                            cl.NumCol = Convert.ToInt32(reader["COL_NUM"]);
                            if (reader["CELL_VALUE"] != null && reader["CELL_VALUE"] != DBNull.Value)
                                cl.Value = (string)reader["CELL_VALUE"];
                            else cl.Value = null;
                            // A DBNull ISEDITED leaves IsEdited at its default.
                            if (reader["ISEDITED"] != null && reader["ISEDITED"] != DBNull.Value)
                                cl.IsEdited = (bool)reader["ISEDITED"];
                            cls.Add(cl);
                        }
                    }
                    // Flushes the last row, because the loop never sees a following id that would
                    // add it. The w flag prevents adding an empty RowInfo when the query returned
                    // no records.
                    if (w)
                    {
                        LoadProperty(rw, RowInfo.CellsProperty, cls);
                        SetIsReadOnly(rw, true);
                        rtn.Add(rw);
                    }
                    reader.Close();
                }
            }
            // Relock so callers receive a read-only list.
            SetIsReadOnly(rtn, true);
            return rtn;
        }
    }
}
