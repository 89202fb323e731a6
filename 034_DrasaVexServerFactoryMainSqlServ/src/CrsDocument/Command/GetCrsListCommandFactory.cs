/*
 * Loads the sheets of cmd.DocumentId whose Id lies between StartId and EndId inclusive, together
 * with their cells, and flattens them into a four-column table of sheet Id, sheet number, unpacked
 * cell key and cell value, which is returned in cmd.Srows.
 */
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Serialization;
using Csla.Server;

using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.CoreLib.Data;


namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    /// <summary>
    /// Получить ячейки листов документа CRS
    /// </summary>
    public class GetCrsListCommandFactory : ObjectFactory
    {

        /// <summary>
        /// Получить список ЦО
        /// </summary>
        /// <param name="cmd"> </param>
        /// <returns>Задача</returns>
        public GetCrsListCommand Execute(GetCrsListCommand cmd)
        {
            // Получить лист для отображения
            var csCrs = new OiDataTable(new object[] { "sheetId", typeof(int), "sheetNum", typeof(int), "cellKey", typeof(string),"cellValue", typeof(string) });

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Include loads the cells in the same query, and ordering by Id groups the output
                // rows sheet by sheet.
                var lst = ctx.DbContext.B2NCrsSheet.Include(s => s.B2NCrsSheetCell)
                       .Where(f => f.DocId == cmd.DocumentId && f.Id >= cmd.StartId && f.Id <= cmd.EndId).OrderBy(o => o.Id);

                foreach (var l in lst)
                { 
                    // A sheet without cells adds no row, so it does not appear in the result at
                    // all.
                    if (l.B2NCrsSheetCell != null && l.B2NCrsSheetCell.Count > 0)
                    {
                        foreach (B2NCrsSheetCell c in l.B2NCrsSheetCell)
                        {
                            // Keys are converted by CrsSheet.UnPackKey, so callers receive the
                            // unpacked form rather than the stored one.
                            csCrs.AddRow(new object[] { l.Id, l.NumSheet, DrasaVex.Domain.CrsDocument.Massive.CrsSheet.UnPackKey(c.CellKey), c.CellValue });
                        }
                    }
                }
            }
            // Srows is set even when nothing matched, giving an empty table instead of null.
            cmd.Srows = csCrs;
            return cmd;
        }

    }
}
