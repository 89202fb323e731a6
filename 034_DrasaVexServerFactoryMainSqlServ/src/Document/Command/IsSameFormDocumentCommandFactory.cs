/*
 * Checks whether documents with the same form, period alias and report stream already exist at the
 * other granularity of a reporting level. One EF query loads the matching months under the given
 * level and the quarter that is the level itself, ordered by NavOrderNum. From these results it
 * sets Result and builds comma-joined month and quarter name lists on the command, which is
 * returned.
 */
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    internal class IsSameFormDocumentCommandFactory : ObjectFactory
    {
        [RunLocal]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IsSameFormDocumentCommand Execute(IsSameFormDocumentCommand obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Because && binds tighter than ||, a row matches either as a Month whose ParentId
                // is ReportLevelId or as a Quarter whose Id is ReportLevelId. Include loads the
                // period and level navigation.
                var parents = ctx.DbContext.B2NDocument.Include(s => s.B2NReportPeriod.B2NReportLevel).Where(a => a.DocFormId == obj.FormId && a.B2NReportPeriod.PeriodAlias == obj.PeriodAlias &&
                        (a.ReportStreamId == obj.ReportStreamId && (a.B2NReportPeriod.B2NReportLevel.LevelType == "Month" && a.B2NReportPeriod.B2NReportLevel.ParentId == obj.ReportLevelId || a.B2NReportPeriod.B2NReportLevel.LevelType == "Quarter" && a.B2NReportPeriod.B2NReportLevel.Id == obj.ReportLevelId))).
                        OrderBy(o => o.B2NReportPeriod.B2NReportLevel.NavOrderNum).
                        Select(s => new { type = s.B2NReportPeriod.B2NReportLevel.LevelType, name = s.B2NReportPeriod.B2NReportLevel.Name, id = s.B2NReportPeriod.B2NReportLevel.Id, parentid = s.B2NReportPeriod.B2NReportLevel.ParentId }).ToList();
                string levelType;
                // The type looked for is the opposite of the caller's: Month looks for an existing
                // Quarter, and Quarter for an existing Month.
                if (obj.LevelType == "Month")
                    levelType = "Quarter";
                else if (obj.LevelType == "Quarter")
                    levelType = "Month";
                else
                    levelType = string.Empty;
                obj.Result = parents.Any(a => a.type == levelType);
                // Names are joined in NavOrderNum order, with no separator before the first one.
                // Months named A and B give "A, B", and no months give an empty string.
                obj.MonthString = parents.Where(level => level.type == "Month").Aggregate(string.Empty, (current, level) => current + (string.IsNullOrEmpty(current) ? level.name : ", " + level.name));
                obj.QuarterString = parents.Where(level => level.type == "Quarter").Aggregate(string.Empty, (current, level) => current + (string.IsNullOrEmpty(current) ? level.name : ", " + level.name));                
            }
            return obj;
        }
    }
}
