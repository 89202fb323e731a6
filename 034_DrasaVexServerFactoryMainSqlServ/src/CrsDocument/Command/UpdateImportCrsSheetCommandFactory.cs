/*
 * Filters a batch of imported cell values and sends the rest to the UpdateImportCrsSheet procedure
 * as a table-valued parameter, logging counts and timings. Each key is read as a 12-character cell
 * code followed by an 8-character suffix. Only suffixes with a non-blank 010009900002 cell are
 * kept. Suffixes with a non-blank 010001900002 cell, and the three listed codes, are then dropped.
 * The database is called only when something remains, and the input list is cleared afterward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla.Data;
using NLog;
using DrasaVex.CoreLib;
using DrasaVex.Domain.CrsDocument.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class UpdateImportCrsSheetCommandFactory : Csla.Server.ObjectFactory
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Обновляет ячейки листов документа импортированными значениями.
        /// </summary>
        /// <param name="cmd">Команда со списком значений ячеек.</param>
        public UpdateImportCrsSheetCommand Execute(UpdateImportCrsSheetCommand cmd)
        {

            var timeBegin = DateTime.Now;
            _logger.Info($"Загрузка блока уточненного CrsBigData, ячеек {cmd.ListValues.Count} , время {timeBegin.ToString("HH:mm:ss")} ");

            var lstExclude = new List<string>
            {
                // 3 дубля скрытых полей
                "010006300003", "010007300003",
                "010005300003",
            };
            // Suffixes to drop: key 010001900002 plus 00000001 with value "X" removes every cell
            // whose suffix is 00000001.
            var lstExclude2 = (from w in cmd.ListValues
                               where w.Key.StartsWith("010001900002") && !string.IsNullOrWhiteSpace(w.Value)
                               select w.Key.Substring(12, 8)).Distinct().ToList();

            var lstExclude3 = (from w in cmd.ListValues
                               where w.Key.StartsWith("010009900002") && !string.IsNullOrWhiteSpace(w.Value)
                               select w.Key.Substring(12, 8)).Distinct().ToList();
            // This deferred query applies Substring(12, 8) to every key, so each key must be at
            // least 20 characters long or ToDictionary throws.
            var lstCellValues = from w in cmd.ListValues
                                where lstExclude3.Contains(w.Key.Substring(12, 8))
                                select w;

            Dictionary<string, string> lstUpdateCells;
            // если есть ячейки для исключения
            if (lstExclude.Any() || lstExclude2.Any())
            {
                // A cell survives when its suffix is in lstExclude3, its code is not one of the
                // three listed, and its suffix is not in lstExclude2.
                lstUpdateCells = (from w in lstCellValues
                                  where !lstExclude.Contains(w.Key.Substring(0, 12)) && !lstExclude2.Contains(w.Key.Substring(12, 8))
                                  select w).ToDictionary(k => k.Key, v => v.Value);
            }
            else
            {
                lstUpdateCells = lstCellValues.ToDictionary(k => k.Key, v => v.Value);
            }
            DateTime? begin = null;

            // если есть настоящие данные
            if (lstUpdateCells.Any())
            {
                begin = DateTime.Now;
                using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
                {
                    using (var cmd2 = ctx.Connection.CreateCommand())
                    {
                        cmd2.Transaction = ctx.Transaction;
                        cmd2.CommandTimeout = 0;
                        cmd2.CommandType = CommandType.StoredProcedure;
                        cmd2.CommandText = "UpdateImportCrsSheet";

                        cmd2.Parameters.Add("@docId", SqlDbType.UniqueIdentifier).Value = cmd.DocumentId;
                        // ToDataTable converts the dictionary to fill the structured @ListCell
                        // parameter.
                        cmd2.Parameters.Add("@ListCell", SqlDbType.Structured).Value = lstUpdateCells.ToDataTable();

                        cmd2.ExecuteNonQuery();
                        
                        ctx.Commit();
                    }
                }                
            }

            // The list is cleared even when nothing was sent, so the returned command carries no
            // values back.
            cmd.ListValues.Clear();

            var timeEnd = DateTime.Now;
            // The database-time line is logged only when the procedure ran, because begin stays
            // null otherwise.
            if (begin.HasValue)
            {
                _logger.Info($"Время обращения к БД, сек: {timeEnd.Subtract(begin.Value).TotalSeconds} ");
            }
            _logger.Info($"Загрузка  блока CrsBigData завершена. Общее время, сек: {timeEnd.Subtract(timeBegin).TotalSeconds} ");

            return cmd;
        }
    }

}
