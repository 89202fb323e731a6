/*
 * Counts the sheets stored for one document, either all of them or only those with a working mode
 * above 1, and stores the number in the command's Result.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql;
namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command {
    /// <summary>
    /// Получение числа листов документа
    /// </summary>
    public class GetCountSheetCommandFactory : Csla.Server.ObjectFactory {
        /// <summary>
        /// Команда выполнения
        /// </summary>
        /// <param name="cmd">Команда</param>
        /// <returns>Вернули результат выполнения команды</returns>
        [RunLocal]
        public GetCountSheetCommand Execute(GetCountSheetCommand cmd) {
            using (DbContextManager<B2PgDbContext> ctxTm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext")) {
                // With IsMain every sheet of the document counts. Otherwise a sheet counts only if
                // ModeWork is set and above 1; for ModeWork values null, 1, 2 and 3 the count is
                // 2.
                cmd.Result = ctxTm.DbContext.B2NCrsSheet.Count(s => s.DocId == cmd.DocId && (cmd.IsMain || (!cmd.IsMain && s.ModeWork.HasValue && s.ModeWork.Value > 1)));
            }
            return cmd;
        }
    }
}
