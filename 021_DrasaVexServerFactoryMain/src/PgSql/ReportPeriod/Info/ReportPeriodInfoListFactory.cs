/*
 * Loads every report period whose report level is visible into a read-only list, ordered by
 * PeriodIndex and then by the level's NavOrderNum. Rows are materialized with ToList inside the
 * context scope. Each row then becomes a ReportPeriodInfo child that also carries the level's
 * name, alternate name, navigation order and visibility, which the single-period factory does not
 * fill. The list is unlocked for adding and relocked before return, so no matching rows yields an
 * empty locked list.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Csla.Serialization;
using Csla.Core;

using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Server.Factory.Main.PgSql.ReportPeriod.Utils;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Server.Factory.Main.PgSql.ReportPeriod.Info
{
	public class ReportPeriodInfoListFactory : ObjectFactory
	{
		#region Delegate Factory Methods

		[RunLocal]
		public ReportPeriodInfoList Fetch()
		{
			ReportPeriodInfoList aDomain = new ReportPeriodInfoList();
			SetIsReadOnly(aDomain, false);

            System.Collections.Generic.List<B2NReportPeriod> list = null;

            // ToList runs the query while the context manager is held; the Include keeps
            // B2NReportLevel readable in the loop after the using block ends.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                list = ctx.DbContext.B2NReportPeriod.Include(s => s.B2NReportLevel)
                                                            .Where(w => w.B2NReportLevel.Visible).OrderBy(o => o.PeriodIndex).ThenBy(t => t.B2NReportLevel.NavOrderNum).ToList();

			foreach (var dto in list)
			{
                // Unlike the single-period factory, ReportLevelParentId is not loaded for list
                // children.
                ReportPeriodInfo aChild = new ReportPeriodInfo();
                LoadProperty(aChild, ReportPeriodInfo.IdProperty, dto.Id);

                if (dto.BeginDate.HasValue)
                    LoadProperty(aChild, ReportPeriodInfo.BeginDateProperty, dto.BeginDate);

                if (dto.EndDate.HasValue)
                    LoadProperty(aChild, ReportPeriodInfo.EndDateProperty, dto.EndDate);   
                LoadProperty(aChild, ReportPeriodInfo.PeriodAliasProperty, dto.PeriodAlias);
                LoadProperty(aChild, ReportPeriodInfo.PeriodIndexProperty, dto.PeriodIndex);
                LoadProperty(aChild, ReportPeriodInfo.PeriodNameProperty, dto.B2NReportLevel.Name);
                LoadProperty(aChild, ReportPeriodInfo.ReportLevelAliasProperty, dto.B2NReportLevel.Alias);
                LoadProperty(aChild, ReportPeriodInfo.ReportLevelIdProperty, dto.B2NReportLevel.Id);
                // A LevelType that is not a PeriodType member name makes Enum.Parse throw, which
                // aborts the whole list load.
                LoadProperty(aChild, ReportPeriodInfo.ReportLevelTypeProperty, Enum.Parse(typeof(PeriodType), dto.B2NReportLevel.LevelType));
                LoadProperty(aChild, ReportPeriodInfo.ReportLevelTypeStrProperty, dto.B2NReportLevel.LevelType);
                LoadProperty(aChild, ReportPeriodInfo.B2WLevelIdProperty, dto.B2NReportLevel.B2WLevelId == null ? (int?)null : (int)(dto.B2NReportLevel.B2WLevelId ?? 0));
                // ReportLevelName receives the same level name that was loaded into PeriodName.
                LoadProperty(aChild, ReportPeriodInfo.ReportLevelNameProperty, dto.B2NReportLevel.Name);
                LoadProperty(aChild, ReportPeriodInfo.ReportLevelAltNameProperty, dto.B2NReportLevel.AltName);
                LoadProperty(aChild, ReportPeriodInfo.ReportLevelNavOrderNumProperty, dto.B2NReportLevel.NavOrderNum);
                LoadProperty(aChild, ReportPeriodInfo.ReportLevelVisibleProperty, dto.B2NReportLevel.Visible);

                LoadProperty(aChild, ReportPeriodInfo.PeriodFullNameProperty, ReportPeriodUtils.GetFullName(dto));

				aDomain.Add(aChild);
			}

			// Add is only accepted while the list is unlocked, so the lock is applied after the
			// loop.
			SetIsReadOnly(aDomain, true);

			return aDomain;
		}

		#endregion // Delegate Factory Methods
  
  
	}
}
