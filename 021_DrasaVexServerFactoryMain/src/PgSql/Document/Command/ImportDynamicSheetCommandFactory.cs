/*
 * Imports a batch of key/value cells for one part of a document and builds the sheet and row
 * records that the part's dynamic layout needs. A first read finds the part's highest existing
 * sheet OrderNum. The command's values are then filtered by the part's two-character prefix and
 * bulk-copied into three tables. Keys carry an 8-digit sheet number at characters 12-19 and an
 * 8-digit row number at 20-27; the min-max spans of these numbers decide which sheets and rows are
 * created. All three copies share one transaction that is committed at the end.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Csla;
    using Csla.Data;
    using Csla.Data.EF6;
    using Csla.Server;

    using DrasaVex.Domain.Document.Command;
    using PgSqlServer;

    using Npgsql;
    using NpgsqlTypes;

    /// <inheritdoc />
    public class ImportDynamicSheetCommandFactory : ObjectFactory
    {
        public ImportDynamicSheetCommand Execute(ImportDynamicSheetCommand cmd)
        {
            // Stays 0 when the document has no sheets yet for this part. Otherwise it is one past
            // the highest existing OrderNum: existing orders 0..2 give 3.
            var maxValueSheetNum = 0;
            // This read runs in its own context before the transaction opens, so sheets inserted
            // below never affect the starting order.
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Sheet part keys are stored as the part code right-padded with '0' to 12
                // characters; new sheets use the same padding below.
                var partKey = cmd.PartCode.PadRight(12, '0');
                var li = dbContextManager.DbContext.B2NDynamicSheet.Where(ds => ds.DocId == cmd.DocumentId && ds.ReportPartKey == partKey);
                if (li.Count() > 0)
                    maxValueSheetNum = li.Max(m => m.OrderNum) + 1;
            }
            using (var trManager = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                // Only non-empty values whose key starts with the part code's first two characters
                // are stored. Each key needs at least 12 characters, since KeyTemplate is its
                // first 12.
                var tableRows = cmd.ListValues.Where(lv => !string.IsNullOrEmpty(lv.Value) && lv.Key.Substring(0, 2) == cmd.PartCode.Substring(0, 2)).Select(item => new B2NDocKeyValue()
                {
                    Id = Guid.NewGuid(),
                    DocId = cmd.DocumentId,
                    KeyCell = item.Key,
                    KeyTemplate = item.Key.Substring(0, 12),
                    Isedited = false,
                    Value = item.Value
                }).ToList();
                if (tableRows.Count > 0)
                {
                    // Binary COPY maps columns by position, so the Write calls must follow the
                    // table's column order and types exactly.
                    using (var postgreWriter = trManager.Connection.BeginBinaryImport("copy B2N_DOC_KEY_VALUE from STDIN (FORMAT BINARY)"))
                    {
                        foreach (B2NDocKeyValue item in tableRows)
                        {
                            postgreWriter.StartRow();
                            postgreWriter.Write(item.Id, NpgsqlDbType.Uuid);
                            postgreWriter.Write(item.DocId, NpgsqlDbType.Uuid);
                            postgreWriter.Write(item.KeyCell, NpgsqlDbType.Varchar);
                            postgreWriter.Write(item.KeyTemplate, NpgsqlDbType.Varchar);
                            postgreWriter.Write(item.Value, NpgsqlDbType.Varchar);
                            postgreWriter.Write(item.Isedited, NpgsqlDbType.Boolean);
                            // The seventh column is always written as a null uuid.
                            postgreWriter.Write(DBNull.Value, NpgsqlDbType.Uuid);
                        }
                        // Complete finishes the COPY; if the importer is disposed without it, the
                        // import is cancelled.
                        postgreWriter.Complete();
                    }
                }
                var l1 = new List<B2NDynamicSheet>();
                var l2 = new List<B2NDynamicRow>();
                // Unlike tableRows, this set keeps keys with empty values, so they still widen the
                // sheet and row ranges. Convert.ToInt32 below throws on any non-numeric sheet or
                // row digits.
                var subList = cmd.ListValues.Where(r => r.Key.Substring(0, 2) == cmd.PartCode.Substring(0, 2));
                if (subList.Count() > 0)
                {
                    // Every sheet number from the smallest to the largest is processed, even
                    // numbers that have no keys: keys on sheets 3 and 5 give iterations 3, 4 and
                    // 5.
                    int mSheet = subList.Min(l => Convert.ToInt32(l.Key.Substring(12, 8)));
                    int mSheet2 = subList.Max(l => Convert.ToInt32(l.Key.Substring(12, 8)));
                    int orderNum = maxValueSheetNum;
                    for (var ii = mSheet; ii <= mSheet2; ii++)
                    {
                        // Keys are matched against the zero-padded form, so sheet 4 matches the
                        // text 00000004. For a gap sheet, ld is empty.
                        Dictionary<string, string> ld = subList.Where(r => r.Key.Substring(12, 8) == ii.ToString().PadLeft(8, '0')).ToDictionary(d => d.Key, d => d.Value);
                        // When addSheet is false, no sheet records are built, but rows are still
                        // built for every sheet number.
                        if (cmd.addSheet == true)
                        {
                            B2NDynamicSheet sheet = new B2NDynamicSheet
                            {
                                DocId = cmd.DocumentId,
                                OrderNum = orderNum,
                                SheetNum = ii,
                                ReportPartKey = cmd.PartCode.PadRight(12, '0'),
                                Id = Guid.NewGuid()
                            };
                            l1.Add(sheet);
                        }
                        // Row group codes are compared with the first 7 characters of each key.
                        // Only groups that share the part's two-character prefix are handled.
                        foreach (string oneRowGroup in cmd.RowDynamicCode.Where(c => c.Substring(0, 2) == cmd.PartCode.Substring(0, 2)))
                        {
                            if (ld.Any(r => r.Key.Substring(0, 7) == oneRowGroup && r.Key.Substring(12, 8) == ii.ToString().PadLeft(8, '0')))
                            {
                                // The row range for this group on this sheet comes from characters
                                // 20-27. Every number between min and max gets a row, gaps
                                // included.
                                int mRow = ld.Where(r => r.Key.Substring(0, 7) == oneRowGroup && r.Key.Substring(12, 8) == ii.ToString().PadLeft(8, '0')).Min(l => Convert.ToInt32(l.Key.Substring(20, 8)));
                                int mRow2 = ld.Where(r => r.Key.Substring(0, 7) == oneRowGroup && r.Key.Substring(12, 8) == ii.ToString().PadLeft(8, '0')).Max(l => Convert.ToInt32(l.Key.Substring(20, 8)));
                                int incBringingUpOrderNum = 0;
                                // With new sheets, row OrderNum starts at 0. Otherwise it starts
                                // at the first row number, so rows 4..6 get OrderNum 4, 5, 6
                                // instead of 0, 1, 2.
                                if (!cmd.addSheet)
                                    incBringingUpOrderNum = mRow;
                                for (int r = mRow; r <= mRow2; r++)
                                {
                                    B2NDynamicRow row = new B2NDynamicRow
                                    {
                                        Id = Guid.NewGuid(),
                                        OrderNum = incBringingUpOrderNum,
                                        SheetNum = ii,
                                        RowKey = oneRowGroup.PadRight(12, '0'),
                                        RowNum = r,
                                        DocId = cmd.DocumentId
                                    };
                                    l2.Add(row);
                                    incBringingUpOrderNum++;
                                }
                            }
                            else
                            {
                                // A group with no keys on this sheet still gets one placeholder
                                // row with RowNum 0 and OrderNum 0.
                                B2NDynamicRow row = new B2NDynamicRow
                                {
                                    Id = Guid.NewGuid(),
                                    OrderNum = 0,
                                    SheetNum = ii,
                                    RowKey = oneRowGroup.PadRight(12, '0'),
                                    RowNum = 0,
                                    DocId = cmd.DocumentId
                                };
                                l2.Add(row);
                            }
                        }
                        // This advances once per sheet number, gaps included. With a start of 3
                        // and sheets 3..5, the sheets get OrderNum 3, 4 and 5.
                        orderNum++;
                    }
                    if (l1.Count > 0)
                    {
                        // Sheets are copied before rows, both within the same transaction as the
                        // key values.
                        using (var postgreWriter = trManager.Connection.BeginBinaryImport("copy B2N_DYNAMIC_SHEET from STDIN (FORMAT BINARY)"))
                        {
                            foreach (B2NDynamicSheet item in l1)
                            {
                                postgreWriter.StartRow();
                                postgreWriter.Write(item.Id, NpgsqlDbType.Uuid);
                                postgreWriter.Write(item.ReportPartKey, NpgsqlDbType.Varchar);
                                postgreWriter.Write(item.SheetNum, NpgsqlDbType.Integer);
                                postgreWriter.Write(item.DocId, NpgsqlDbType.Uuid);
                                postgreWriter.Write(item.OrderNum, NpgsqlDbType.Integer);
                                // The last column of the sheet table is always written as null.
                                postgreWriter.Write(DBNull.Value, NpgsqlDbType.Varchar);
                            }
                            postgreWriter.Complete();
                        }
                    }
                    if (l2.Count > 0)
                    {
                        using (var postgreWriter = trManager.Connection.BeginBinaryImport("copy B2N_DYNAMIC_ROW from STDIN (FORMAT BINARY)"))
                        {
                            foreach (B2NDynamicRow item in l2)
                            {
                                postgreWriter.StartRow();
                                postgreWriter.Write(item.Id, NpgsqlDbType.Uuid);
                                postgreWriter.Write(item.RowKey, NpgsqlDbType.Varchar);
                                postgreWriter.Write(item.SheetNum, NpgsqlDbType.Integer);
                                postgreWriter.Write(item.RowNum, NpgsqlDbType.Integer);
                                postgreWriter.Write(item.OrderNum, NpgsqlDbType.Integer);
                                postgreWriter.Write(item.DocId, NpgsqlDbType.Uuid);
                            }
                            postgreWriter.Complete();
                        }
                    }
                }
                // None of the three imports is kept unless this commit is reached; an exception
                // before it leaves the transaction uncommitted.
                trManager.Commit();
                // After the commit, ListValues is cleared, so the returned command carries no
                // values.
                cmd.ListValues.Clear();
            }
            return cmd;
        }
    }
}
