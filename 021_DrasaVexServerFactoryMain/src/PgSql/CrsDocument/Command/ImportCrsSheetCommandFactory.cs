/*
 * Takes the flat key/value pairs of an imported CRS sheet file and groups them by the sheet number
 * held in characters 12–19 of each key. Each group becomes one B2NCrsSheet row plus one
 * B2NCrsSheetCell row per pair. A first database pass builds a fallback reference prefix from the
 * document's report period and taxpayer INN, and finds the highest sheet number already stored so
 * new sheets continue that numbering. Row Ids come from a block reserved on B2N_SEQ_CRS_SHEET
 * before the loop. Both lists are then written by PostgreSQL binary COPY in one transaction, and
 * the command is returned with its value list emptied.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Csla.Data.EF6;
using NLog;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using NpgsqlTypes;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    /// <summary>
    /// Serverside factory to import Crs Sheet.
    /// </summary>
    public class ImportCrsSheetCommandFactory : Csla.Server.ObjectFactory
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Save imported CrsSheet info into db.
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public ImportCrsSheetCommand Execute(ImportCrsSheetCommand cmd)
        {
            // An empty import returns at once, before any database access or sequence reservation.
            if (cmd.ListValues.Count == 0)
                return cmd;

            // refId and nomListStart are filled inside the first context and used after that
            // context is disposed.
            var refId = "";
            var nomListStart = 0;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // RU + Год окончания отчетного периода + '-' + инн налогоплательщика + '-' (refId)
                var doc = ctx.DbContext.B2NDocument
                    .Where(d => d.Id == cmd.DocumentId)
                    .Include(i => i.B2NReportPeriod).Include(ii => ii.B2NTaxPayer.B2NSubject)
                    .FirstOrDefault();
                // The fallback prefix for a period ending in 2023 is "RU2023-<INN>-"; a GUID is
                // appended later for each sheet that lacks its own reference.
                refId = "RU" + doc.B2NReportPeriod.EndDate.Value.ToString("yyyy") + "-" +
                        doc.B2NTaxPayer.B2NSubject.Inn + "-";

                var crsSheets = ctx.DbContext.B2NCrsSheet
                    .Where(w => w.DocId == cmd.DocumentId);
                // If stored sheets go up to NumSheet 5, nomListStart is 5 and the first new sheet
                // gets 6; with no stored sheets it stays 0.
                if (crsSheets.Any())
                    nomListStart = (int) crsSheets.Select(s => s.NumSheet).Max();
            }

            // Every key must have at least 20 characters with digits at positions 12–19, or
            // Substring or Convert.ToInt32 throws; "00000003" there reads as 3.
            var min = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Min(m => Convert.ToInt32(m)); //номер листа в файле
            var max = cmd.ListValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));

            //обновляем счетчик sequence
            CommonQueries.UpdateSequenceNumber("B2N_SEQ_CRS_SHEET", "B2N_CRS_SHEET", "ID", 0);

            // блокируем в таблице счетчика необходимое кол-во записей
            var firstSeqNum = CommonQueries.ReserveSequenceNumbers_Int32
                ("B2N_SEQ_CRS_SHEET", max - min + 2) + 1;

            // For file sheets 1 to 3, count is 3, while the reservation call above was asked for
            // 4; the loop uses Ids firstSeqNum to firstSeqNum+2.
            var count = max - min + 1;
            // CycleCount and FirstSeqNum report the number of sheets and the first Id back to the
            // caller.
            cmd.CycleCount = count;
            cmd.FirstSeqNum = firstSeqNum;

            IList<B2NCrsSheet> list = new List<B2NCrsSheet>();
            IList<B2NCrsSheetCell> listCells = new List<B2NCrsSheetCell>();

            var nomList = nomListStart + 1;
            // Every number from min to max is visited. A number with no keys gives an empty dict,
            // but a sheet is still created with a generated DocRefId and an empty caption, and its
            // only cells are the two reference keys written back below.
            for (var i = min; i <= max; i++)
            {
                // по каждой коробке файла
                var dict = cmd.ListValues.Where(r => r.Key.Substring(12, 8) == i.ToString().PadLeft(8, '0'))
                               .ToDictionary(d => d.Key, d => d.Value);

                // A sheet's keys consist of a 12-character code, the 8-digit sheet number and
                // eight zeros, so sheet 3 gives the prefix "0000000300000000".
                string prefix = i.ToString().PadLeft(8, '0') + "00000000";

                var sheet = new B2NCrsSheet();
                sheet.Id = firstSeqNum;
                sheet.DocId = cmd.DocumentId;

                // The file's own reference is kept. refId plus a GUID is used only when that
                // reference is missing or empty.
                if (dict.TryGetValue("010001800002" + prefix, out var docInfoDocRefId))
                {
                    sheet.DocRefId = docInfoDocRefId;
                }

                //"Некорректный IdDoc в разделе DocInfo"
                if (String.IsNullOrEmpty(sheet.DocRefId))
                    sheet.DocRefId = refId + Guid.NewGuid();

                //переписываем в файле обратно.
                dict["010001800002" + prefix] = sheet.DocRefId;

                // CorrDocRefId is optional. When its key is absent, the value written back into
                // dict is null, and that null becomes a cell value.
                if (dict.TryGetValue("010001900002" + prefix, out var docInfoCorrDocRefId))
                    sheet.CorrDocRefId = docInfoCorrDocRefId;

                //переписываем в файле обратно.
                dict["010001900002" + prefix] = sheet.CorrDocRefId;

                // Convert.ToByte accepts only 0–255 and throws on non-numeric text.
                if (dict.TryGetValue("010009900002" + prefix, out var docModeInfo))
                    sheet.ModeWork = (short?) Convert.ToByte(docModeInfo);

                // NumSheet continues after the stored maximum instead of reusing the file's own
                // sheet number.
                sheet.NumSheet = nomList;

                string s = "";

                // A caption is built only when the subject-type key is present. Otherwise s stays
                // empty.
                if (dict.TryGetValue("010002100003" + prefix, out var docSubject))
                {
                    dict.TryGetValue("010000500002" + prefix, out var reportPeriod); //[FIRMHEAD/CRS_InfoRep@SubjectOrg == Entity и FIRMHEAD/SubjectName != null]
                    // "Entity" selects the organisation caption. Any other value is treated as a
                    // person.
                    if (docSubject == "Entity")
                    {
                        dict.TryGetValue("010007700002" + prefix, out var subjectName); //[FIRMHEAD/SubjectName [первый тег "<CRS_InfoEntCondit ", затем "<SubjectName"]]
                        s = "ЮЛ: " + subjectName ?? "";
                    }
                    else
                    {
                        if (dict.TryGetValue("010006700002" + prefix, out var initials
                        )) //[FIRMHEAD/REPORTING_PERSON@NiuId + Если REPORTING_PERSON/Name/@legacyType == NotAvail, а есть REPORTING_PERSON/Name/@xmlType != NotAvail то берем FIRSTMHEAD/REPORTING_PERSON/Name/@xmlType]
                        {
                            // The person value is split on commas and padded to three parts so
                            // fio[0..2] always exist; "A,B" gives "ФЛ: A B ".
                            var fio = initials.Split(',').ToList();
                            //может вернуть не все. дополняем
                            while (fio.Count < 3)
                                fio.Add("");
                            s = "ФЛ: " + fio[0] + " " + fio[1] + " " + fio[2];
                        }
                    }

                    // The report-period value follows " - " for both subject types.
                    s += " - " + reportPeriod ?? "";
                }

                // The caption is cut to 400 characters, so a 450-character text keeps its first
                // 400.
                sheet.Caption = s?.Length > 400 ? s.Substring(0, 400) : s;

                var tmp = "";
                // The sheet is excluded when either flag key holds exactly "1". The second lookup
                // runs only if the first test fails, and it overwrites tmp.
                if ((dict.TryGetValue("010009500002" + prefix, out tmp) &&
                     tmp == "1") //[CrsOrgInfo/ReportingGroup@IndOfficial = 1, но в ОК 2 не выгрузили]
                    ||
                    (dict.TryGetValue("010008400002" + prefix, out tmp) && tmp == "1"))
                    //[SORT_FILE__XLST_C496_V1_C502_v22.00/CrsOrgInfo/ReportingGroup@IndOfficial = 1]
                    sheet.Excluded = true;
                else
                    sheet.Excluded = false;

                list.Add(sheet);

                // Every pair in the group becomes a cell tied to the sheet's Id, including the two
                // rewritten reference keys. PackKeyAlt receives the new sheet number, not the
                // file's number.
                foreach (var dictItem in dict)
                {
                    // Cell values longer than 4000 characters are cut to their first 4000; null
                    // values stay null.
                    listCells.Add(new B2NCrsSheetCell
                    {
                        CrsSheetId = firstSeqNum,
                        CellKey = CrsSheet.PackKeyAlt(dictItem.Key, nomList),
                        CellValue = dictItem.Value?.Length > 4000 ? dictItem.Value.Substring(0, 4000) : dictItem.Value,
                    });
                }

                // Id and sheet number advance together, so the k-th visited number (counting from
                // 0) gets firstSeqNum+k and nomListStart+1+k.
                firstSeqNum++;
                nomList++;
            }

            //Надо делать вставку через BulkInsert, при использовании EF отрабатывал 9 секунд, при запросе напрямую 100 миллисекунд
            if (list.Count > 0)
            {
                // The write runs on a second context, so raw Npgsql COPY can use its connection.
                using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    // BeginBinaryImport is specific to Npgsql, so the EF connection is cast to
                    // NpgsqlConnection.
                    var npgsqlConnection = (Npgsql.NpgsqlConnection) ctx.DbContext.Database.Connection;

                    //открываем соединение
                    if (npgsqlConnection.State != System.Data.ConnectionState.Open)
                        npgsqlConnection.Open();
                    // Sheets and cells are copied in one transaction, so a failed cell copy leaves no
                    // sheet without its cells.
                    using var transaction = npgsqlConnection.BeginTransaction();

                    // COPY without a column list maps values by position. The writes below must
                    // match the table's columns exactly in order and count.
                    using (var writer = npgsqlConnection.BeginBinaryImport(
                        "copy B2N_CRS_SHEET from STDIN (FORMAT BINARY)"))
                    {
                        foreach (var t in list)
                        {
                            writer.StartRow();
                            writer.Write(t.Id, NpgsqlDbType.Integer);
                            writer.Write(t.DocId.Value, NpgsqlDbType.Uuid);
                            writer.Write(t.DocRefId, NpgsqlDbType.Varchar);
                            writer.Write(t.CorrDocRefId, NpgsqlDbType.Varchar);
                            
                            // Null values are written as a typed DBNull, so every row has the same
                            // number of fields.
                            if (t.ModeWork.HasValue)
                                writer.Write(t.ModeWork.Value, NpgsqlDbType.Smallint);
                            else
                                writer.Write(DBNull.Value, NpgsqlDbType.Smallint);

                            writer.Write(t.PayerNo, NpgsqlDbType.Varchar);
                            writer.Write(t.Caption, NpgsqlDbType.Varchar);
                            writer.Write(t.FormVersion, NpgsqlDbType.Varchar);
                            
                            if (t.NumSheet.HasValue)
                                writer.Write(t.NumSheet.Value, NpgsqlDbType.Integer);
                            else
                                writer.Write(DBNull.Value, NpgsqlDbType.Integer);
                            
                            if (t.Excluded.HasValue)
                                writer.Write(t.Excluded.Value, NpgsqlDbType.Boolean);
                            else
                                writer.Write(DBNull.Value, NpgsqlDbType.Boolean);
                        }

                        // Complete finishes the COPY. Disposing the writer without it cancels the
                        // import.
                        writer.Complete();
                    }


                    using (var writer = npgsqlConnection.BeginBinaryImport(
                        "copy B2N_CRS_SHEET_CELL from STDIN (FORMAT BINARY)"))
                    {
                        // Cell rows refer to sheet Ids written by the previous COPY in the same
                        // transaction.
                        foreach (var t in listCells)
                        {
                            writer.StartRow();
                            writer.Write(t.CrsSheetId, NpgsqlDbType.Integer);
                            writer.Write(t.CellKey, NpgsqlDbType.Varchar);
                            writer.Write(t.CellValue, NpgsqlDbType.Varchar);
                        }

                        writer.Complete();
                    }
                    // Sheets and cells become visible together only at this commit.
                    transaction.Commit();
                }
            }

            // The imported values are cleared so the returned command no longer carries them.
            cmd.ListValues.Clear();
            return cmd;
        }
    }
}
