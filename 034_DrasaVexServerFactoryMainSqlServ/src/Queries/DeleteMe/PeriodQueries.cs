/*
 * Keeps a process-wide in-memory cache of every report period. The cache is loaded from the
 * database on the first lookup and can then be searched by period ID or by year and month code.
 * Every cached lookup first calls EnsurePeriodsCached, which fills both dictionaries under a lock
 * exactly once. Periods with the GlobalOther code are kept apart from the year-and-month index.
 * FindPeriodByYearAndB2WMonth goes to the database directly and does not use the cache.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Entity;
using System.Linq;

using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
	public static class PeriodQueries
	{
		/// <summary>
		/// Takes the first period whose index equals aYear and whose level has the given month
		/// code, or returns null when there is none.
		/// </summary>
		public static Guid? FindPeriodByYearAndB2WMonth( int aYear, int aB2WMonthID )
		{
			using( var ctx = ServerUtils.GetDbManager() )
			{
				var dbPeriod = ctx.DbContext.B2NReportPeriod
					.Include( x => x.B2NReportLevel )
					.Where( x => x.PeriodIndex == aYear && x.B2NReportLevel.B2WLevelId == aB2WMonthID )
					.FirstOrDefault();

				if( dbPeriod != null )
					return dbPeriod.Id;
			}

			return null;
		}

		/// <summary>
		/// One cached period. Year comes from the period index and MonthID from the month code of
		/// the period's level.
		/// </summary>
		public class TPeriodItem
		{
			public Guid ID;
			public int Year;
			public B2WMonth MonthID;
			public DateTime? BegDate;
			public DateTime? EndDate;

			public bool IsQuartal()
			{
				switch( MonthID )
				{
					case B2WMonth.Quartal1:
					case B2WMonth.Quartal2:
					case B2WMonth.Quartal3:
					case B2WMonth.Quartal4:
						return true; 
				}

				return false;
			}

			public bool IsMonth()
			{
				switch( MonthID )
				{
					case B2WMonth.Month01:
					case B2WMonth.Month02:
					case B2WMonth.Month03:
					case B2WMonth.Month04:
					case B2WMonth.Month05:
					case B2WMonth.Month06:
					case B2WMonth.Month07:
					case B2WMonth.Month08:
					case B2WMonth.Month09:
					case B2WMonth.Month10:
					case B2WMonth.Month11:
					case B2WMonth.Month12:
						return true;
				}

				return false;
			}
		}


		/// <summary>
		/// The flag is set only after both dictionaries are filled. Once it is set, nothing here
		/// loads the cache again.
		/// </summary>
		private static bool fPeriodsCached = false;
		private static Object fPeriodsLock = new Object();
		private static ConcurrentDictionary<Guid, TPeriodItem> fPeriods_ByID = null;
		private static ConcurrentDictionary<Tuple<int, int>, TPeriodItem> fPeriods_ByYearMonth = null;
		/// <summary>
		/// Holds the GlobalOther period instead of the year-and-month map. If several GlobalOther
		/// periods exist, the last one loaded wins.
		/// </summary>
		private static TPeriodItem fOtherPeriod = null;

		public static TPeriodItem GetPeriodInfo( Guid aPeriodID )
		{
			EnsurePeriodsCached();

			return fPeriods_ByID.GetValueDef( aPeriodID );
		}

		/// <summary>
		/// Returns four entries, Quartal1 to Quartal4, in that order. Each slot holds whatever
		/// GetPeriodByYearAndMonth returns, including for a period that is not cached.
		/// </summary>
		public static TPeriodItem[] GetAllQuartalsOfYear( int aYear )
		{
			return new TPeriodItem[] {
				GetPeriodByYearAndMonth( aYear, B2WMonth.Quartal1 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Quartal2 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Quartal3 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Quartal4 ),
			};
		}

		public static TPeriodItem[] GetAllMonthsOfYear( int aYear )
		{
			return new TPeriodItem[] {
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month01 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month02 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month03 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month04 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month05 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month06 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month07 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month08 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month09 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month10 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month11 ),
				GetPeriodByYearAndMonth( aYear, B2WMonth.Month12 ),
			};
		}

		public static TPeriodItem GetPeriodByYearAndMonth( int aYear, B2WMonth aMonthID )
		{
			EnsurePeriodsCached();

			// The key pairs the year with the integer month code, the same way EnsurePeriodsCached
			// stores the items.
			return fPeriods_ByYearMonth.GetValueDef( new Tuple<int, int>( aYear, (int)aMonthID ) );
		}

		public static TPeriodItem GetGlobalOtherPeriod()
		{
			EnsurePeriodsCached();
			return fOtherPeriod;
		}



		/// <summary>
		/// Double-checked lock. The first check skips the lock once the cache is loaded. The second
		/// check stops a thread that waited on the lock from loading the cache again.
		/// </summary>
		private static void EnsurePeriodsCached()
		{
			if( fPeriodsCached )
				return;

			lock( fPeriodsLock )
			{
				if( fPeriodsCached )
					return;

				fPeriods_ByID = new ConcurrentDictionary<Guid, TPeriodItem>();
				fPeriods_ByYearMonth = new ConcurrentDictionary<Tuple<int, int>, TPeriodItem>();

				using( var man = ServerUtils.GetDbManager() )
				{
					var dbPeriods = man.DbContext.B2NReportPeriod
						.Include( x => x.B2NReportLevel );

					foreach( var dbPeriod in dbPeriods )
					{
						TPeriodItem item = new TPeriodItem()
						{
							ID = dbPeriod.Id,
							Year = dbPeriod.PeriodIndex.Denull(),
							MonthID = (B2WMonth)dbPeriod.B2NReportLevel.B2WLevelId.Denull(),
							BegDate = dbPeriod.BeginDate,
							EndDate = dbPeriod.EndDate,
						};

						// Every period is indexed by ID, GlobalOther included, so GetPeriodInfo
						// also finds it.
						fPeriods_ByID.Enrich( item.ID, item );

						if( item.MonthID == B2WMonth.GlobalOther )
							fOtherPeriod = item;
						else
							fPeriods_ByYearMonth.Enrich( new Tuple<int, int>( item.Year, (int)item.MonthID ), item );
					}
				}

				fPeriodsCached = true;
			}
		}
	}
}
