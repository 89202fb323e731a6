/*
 * Applies one sheet change from the command in a single SaveChanges. Create reserves a new id,
 * inserts the sheet, adds a cell holding DocRefId, and can copy selected cells from another sheet.
 * Delete removes the sheet row, and any other mode overwrites the sheet's fields and replaces all
 * its stored cells. In Create and update modes the command's own cells are then inserted, skipping
 * blank values. Delete or update of an id that is not found returns the command without saving,
 * and on the saving path the command's cell list is cleared before return.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.Util;
using DrasaVex.Server.Factory.Main.SqlServer.Util;


namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class SyncSheetCrsDocCommandFactory : ObjectFactory
    {
        [RunLocal]
        public SyncSheetCrsDocCommand Execute(SyncSheetCrsDocCommand cmd2)
        {
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var ctx = dbContextManager.DbContext;
               
                B2NCrsSheet sheetModel = null;
                if (cmd2.Mode == (int)SyncSheetCrsDocCommand.SyncMode.Create)
                {
                    // One number is reserved, and the value returned becomes the id of both the
                    // command's sheet and the new row.
                    cmd2.Sheet.Id = CommonQueries.ReserveSequenceNumbers_Int32("B2N_SEQ_CRS_SHEET", 1);
                    sheetModel = new B2NCrsSheet();
                    sheetModel.Id = cmd2.Sheet.Id;
                }
              
                else if (cmd2.Mode == (int)SyncSheetCrsDocCommand.SyncMode.Delete)
                {
                    sheetModel = ctx.B2NCrsSheet.FirstOrDefault(s => s.Id == cmd2.Sheet.Id);
                    if (sheetModel != null)
                        ctx.B2NCrsSheet.Remove(sheetModel);
                    else
                        return cmd2;
                }
                else
                {
                    // Every mode other than Create and Delete is an update: the existing cells are
                    // removed, so the incoming cells below become the full cell set.
                    sheetModel = ctx.B2NCrsSheet.FirstOrDefault(s => s.Id == cmd2.Sheet.Id);
                    if (sheetModel != null)
                        ctx.B2NCrsSheetCell.RemoveRange(ctx.B2NCrsSheetCell.Where(s => s.CrsSheetId == cmd2.Sheet.Id));
                    else
                        return cmd2;

                }
                if (cmd2.Mode != (int)SyncSheetCrsDocCommand.SyncMode.Delete)
                {
                    sheetModel.Caption = cmd2.Sheet.Caption;
                    sheetModel.CorrDocRefId = cmd2.Sheet.CorrRefId;
                    sheetModel.DocId = cmd2.Sheet.DocId;
                    sheetModel.DocRefId = cmd2.Sheet.DocRefId;
                    sheetModel.FormVersion = cmd2.Sheet.FormVersion;
                    sheetModel.ModeWork = (byte)cmd2.Sheet.ModeWork;
                    sheetModel.NumSheet = cmd2.Sheet.NumSheet;
                    sheetModel.PayerNo = cmd2.Sheet.PayerNo;
                    sheetModel.Excluded = cmd2.Sheet.Excluded;
                    
                    if (cmd2.Mode == (int)SyncSheetCrsDocCommand.SyncMode.Create)
                    {
                        ctx.B2NCrsSheet.Add(sheetModel);
                        // This cell goes into the command's list so the insert further down saves
                        // it; a blank DocRefId means it is skipped there.
                        cmd2.Sheet.Cells.Add(new CrsCell() { SheetId = sheetModel.Id, CellKey = "1:18:2:" + cmd2.Sheet.NumSheet, CellValue = cmd2.Sheet.DocRefId });

                        if (cmd2.CopyData != null)
                        {
                            // CopyData is expected to name an existing sheet; its cells are loaded
                            // together with it.
                            var copySheet = ctx.B2NCrsSheet.Include(i => i.B2NCrsSheetCell).FirstOrDefault(c => c.Id == cmd2.CopyData.Value);
                            var cells = copySheet.B2NCrsSheetCell.ToList();
                            foreach (var cell in cells)
                            {
                                string ckey = CrsSheet.UnPackKey(cell.CellKey);
                                // The stored key cut to its first three colon-separated parts, so
                                // A:B:C:D gives A:B:C; a key with fewer than three parts throws
                                // here.
                                string keyWithoutCell = string.Join(":", cell.CellKey.Split(':').ToList().GetRange(0, 3));
                                // A cell is copied only if its first six characters (or the whole
                                // key, if shorter) are not in ServiceCell, its three-part prefix
                                // is in CopyCells, and its value is not blank.
                                if (!CrsList.ServiceCell.Contains(cell.CellKey.Substring(0, System.Math.Min(6, cell.CellKey.Length))) && CrsList.CopyCells.Contains(keyWithoutCell) && !string.IsNullOrWhiteSpace(cell.CellValue))
                                {
                                    // The unpacked key keeps its first 12 characters and its row
                                    // segment. Its sheet segment is replaced by the new NumSheet,
                                    // left-padded with zeros to KeyLengthDynamicShet, and the
                                    // result is packed again.
                                    string key = ckey.Substring(0, 12) + cmd2.Sheet.NumSheet.ToString().PadLeft(CellKey.KeyLengthDynamicShet, '0') + ckey.Substring(CellKey.KeyLengthOld + CellKey.KeyLengthDynamicShet, CellKey.KeyLengthDynamicRow);
                                    B2NCrsSheetCell newCell = new B2NCrsSheetCell() { CrsSheetId = cmd2.Sheet.Id, CellValue = cell.CellValue, CellKey = CrsSheet.PackKey(key) };
                                    ctx.B2NCrsSheetCell.Add(newCell);
                                }
                            }

                        }
                    }
                   

                    ctx.B2NCrsSheetCell.AddRange(cmd2.Sheet.Cells.Select(s => new B2NCrsSheetCell()
                    {
                        CrsSheetId = cmd2.Sheet.Id,
                        CellKey = s.CellKey,
                        CellValue = s.CellValue
                    }).Where(s => !string.IsNullOrWhiteSpace(s.CellValue)));
                }
                // All removals and inserts from the branches above are committed together here.
                ctx.SaveChanges();
                cmd2.Sheet.Cells.Clear();
                return cmd2;
            }
        }
    }
}
