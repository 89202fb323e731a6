/*
 * Imports CRS sheet data, sent as a flat key-to-value map, into a tax document. Each key carries a
 * cycle number, and each cycle in the range becomes one B2N_CRS_SHEET row plus one
 * B2N_CRS_SHEET_CELL row per key of that cycle. A first context reads the document to build a
 * DocRefId prefix and finds the highest existing sheet number. A second context reserves a block
 * of sheet ids, builds all rows in memory and bulk-inserts both tables inside one transaction. The
 * command comes back with the first reserved id and the cycle count, and its value map emptied.
 */
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.CrsDocument.Massive;
using System.Data.SqlClient;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    /// <summary>
    /// Фабрика по ImportCrsSheetCommand
    /// </summary>
    public class ImportCrsSheetCommandFactory : ObjectFactory
    {
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Выполнение команды импорта листов CRS
        /// </summary>
        /// <param name="cmd">Команда</param>
        public ImportCrsSheetCommand Execute(ImportCrsSheetCommand cmd)
        {
            // An empty map returns at once, so no sequence numbers are reserved and no database
            // work is done.
            if (cmd.ListValues.Count == 0)
                return cmd;

            // Both values are filled inside the first context and read after it is disposed, so
            // they are declared outside it.
            var docRefPrefix = "";
            int numberSheet = 0;

            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // 1. Формируем идентификатор документов
                var taxDoc = dbContextManager.DbContext.B2NDocument
                    .Where(d => d.Id == cmd.DocumentId)
                    .Include(i => i.B2NReportPeriod)
                    .Include(ii => ii.B2NTaxPayer.B2NSubject)
                    .FirstOrDefault();

                // Prefix for server-generated DocRefIds: "RU", the four-digit year of the report
                // period end date, a dash, the subject's Inn and a dash; a GUID is appended later.
                docRefPrefix = "RU" + taxDoc.B2NReportPeriod.EndDate.Value.ToString("yyyy") + "-" + taxDoc.B2NTaxPayer.B2NSubject.Inn + "-";

                // 2. Получаем максимальный номер листа
                var sheetList = dbContextManager.DbContext.B2NCrsSheet.Where(w => w.DocId == cmd.DocumentId);
                // Any() guards Max(), which throws on an empty sequence; with no existing sheets
                // numberSheet stays 0 and new numbering starts at 1.
                if (sheetList.Any())
                    numberSheet = sheetList.Select(s => s.NumSheet).Max().Value;
            }

            // 4. Получаем следующее значение резервных номеров для записей CrsSheet
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The raw SqlConnection is taken from the EF context so that SqlBulkCopy and the
                // transaction share it; it must be open before BeginTransaction is called.
                var connection = (SqlConnection)dbContextManager.DbContext.Database.Connection;
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }

                // Все ключи списка
                int firstCycle = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Min(m => Convert.ToInt32(m));
                int lastCycle = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));

                // One id is reserved per number in the inclusive range, not per cycle present:
                // cycles 3 and 5 give 5 - 3 + 1 = 3 ids, and the loop also builds a sheet for 4.
                int sizeList = lastCycle - firstCycle + 1;
                // The return value is used as the first of sizeList consecutive ids: the loop
                // gives it to the first sheet and adds 1 per cycle.
                int firstIdCrsSheet = CommonQueries.ReserveSequenceNumbers_Int32("B2N_SEQ_CRS_SHEET", sizeList);

                // The caller gets back the id range of the inserted sheets, FirstSeqNum through
                // FirstSeqNum + CycleCount - 1.
                cmd.FirstSeqNum = firstIdCrsSheet;
                cmd.CycleCount = sizeList;

                var listCrsSheet = new List<B2NCrsSheet>();
                var listCrsSheetCell = new List<B2NCrsSheetCell>();

                // New sheets are numbered after the highest existing NumSheet, so an existing
                // maximum of 4 gives the first imported sheet the number 5.
                int numberSheetOuter = numberSheet + 1;

                for (int i = firstCycle; i <= lastCycle; i++)
                {
                    // Copies this cycle's entries into a dictionary that the code below edits;
                    // keys match on the cycle padded to eight digits, so cycle 3 matches
                    // "00000003".
                    var listValuesCycle = cmd.ListValues.Where(r => r.Key.Substring(12, 8) == i.ToString().PadLeft(8, '0')).ToDictionary(d => d.Key, d => d.Value);

                    // Suffix added to each 12-character field prefix to form this cycle's lookup
                    // key: eight cycle digits followed by eight zeros.
                    var cycleCountForm = i.ToString().PadLeft(8, '0')
                        + "00000000";

                    #region формирование данных для B2N_CRS_SHEET

                    var newCrsSheet = new B2NCrsSheet();
                    newCrsSheet.Id = firstIdCrsSheet;

                    newCrsSheet.DocId = cmd.DocumentId;

                    // DocRefId - уникальный ид. сообщения
                    string sValue;
                    if (listValuesCycle.TryGetValue("010001800002" + cycleCountForm, out sValue))
                    {
                        newCrsSheet.DocRefId = sValue;
                    }

                    // В случае если код не пришел, то формируем его на стороне сервера
                    if (string.IsNullOrEmpty(newCrsSheet.DocRefId))
                    {
                        // The generated id is the prefix followed by a new GUID in its default
                        // hyphenated text form.
                        newCrsSheet.DocRefId = docRefPrefix + Guid.NewGuid();
                    }

                    // The final DocRefId, whether received or generated, is written back into the
                    // map so it is also stored as a cell below.
                    listValuesCycle["010001800002" + cycleCountForm] = newCrsSheet.DocRefId;

                    // CorrDocRefId - код сообщения (исходного) документа
                    if (listValuesCycle.TryGetValue("010001900002" + cycleCountForm, out sValue))
                    {
                        newCrsSheet.CorrDocRefId = sValue;
                    }

                    // Written back even when absent, so the cell set always holds this key, with a
                    // null value if none was supplied.
                    listValuesCycle["010001900002" + cycleCountForm] = newCrsSheet.CorrDocRefId;

                    // ModeWork
                    if (listValuesCycle.TryGetValue("010009900002" + cycleCountForm, out sValue))
                    {
                        // Convert.ToByte throws on non-numeric text or on values above 255; when
                        // the key is missing, ModeWork is left unset.
                        newCrsSheet.ModeWork = Convert.ToByte(sValue);
                    }

                    // NumSheet - последовательный номер листа
                    newCrsSheet.NumSheet = numberSheetOuter;

                    // Чтение и вычисление данных по плательщику
                    // Код типа налогоплательщика 
                    var payerInfo = "";

                    // The caption is built only when the taxpayer type key is present; otherwise
                    // it stays an empty string.
                    if (listValuesCycle.TryGetValue("010002100003" + cycleCountForm, out sValue))
                    {
                        string shortNamePayerOrganisation;
                        listValuesCycle.TryGetValue("010000500002" + cycleCountForm, out shortNamePayerOrganisation);

                        // юр лицо
                        if (sValue == "Entity")
                        {
                            string payerOrganizationName;
                            // If the organisation name key is missing, TryGetValue yields null and
                            // the caption holds only the label.
                            listValuesCycle.TryGetValue("010007700002" + cycleCountForm, out payerOrganizationName);
                            payerInfo = "ЮЛ: " + payerOrganizationName;
                        }
                        // физ лицо
                        else
                        {
                            string valuesPayerPerson;
                            if (listValuesCycle.TryGetValue("010006700002" + cycleCountForm, out valuesPayerPerson))
                            {
                                // Name parts are split on commas and padded to at least three
                                // items, so "A,B" yields "A B " with no index error.
                                var personList = valuesPayerPerson.Split(',').ToList();
                                while (personList.Count < 3)
                                {
                                    personList.Add("");
                                }

                                payerInfo = "ФЛ: " + personList[0] + " " + personList[1] + " " + personList[2];
                            }
                        }

                        // The short organisation name is appended for both payer types; a missing
                        // key gives null, which string concatenation treats as empty.
                        payerInfo = payerInfo + " - " + shortNamePayerOrganisation;
                    }

                    // The caption is cut to its first 400 characters.
                    newCrsSheet.Caption = payerInfo != null && payerInfo.Length > 400 ? payerInfo.Substring(0, 400) : payerInfo;

                    // Л и Ф
                    string valueExcluded = "";
                    // && binds tighter than ||, so Excluded is true when either key holds exactly
                    // "1"; the second lookup runs only when the first test fails.
                    if (listValuesCycle.TryGetValue("010009500002" + cycleCountForm, out valueExcluded) && valueExcluded == "1" || listValuesCycle.TryGetValue("010008400002" + cycleCountForm, out valueExcluded) && valueExcluded == "1")
                    {
                        newCrsSheet.Excluded = true;
                    }
                    else
                    {
                        newCrsSheet.Excluded = false;
                    }

                    listCrsSheet.Add(newCrsSheet);

                    #endregion

                    #region формирование данных для B2N_CRS_SHEET_CELL

                    // Every entry of the cycle map becomes a cell, including the written-back ids,
                    // and each cell is tied to this sheet's id. Its key is repacked with the sheet
                    // number through CrsSheet.PackKeyAlt, and its value is cut to 4000 characters;
                    // a null value is kept as null.
                    foreach (var lvCellKey in listValuesCycle)
                    {
                        listCrsSheetCell.Add(new B2NCrsSheetCell()
                        {
                            CrsSheetId = firstIdCrsSheet,
                            CellKey = CrsSheet.PackKeyAlt(lvCellKey.Key, numberSheetOuter, -1),
                            CellValue = lvCellKey.Value != null && lvCellKey.Value.Length > 4000 ? lvCellKey.Value.Substring(0, 4000) : lvCellKey.Value
                        });
                    }

                    #endregion

                    // The id and the sheet number advance together, so cycle i gets id FirstSeqNum
                    // + (i - firstCycle).
                    firstIdCrsSheet = firstIdCrsSheet + 1;
                    numberSheetOuter = numberSheetOuter + 1;
                }

                #region Массовая вставка записей

                // Both bulk copies share one transaction, and the commit comes only after the cell
                // insert; if either write throws, the transaction is disposed uncommitted and
                // neither table keeps the rows.
                if (listCrsSheet.Count > 0)
                using (var transaction = connection.BeginTransaction())
                {
                    #region Вставка B2N_CRS_SHEET

                    // The mappings pair entity property names with table columns; PayerNo and
                    // FormVersion are never set in this method, so they are sent as the entities
                    // hold them.
                    using (var reader = listCrsSheet.GetDataReader())
                    using (var bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, transaction))
                    {
                        bulkCopy.DestinationTableName = "B2N_CRS_SHEET";
                        bulkCopy.ColumnMappings.Add("Id", "ID");
                        bulkCopy.ColumnMappings.Add("DocId", "DOC_ID");
                        bulkCopy.ColumnMappings.Add("DocRefId", "DOC_REF_ID");
                        bulkCopy.ColumnMappings.Add("CorrDocRefId", "CORR_DOC_REF_ID");
                        bulkCopy.ColumnMappings.Add("ModeWork", "MODE_WORK");
                        bulkCopy.ColumnMappings.Add("PayerNo", "PAYER_NO");
                        bulkCopy.ColumnMappings.Add("Caption", "CAPTION");
                        bulkCopy.ColumnMappings.Add("FormVersion", "FORM_VERSION");
                        bulkCopy.ColumnMappings.Add("NumSheet", "NUM_SHEET");
                        bulkCopy.ColumnMappings.Add("Excluded", "EXCLUDED");
                        bulkCopy.WriteToServer(reader);
                    }

                    #endregion

                    #region Вставка B2N_CRS_SHEET_CELL

                    // Cells are inserted after the sheets so that CRS_SHEET_ID refers to rows
                    // written just before in the same transaction.
                    using (var reader = listCrsSheetCell.GetDataReader())
                    using (var bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, transaction))
                    {
                        bulkCopy.DestinationTableName = "B2N_CRS_SHEET_CELL";
                        bulkCopy.ColumnMappings.Add("CrsSheetId", "CRS_SHEET_ID");
                        bulkCopy.ColumnMappings.Add("CellKey", "CELL_KEY");
                        bulkCopy.ColumnMappings.Add("CellValue", "CELL_VALUE");

                        bulkCopy.WriteToServer(reader);
                    }

                    #endregion

                    transaction.Commit();
                }
                #endregion

            }
            // The value map is emptied after the insert, so the returned command carries
            // FirstSeqNum and CycleCount but not the imported values.
            cmd.ListValues.Clear();
            return cmd;
        }
    }
}
