/*
 * Answers whether documents with the same form, period alias and report stream exist at the level
 * type opposite the command's own, and lists the month and quarter level names found. Execute
 * loads the matching documents with their period and level, sets Result, MonthString and
 * QuarterString on the command, and returns that same instance.
 */
using System.Linq;
using System.ComponentModel;
using System.Data.Entity;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla;
using Csla.Data.EF6;
using Csla.Server;


namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    internal class IsSameFormDocumentCommandFactory : ObjectFactory
    {
        [RunLocal]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DrasaVex.Domain.Document.Command.IsSameFormDocumentCommand Execute(DrasaVex.Domain.Document.Command.IsSameFormDocumentCommand obj)
        {
            // The manager is keyed by the context name, and disposing it at the end of the using
            // block releases the context before the command is returned.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Only two kinds of row qualify: month levels whose parent is ReportLevelId, and
                // the quarter level whose own Id is ReportLevelId. Sorting by NavOrderNum sets the
                // order of names in the joined strings.
                var documents_levels = ctx.DbContext.B2NDocument.Include(s => s.B2NReportPeriod.B2NReportLevel)
                    .Where(a => a.DocFormId == obj.FormId &&
                                a.B2NReportPeriod.PeriodAlias == obj.PeriodAlias &&
                                a.ReportStreamId == obj.ReportStreamId && (
                                    (a.B2NReportPeriod.B2NReportLevel.LevelType == "Month" &&
                                     a.B2NReportPeriod.B2NReportLevel.ParentId == obj.ReportLevelId) ||
                                    (a.B2NReportPeriod.B2NReportLevel.LevelType == "Quarter" &&
                                     a.B2NReportPeriod.B2NReportLevel.Id == obj.ReportLevelId))).OrderBy(o=>o.B2NReportPeriod.B2NReportLevel.NavOrderNum).Select(
                    s => new
                    {
                        type = s.B2NReportPeriod.B2NReportLevel.LevelType,
                        name = s.B2NReportPeriod.B2NReportLevel.Name,
                        id = s.B2NReportPeriod.B2NReportLevel.Id,
                        parentid = s.B2NReportPeriod.B2NReportLevel.ParentId
                    }).ToList();

                string levelType;

                // A Month command asks about Quarter rows, and a Quarter command about Month rows.
                // Any other LevelType yields an empty string, which no queried row carries, so
                // Result is false.
                if (obj.LevelType == "Month")
                    levelType = "Quarter";
                else if (obj.LevelType == "Quarter")
                    levelType = "Month";
                else
                    levelType = string.Empty;

                obj.Result = documents_levels.Any(a => a.type == levelType);

                // Names are joined with a comma and space: months named Jan, Feb and Mar give
                // "Jan, Feb, Mar", and with no month rows the string stays empty.
                obj.MonthString = documents_levels.Where(level => level.type == "Month")
                    .Aggregate(string.Empty,
                        (current, level) => current + (string.IsNullOrEmpty(current) ? level.name : ", " + level.name));
                obj.QuarterString = documents_levels.Where(level => level.type == "Quarter")
                    .Aggregate(string.Empty,
                        (current, level) => current + (string.IsNullOrEmpty(current) ? level.name : ", " + level.name));
            }

            return obj;
        }
        
    }
}
