/*
 * Builds one read-only report period object from the PostgreSQL context, either by its id or, with
 * no arguments, for the quarter named by the version row flagged as actual. Both fetches query
 * B2NReportPeriod with its report level eagerly loaded. They copy the row and level fields into
 * the domain object with LoadProperty while it is unlocked, and build the display name with
 * ReportPeriodUtils.GetFullName. The parameterless fetch first derives begin and end dates from
 * the version string in one context scope, then looks up the period in a second scope.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;

using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSql.ReportPeriod.Utils;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportPeriod.Info
{
    public class ReportPeriodInfoFactory : ObjectFactory
	{
		#region Delegate Factory Methods

		/// <summary>
		/// [RunLocal] keeps this fetch in the calling process instead of sending it to a remote
		/// data portal server. When no period has the given id, the object is still created and
		/// relocked, but holds only default property values.
		/// </summary>
		[RunLocal]
		public DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo Fetch(ReportPeriodByID aCriteria)
		{
            ReportPeriodInfo aDomain = new ReportPeriodInfo();
            // The object is unlocked so LoadProperty can fill it, and is locked again before
            // return on both the found and the not-found path.
            SetIsReadOnly(aDomain, false);
            B2NReportPeriod loadedValue = null;
            // Include loads the report level in the same query, because the level fields are read
            // after the using block has released the context manager. FirstOrDefault gives null
            // for an unknown id.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                loadedValue = ctx.DbContext.B2NReportPeriod.Include(s => s.B2NReportLevel)
                                                            .FirstOrDefault(s => s.Id == aCriteria.PeriodId);
            if (loadedValue != null)
            {
                LoadProperty(aDomain, ReportPeriodInfo.IdProperty, loadedValue.Id);

                // A null begin or end date is skipped, so that property keeps its default.
                if (loadedValue.BeginDate.HasValue)
                    LoadProperty(aDomain, ReportPeriodInfo.BeginDateProperty, loadedValue.BeginDate);

                if (loadedValue.EndDate.HasValue)
                    LoadProperty(aDomain, ReportPeriodInfo.EndDateProperty, loadedValue.EndDate);

                LoadProperty(aDomain, ReportPeriodInfo.PeriodAliasProperty, loadedValue.PeriodAlias);
                LoadProperty(aDomain, ReportPeriodInfo.PeriodIndexProperty, loadedValue.PeriodIndex);
                LoadProperty(aDomain, ReportPeriodInfo.PeriodNameProperty, loadedValue.B2NReportLevel.Name);
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelAliasProperty, loadedValue.B2NReportLevel.Alias);
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelIdProperty, loadedValue.B2NReportLevel.Id);
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelParentIdProperty, loadedValue.B2NReportLevel.ParentId);
                // Enum.Parse throws ArgumentException when LevelType is not a member name of
                // PeriodType, and that exception escapes the fetch; the raw string is kept as well
                // in ReportLevelTypeStr.
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelTypeProperty, Enum.Parse(typeof(PeriodType), loadedValue.B2NReportLevel.LevelType));
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelTypeStrProperty, loadedValue.B2NReportLevel.LevelType);
                // A null B2WLevelId stays null; any other value is converted to int.
                LoadProperty(aDomain, ReportPeriodInfo.B2WLevelIdProperty, loadedValue.B2NReportLevel.B2WLevelId == null ? (int?)null : (int)(loadedValue.B2NReportLevel.B2WLevelId??0));
                
                // GetFullName reads the level type, name and alias of the loaded row, so it
                // depends on the Include having filled B2NReportLevel.
                LoadProperty(aDomain, ReportPeriodInfo.PeriodFullNameProperty, ReportPeriodUtils.GetFullName(loadedValue));
            }
            SetIsReadOnly(aDomain, true);
            return aDomain;
		}

        /// <summary>
        /// Returns null only when no version row has Actual set; if the derived quarter has no
        /// matching period, an empty locked object is returned instead.
        /// </summary>
        [RunLocal]
        public DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo Fetch()
        {
            var bd = new DateTime?();
            var ed = new DateTime?();
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // If several versions are flagged Actual, FirstOrDefault takes whichever the
                // database returns first.
                var version = ctx.DbContext.B2NVersion.FirstOrDefault(f => f.Actual);
                if (version != null)
                {                    
                    // The second dot-separated segment of the version number holds the quarter:
                    // its first two digits NN become year 20NN and its third character is the
                    // quarter number. A version number with fewer than two segments, or a second
                    // segment shorter than three characters, makes the indexing or Substring
                    // throw.
                    string[] template = version.VersionNumber.Split('.');
                    var year = Convert.ToInt32("20" + template[1].Substring(0, 2));
                    var quarter = Convert.ToInt32(template[1].Substring(2,1));
                    // Begin month is 1 + (quarter - 1) * 3, so quarter 3 gives month 7; the end
                    // date is three months later minus one day, which is the last day of month 9.
                    // A quarter digit outside 1 to 4 gives a month outside 1 to 12, and the
                    // DateTime constructor throws.
                    bd = new DateTime(year, 1 + ((quarter - 1) * 3), 1);
                    ed = bd.Value.AddMonths(3).AddDays(-1);
                }
            }
            if (!bd.HasValue)
                return null;
            
            ReportPeriodInfo aDomain = new ReportPeriodInfo();
            SetIsReadOnly(aDomain, false);
            B2NReportPeriod loadedValue = null;
            // The match needs both dates to be equal and the level type to be Quarter, so periods
            // of other level types with the same dates are ignored; the level is included for the
            // same reason as in the fetch by id.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                loadedValue = ctx.DbContext.B2NReportPeriod.Include(s => s.B2NReportLevel)
                                                           .FirstOrDefault(s => s.BeginDate.Value == bd && s.EndDate.Value == ed && s.B2NReportLevel.LevelType == "Quarter");
            if (loadedValue != null)
            {
                // Fields are copied exactly as in the fetch by id.
                LoadProperty(aDomain, ReportPeriodInfo.IdProperty, loadedValue.Id);

                if (loadedValue.BeginDate.HasValue)
                    LoadProperty(aDomain, ReportPeriodInfo.BeginDateProperty, loadedValue.BeginDate);

                if (loadedValue.EndDate.HasValue)
                    LoadProperty(aDomain, ReportPeriodInfo.EndDateProperty, loadedValue.EndDate);
                LoadProperty(aDomain, ReportPeriodInfo.PeriodAliasProperty, loadedValue.PeriodAlias);
                LoadProperty(aDomain, ReportPeriodInfo.PeriodIndexProperty, loadedValue.PeriodIndex);
                LoadProperty(aDomain, ReportPeriodInfo.PeriodNameProperty, loadedValue.B2NReportLevel.Name);
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelAliasProperty, loadedValue.B2NReportLevel.Alias);
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelIdProperty, loadedValue.B2NReportLevel.Id);
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelParentIdProperty, loadedValue.B2NReportLevel.ParentId);
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelTypeProperty, Enum.Parse(typeof(PeriodType), loadedValue.B2NReportLevel.LevelType));
                LoadProperty(aDomain, ReportPeriodInfo.ReportLevelTypeStrProperty, loadedValue.B2NReportLevel.LevelType);
                LoadProperty(aDomain, ReportPeriodInfo.B2WLevelIdProperty, loadedValue.B2NReportLevel.B2WLevelId == null ? (int?)null : (int)(loadedValue.B2NReportLevel.B2WLevelId ?? 0));

                LoadProperty(aDomain, ReportPeriodInfo.PeriodFullNameProperty, ReportPeriodUtils.GetFullName(loadedValue));
            }
            SetIsReadOnly(aDomain, true);
            return aDomain;

        }

		#endregion // Delegate Factory Methods
        
	}
}
