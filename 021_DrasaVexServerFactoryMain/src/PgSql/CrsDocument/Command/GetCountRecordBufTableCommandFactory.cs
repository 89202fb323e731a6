/*
 * Fills a command with row counts, and in one case id ranges, for buffer tables. The IsCrs flag
 * picks which set of tables is queried. Every query runs through one DbContextManager context.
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
    /// Фабрика команд получения количества, мин. и макс. ид
    /// </summary>
    public class GetCountRecordBufTableCommandFactory : Csla.Server.ObjectFactory {
        /// <summary>
        /// Данные количества, мин. и макс. ид
        /// </summary>
        /// <param name="cmd">Команда</param>
        /// <returns>Результат выполнения команды</returns>
        [RunLocal]
        public GetCountRecordBufTableCommand Execute(GetCountRecordBufTableCommand cmd) {
            using (DbContextManager<B2PgDbContext> ctxTm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext")) {
                //Подсчитаем количество записей
                if (cmd.IsCrs) {
                    cmd.JlCount = ctxTm.DbContext.B2NIcrsLegalPerson.Count();
                    cmd.FlCount = ctxTm.DbContext.B2NIcrsPrivatePerson.Count();
                    cmd.KlCount = ctxTm.DbContext.B2NIcrsControlPerson.Count();
                    // The Min and Max queries run only for non-empty tables, because Min and Max
                    // on an empty sequence throw; with a count of 0, JlBegin and JlEnd keep their
                    // incoming values.
                    if (cmd.JlCount > 0) {
                        //Обрабатываем юр. лиц
                        cmd.JlBegin = ctxTm.DbContext.B2NIcrsLegalPerson.Min(m => m.Id);
                        cmd.JlEnd = ctxTm.DbContext.B2NIcrsLegalPerson.Max(m => m.Id);
                    }
                    if (cmd.FlCount > 0) {
                        //Обрабатываем ФЛ
                        cmd.FlBegin = ctxTm.DbContext.B2NIcrsPrivatePerson.Min(m => m.Id);
                        cmd.FlEnd = ctxTm.DbContext.B2NIcrsPrivatePerson.Max(m => m.Id);
                    }
                }
                else {
                    // Here only counts are set; JlBegin, JlEnd, FlBegin and FlEnd are left
                    // unchanged.
                    cmd.JlCount = ctxTm.DbContext.B2NIfatcaSubject.Count();
                    cmd.FlCount = ctxTm.DbContext.B2NIfatcaOwner.Count();
                }

            }
            return cmd;
        }
    }
}
