/*
 * Produces the key/value totals for one document. First it reads the document record through
 * Entity Framework to find which physical tables (DbNo, TableNo) hold its data. It then picks
 * column numbers for sections 8, 8.1, 9 and 9.1 based on the form number. When CalculateSum is
 * true, one aggregate query sums the chosen numeric columns and counts non-empty cells per
 * section, and each result column becomes one NDSCalculateInfo named by its alias. Otherwise it
 * only flags with 0 or 1 which sections have any non-null top-level cell.
 */
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.Criteria;
using Csla.Server;
using Csla;
using System.Data.SqlClient;
using System.Data;
using Csla.Data;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Info
{
    public class NDSCalculateInfoListFactory : ObjectFactory
    {
        public NDSCalculateInfoList Fetch(NDSCalculateCriteria criteria)
        {
            NDSCalculateInfoList list = new NDSCalculateInfoList();
            SetIsReadOnly(list, false);
            B2NDocument doc;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // criteria.DocId must be a valid GUID string, or new Guid throws FormatException.
                // A matching document must exist: FirstOrDefault yields null otherwise, and
                // reading DbNo below throws.
                doc = ctx.DbContext.B2NDocument.FirstOrDefault(p => p.Id == new Guid(criteria.DocId));
            }
            string docFormNum = criteria.DocFormNum;
            // The table location comes from the stored document, not from the criteria, so both
            // queries read the tables that document was saved into.
            string dbNo = doc.DbNo;
            string tableNo = doc.TableNo;
            // These defaults apply to any form number not matched below. The column variables that
            // start at 0 keep 0, so their sums compare COL_NUM with 0.
            int coltotalS8 = 19;
            int coltotalS81 = 19;
            int coltotalS9 = 19;
            int col9s260 = 20;
            int col9s270 = 21;
            int col9s280 = 22;
            int col9s290 = 23;
            int col9s295 = 24;
            int col9s242 = 0;
            int col9s273 = 0;
            int col9s274 = 0;
            int col9s398 = 0;

            int coltotalS91 = 19;
            int col91s260 = 20;
            int col91s270 = 21;
            int col91s280 = 22;
            int col91s290 = 23;
            int col91s295 = 24;
            int col9s241 = 0;
            int col9s241dop = 0;
            int col91s446 = 0;
            int col91s428 = 0;
            int col91s448 = 0;
            int col91s450 = 0;
            int col91s420 = 0;
            int col91s422 = 0;
            int col91s452 = 0;
            int col91s453 = 0;
            // For form "562", every section 9 and 9.1 column moves one lower than the default:
            // coltotalS9 19 to 18, col9s260 20 to 19, and so on up to col9s295 24 to 23. Sections
            // 8 and 8.1 stay at 19.
            if (docFormNum == "562")
            {
                coltotalS8 = 19;
                coltotalS81 = 19;
                coltotalS9 = 18;
                col9s260 = 19;
                col9s270 = 20;
                col9s280 = 21;
                col9s290 = 22;
                col9s295 = 23;

                coltotalS91 = 18;
                col91s260 = 19;
                col91s270 = 20;
                col91s280 = 21;
                col91s290 = 22;
                col91s295 = 23;
            }
            else if (docFormNum == "752")
            {
                // Form "752" moves the totals to 26 and the 280 columns to 27. It adds col9s241
                // (19), col9s241dop (22), col91s448 (19) and col91s450 (22). The 260, 270, 290 and
                // 295 columns keep their default numbers.
                coltotalS8 = 19;
                coltotalS81 = 19;
                coltotalS9 = 26;
                col9s241 = 19;
                col9s260 = 20;
                col9s270 = 21;
                col9s280 = 27;
                col9s241dop = 22;
                col9s290 = 23;
                col9s295 = 24;

                coltotalS91 = 26;
                col91s448 = 19;
                col91s260 = 20;
                col91s270 = 21;
                col91s280 = 27;
                col91s450 = 22;
                col91s290 = 23;
                col91s295 = 24;
            }
            else if (docFormNum == "1054" || docFormNum == "1084")
            {
                // Forms "1054" and "1084" use the same layout as "752" and add four more columns
                // to each section, numbered 29 to 32 (col9s242 through col9s398, and col91s420
                // through col91s453).
                coltotalS8 = 19;
                coltotalS81 = 19;
                coltotalS9 = 26;
                col9s241 = 19;
                col9s260 = 20;
                col9s270 = 21;
                col9s280 = 27;
                col9s241dop = 22;
                col9s290 = 23;
                col9s295 = 24;
                col9s242 = 29;
                col9s273 = 30;
                col9s274 = 31;
                col9s398 = 32;

                coltotalS91 = 26;
                col91s448 = 19;
                col91s260 = 20;
                col91s270 = 21;
                col91s280 = 27;
                col91s450 = 22;
                col91s290 = 23;
                col91s295 = 24;
                col91s420 = 29;
                col91s422 = 30;
                col91s452 = 31;
                col91s453 = 32;
            }
            using (var ctlx = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = ctlx.Connection.CreateCommand())
                {
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.Text;
                    // Both query branches share the @docId parameter. Table names and column
                    // numbers are put into the SQL text because they vary per document and form.
                    cmd.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = new Guid(criteria.DocId);
                    // Any value other than true takes the presence-only branch below.
                    if (criteria.CalculateSum == true)
                    {
                        // Each sum adds the cells of one section code in one column. Text is
                        // turned into numeric(20,2), so chosen cells must hold numeric text or
                        // null, and ISNULL counts null cells as 0. The _cnt columns use CELL_VALUE
                        // != '', which is not true for null, so they count cells that are neither
                        // null nor empty. The comma joins plus PARENT_CELL_ID is null restrict
                        // every figure to top-level rows of this document.
                        cmd.CommandText = "SELECT  " +
                                            "sum(case when  prt.code = '8' and cell.COL_NUM = " + coltotalS8 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s8_190," +
                                            "sum(case when  prt.code = '8.1' and cell.COL_NUM = " + coltotalS81 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s81_190," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + coltotalS9 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_230," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s241 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_235," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s260 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_240," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s270 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_250," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s280 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_260," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s241dop + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_265," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s290 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_270," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s295 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_280," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s242 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_241," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s273 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_242," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s274 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_271," +
                                            "sum(case when  prt.code = '9' and cell.COL_NUM = " + col9s398 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s9_272," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + coltotalS91 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_250," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s260 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_260," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s446 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_265," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s270 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_270," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s280 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_280," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s290 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_290," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s428 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_295," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s295 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_300," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s448 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_255," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s450 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_285," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s420 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_261," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s422 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_262," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s452 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_291," +
                                            "sum(case when  prt.code = '9.1' and cell.COL_NUM = " + col91s453 + " then ISNULL(CONVERT(numeric(20,2), cell.CELL_VALUE), 0) else 0 end)  s91_292," +

                                            "sum(case when  prt.code = '8' and cell.CELL_VALUE != '' then 1 else 0 end)  s8_cnt," +
                                            "sum(case when  prt.code = '8.1' and cell.CELL_VALUE != '' then 1 else 0 end)  s81_cnt," +
                                            "sum(case when  prt.code = '9' and cell.CELL_VALUE != '' then 1 else 0 end)  s9_cnt," +
                                            "sum(case when  prt.code = '9.1' and cell.CELL_VALUE != '' then 1 else 0 end)  s91_cnt," +
                                            "sum(case when  prt.code = '10' and cell.CELL_VALUE != '' then 1 else 0 end)  s10_cnt," +
                                            "sum(case when  prt.code = '11' and cell.CELL_VALUE != '' then 1 else 0 end)  s11_cnt," +
                                            "sum(case when  prt.code = '12' and cell.CELL_VALUE != '' then 1 else 0 end)  s12_cnt " +
                                            "FROM " +
                                                 " " + BigDataControlClass.GetTablePartName(dbNo, tableNo) + " prt, " +
                                                " " + BigDataControlClass.GetTableRowName(dbNo, tableNo) + " rw, " +
                                                " " + BigDataControlClass.GetTableCellName(dbNo, tableNo) + " cell " +
                                            "where prt.DOCUMENT_ID = @docId and rw.PART_ID = prt.id" +
                                            " and cell.ROW_ID = rw.id" +
                                            " and rw.PARENT_CELL_ID is null";
                        // An aggregate without GROUP BY returns exactly one record, so this loop
                        // turns that record into one NDSCalculateInfo per result column, keyed by
                        // the alias.
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            for (int i=0; i<dr.FieldCount; i++)
                            {
                                var info = new NDSCalculateInfo();
                                LoadProperty(info, NDSCalculateInfo.KeyProperty, dr.GetName(i));
                                // SUM over no matching rows yields NULL, which is stored as 0 so
                                // every key always has a number.
                                if (dr.GetValue(i) != DBNull.Value)
                                {
                                    // Numeric sums and integer counts are both converted to double
                                    // for Summa.
                                    LoadProperty(info, NDSCalculateInfo.SummaProperty, Convert.ToDouble(dr.GetValue(i)));
                                }
                                else
                                {
                                    LoadProperty(info, NDSCalculateInfo.SummaProperty, 0d);
                                }
                                list.Add(info);
                            }                          
                        }
                        dr.Close();
                    }
                    else
                    {
                        // All seven section keys are seeded with 0, so a section with no data is
                        // still reported, as 0.
                        var collection = new Dictionary<string, double>();
                        collection.Add("s8_cnt", 0);                        
                        collection.Add("s81_cnt", 0);                        
                        collection.Add("s9_cnt", 0);                        
                        collection.Add("s91_cnt", 0);                        
                        collection.Add("s10_cnt", 0);                        
                        collection.Add("s11_cnt", 0);                        
                        collection.Add("s12_cnt", 0);

                        // This query returns the distinct section codes that have at least one
                        // non-null top-level cell. Unlike the != '' test in the sum query, a cell
                        // holding an empty string still marks its section as present here.
                        cmd.CommandText = "SELECT " +
                                                " distinct prt.code code" +
                                            " FROM " +
                                                 " " + BigDataControlClass.GetTablePartName(dbNo, tableNo) + " prt, " +
                                                " " + BigDataControlClass.GetTableRowName(dbNo, tableNo) + " rw, " +
                                                " " + BigDataControlClass.GetTableCellName(dbNo, tableNo) + " cell " +
                                            "where prt.DOCUMENT_ID = @docId and rw.PART_ID = prt.id" +
                                            " and cell.ROW_ID = rw.id" +
                                            " and rw.PARENT_CELL_ID is null" + 
                                            " and cell.cell_value is not null";
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            // The dots are removed from the code to form the key, so "9.1" becomes
                            // "s91_cnt". A code outside the seven seeded ones is added as a new
                            // key with value 1 by the indexer.
                            collection["s" + dr["code"].ToString().Replace(".", "") + "_cnt"] = 1;
                        }
                        dr.Close();
                        // ToList takes a snapshot of the pairs. Each value is 1 if the section is
                        // present and 0 if not.
                        foreach (var pair in collection.ToList())
                        {
                            var info = new NDSCalculateInfo();
                            LoadProperty(info, NDSCalculateInfo.KeyProperty, pair.Key);
                            LoadProperty(info, NDSCalculateInfo.SummaProperty, pair.Value);
                            list.Add(info);
                        }
                    }
                }
            }
            // The list is locked read-only only after both branches have finished adding items.
            SetIsReadOnly(list, true);
            return list;
        }
    }
}
