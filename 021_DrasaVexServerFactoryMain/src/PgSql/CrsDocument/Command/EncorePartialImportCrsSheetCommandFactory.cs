/*
 * Applies a partial import of CRS sheet values, held in cmd.ListValues, to the sheets already
 * stored for cmd.DocumentId. A first pass builds a caption for each sheet index in the keys from
 * its type, related and number cells, and stores it under a "999999999999" key. Those captions
 * select the stored sheets and their cells. For each match, the cells listed in CrsList.SyncCells2
 * are removed and rewritten from the imported values, renumbered to the stored sheet's NumSheet. A
 * written "1:99:2:" cell also refreshes the "1:99:3" state cell and may swap DocRefId with
 * CorrDocRefId; one SaveChanges persists everything.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    /// <summary>
    /// Фабрика для выполнения микроинкрементального обновления в отчетах CRS
    /// </summary>
    public class EncorePartialImportCrsSheetCommandFactory : Csla.Server.ObjectFactory
    {
        public EncorePartialImportCrsSheetCommand Execute(EncorePartialImportCrsSheetCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                {
                    // Characters 12 to 19 of every key are parsed as a sheet index, so each key
                    // needs at least 20 characters and digits there. An empty ListValues makes Min
                    // throw InvalidOperationException.
                    var minVal = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Min(m => Convert.ToInt32(m));
                    var maxVal = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));

                    // Every index from min to max is visited, gaps included; an index with no type
                    // cell is skipped.
                    for (var i = minVal; i <= maxVal; i++)
                    {
                        var rel = "";
                        var type = "";
                        var num = "";
                        // The type picks the source of rel: "Individual" reads 010006700002 and
                        // "Entity" reads 010007700002. Any other type leaves rel empty.
                        if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010002100003", null, i), out type))
                        {
                            if (type == "Individual") cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010006700002", null, i), out rel);
                            else if (type == "Entity") cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010007700002", null, i), out rel);
                            cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010000500002", null, i), out num);

                            // The loop runs over integers rather than the dictionary, so adding
                            // caption keys here does not disturb it.
                            cmd.ListValues[CellKey.ConvertCellNumber("999999999999", null, i)] = OfrUtils.GetSheetNameBig(type, rel, num);
                        }
                    }
                }
                // Include loads each sheet's cells eagerly, so the removals and additions below
                // are tracked on the loaded collections.
                var listCap = cmd.ListValues.Where(w => w.Key.StartsWith("999999999999")).Select(s => s.Value).ToList();
                var temp = ctx.DbContext.B2NCrsSheet.Include(i => i.B2NCrsSheetCell).Where(w => w.DocId == cmd.DocumentId &&
                                                                                    listCap.Contains(w.Caption)).ToList();
                {
                    // The range is recomputed over keys that now include the caption entries added
                    // above.
                    var minVal = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Min(m => Convert.ToInt32(m));
                    var maxVal = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));
                    for (var m = minVal; m <= maxVal; m++)
                    {
                        var capt = "";
                        if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("999999999999", null, m), out capt) && !string.IsNullOrWhiteSpace(capt))
                        {
                            // If several stored sheets share a caption, only the first is updated.
                            var lst = temp.FirstOrDefault(l => l.Caption == cmd.ListValues[CellKey.ConvertCellNumber("999999999999", null, m)]);
                            if (lst != null)
                            {
                                // A stored cell is removed when its BeginKey is in this packed
                                // set, which clears every synced cell before rewriting. ToList
                                // lets the loop remove from the collection it walks.
                                var listSyncCells = CrsList.SyncCells2.Select(s => CrsSheet.PackKey(CellKey.ConvertCellNumber(s))).ToList();
                                foreach (var oneCell in lst.B2NCrsSheetCell.ToList())
                                {
                                    if (listSyncCells.Contains(CrsSheet.BeginKey(oneCell.CellKey))) lst.B2NCrsSheetCell.Remove(oneCell);
                                }

                                // New keys use the stored sheet's NumSheet, not the import index
                                // m, so imported sheet m lands at its stored number.
                                var numSheet = Convert.ToInt32(lst.NumSheet);

                                foreach (var oneCell in CrsList.SyncCells2)
                                {
                                    var minVal2 = 0;
                                    var maxVal2 = 0;
                                    // Sub-indices come from characters 20 to 27 of the keys for
                                    // this cell code and sheet. With none found, min and max stay
                                    // 0 and the inner loop runs once with m2 = 0.
                                    var listVal = cmd.ListValues.Where(w => Convert.ToInt32(w.Key.Substring(12, 8)) == m && w.Key.StartsWith(oneCell))
                                                           .Select(l => l.Key.Substring(20, 8)).ToList();
                                    if (listVal.Any())
                                    {
                                        minVal2 = listVal.Min(v => Convert.ToInt32(v));
                                        maxVal2 = listVal.Max(v => Convert.ToInt32(v));
                                    }

                                    for (var m2 = minVal2; m2 <= maxVal2; m2++)
                                    {
                                        var valCell = "";
                                        // The key is written with numSheet but looked up with m,
                                        // which renumbers the imported cell.
                                        var keyCell = CrsSheet.PackKey(CellKey.ConvertCellNumber(oneCell, null, numSheet, m2));
                                        if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber(oneCell, null, m, m2), out valCell))
                                        {
                                            var newCell = new B2NCrsSheetCell {
                                                CrsSheetId = lst.Id,
                                                CellKey = keyCell,
                                                CellValue = valCell
                                            };
                                            lst.B2NCrsSheetCell.Add(newCell);

                                            // A "1:99:2:" cell drives the sheet state: the
                                            // existing "1:99:3" cell is updated via GetSheetState,
                                            // or one keyed "1:99:3:" plus numSheet is added.
                                            if (newCell.CellKey.StartsWith("1:99:2:"))
                                            {
                                                var modeCell = lst.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey.StartsWith("1:99:3"));
                                                if (modeCell != null) modeCell.CellValue = CrsList.GetSheetState(newCell.CellValue);
                                                else
                                                {
                                                    var mdewCell = new B2NCrsSheetCell {
                                                        CrsSheetId = lst.Id,
                                                        CellKey = "1:99:3:" + numSheet,
                                                        CellValue = CrsList.GetSheetState(newCell.CellValue)
                                                    };
                                                    lst.B2NCrsSheetCell.Add(mdewCell);
                                                }

                                                var isChangeRef = false;
                                                // On "2" or "3" with no CorrDocRefId yet, the old
                                                // DocRefId is kept as CorrDocRefId. The last 36
                                                // characters, a GUID's string length, are then
                                                // replaced by a new GUID: "AB-<guid1>" becomes
                                                // "AB-<guid2>". A set CorrDocRefId blocks a second
                                                // swap.
                                                if (newCell.CellValue == "2" || newCell.CellValue == "3")
                                                {
                                                    if (string.IsNullOrWhiteSpace(lst.CorrDocRefId))
                                                    {
                                                        lst.CorrDocRefId = lst.DocRefId;
                                                        lst.DocRefId = lst.DocRefId.Substring(0, lst.DocRefId.Length - 36) + Guid.NewGuid();
                                                        lst.ModeWork = Convert.ToByte(newCell.CellValue);
                                                        isChangeRef = true;
                                                    }
                                                }
                                                else if (string.IsNullOrWhiteSpace(newCell.CellValue))
                                                {
                                                    // A blank mode value undoes the swap by restoring
                                                    // DocRefId from CorrDocRefId and clearing ModeWork.
                                                    if (!string.IsNullOrWhiteSpace(lst.CorrDocRefId))
                                                    {
                                                        lst.DocRefId = lst.CorrDocRefId;
                                                        lst.CorrDocRefId = null;
                                                        lst.ModeWork = null;
                                                        isChangeRef = true;
                                                    }
                                                }
                                                if (isChangeRef)
                                                {
                                                    // The sheet is expected to hold a "1:18:2" cell; its
                                                    // value is dereferenced without a null check.
                                                    var refCell = lst.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey.StartsWith("1:18:2"));
                                                    refCell.CellValue = lst.DocRefId;

                                                    var refCell2 = lst.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey.StartsWith("1:19:2"));
                                                    if (refCell2 != null) refCell2.CellValue = lst.CorrDocRefId;
                                                    else
                                                    {
                                                        var refCell3 = new B2NCrsSheetCell {
                                                            CrsSheetId = lst.Id,
                                                            CellKey = "1:19:2:" + refCell.CellKey.Substring(7, refCell.CellKey.Length - 7),
                                                            CellValue = lst.CorrDocRefId
                                                        };
                                                        lst.B2NCrsSheetCell.Add(refCell3);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A single SaveChanges writes the removed and added cells and the changed sheet
                // fields together.
                ctx.DbContext.SaveChanges();
            }

            // ListValues is cleared, so the returned command carries no import data back.
            cmd.ListValues.Clear();
            return cmd;
        }
    }
}
