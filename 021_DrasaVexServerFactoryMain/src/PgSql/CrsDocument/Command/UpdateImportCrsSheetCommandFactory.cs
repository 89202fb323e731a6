/*
 * Filters an imported batch of cell key/value pairs for one document and passes the rest to the
 * UpdateImportCrsSheet database procedure in one transaction, logging batch size and timings.
 * Cells are kept only for eight-character segments (characters 12 to 19 of the key) in which a key
 * beginning 010009900002 has a value. They are dropped when their segment has a valued
 * 010001900002 key, or when their 12-character prefix is in the fixed exclusion list.
 */
using NLog;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using NpgsqlTypes;

using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    public class UpdateImportCrsSheetCommandFactory : ObjectFactory
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public UpdateImportCrsSheetCommand Execute(UpdateImportCrsSheetCommand cmd)
        {
            var start = System.DateTime.Now;
            _logger.Info($"Загрузка блока уточненного CrsBigData, ячеек {cmd.ListValues.Count} , время {start.ToString("HH:mm:ss")} ");

            // служебные группы ячеек, которые не передаются в БД
            List<string>  lstExclude = new List<string>() {"010006300003","010007300003","010005300003"};
            
            // Segments whose 010001900002 key holds a value are excluded below. Every key must be
            // at least 20 characters long, or Substring throws.
            var lstExclude2 = cmd.ListValues.Where(w => w.Key.StartsWith("010001900002") && !string.IsNullOrWhiteSpace(w.Value)).Select(s =>s.Key.Substring(12, 8)).Distinct().ToList();
            // листы, в которых заполнена ячейка 010009900002
            var lstExclude3 = cmd.ListValues.Where(w => w.Key.StartsWith("010009900002") && !string.IsNullOrWhiteSpace(w.Value)).Select(s => s.Key.Substring(12, 8)).Distinct().ToList();

            var lst = cmd.ListValues.Where(w => lstExclude3.Contains(w.Key.Substring(12, 8)));

            Dictionary<string, string> cells;
            // lstExclude always holds three entries, so this branch always runs.
            if (lstExclude.Any() || lstExclude2.Any())
                cells = lst.Where(w => !lstExclude.Contains(w.Key.Substring(0, 12)) && !lstExclude2.Contains(w.Key.Substring(12, 8))).ToDictionary(k => k.Key, v => v.Value);
            else
                cells = lst.ToDictionary(k => k.Key, v => v.Value);

            //начало вызова 
            DateTime? start2 = null;
            // When filtering leaves nothing, the database is not called and only the total time is
            // logged.
            if (cells.Any())
            {
                start2 = DateTime.Now;
                using (var  tm = TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction>.GetManager("B2PgDbContext"))
                {
                    using (var command = tm.Connection.CreateCommand())
                    {
                        command.Transaction = tm.Transaction;
                        // A timeout of 0 lets the procedure run without a time limit.
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.Text;
                        command.CommandText = "call UpdateImportCrsSheet(@p_docId, @p_ListCell, @p_delim);";
                        command.Parameters.Add("p_docId", NpgsqlDbType.Uuid).Value = cmd.DocumentId;
                        // The cells go as one text array, and the delimiter string is passed as
                        // its own parameter.
                        command.Parameters.Add("p_ListCell", NpgsqlDbType.Text | NpgsqlDbType.Array).Value = ConvertTo.ToStringArray(cells);
                        command.Parameters.Add("p_delim", NpgsqlDbType.Varchar, 5).Value = "$#$";
                        command.ExecuteNonQuery();
                        tm.Commit();
                    }
                }
            }

            // The input values are cleared, so the command goes back without them.
            cmd.ListValues.Clear();
            var end = DateTime.Now;

            if (start2.HasValue)
                _logger.Info($"Время обращения к БД, сек: {(end - start2.Value).TotalSeconds} ");
            _logger.Info($"Загрузка  блока CrsBigData завершена. Общее время, сек: {(end - start).TotalSeconds} "); 
            return cmd;
            }

    }
}
