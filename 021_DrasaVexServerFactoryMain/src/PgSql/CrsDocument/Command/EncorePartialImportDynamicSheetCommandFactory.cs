/*
 * Copies values from an imported row list into the matching existing sheets of one document and
 * saves them. It reads the document's tracked key-value rows once and groups the incoming keys
 * into numbered blocks. For each block, it builds a sheet name from that block's person-type and
 * date cells, then finds the sheet already holding that name. Each sync cell present in the block
 * then overwrites the same cell on that sheet, or is added as a new row. Every change is saved in
 * one SaveChanges call, and the command goes back with its value list cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql;
namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command {
    /// <summary>
    /// Фабрика обработки команд инструментов, завершающих частичный импорт
    /// </summary>
    public class EncorePartialImportDynamicSheetCommandFactory : Csla.Server.ObjectFactory {
        /// <summary>
        /// Выполнение
        /// </summary>
        /// <param name="cmd">Команда</param>
        /// <returns>Команда с очищенным списком значений</returns>
        public EncorePartialImportDynamicSheetCommand Execute(EncorePartialImportDynamicSheetCommand cmd) {
            // Holds rows loaded while the context is open; edits to these tracked entities are
            // what SaveChanges later writes.
            List<B2NDocKeyValue> masDoc = null;
            using (DbContextManager<B2PgDbContext> ctxTm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext")) {
                // Only rows whose template is in CrsList.AllCells are loaded, so every later
                // lookup by KeyCell or KeyTemplate sees just those rows.
                masDoc = (from ds in ctxTm.DbContext.B2NDocKeyValue
                          where ds.DocId == cmd.DocumentId && CrsList.AllCells.Contains(ds.KeyTemplate)
                          select ds).ToList();
                // The block number is the 8 characters from index 12 of each key, parsed as an
                // int; for example "00000003" gives block 3. If ListValues is empty, Min throws
                // before any block is processed.
                int blockBegin = cmd.ListValues.Select(m => m.Key.Substring(12, 8)).Select(l => Convert.ToInt32(l)).Min();
                int blockEnd = cmd.ListValues.Select(m => m.Key.Substring(12, 8)).Select(l => Convert.ToInt32(l)).Max();
                // Every number between the lowest and highest block is visited; a number with no
                // keys yields an empty sheet name and is skipped.
                for (int blockPos = blockBegin; blockPos <= blockEnd; blockPos++) {
                    string typePers = "";
                    string romTypePers = "";
                    string dataKey = "";
                    string nameSh = "";
                    //Record type person
                    if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010002100003", null, blockPos), out romTypePers)) {
                        if (romTypePers == "Individual") {
                            cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010006700002", null, blockPos), out typePers);
                        }
                        else if (romTypePers == "Entity") {
                            cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010007700002", null, blockPos), out typePers);
                        }
                        //Record date
                        cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber("010000500002", null, blockPos), out dataKey);
                        //Определяем имя листа
                        nameSh = OfrUtils.GetSheetName(romTypePers, typePers, dataKey);
                    }
                    // Blocks whose name comes out blank or whitespace write nothing.
                    if (!String.IsNullOrWhiteSpace(nameSh)) {
                        //Ищем номер листа конкретного
                        var findel = masDoc.FirstOrDefault(l => l.KeyTemplate.StartsWith("010000900003") && l.Value == nameSh);
                        if (findel != null) {
                            //Разбираемся с ячейками
                            int nn = Convert.ToInt32(CellKey.GetSheet_N(findel.KeyCell));
                            foreach (var oneCell in CrsList.SyncCells) {
                                string val = "";
                                // Only sync cells the block actually carries are written; absent
                                // ones keep their stored values.
                                if (cmd.ListValues.TryGetValue(CellKey.ConvertCellNumber(oneCell, null, blockPos), out val)) {
                                    //Записываем в базу
                                    var elkey = masDoc.FirstOrDefault(l => l.KeyCell == CellKey.ConvertCellNumber(oneCell, null, nn));
                                    if (elkey != null) {
                                        elkey.Value = val;
                                        // Writing the "010019900002" cell also sets a fixed notice
                                        // text in the "010019900001" cell of the same sheet,
                                        // creating that row if it is not loaded.
                                        if (elkey.KeyTemplate == "010019900002") {
                                            var findKey = masDoc.FirstOrDefault(l => l.KeyCell == CellKey.ConvertCellNumber("010019900001", null, nn));
                                            if (findKey != null) {
                                                findKey.Value = "Сведения о текущем счете/аналоге удаляются из отчета";
                                            }
                                            else {
                                                var newS = new B2NDocKeyValue { Id = Guid.NewGuid(), DocId = cmd.DocumentId, KeyCell = CellKey.ConvertCellNumber("010019900001", null, nn), KeyTemplate = "010019900001", Isedited = false, Value = "Сведения о текущем счете/аналоге удаляются из отчета" };
                                                ctxTm.DbContext.B2NDocKeyValue.Add(newS);
                                            }
                                        }
                                    }
                                    else {
                                        // A sync cell missing from the sheet is created with the
                                        // imported value.
                                        var newS = new B2NDocKeyValue { Id = Guid.NewGuid(), DocId = cmd.DocumentId, KeyCell = CellKey.ConvertCellNumber(oneCell, null, nn), KeyTemplate = oneCell, Isedited = false, Value = val };
                                        ctxTm.DbContext.B2NDocKeyValue.Add(newS);
                                    }
                                }
                            }
                        }
                    }
                }
                // All edits and additions across every block are saved together at the end.
                ctxTm.DbContext.SaveChanges();
            }
            // The values are cleared after saving, so the returned command carries no imported
            // data.
            cmd.ListValues.Clear();
            return cmd;
        }
    }
}
