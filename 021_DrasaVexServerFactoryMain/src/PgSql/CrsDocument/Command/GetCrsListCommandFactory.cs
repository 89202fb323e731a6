/*
 * Reads the sheets of one document whose ids fall in a range and flattens their cells into a
 * four-column table. Each row holds the sheet id, the sheet number, the unpacked cell key and the
 * cell value. The table is returned in the command's Srows.
 */
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql;
using System.Data.Entity;
namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command {
    /// <summary>
    /// Фабрика получения документа, в Csv
    /// </summary>
    public class GetCrsListCommandFactory : Csla.Server.ObjectFactory {
        /// <summary>
        /// Выполнение
        /// </summary>
        /// <param name="cmd">Команда</param>
        /// <returns>Результат выполнения</returns>
        public GetCrsListCommand Execute(GetCrsListCommand cmd) {
            // The column order here must match the argument order of AddRow below.
            OiDataTable oiData = new OiDataTable("sheetId", typeof(int), "sheetNum", typeof(int), "cellKey", typeof(string), "cellValue", typeof(string));
            using (DbContextManager<B2PgDbContext> ctxTm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext")) {
                // Include loads each sheet's cells in the same query instead of one query per
                // sheet. Both ends of the range are included, so StartId 10 and EndId 12 select up
                // to three sheets, sorted by id.
                var dataForCsv = from f in ctxTm.DbContext.B2NCrsSheet.Include(s => s.B2NCrsSheetCell)
                                 where f.DocId == cmd.DocumentId && f.Id >= cmd.StartId && f.Id <= cmd.EndId
                                 orderby f.Id
                                 select f;
                foreach (var s in dataForCsv) {
                    // A sheet with no cells adds no rows, so it is absent from the table.
                    if (s.B2NCrsSheetCell != null && s.B2NCrsSheetCell.Count > 0) {
                        foreach (var c in s.B2NCrsSheetCell) {
                            // The key is passed through CrsSheet.UnPackKey before it is stored, so
                            // the table holds the unpacked form rather than the stored one.
                            oiData.AddRow(s.Id, s.NumSheet, CrsSheet.UnPackKey(c.CellKey), c.CellValue);
                        }
                    }
                }
            }
            cmd.Srows = oiData;
            return cmd;
        }
    }
}
