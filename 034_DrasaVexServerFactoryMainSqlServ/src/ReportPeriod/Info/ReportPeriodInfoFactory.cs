/*
 * Builds read-only ReportPeriodInfo objects for CSLA from Entity Framework rows, either by period
 * id or for the quarter named by the version flagged as actual. Each fetch reads a B2NReportPeriod
 * with its B2NReportLevel through a context manager, then copies the fields into the result
 * between SetIsReadOnly(false) and SetIsReadOnly(true). The two methods share no state.
 */
using System;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using Csla.Data;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.SqlServer.ReportPeriod.Utils;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportPeriod.Info
{
    public class ReportPeriodInfoFactory : ObjectFactory
    {
        [RunLocal]
        public ReportPeriodInfo Fetch(
            ReportPeriodByID aCriteria)
        {
            var result = new ReportPeriodInfo();
            // Lifts the read-only flag so the properties below can be loaded; it is set again just
            // before returning.
            SetIsReadOnly(result, false);

            B2NReportPeriod reportPeriod;
            // Include fetches the level in the same query, so B2NReportLevel can still be read
            // after this block ends and the manager is released.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                reportPeriod =
                    ctx.DbContext.B2NReportPeriod.Include(s => s.B2NReportLevel)
                        .FirstOrDefault(s => s.Id == aCriteria.PeriodId);
            }
            // An unknown id yields an empty read-only object, not null.
            if (reportPeriod != null)
            {
                LoadProperty(result, DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo.IdProperty, reportPeriod.Id);
                // A null date is skipped, so the property keeps its default value.
                if (reportPeriod.BeginDate != null)
                    LoadProperty(result, DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo.BeginDateProperty,
                        reportPeriod.BeginDate);
                if (reportPeriod.EndDate != null)
                    LoadProperty(result, ReportPeriodInfo.EndDateProperty, reportPeriod.EndDate);
                LoadProperty(result, ReportPeriodInfo.PeriodAliasProperty, reportPeriod.PeriodAlias);
                LoadProperty(result, ReportPeriodInfo.PeriodIndexProperty, reportPeriod.PeriodIndex);
                LoadProperty(result, ReportPeriodInfo.PeriodNameProperty, reportPeriod.B2NReportLevel.Name);
                LoadProperty(result, ReportPeriodInfo.ReportLevelAliasProperty, reportPeriod.B2NReportLevel.Alias);
                LoadProperty(result, ReportPeriodInfo.ReportLevelIdProperty, reportPeriod.B2NReportLevel.Id);
                LoadProperty(result, ReportPeriodInfo.ReportLevelParentIdProperty, reportPeriod.B2NReportLevel.ParentId);
                // Enum.Parse throws if LevelType does not match a PeriodType name exactly
                // (case-sensitive).
                LoadProperty(result, ReportPeriodInfo.ReportLevelTypeProperty, (PeriodType)Enum.Parse(typeof(PeriodType), reportPeriod.B2NReportLevel.LevelType));
                LoadProperty(result, ReportPeriodInfo.ReportLevelTypeStrProperty, reportPeriod.B2NReportLevel.LevelType);
                LoadProperty(result, ReportPeriodInfo.B2WLevelIdProperty, reportPeriod.B2NReportLevel.B2WLevelId.HasValue ? reportPeriod.B2NReportLevel.B2WLevelId.Value : (int?)null);
                LoadProperty(result, ReportPeriodInfo.PeriodFullNameProperty, ReportPeriodUtils.GetFullName(reportPeriod));
            }

            SetIsReadOnly(result, true);
            return result;
        }

        [RunLocal]
        public ReportPeriodInfo Fetch()
        {
            DateTime? bdq = null;
            DateTime? edq = null;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The version row flagged Actual fixes which quarter is "current"; with no such
                // row the method returns null below.
                var vers = ctx.DbContext.B2NVersion.FirstOrDefault(f => f.Actual);

                if (vers != null)
                {
                    // The second dot-separated part encodes the quarter. For "1.243", the year is
                    // "20" + "24" = 2024 and the quarter is 3. Fewer than two parts, or a part
                    // shorter than three characters, throws here.
                    string[] verparts = vers.VersionNumber.Split('.');
                    int year = Convert.ToInt32("20" + verparts[1].Substring(0, 2));
                    int q = Convert.ToInt32(verparts[1].Substring(2, 1));

                    // The first month of quarter q is (q - 1) * 3 + 1, so q = 3 gives July 1,
                    // 2024. A q outside 1–4 gives an invalid month and throws.
                    bdq = new DateTime(year, ((q - 1) * 3) + 1, 1);

                    // Three months later minus one day is the last day of the quarter: Oct 1 − 1
                    // day = Sep 30, 2024.
                    edq = bdq.Value.AddMonths(3).AddDays(-1);
                }
            }

            // если ничего не получилось, то закончить
            if (bdq == null)
            {
                return null;
            }

            var result = new ReportPeriodInfo();
            SetIsReadOnly(result, false);

            B2NReportPeriod reportPeriod;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                reportPeriod = ctx.DbContext.B2NReportPeriod.Include(s => s.B2NReportLevel).FirstOrDefault(
                    s => s.BeginDate == bdq && s.EndDate == edq && s.B2NReportLevel.LevelType == "Quarter");
            }

            // If no quarter row matches, an empty read-only object is returned. Only a missing
            // version gives null.
            if (reportPeriod != null)
            {
                LoadProperty(result, DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo.IdProperty, reportPeriod.Id);
                if (reportPeriod.BeginDate != null)
                    LoadProperty(result, DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo.BeginDateProperty,
                        reportPeriod.BeginDate);
                if (reportPeriod.EndDate != null)
                    LoadProperty(result, ReportPeriodInfo.EndDateProperty, reportPeriod.EndDate);
                LoadProperty(result, ReportPeriodInfo.PeriodAliasProperty, reportPeriod.PeriodAlias);
                LoadProperty(result, ReportPeriodInfo.PeriodIndexProperty, reportPeriod.PeriodIndex);
                LoadProperty(result, ReportPeriodInfo.PeriodNameProperty, reportPeriod.B2NReportLevel.Name);
                LoadProperty(result, ReportPeriodInfo.ReportLevelAliasProperty, reportPeriod.B2NReportLevel.Alias);
                LoadProperty(result, ReportPeriodInfo.ReportLevelIdProperty, reportPeriod.B2NReportLevel.Id);
                LoadProperty(result, ReportPeriodInfo.ReportLevelParentIdProperty, reportPeriod.B2NReportLevel.ParentId);
                LoadProperty(result, ReportPeriodInfo.ReportLevelTypeProperty, (PeriodType)Enum.Parse(typeof(PeriodType), reportPeriod.B2NReportLevel.LevelType));
                LoadProperty(result, ReportPeriodInfo.ReportLevelTypeStrProperty, reportPeriod.B2NReportLevel.LevelType);
                // Keeps B2WLevelId as a nullable int, so a level without one stores null.
                LoadProperty(result, ReportPeriodInfo.B2WLevelIdProperty, reportPeriod.B2NReportLevel.B2WLevelId.HasValue ? reportPeriod.B2NReportLevel.B2WLevelId.Value : (int?)null);
                LoadProperty(result, ReportPeriodInfo.PeriodFullNameProperty, ReportPeriodUtils.GetFullName(reportPeriod));
            }
            // Closes the object for editing again before it is returned.
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
