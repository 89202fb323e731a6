/*
 * Merges imported dynamic sheet values into the stored key-value cells of one document, matching
 * sheets by computed name rather than by number. The document's existing cells are loaded once.
 * Each imported sheet number from the smallest to the largest is then visited, its name is derived
 * from its kind and name cells, and the stored sheet with the same name is found. The sync cells
 * are copied onto that stored sheet, updating rows already present and adding the rest. One
 * SaveChanges writes every change, and the command's input values are cleared before it is
 * returned.
 */
using System;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    public class PartialImportDynamicSheetCommandFactory : Csla.Server.ObjectFactory
    {
        public PartialImportDynamicSheetCommand Execute(PartialImportDynamicSheetCommand cmd)
        {
            using (var ctxMgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
             
                // Loads all stored cells of the document whose template is in CrsList.AllCells.
                // EF6 tracks them, so assigning Value below is enough for SaveChanges to update
                // them.
                var oldpr = ctxMgr.DbContext.B2NDocKeyValue.Where(ds => ds.DocId == cmd.DocumentId && CrsList.AllCells.Contains(ds.KeyTemplate)).ToList();
                ///Cохранили старые значения

                var minSheetNum = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Min(m=> Convert.ToInt32(m));
                // Each bound reads the 8 characters at offset 12 of every key as the sheet number,
                // so characters 12 to 19 of "00000003" give 3. An empty ListValues makes Min
                // throw, and so does any key shorter than 20 characters.
                var maxSheetNum = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));
                // Numbers between the bounds that have no kind cell in the input are skipped.
                for (var sheetNum = minSheetNum; sheetNum <= maxSheetNum; sheetNum++)
                {
                    var lval = "";
                    string ikind;

                    string val;
                    var nameSh = "";
                    // The sheet name is computed only when the imported sheet has its kind cell.
                    if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010002100003", null,sheetNum), out ikind))
                    {
                        // Only "Individual" and "Entity" choose a cell for lval; any other kind
                        // leaves it as it is.
                        if (ikind == "Individual")
                            cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010006700002", null, sheetNum), out lval);
                        else if (ikind == "Entity")
                            cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010007700002", null, sheetNum), out lval);

                        cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010000500002", null, sheetNum), out val);
                        nameSh = OfrUtils.GetSheetName(ikind, lval, val);
                    }

                    // An imported sheet without a usable name is not merged.
                    if (!string.IsNullOrWhiteSpace(nameSh))
                    {
                        // The stored sheet is found by its computed name, not by number, so
                        // imported sheet sheetNum may land on stored sheet nn with a different number;
                        // with duplicate names the first match wins.
                        var sheetKey = oldpr.FirstOrDefault(l => l.KeyTemplate.StartsWith("010000900003") &&
                                                                 l.Value == nameSh);
                        // If no stored sheet has this name, the imported values for this sheet are
                        // dropped.
                        if (sheetKey != null)
                        {
                            // nn is the stored sheet's own number, taken from the key of its name
                            // cell.
                            var nn = Convert.ToInt32(CellKey.GetSheet_N(sheetKey.KeyCell));
                            // Only the templates in CrsList.SyncCells are copied; other imported
                            // cells are ignored.
                            foreach (var oneCell in CrsList.SyncCells)
                            {
                                string value;
                                // The value is read using the imported numbering, sheetNum.
                                if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber(oneCell, null,sheetNum), out value))
                                {
                                    // The target is looked up using the stored numbering, nn. Rows
                                    // added earlier in this call are not in oldpr, so they are not
                                    // found here.
                                    var existsCell = oldpr.FirstOrDefault(l => l.KeyCell == CellKey.ConvertCellNumber(oneCell, null,nn));

                                    if (existsCell != null)
                                    {
                                        existsCell.Value = value;
                                        // Overwriting template 010000700003 also blanks the
                                        // 010000700002 cell on the same stored sheet, when that
                                        // cell exists.
                                        if (existsCell.KeyTemplate=="010000700003")
                                        {
                                            var existsCell1 = oldpr.FirstOrDefault(l => l.KeyCell == CellKey.ConvertCellNumber("010000700002", null, nn));
                                            if (existsCell1 != null)
                                                existsCell1.Value = "";
                                        }
                                    }
                                    else
                                    {
                                        // A missing target cell is created on stored sheet nn and
                                        // marked as not edited.
                                        var x = new B2NDocKeyValue
                                        {
                                            Id = Guid.NewGuid(),
                                            DocId = cmd.DocumentId,
                                            KeyCell = CellKey.ConvertCellNumber(oneCell, null, nn),
                                            KeyTemplate = oneCell,
                                            Isedited = false,
                                            Value = value
                                        };
                                        ctxMgr.DbContext.B2NDocKeyValue.Add(x);
                                    }
                                }
                                
                            }
                        }
                    }
                }
                // Updates and inserts are written together in this single save.
                ctxMgr.DbContext.SaveChanges();
            }

            // The returned command no longer carries the imported values.
            cmd.ListValues.Clear();
            return cmd;
        }
    }
}
