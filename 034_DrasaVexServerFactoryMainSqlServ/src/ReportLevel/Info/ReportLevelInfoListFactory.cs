/*
 * Builds a read-only ReportLevelInfoList of the visible report levels sorted by NavOrderNum,
 * mapping each row through dto2Info. The list is unlocked and its change events are switched off
 * while items are added, then it is locked again and events are restored.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.ReportLevel.Info;
using Csla.Data.EF6;
using Csla.Core;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportLevel.Info
{
    public class ReportLevelInfoListFactory : Csla.Server.ObjectFactory
    {
        public ReportLevelInfoList Fetch(string filter)
        {
            ReportLevelInfoList _infoList = new ReportLevelInfoList();
            SetIsReadOnly(_infoList, false);
            // Stops a ListChanged notification for each Add; notifications are switched back on
            // after the list is locked.
            _infoList.RaiseListChangedEvents = false;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var db = manager.DbContext;

                // Filtering and sorting run in SQL. AsNoTracking skips change tracking because the
                // rows are only read. SQL Server sorts null NavOrderNum values first, before they
                // are mapped to 0.
                var result=db.B2NReportLevel.Where(p=>p.Visible).OrderBy(p=>p.NavOrderNum).AsNoTracking();


                List<B2NReportLevel> list = result.ToList();

                // When no level is visible, the list is returned empty, not null.
                if (list.Any())
                {
                    foreach (var BReportLevel in list)
                    {
                        _infoList.Add(dto2Info(BReportLevel));
                    }
                }

            }
            SetIsReadOnly(_infoList, true);
            _infoList.RaiseListChangedEvents = true;
            return _infoList;
        }

        /// <summary>
        /// Uses the same mapping as ReportLevelInfoFactory.Fetch, including the null-to-0
        /// NavOrderNum rule.
        /// </summary>
        private ReportLevelInfo dto2Info(B2NReportLevel l)
        {
            ReportLevelInfo _info = new ReportLevelInfo();
            LoadProperty(_info, ReportLevelInfo.propId, l.Id);
            LoadProperty(_info, ReportLevelInfo.propName, l.Name);
            LoadProperty(_info, ReportLevelInfo.propNavOrderNum, l.NavOrderNum ?? 0);
            LoadProperty(_info, ReportLevelInfo.propAlias,l.Alias);
            LoadProperty(_info, ReportLevelInfo.propVisible, l.Visible);
            LoadProperty(_info, ReportLevelInfo.propLevelType, l.LevelType);
            return _info;
        }
    }
}
