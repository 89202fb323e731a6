/*
 * Copies imported values from a command's flat key/value map into the stored sheets of one
 * document. The map's keys carry a row number, and each row in the range found in those keys is
 * sent to one existing sheet, picked by a caption built from three of that row's values. Each
 * value listed in the sync set is then updated on that sheet's cell or added as a new cell. All
 * changes are saved once at the end, and the command goes back with an emptied map.
 */
using System;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.Util;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    /// <summary>
    /// CrsSheet object creation and maintenance class
    /// </summary>
    public class PartialImportCrsSheetCommandFactory : ObjectFactory
    {
		/// <summary>
		/// Partial Import cellular
		/// </summary>
		public PartialImportCrsSheetCommand Execute(PartialImportCrsSheetCommand cmd)
		{
			// All the lookups, edits and inserts below share this one context, so the single
			// SaveChanges at the end writes them together.
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// Retrieve all the rows with their Cells
				var sheets = ctx.DbContext.B2NCrsSheet.Include(i => i.B2NCrsSheetCell).Where(w => w.DocId == cmd.DocumentId).ToList();

                // The row number is read as the 8 characters at offset 12 of each key, so every
                // key must be at least 20 characters long and numeric there, and the map must not
                // be empty or Min throws.
                var nm = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Min(m => Convert.ToInt32(m));
                var mx = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));


                // The loop covers every number between the lowest and highest rows, so a gap is
                // visited too. For example, if rows 5 and 7 are present, row 6 finds no start
                // value and is skipped.
                for (var index = nm; index <= mx; index++)
                {
                    var accntType = "";
                    var start = "";
                    var entType = "";
                    var nameSh = "";

                    // If the row has no start value, nameSh stays empty and the row is skipped.
                    if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010002100003", null, index, -1), out start))
                    {
                        // Which key supplies the account type depends on whether start is
                        // "Individual" or "Entity"; for any other value accntType stays empty.
                        if (start == "Individual")
                        {
                            cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010006700002", null, index, -1), out accntType);
                        }
                        else if (start == "Entity")
                        {
                            cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010007700002", null, index, -1), out accntType);
                        }

                        cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010000500002", null, index, -1), out entType);

                        nameSh = OfrUtils.GetSheetNameBig(start, accntType, entType);
                    }

                    if (!string.IsNullOrWhiteSpace(nameSh))
                    {
                        // If no sheet of this document has the built caption, the row's values are
                        // dropped.
                        var lst = sheets.FirstOrDefault(l => l.Caption == nameSh);
                        if (lst != null)
                        {
                            var nn = Convert.ToInt32(lst.NumSheet);

                            foreach (var cellProp in CrsList.SyncCells)
                            {
                                var cellValue = "";
                                // The target key uses the sheet's own number in place of the
                                // import row index, then is packed into the stored key format.
                                var newKey = CrsSheet.PackKey(CellKey.ConvertCellNumber(cellProp, null, nn, 0));
                                if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber(cellProp, null, index, -1),
                                    out cellValue))
                                {
                                    //Get Cell based on Sheet Id
                                    var _B2NCrsSheetCell = ctx.DbContext.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey == newKey);
                                    if (_B2NCrsSheetCell != null)
                                    {
                                        _B2NCrsSheetCell.CellValue = cellValue;
                                        // Writing a cell whose key starts with "1:7:3:" also
                                        // blanks that sheet's "1:7:2:" cell in the same row.
                                        if (_B2NCrsSheetCell.CellKey.StartsWith("1:7:3:"))
                                        {
                                            var _B2NCrsSheetCell2 = ctx.DbContext.B2NCrsSheetCell.FirstOrDefault(c => c.CrsSheetId == lst.Id && c.CellKey == "1:7:2:" + nn + ":0");
                                            if (_B2NCrsSheetCell2 != null)
                                                _B2NCrsSheetCell2.CellValue = "";
                                        }
                                    }
                                    else
                                    {
                                        // A cell that does not exist yet is added for this sheet
                                        // under the packed key.
                                        ctx.DbContext.B2NCrsSheetCell.Add(
                                            new B2NCrsSheetCell
                                            {
                                                CrsSheetId = lst.Id, CellKey = newKey, CellValue = cellValue,
                                            }
                                        );
                                    }
                                }
                            }
                        }
                    }

                }

                ctx.DbContext.SaveChanges();
            }

            // The map is cleared only after the save, so the command that is returned carries no
            // values.
            cmd.ListValues.Clear();
            return cmd;
        }
    }
}
