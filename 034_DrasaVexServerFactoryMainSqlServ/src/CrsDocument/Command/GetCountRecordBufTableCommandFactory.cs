/*
 * Fills the command with row counts of buffer tables, choosing the table set by cmd.IsCrs. In the
 * IsCrs branch it reads three tables and adds Id ranges for two of them; otherwise it counts two
 * other tables and reuses JlCount and FlCount for them.
 */
using System;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Serialization;
using Csla.Server;

using DrasaVex.Domain.CrsDocument.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    /// <summary>
    /// Получить кол-во записей в базовых таблицах
    /// </summary>
    public class GetCountRecordBufTableCommandFactory : ObjectFactory
    {

        /// <summary>
        /// Однопроцессорная команда
        /// </summary>
        /// <param name="cmd"> </param>
        /// <returns>Задача</returns>
        [RunLocal]
        public GetCountRecordBufTableCommand Execute(GetCountRecordBufTableCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The control-person table gets only a count, with no Id range.
                if (cmd.IsCrs)
                {
                    cmd.JlCount = ctx.DbContext.B2NIcrsLegalPerson.Count();
                    cmd.FlCount = ctx.DbContext.B2NIcrsPrivatePerson.Count();
                    cmd.KlCount = ctx.DbContext.B2NIcrsControlPerson.Count();
                    // Min and Max run only for a non-empty table; when the count is 0, JlBegin and
                    // JlEnd keep whatever values the command already had.
                    if (cmd.JlCount > 0)
                    {
                        cmd.JlBegin = ctx.DbContext.B2NIcrsLegalPerson.Min(m => m.Id);
                        cmd.JlEnd   = ctx.DbContext.B2NIcrsLegalPerson.Max(m => m.Id);
                    }
                    // Same guard as above, for FlBegin and FlEnd.
                    if (cmd.FlCount > 0)
                    {
                        cmd.FlBegin = ctx.DbContext.B2NIcrsPrivatePerson.Min(m => m.Id);
                        cmd.FlEnd   = ctx.DbContext.B2NIcrsPrivatePerson.Max(m => m.Id);
                    }
                }
                else
                {
                    // This branch sets no Begin or End fields and leaves KlCount unchanged.
                    cmd.JlCount = ctx.DbContext.B2NIfatcaSubject.Count();
                    cmd.FlCount = ctx.DbContext.B2NIfatcaOwner.Count();
                }
            }
            return cmd;
        }

    }
}
