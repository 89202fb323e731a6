/*
 * Builds a read-only list of report periods whose report level is marked visible. Each period is
 * read from the SQL database through Entity Framework, and its fields and its level's fields are
 * copied into an info object. The list is unlocked and its change events are muted while items are
 * added, then both are restored before it is returned. The display name of each period comes from
 * ReportPeriodUtils.GetFullName, which reads the same row.
 */
using System;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Server;
using DrasaVex.Domain;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Server.Factory.Main.SqlServer.ReportPeriod.Utils;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportPeriod.Info
{
    public class ReportPeriodInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public ReportPeriodInfoList Fetch()
        {
            ReportPeriodInfoList lst = new ReportPeriodInfoList();
            // The list must be writable for Add to succeed; it is locked again once it is filled.
            SetIsReadOnly(lst, false);
            // Suppresses a change notification for every added item during the bulk load.
            lst.RaiseListChangedEvents = false;
            ReportPeriodInfo oInfo;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Loads the report level with each period because the filter, the sort and the
                // mapping all read it. Only visible levels pass, sorted by PeriodIndex and then by
                // the level's NavOrderNum, and ToList runs the query before the context is
                // disposed.
                var lstdto = ctx.DbContext.B2NReportPeriod.Include(s => s.B2NReportLevel).Where(w=>w.B2NReportLevel.Visible).OrderBy(o=>o.PeriodIndex).ThenBy(t=>t.B2NReportLevel.NavOrderNum).AsNoTracking().ToList();

                foreach (B2NReportPeriod item in lstdto)
                {
                    oInfo = new ReportPeriodInfo();
                    LoadProperty(oInfo, ReportPeriodInfo.IdProperty, item.Id);
                    // Null dates are skipped, so those properties keep their default value.
                    if (item.BeginDate.HasValue) LoadProperty(oInfo, ReportPeriodInfo.BeginDateProperty, item.BeginDate);
                    if (item.EndDate.HasValue) LoadProperty(oInfo, ReportPeriodInfo.EndDateProperty, item.EndDate);
                    LoadProperty(oInfo, ReportPeriodInfo.PeriodAliasProperty, item.PeriodAlias);
                    LoadProperty(oInfo, ReportPeriodInfo.PeriodIndexProperty, item.PeriodIndex);
                    // PeriodName and ReportLevelName below both take the level's Name.
                    LoadProperty(oInfo, ReportPeriodInfo.PeriodNameProperty, item.B2NReportLevel.Name);
                    LoadProperty(oInfo, ReportPeriodInfo.ReportLevelAliasProperty, item.B2NReportLevel.Alias);
                    LoadProperty(oInfo, ReportPeriodInfo.ReportLevelIdProperty, item.B2NReportLevel.Id);
                    
                    // Enum.Parse throws if LevelType is not a member name of PeriodType, which
                    // aborts the whole fetch.
                    LoadProperty(oInfo, ReportPeriodInfo.ReportLevelTypeProperty, Enum.Parse(typeof(DrasaVex.Domain.Enums.PeriodType), item.B2NReportLevel.LevelType));
                    LoadProperty(oInfo, ReportPeriodInfo.ReportLevelTypeStrProperty, item.B2NReportLevel.LevelType);
                    LoadProperty(oInfo, ReportPeriodInfo.B2WLevelIdProperty, (item.B2NReportLevel.B2WLevelId != null)?(int?)item.B2NReportLevel.B2WLevelId:null);

                    LoadProperty(oInfo, ReportPeriodInfo.ReportLevelNameProperty, item.B2NReportLevel.Name);
                    LoadProperty(oInfo, ReportPeriodInfo.ReportLevelAltNameProperty, item.B2NReportLevel.AltName);
                    LoadProperty(oInfo, ReportPeriodInfo.ReportLevelNavOrderNumProperty, item.B2NReportLevel.NavOrderNum);
                    LoadProperty(oInfo, ReportPeriodInfo.ReportLevelVisibleProperty, item.B2NReportLevel.Visible);
                    LoadProperty(oInfo, ReportPeriodInfo.PeriodFullNameProperty, ReportPeriodUtils.GetFullName(item));
                    
                    lst.Add(oInfo);
                }

            }
            SetIsReadOnly(lst, true);
            lst.RaiseListChangedEvents = true;
            return lst;
        }
    }
}
