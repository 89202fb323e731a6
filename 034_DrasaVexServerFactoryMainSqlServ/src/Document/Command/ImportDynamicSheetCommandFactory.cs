/*
 * Imports one report part's cell values into the database through the EF context's SqlConnection.
 * It keeps the values whose key starts with the same two characters as the part code and
 * bulk-inserts the non-empty ones into B2N_DOC_KEY_VALUE. It then reads sheet and column positions
 * from fixed character ranges of each key and builds dynamic sheet and row records from them. Keys
 * are read as fixed-width strings: characters 0-1 give the part, 0-6 the row group, 0-11 the
 * template, 12-19 the sheet number and 20-27 the row index. After the inserts the command's value
 * list is emptied and the command is returned.
 */
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Document.Command;
using System;
using System.Linq;
using DrasaVex.Core;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    /// <summary>
    /// CSLA object factory whose Execute method receives the command object, writes its data and
    /// hands the same instance back.
    /// </summary>
    public class ImportDynamicSheetCommandFactory:ObjectFactory
    {

        /// <summary> 
        /// This Method Imports The Excel Report Values Into The Dynamic Sheet And Row Tables
        ///  </summary> 
        public ImportDynamicSheetCommand Execute(ImportDynamicSheetCommand cmd)
        {
            //Creating Variable LAstSheetNumber
            int LastSheetNum = 0;

            // The named context manager is requested again further down when row order numbers are
            // looked up.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                //Getting Last Sheet Number Based On The Document ID & cmd.PartCode
                var partKey = cmd.PartCode.PadRight(12, '0');
                // Padding turns a part code such as "AB" into the 12-character key "AB0000000000"
                // stored in ReportPartKey.
                var datalast = ctx.DbContext.B2NDynamicSheet.Where(ds=>ds.DocId == cmd.DocumentId && ds.ReportPartKey == partKey);
                // New sheets continue after the highest existing OrderNum for this document and
                // part: existing orders 0, 1 and 2 give a start of 3, and no existing sheets give
                // 0.
                if (datalast.Count() > 0)
                    LastSheetNum = datalast.Max(m => m.OrderNum) + 1;

                // SqlBulkCopy needs an open SqlConnection, so the context's connection is cast and
                // opened if it is not already open.
                var conn = (SqlConnection)ctx.DbContext.Database.Connection;
                if (conn.State != System.Data.ConnectionState.Open)
                    conn.Open();

                //Building The B2N_DOC_KEY_VALUE Rows Where Part Code is Equals
                List<B2NDocKeyValue> allKeyValues = cmd.ListValues
                            .Where(lv=> !String.IsNullOrEmpty(lv.Value) && lv.Key.Substring(0, 2) == cmd.PartCode.Substring(0,2))
                            .Select(item => new B2NDocKeyValue()
                            {
                                Id = Guid.NewGuid(),
                                DocId = cmd.DocumentId,
                                KeyCell = item.Key,
                                KeyTemplate = item.Key.Substring(0, 12),
                                Isedited = false,
                                Value = item.Value
                            }).ToList();

                // Only values with a non-empty Value and a matching two-character prefix are in
                // this list, and KeyTemplate needs each key to be at least 12 characters long.
                if (allKeyValues.Count > 0)
                {
                    using (var rdr = allKeyValues.GetDataReader())
                    {
                        using (var copy = new SqlBulkCopy(conn))
                        {
                            // A timeout of 0 removes the time limit, and the mappings tie the
                            // reader's property names to the table's column names.
                            copy.BulkCopyTimeout = 0;
                            copy.DestinationTableName = "B2N_DOC_KEY_VALUE";
                            copy.ColumnMappings.Add("Id", "ID");
                            copy.ColumnMappings.Add("DocId", "DOC_ID");
                            copy.ColumnMappings.Add("KeyCell", "KEY_CELL");
                            copy.ColumnMappings.Add("KeyTemplate", "KEY_TEMPLATE");
                            copy.ColumnMappings.Add("Isedited", "ISEDITED");
                            copy.ColumnMappings.Add("Value", "VALUE");
                            copy.WriteToServer(rdr);
                        }
                    }
                }

                var l_dynamic_sheet = new List<B2NDynamicSheet>();
                var l_dynamic_row = new List<B2NDynamicRow>();

                // Unlike the key/value list above, this selection keeps empty values, so empty
                // cells still count toward sheet and row ranges.
                var SelectValues = cmd.ListValues.Where(r => r.Key.Substring(0, 2) == cmd.PartCode.Substring(0, 2));

                if (SelectValues.Count() > 0)
                {
                    // The sheet segment "00000003" parses to 3, and every sheet number from the
                    // lowest to the highest found is processed, even numbers with no values.
                    int first_row_group = SelectValues.Select(l => l.Key.Substring(12, 8)).Min(m => Convert.ToInt32(m));
                    int last_row_group = SelectValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));
                    // SheetOrder goes up by one per processed sheet number, so the order numbers
                    // follow the sheet numbers contiguously.
                    var SheetOrder = LastSheetNum;

                    for (int i = first_row_group; i <= last_row_group;i++)
                    {
                        // Sheet numbers are compared as zero-padded eight-digit strings, so i = 3
                        // matches the segment "00000003".
                        var thisSheetValues = SelectValues.Where(r => r.Key.Substring(12, 8) == i.ToString().PadLeft(8, '0')).ToDictionary(d=>d.Key, d => d.Value);
                        // When addSheet is false, no sheet records are created and only row
                        // records are produced.
                        if (cmd.addSheet)
                        {
                            //Creating New B2N_DYNAMIC_SHEET
                            var NewDynamicSheet = new B2NDynamicSheet()
                            {
                                DocId = cmd.DocumentId,
                                OrderNum = SheetOrder,
                                SheetNum = i,
                                ReportPartKey = cmd.PartCode.PadRight(12,'0'),
                                Id = Guid.NewGuid()
                            };

                            l_dynamic_sheet.Add(NewDynamicSheet);
                        }
                        // Each dynamic row code for this part is compared with the first seven
                        // characters of the keys as a row group.
                        foreach (string code in cmd.RowDynamicCode.Where(c => c.Substring(0, 2) == cmd.PartCode.Substring(0, 2)))
                        {
                            string oneRowGroup = code;

                            // A group with values on this sheet gets one row per index in its
                            // range, and a group with none gets a single row with RowNum 0 and
                            // OrderNum 0.
                            if (thisSheetValues.Any(r => r.Key.Substring(0, 7) == oneRowGroup && r.Key.Substring(12, 8) == i.ToString().PadLeft(8, '0')))
                            {
                                // The row range comes from characters 20-27: segments "00000001"
                                // to "00000004" give first_col 1 and last_col 4.
                                int first_col = thisSheetValues.Where(r => r.Key.Substring(0, 7) == oneRowGroup && r.Key.Substring(12, 8) == i.ToString().PadLeft(8, '0')).Select(l => l.Key.Substring(20, 8)).Min(m => Convert.ToInt32(m));
                                int last_col = thisSheetValues.Where(r => r.Key.Substring(0, 7) == oneRowGroup && r.Key.Substring(12, 8) == i.ToString().PadLeft(8, '0')).Select(l => l.Key.Substring(20, 8)).Max(m => Convert.ToInt32(m));

                                int rowOrder = 0;
                                // Without new sheets, row order continues after existing rows of
                                // the group, where the group plus "00000" forms the same
                                // 12-character key that PadRight gives for a seven-character code.
                                if (!cmd.addSheet)
                                {
                                    using (var ctx2 = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                                    {
                                        var Lastrow = ctx2.DbContext.B2NDynamicRow.Where(ds => ds.DocId == cmd.DocumentId && ds.RowKey == oneRowGroup + "00000");
                                        // Existing orders 0 and 1 make rowOrder start at 2, and no
                                        // existing rows leave it at 0.
                                        if (Lastrow.Any())
                                            rowOrder = Lastrow.Max(m => m.OrderNum) + 1;
                                    }
                                }

                                // Each index in the range gets a row, even indexes with no value,
                                // and with rowOrder 2 the range 1 to 4 gets orders 2 to 5.
                                for (int row = first_col; row <= last_col; row++)
                                {
                                    var NewDynamicRow = new B2NDynamicRow
                                    {
                                        Id = Guid.NewGuid(),
                                        OrderNum = rowOrder,
                                        SheetNum = i,
                                        RowKey = oneRowGroup.PadRight(12,'0'),
                                        RowNum = row,
                                        DocId = cmd.DocumentId
                                    };

                                    l_dynamic_row.Add(NewDynamicRow);
                                    rowOrder++;
                                }
                            }
                            else
                            {
                                var NewDynamicRow = new B2NDynamicRow
                                {
                                    Id = Guid.NewGuid(),
                                    OrderNum = 0,
                                    SheetNum = i,
                                    RowKey = oneRowGroup.PadRight(12,'0'),
                                    RowNum = 0,
                                    DocId = cmd.DocumentId
                                };

                                l_dynamic_row.Add(NewDynamicRow);
                            }
                        }

                        SheetOrder++;
                    }

                    // Sheets are copied before rows, on the same connection as the key/value
                    // insert.
                    if (l_dynamic_sheet.Count > 0)
                    {
                        using (var rdr = l_dynamic_sheet.GetDataReader())
                        {
                            using (var copy = new SqlBulkCopy(conn))
                            {
                                copy.BulkCopyTimeout = 0;
                                copy.DestinationTableName = "B2N_DYNAMIC_SHEET";
                                copy.ColumnMappings.Add("Id", "ID");
                                copy.ColumnMappings.Add("DocId", "DOC_ID");
                                copy.ColumnMappings.Add("OrderNum", "ORDER_NUM");
                                copy.ColumnMappings.Add("SheetNum", "SHEET_NUM");
                                copy.ColumnMappings.Add("ReportPartKey", "REPORT_PART_KEY");
                                // SheetName is not assigned in this method, so it carries the
                                // property's default value into SHEET_NAME.
                                copy.ColumnMappings.Add("SheetName", "SHEET_NAME");
                                copy.WriteToServer(rdr);
                            }
                        }
                    }
                        

                    // Rows are written only after every sheet number and row group has been
                    // processed and collected in memory.
                    if (l_dynamic_row.Count > 0)
                    {
                        using (var rdr = l_dynamic_row.GetDataReader())
                        {
                            using (var copy = new SqlBulkCopy(conn))
                            {
                                copy.BulkCopyTimeout = 0;
                                copy.DestinationTableName = "B2N_DYNAMIC_ROW";
                                copy.ColumnMappings.Add("Id", "ID");
                                copy.ColumnMappings.Add("DocId", "DOC_ID");
                                copy.ColumnMappings.Add("OrderNum", "ORDER_NUM");
                                copy.ColumnMappings.Add("SheetNum", "SHEET_NUM");
                                copy.ColumnMappings.Add("RowNum", "ROW_NUM");
                                copy.ColumnMappings.Add("RowKey", "ROW_KEY");
                                copy.WriteToServer(rdr);
                            }
                        }
                    }
                        
                }
            }
            // Clearing the list means the returned command no longer carries the imported values.
            cmd.ListValues.Clear();
            return cmd;
        }
    }
}
