/*
 * Reads visible report levels from the PostgreSQL context in navigation order and maps each one to
 * a ReportLevelEdit. The objects are marked as existing children of the returned list.
 */
using System.Collections.Generic;
using System.Linq;
using Csla;
using DrasaVex.Domain.FormInspector;
using Csla.Data;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.FormInspector
{
    /// <summary>
    /// Содержит методы для получения списка уровней отчетов
    /// </summary>
    /// <seealso cref="ReportLevelEditList"/>
    public class ReportLevelEditListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Получить список уровней отчетов <see cref="ReportLevelEditList"/>.
        /// </summary>
        /// <param name="filter">Фильтр.</param>
        /// <returns><see cref="ReportLevelEditList"/></returns>
        [RunLocal]
        public ReportLevelEditList Fetch(string filter)
        {
            var result = new ReportLevelEditList();            

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Hidden levels are excluded, and the rows are sorted by NavOrderNum in the
                // database; an empty result gives an empty list.
                var n = ctx.DbContext.B2NReportLevel.Where(p => p.Visible == true).OrderBy(p => p.NavOrderNum);
                var nq = n.ToList();
                if (nq.Any())
                {
                    foreach (var u in nq)
                    {
                        result.Add(dto2Info(u));
                    }
                }
            }

            return result;
        }

        private ReportLevelEdit dto2Info(B2NReportLevel l)
        {
            var info = new ReportLevelEdit();
            info.Id = l.Id;
            info.Name = l.Name;
            // A null NavOrderNum becomes 0.
            info.NavOrderNum = (l.NavOrderNum.HasValue) ? l.NavOrderNum.GetValueOrDefault() : default(int);
            info.Alias = l.Alias;
            info.Visible = l.Visible;
            info.LevelType = l.LevelType;
            // Marking each item old and as a child stops the list from treating loaded rows as new
            // inserts and lets the parent list manage their saving.
            MarkOld(info);
            MarkAsChild(info);
            return info;
        }
    }
}
