/*
 * Takes imported cell values from cmd.ListValues and writes them into the matching stored CRS
 * sheets of document cmd.DocumentId, then saves and returns the command with the dictionary
 * emptied. Each key is a cell code followed by an 8-digit import sheet number (characters 12–19)
 * and an 8-digit row number (characters 20–27). A first pass over the sheet numbers computes a
 * caption per imported sheet and writes it back into ListValues under code "999999999999". A
 * second pass finds stored sheets by those captions, replaces their CrsList.SyncCells2 cells with
 * the imported ones, and updates the mode and reference cells when a "1:99:2:" cell arrives, so
 * the first pass must finish before the second.
 */
using System;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.CrsDocument.Massive;
using System.Collections.Generic;


namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    /// <summary>
    /// Частичная загрузка данных в листы CRS
    /// </summary>
    public class EncorePartialImportCrsSheetCommandFactory : ObjectFactory
    {


        /// <summary>
        /// Однопроцессорная команда
        /// </summary>
        /// <param name="cmd"> </param>
        /// <returns>Задача</returns>
        public EncorePartialImportCrsSheetCommand Execute(EncorePartialImportCrsSheetCommand cmd)
        {


            // Every deletion, insert and field change below is tracked by this one context and
            // written by the single SaveChanges at the end.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Определить предельный диапазон по номерам листов редакции
                var minId  = Convert.ToInt32(cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Select(m => Convert.ToInt32(m)).Min());
                // For example, keys whose sheet segments are 00000002 and 00000005 give the range
                // 2..5; numbers in between that have no entries are visited but find no key in the
                // lookups below.
                var maxId  = Convert.ToInt32(cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Select(m => Convert.ToInt32(m)).Max());

                // Определить название отчетного листа
                for (int i = minId; i <= maxId; i++)
                {
                    // TryGetValue sets its out argument to null when the key is absent, so type
                    // keeps "" only when typeD is neither "Individual" nor "Entity".
                    var type     = "";
                    var typeD    = "";
                    var reportCap = "";
                    // Only import sheets that have this cell get a caption, and its value decides
                    // which cell supplies the name.
                    if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010002100003", null, i), out typeD))
                    {
                        if (typeD == "Individual")
                        { 
                            // Имя или название организации
                            cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010006700002", null, i), out type);
                        }
                        else if (typeD == "Entity")
                        { 
                            // Имя или название организации
                            cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010007700002", null, i), out type);
                        }
                        // Добавить отчетную дату
                        cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010000500002", null, i), out reportCap);
                        // Storing the caption in ListValues lets both the caption filter for the
                        // stored-sheet query and the second pass find it by the same sheet number.
                        cmd.ListValues[CellKey.ConvertCellNumber("999999999999", null, i)] = OfrUtils.GetSheetNameBig(typeD, type, reportCap);
                    }
                }
                // Капица
                var listCap = cmd.ListValues.Where(w => w.Key.StartsWith("999999999999")).Select(s => s.Value);

                // Название листов документСхемы для загрузки
                var listS = ctx.DbContext.B2NCrsSheet.Include(i => i.B2NCrsSheetCell)
                    .Where(w => w.DocId == cmd.DocumentId && listCap.Contains(w.Caption)).ToList();

                // listS holds only those stored sheets of this document whose Caption equals a
                // computed caption, with their cells loaded; this pass maps each import sheet onto
                // one of them.
                for (var i = minId; i <= maxId; i++)
                {

                    string rep;
                    if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("999999999999", null, i), out rep))
                    {
                        // Blank captions are skipped, so they can never match a stored sheet.
                        if(string.IsNullOrWhiteSpace(rep)) continue;
                        // If several stored sheets share a caption, FirstOrDefault takes the
                        // first; import sheets with no matching stored sheet are ignored.
                        var lst = listS.FirstOrDefault(l => l.Caption == cmd.ListValues[CellKey.ConvertCellNumber("999999999999", null, i)]);
                        if (lst == null) continue;

                        // Packed keys built with sheet and row -1; stored cells whose BeginKey
                        // equals one of them are removed, so a re-import replaces these cells
                        // instead of adding duplicates.
                        var lstOfrList = CrsList.SyncCells2.Select(s => CrsSheet.PackKey(CellKey.ConvertCellNumber(s, null, -1, -1))).ToList();
                        // Удалить ячейки, если они есть
                        foreach (var c in lst.B2NCrsSheetCell.ToList())
                        {
                            // Enumerating a ToList snapshot lets Remove change the tracked
                            // collection without altering what is being iterated.
                            if (lstOfrList.Contains(CrsSheet.BeginKey(c.CellKey))) lst.B2NCrsSheetCell.Remove(c);
                        }
                        // New keys use the stored sheet's own number rather than the import number
                        // i, so the data lands under the target sheet's numbering.
                        var numSheet = Convert.ToInt32(lst.NumSheet);
                        // Загрузить все ячейки
                        foreach (string oneCell in CrsList.SyncCells2)
                        {
                            var l1 = 0; var l2 = 0;
                            // Collects the row numbers of import sheet i entries whose key begins
                            // with this cell code.
                            var lst2 = cmd.ListValues.Where(w => Convert.ToInt32(w.Key.Substring(12, 8)) == i && w.Key.StartsWith(oneCell)).Select(l => l.Key.Substring(20, 8)).ToList();
                            if (lst2.Any())
                            { 
                                // When no entry matches, l1 and l2 stay 0, so the loop below runs
                                // once for row 0 and finds nothing.
                                l1 = lst2.Min(m => Convert.ToInt32(m));
                                l2 = lst2.Max(m => Convert.ToInt32(m));
                            }
                            // Rows between the lowest and highest that have no value are skipped
                            // by the TryGetValue check.
                            for (var j = l1; j <= l2; j++)
                            {
                                var val = "";
                                // The stored key combines numSheet and j, while the lookup uses
                                // the import sheet number i.
                                var cellKey = CrsSheet.PackKey(CellKey.ConvertCellNumber(oneCell, null, numSheet, j));
                                if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber(oneCell, null, i, j), out val))
                                {
                                    var cell = new B2NCrsSheetCell()
                                    {
                                        CrsSheetId = lst.Id,
                                        CellKey = cellKey,
                                        CellValue = val
                                    };
                                    // Adding to the tracked collection makes the cell an insert at
                                    // SaveChanges.
                                    lst.B2NCrsSheetCell.Add(cell);
                                    // Определим доп информацию
                                    if (!cell.CellKey.StartsWith("1:99:2:")) continue;
                                    {
                                        // After a "1:99:2:" cell arrives, the "1:99:3" cell is set
                                        // to CrsList.GetSheetState of its value, and is created
                                        // under key "1:99:3:" plus numSheet if the sheet has none.
                                        var mode = lst.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey.StartsWith("1:99:3"));
                                        if (mode != null) mode.CellValue = CrsList.GetSheetState(cell.CellValue);
                                        else
                                        {
                                            var mode2 = new B2NCrsSheetCell
                                            {
                                                CrsSheetId = lst.Id,
                                                CellKey = "1:99:3:" + numSheet,
                                                CellValue = CrsList.GetSheetState(cell.CellValue)
                                            };
                                            lst.B2NCrsSheetCell.Add(mode2);
                                        }

                                        // DocRefId
                                        if ((cell.CellValue == "2" || cell.CellValue == "3") && (string.IsNullOrWhiteSpace(lst.CorrDocRefId)))
                                        {
                                            // A value of "2" or "3" with no correction reference
                                            // moves DocRefId into CorrDocRefId and swaps the last
                                            // 36 characters, the length of a Guid's default string
                                            // form, for a new Guid; an existing CorrDocRefId
                                            // blocks a second swap.
                                            lst.CorrDocRefId = lst.DocRefId;
                                            lst.DocRefId = lst.DocRefId.Substring(0, lst.DocRefId.Length - 36) + Guid.NewGuid();
                                            // Режим обработки и ссылка на исправляемую запись добавить и загрузить
                                            lst.ModeWork = Convert.ToByte(cell.CellValue);
                                            // The "1:18:2" cell is kept equal to the new DocRefId.
                                            var t = lst.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey.StartsWith("1:18:2"));
                                            t.CellValue = lst.DocRefId;
                                            var t2 = lst.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey.StartsWith("1:19:2"));
                                            if (t2 != null) t2.CellValue = lst.CorrDocRefId;
                                            else
                                            {
                                                // The new key reuses what follows the first seven
                                                // characters of the "1:18:2" key, e.g. "1:18:2:5"
                                                // gives "1:19:2:5".
                                                var t3 = new B2NCrsSheetCell
                                                {
                                                    CrsSheetId = lst.Id,
                                                    CellKey = "1:19:2:" + t.CellKey.Substring(7, t.CellKey.Length-7),
                                                    CellValue = lst.CorrDocRefId
                                                };
                                                lst.B2NCrsSheetCell.Add(t3);
                                            }
                                        }
                                        // Снятие корректировки
                                        if (string.IsNullOrWhiteSpace(cell.CellValue) &&
                                            (!string.IsNullOrWhiteSpace(lst.CorrDocRefId)))
                                        {

                                            // A blank value on a sheet with a correction reference
                                            // reverses the swap: the earlier DocRefId returns,
                                            // ModeWork is cleared and the "1:19:2" cell gets null.
                                            lst.DocRefId = lst.CorrDocRefId;
                                            lst.CorrDocRefId = null;
                                            lst.ModeWork = null;
                                            var t = lst.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey.StartsWith("1:18:2"));
                                            t.CellValue = lst.DocRefId;
                                            var t2 = lst.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey.StartsWith("1:19:2"));
                                            if (t2 != null) t2.CellValue = lst.CorrDocRefId;
                                            else
                                            {
                                                var t3 = new B2NCrsSheetCell
                                                {
                                                    CrsSheetId = lst.Id,
                                                    CellKey = "1:19:2:" + t.CellKey.Substring(7, t.CellKey.Length - 7),
                                                    CellValue = lst.CorrDocRefId
                                                };
                                                lst.B2NCrsSheetCell.Add(t3);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Commits the removals, inserts and reference changes of all matched sheets
                // together.
                ctx.DbContext.SaveChanges();
            }

            // Clearing ListValues means the returned command carries no cell data back.
            cmd.ListValues.Clear();
            return cmd;
        }


    }
}
