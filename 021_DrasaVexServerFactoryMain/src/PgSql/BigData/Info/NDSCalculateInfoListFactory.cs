/*
 * Reads one document's form data from its part, row and cell tables and returns a read-only list
 * of key/value items. It first loads the document record to learn its table number. It then picks
 * column numbers for parts 8, 8.1, 9 and 9.1 according to the form number in the criteria. With
 * CalculateSum set, one aggregate query sums those columns and counts filled cells per part, and
 * each result column becomes an item named by its alias. Otherwise a lighter query only reports
 * which parts have any non-null cell, as 1.0 or 0.0 flags under the same count keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.BigData.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Info
{
    /// <summary>
    /// CSLA object factory. Its ObjectFactory helpers SetIsReadOnly and LoadProperty let Fetch fill
    /// the read-only list and its items without going through their public setters.
    /// </summary>
    public class NDSCalculateInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Чтение информации о суммах из 8_190, 9_230, 9_240, 9_260, 9_270 с 1 части и 9_250, 9_280 со 2 для постановки на контроль
        /// </summary>
        public NDSCalculateInfoList Fetch(NDSCalculateCriteria criteria)
        {
            var rtn = new NDSCalculateInfoList();
            // The list is read-only to callers, so it must be unlocked here for Add to work while
            // it is being filled. It is locked again before returning.
            SetIsReadOnly(rtn, false);

            B2NDocument doc;
            // The document record is needed only for its TableNo, so the EF context is disposed
            // right after this single lookup.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // new Guid throws FormatException when DocId is not a GUID string, before any
                // query runs.
                doc = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == new Guid(criteria.DocId));
            }

            string formNum = criteria.DocFormNum;
            // Passed as the schema prefix argument to every BigDataControlClass table-name call
            // below.
            string schemaPref = "";
            // A document with this id must exist: FirstOrDefault returns null otherwise, and
            // reading TableNo then throws NullReferenceException. The table number selects which
            // physical part, row and cell tables both queries read.
            string tableNum = doc.TableNo;
            // Default column numbers (COL_NUM) used when the form number matches none of the
            // branches below. Each variable is spliced into the SQL as the column to sum for the
            // part named by its prefix: _8_, _8_1_, _9_ or _91_.
            var _8_190 = 19;
            var _8_1_190 = 19;
            var _9_230 = 19;
            var _9_240 = 20;
            var _9_250 = 21;
            var _9_260 = 22;
            var _9_270 = 23;
            var _9_280 = 24;
            // Columns that have no position in the default layout start at 0. The query still
            // contains a sum term for them, which then adds cells with COL_NUM 0 if any exist.
            var _9_241 = 0;
            var _9_242 = 0;
            var _9_271 = 0;
            var _9_272 = 0;
            var _9_235 = 0;
            var _9_265 = 0;

            var _91_250 = 19;
            var _91_260 = 20;
            var _91_270 = 21;
            var _91_280 = 22;
            var _91_290 = 23;
            var _91_300 = 24;
            // _91_265 and _91_295 are not reassigned by any form branch, so they remain 0 for
            // every form.
            var _91_265 = 0;
            var _91_295 = 0;
            var _91_255 = 0;
            var _91_285 = 0;
            var _91_261 = 0;
            var _91_262 = 0;
            var _91_291 = 0;
            var _91_292 = 0;
            if (formNum == "562")
            {
                // Form 562 keeps parts 8 and 8.1 at column 19 but moves every part 9 and 9.1
                // column one lower than the default. For example, _9_230 goes from 19 to 18 and
                // _91_300 from 24 to 23.
                _8_190 = 19;
                _8_1_190 = 19;
                _9_230 = 18;
                _9_240 = 19;
                _9_250 = 20;
                _9_260 = 21;
                _9_270 = 22;
                _9_280 = 23;
                _91_250 = 18;
                _91_260 = 19;
                _91_270 = 20;
                _91_280 = 21;
                _91_290 = 22;
                _91_300 = 23;
            }
            else if (formNum == "752")
            {
                // Form 752 gives _9_235, _9_265, _91_255 and _91_285 real columns (19 and 22).
                // This pushes _9_230 and _91_250 to 26, and _9_260 and _91_280 to 27.
                _8_190 = 19;
                _8_1_190 = 19;
                _9_230 = 26;
                _9_235 = 19;
                _9_240 = 20;
                _9_250 = 21;
                _9_260 = 27;
                _9_265 = 22;
                _9_270 = 23;
                _9_280 = 24;
                _91_250 = 26;
                _91_255 = 19;
                _91_260 = 20;
                _91_270 = 21;
                _91_280 = 27;
                _91_285 = 22;
                _91_290 = 23;
                _91_300 = 24;
            }
            else if (formNum == "1054" || formNum == "1084")
            {
                // Forms 1054 and 1084 use exactly the 752 layout plus four more columns per part,
                // numbered 29 to 32. These are _9_241, _9_242, _9_271 and _9_272, and _91_261,
                // _91_262, _91_291 and _91_292.
                _8_190 = 19;
                _8_1_190 = 19;
                _9_230 = 26;
                _9_235 = 19;
                _9_240 = 20;
                _9_250 = 21;
                _9_260 = 27;
                _9_265 = 22;
                _9_270 = 23;
                _9_280 = 24;
                _9_241 = 29;
                _9_242 = 30;
                _9_271 = 31;
                _9_272 = 32;
                _91_250 = 26;
                _91_255 = 19;
                _91_260 = 20;
                _91_270 = 21;
                _91_280 = 27;
                _91_285 = 22;
                _91_290 = 23;
                _91_300 = 24;
                _91_261 = 29;
                _91_262 = 30;
                _91_291 = 31;
                _91_292 = 32;
            }

            using (var cm = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = cm.Connection.CreateCommand())
                {
                    // A timeout of 0 removes the command time limit, so the aggregate over the
                    // cell table can run as long as it needs.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.Text;
                    if (criteria.CalculateSum)
                    {
                        // Builds a single aggregate row. Each sum(case …) picks the cells of one
                        // part code and one column number, casts their text to NUMERIC(20,2) and
                        // adds them, with NULL values counted as 0. A selected cell whose text
                        // cannot be cast makes the whole query fail. The *_cnt terms count the
                        // cells of each part whose value is neither NULL nor empty text. Only rows
                        // with no PARENT_CELL_ID are joined, so nested child rows are left out of
                        // every sum and count.
                        cmd.CommandText =
                            @"SELECT " +
                            "  sum(case when " +
                            "  prt.code = '8' and cell.COL_NUM = " + _8_190 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s8_190" +
                            ",sum(case when " +
                            "  prt.code = '8.1' and cell.COL_NUM = " + _8_1_190 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s81_190" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_230 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_230" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_235 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_235" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_240 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_240" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_250 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_250" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_260 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_260" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_265 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_265" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_270 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_270" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_280 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_280" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_241 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_241" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_242 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_242" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_271 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_271" +
                            ",sum(case when " +
                            "  prt.code = '9' and cell.COL_NUM = " + _9_272 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s9_272" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_250 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_250" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_260 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_260" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_265 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_265" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_270 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_270" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_280 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_280" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_290 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_290" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_295 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_295" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_300 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_300" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_255 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_255" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_285 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_285" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_261 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_261" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_262 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_262" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_291 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_291" +
                            ",sum(case when " +
                            "  prt.code = '9.1' and cell.COL_NUM = " + _91_292 + " then COALESCE( cell.CELL_VALUE::NUMERIC(20,2), 0) else 0 end) " +
                            " s91_292" +
                            ",sum(case when prt.code = '8' and cell.CELL_VALUE != '' then 1 else 0 end) s8_cnt" +
                            ",sum(case when prt.code = '8.1' and cell.CELL_VALUE != '' then 1 else 0 end) s81_cnt" +
                            ",sum(case when prt.code = '9' and cell.CELL_VALUE != '' then 1 else 0 end) s9_cnt" +
                            ",sum(case when prt.code = '9.1' and cell.CELL_VALUE != '' then 1 else 0 end) s91_cnt" +
                            ",sum(case when prt.code = '10' and cell.CELL_VALUE != '' then 1 else 0 end) s10_cnt" +
                            ",sum(case when prt.code = '11' and cell.CELL_VALUE != '' then 1 else 0 end) s11_cnt" +
                            ",sum(case when prt.code = '12' and cell.CELL_VALUE != '' then 1 else 0 end) s12_cnt" +
                            " FROM " +
                            " " + BigDataControlClass.GetTablePartName(schemaPref, tableNum) + " prt, " +
                            " " + BigDataControlClass.GetTableRowName(schemaPref, tableNum) + " rw, " +
                            " " + BigDataControlClass.GetTableCellName(schemaPref, tableNum) + " cell " +
                            "where prt.DOCUMENT_ID = @docId and rw.PART_ID = prt.id " +
                            "and cell.ROW_ID = rw.id and rw.PARENT_CELL_ID is null";
                        // The document id is bound as varchar text taken straight from the
                        // criteria, not as the Guid parsed above.
                        cmd.Parameters.Add(new NpgsqlParameter
                        {
                            Direction = ParameterDirection.Input,
                            NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar,
                            Value = criteria.DocId,
                            ParameterName = "docId"
                        });

                        var reader = cmd.ExecuteReader();

                        // Without GROUP BY, the aggregate returns exactly one row even when
                        // nothing matches. Each of its columns becomes one item keyed by the
                        // column alias, such as s9_230 or s12_cnt.
                        while (reader.Read())
                            for (var i = 0; i < reader.FieldCount; i++)
                            {
                                var info = new NDSCalculateInfo();
                                LoadProperty(info, NDSCalculateInfo.KeyProperty, reader.GetName(i));
                                // A sum over zero joined rows is NULL, so a document with no
                                // top-level cells yields 0.0 for every key instead of failing the
                                // conversion.
                                if (reader.GetValue(i) != DBNull.Value)
                                    LoadProperty(info, NDSCalculateInfo.SummaProperty, Convert.ToDouble(reader.GetValue(i)));
                                else
                                    LoadProperty(info, NDSCalculateInfo.SummaProperty, 0.0);
                                rtn.Add(info);
                            }
                        // The reader is not wrapped in a using block, so it is closed explicitly
                        // before the connection manager is disposed.
                        reader.Close();
                    }
                    else
                    {
                        // Seeding all seven keys with 0.0 guarantees each one appears in the
                        // result even when its part has no cells.
                        var dd = new Dictionary<string, double>();
                        dd.Add("s8_cnt", 0.0);
                        dd.Add("s81_cnt", 0.0);
                        dd.Add("s9_cnt", 0.0);
                        dd.Add("s91_cnt", 0.0);
                        dd.Add("s10_cnt", 0.0);
                        dd.Add("s11_cnt", 0.0);
                        dd.Add("s12_cnt", 0.0);
                        // Lists only the distinct part codes that have at least one non-null
                        // top-level cell. Unlike the count terms in the sum query, a cell holding
                        // empty text counts as present here.
                        cmd.CommandText =
                            @"SELECT " +
                                " distinct prt.code code " +
                                " FROM " +
                                " " + BigDataControlClass.GetTablePartName(schemaPref, tableNum) + " prt, " +
                                " " + BigDataControlClass.GetTableRowName(schemaPref, tableNum) + " rw, " +
                                " " + BigDataControlClass.GetTableCellName(schemaPref, tableNum) + " cell " +
                                "where prt.DOCUMENT_ID = @docId and rw.PART_ID = prt.id " +
                                "and cell.ROW_ID = rw.id and rw.PARENT_CELL_ID is null and cell.cell_value is not null";
                        cmd.Parameters.Add(new NpgsqlParameter
                        {
                            Direction = ParameterDirection.Input,
                            NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Varchar,
                            Value = criteria.DocId,
                            ParameterName = "docId"
                        });

                        var reader = cmd.ExecuteReader();

                        while (reader.Read())
                        {
                            // The key is the part code with its dots removed, so part "9.1" sets
                            // s91_cnt to 1.0. Values in this branch are therefore presence flags,
                            // not counts. A code outside the seeded seven, such as "13", adds a
                            // new key s13_cnt through the indexer.
                            dd["s" + reader["code"].ToString().Replace(".", "") + "_cnt"] = 1.0;
                        }
                        reader.Close();

                        // ToList copies the entries before enumeration. Each pair becomes an item
                        // with the same key/value shape as in the sum branch, so callers read both
                        // branches the same way.
                        foreach(var d in dd.ToList())
                        {
                            var info = new NDSCalculateInfo();
                            LoadProperty(info, NDSCalculateInfo.KeyProperty, d.Key);
                            LoadProperty(info, NDSCalculateInfo.SummaProperty, d.Value);
                            rtn.Add(info);
                        }

                    }
                }
            }

            // Relock so callers receive a read-only list.
            SetIsReadOnly(rtn, true);
            return rtn;
        }
    }
}
