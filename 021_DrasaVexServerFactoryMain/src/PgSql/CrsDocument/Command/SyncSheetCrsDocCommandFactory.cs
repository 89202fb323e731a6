/*
 * Creates, rewrites or deletes one CRS sheet row and its cells through an Entity Framework
 * context, choosing the action by the command's Mode: 1 creates, 3 deletes, and any other value
 * replaces the cells of an existing sheet. Create and modify share one step that copies header
 * fields from the command's sheet and inserts its cells with non-blank values. Create may also
 * copy selected cells from another sheet named by CopyData. Changes are saved with one SaveChanges
 * call at the end, and the command's cell list is emptied before it is returned.
 */
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Util;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    /// <summary>Фабрика синхронизации листа CRS-2.0: грузит один лист в БД
    /// </summary>
    #pragma warning disable 
    public class SyncSheetCrsDocCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Метод выполняет создание, модификацию или удаление листа в документе дтчетности CRS -2.0
        /// </summary>
        /// <param name="cmd2">Команда, содержащая информация о создаваемом, или удаляемом листе
        /// и ячейках которые в нем содержаться.
        /// </param>
        /// <returns>
        /// Возвращает выполненную команду.</returns>
        [RunLocal]
        public SyncSheetCrsDocCommand Execute(SyncSheetCrsDocCommand cmd2)
        {
            using ( var ctx  = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext" ) ) 
            {
                B2NCrsSheet sheet = null;

                if (cmd2.Mode == 1)
                {
                    // Reserves one number from the sheet sequence and writes it back into the
                    // command, so the cells added below and the caller both get the new Id.
                    cmd2.Sheet.Id = Util.CommonQueries.ReserveSequenceNumbers_Int32("B2N_SEQ_CRS_SHEET", 1);
                    
                    //.Add feature of create
                    sheet = new B2NCrsSheet
                    {
                        Id = cmd2.Sheet.Id,
                       
                    };
                }
                else if (cmd2.Mode == 3)
                {
                    // Delete mode: a missing sheet returns the command at once, with nothing saved
                    // and its cells not cleared.
                    sheet = ctx.DbContext.B2NCrsSheet.FirstOrDefault(s => s.Id == cmd2.Sheet.Id);

                    if (sheet != null)
                        ctx.DbContext.B2NCrsSheet.Remove(sheet);
                    else 
                        return cmd2;
                }
                else  //modifed
                {
                    sheet = ctx.DbContext.B2NCrsSheet.FirstOrDefault(s => s.Id == cmd2.Sheet.Id);

                    // Modify mode keeps the sheet row but removes its stored cells, so the cells
                    // sent in the command replace them. A missing sheet returns early, as in
                    // delete mode.
                    if (sheet != null)
                        ctx.DbContext.B2NCrsSheetCell.RemoveRange(ctx.DbContext.B2NCrsSheetCell.Where(s => s.CrsSheetId == cmd2.Sheet.Id));
                    else
                        return cmd2;
                }


                if (cmd2.Mode != 3)
                {
                    sheet.Caption = cmd2.Sheet.Caption;
                    sheet.CorrDocRefId = cmd2.Sheet.CorrRefId;
                    sheet.DocId = cmd2.Sheet.DocId;
                    sheet.DocRefId = cmd2.Sheet.DocRefId;
                    sheet.FormVersion = cmd2.Sheet.FormVersion;
                    sheet.ModeWork = (short?)cmd2.Sheet.ModeWork;
                    sheet.NumSheet = cmd2.Sheet.NumSheet;
                    sheet.PayerNo = cmd2.Sheet.PayerNo;
                    sheet.Excluded = cmd2.Sheet.Excluded;

                    if (cmd2.Mode == 1)
                    {
                        // The new sheet is added, and a key cell built from its number is appended
                        // to the command's cells. For example, NumSheet 5 gives key "1:18:2:5"
                        // holding DocRefId, which is inserted with the other command cells below.
                        ctx.DbContext.B2NCrsSheet.Add(sheet);    //feature of create

                        //create own  key  NumSheetInDoc
                        cmd2.Sheet.Cells.Add(new CrsCell
                        {
                            SheetId=sheet.Id,
                            CellKey = String.Format("{0}:18:2:{1}", 1, cmd2.Sheet.NumSheet),   
                            CellValue = cmd2.Sheet.DocRefId                        
                        });
                        //copy cell of key == sign changes
                            if (cmd2.CopyData != null)
                            {

                                var sheetSource = ctx.DbContext.B2NCrsSheet.Include(i => i.B2NCrsSheetCell).FirstOrDefault(c => c.Id == cmd2.CopyData);

                                foreach (var itemSource in sheetSource.B2NCrsSheetCell.ToList())
                                {

                                    var lay = CrsSheet.UnPackKey(itemSource.CellKey);
                                    // The first three colon-separated parts of the stored key form
                                    // the prefix checked against CopyCells. A key with fewer than
                                    // three parts makes GetRange throw.
                                    string keyPrefix = String.Join(":", itemSource.CellKey.Split(':').ToList().GetRange(0, 3));

                                    // A source cell is copied only when its first six characters
                                    // (or the whole key if shorter) are not in ServiceCell, its
                                    // prefix is in CopyCells, and its value is not blank.
                                    if (!CrsList.ServiceCell.Contains(itemSource.CellKey.Substring(0, (itemSource.CellKey.Length > 6 ? 6 : itemSource.CellKey.Length))) && CrsList.CopyCells.Contains(keyPrefix) && !string.IsNullOrWhiteSpace(itemSource.CellValue))
                                    {
                                        // The new key is the first 12 characters of the unpacked
                                        // key, then this sheet's number zero-padded to
                                        // KeyLengthDynamicShet, then KeyLengthDynamicRow
                                        // characters taken from offset KeyLengthOld plus
                                        // KeyLengthDynamicShet. It is packed again before storing.
                                        string key = String.Format("{0}{1}{2}",
                                            lay.Substring(0, 12),
                                            cmd2.Sheet.NumSheet.ToString().PadLeft(CellKey.KeyLengthDynamicShet, '0'),
                                            lay.Substring(CellKey.KeyLengthOld + CellKey.KeyLengthDynamicShet, CellKey.KeyLengthDynamicRow)                                            
                                            );

                                        B2NCrsSheetCell itm = new B2NCrsSheetCell
                                        {
                                            CrsSheetId = cmd2.Sheet.Id,
                                            CellValue = itemSource.CellValue,
                                            CellKey = CrsSheet.PackKey(key)
                                        };

                                        ctx.DbContext.B2NCrsSheetCell.Add(itm);
                                    }
                                }

                               
                            }

       

                    }

                    /////  add feature mode == 1 and mode == 2   - changes many B2NCrsSheetCells
                    ctx.DbContext.B2NCrsSheetCell.AddRange(cmd2.Sheet.Cells.Select(s => new B2NCrsSheetCell
                    {
                        CrsSheetId = cmd2.Sheet.Id,
                        CellKey = s.CellKey,
                        CellValue = s.CellValue
                    }).Where(s => !string.IsNullOrWhiteSpace(s.CellValue)));

                }



                // Reached by create, modify and a delete that found its sheet. One call saves the
                // sheet and cell changes together.
                ctx.DbContext.SaveChanges();

                // The cells are cleared so the returned command does not carry them back to the
                // caller.
                cmd2.Sheet.Cells.Clear();
            }

            return cmd2;
        }
    }
#pragma warning restore
}
