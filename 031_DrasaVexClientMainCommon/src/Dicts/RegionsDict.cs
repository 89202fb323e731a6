/*
 * Caches the full region list on first use and serves it through two indexes, one by numeric Id
 * and one by code. Each public method calls EnsureDictLoaded first, and that runs LoadDict only
 * while fAllItems is null. LoadDict builds both indexes in locals and assigns fAllItems last, so
 * once the list is visible its indexes are already in place. Code lookups ignore case, and regions
 * with a null or empty code are left out of the code index.
 */
namespace DrasaVex.Client.Main.Common.Dicts
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;
	using DrasaVex.Domain.NsiRegion.Info;
	using Csla;

	public static class RegionsDict
	{
		#region private fields
		/// <summary>
		/// fAllItems doubles as the "loaded" flag, so it must be assigned only after the index
		/// dictionaries are built from it.
		/// </summary>
		private static RegionInfoList fAllItems;
        private static Dictionary<int, RegionInfo> fAllItems_ByID;
        private static Dictionary<string, RegionInfo> fAllItems_ByCode;
		#endregion private fields


		#region public API
		/// <summary>Возвращает коллекцию всех регионов</summary>
		public static RegionInfoList GetAllRegions()
		{
			EnsureDictLoaded();
			return fAllItems;
		}

		/// <summary>Возвращает регион по ID</summary>
		public static RegionInfo GetByID( int aID )
		{
            EnsureDictLoaded();
			return fAllItems_ByID.GetValueDef( aID );
		}

		/// <summary>Возвращает регион по ключу</summary>
		public static RegionInfo GetByCode( string aKey )
		{
            EnsureDictLoaded();
			return fAllItems_ByCode.GetValueDef( aKey );
        }

        /// <summary>Получить сокращенное название региона по ID</summary>
		public static string GetNameByID( int aID )
		{
            EnsureDictLoaded();
            // Id 0 is treated as no region and gives an empty string without a lookup, as does an
            // Id with no region.
            if ( aID != 0 )
			{
				var value = fAllItems_ByID.GetValueDef( aID );
				if ( value != null )
					return value.ShortName;
			}
			return "";
		}

		/// <summary>
		/// Falls back to aDefault, which is 0 unless given, when the code matches no region; for
		/// example, an unknown code with aDefault 5 returns 5.
		/// </summary>
		public static int RegionIdByRegionCode( string aKey, int aDefault = 0 )
		{
			EnsureDictLoaded();
			var value = fAllItems_ByCode.GetValueDef( aKey );
			return value == null ? aDefault : value.Id;
		}
		#endregion public API



		#region RegionId for subject types
		/// <summary>
		/// Fixed constants that are not read from the dictionary, so using them never triggers
		/// loading.
		/// </summary>
		public static int MoscowCityRegionId {
			get { return 77; }
		}
		public static int MoscowDistrictRegionId {
			get { return 50; }
		}
		#endregion RegionId for subject types




		#region private methods
		private static void EnsureDictLoaded()
		{
			if ( fAllItems == null )
				LoadDict();
		}

		private static void LoadDict()
		{
			var items = RegionInfoList.GetAllRegions();

            var byId = new Dictionary<int, RegionInfo>();
            // Codes are compared case-insensitively with the invariant culture, so a lookup of
            // "ab" finds a region stored under "AB".
            var byCode = new Dictionary<string, RegionInfo>(StringComparer.InvariantCultureIgnoreCase);
            foreach( RegionInfo item in items )
			{
				 byId.Enrich( item.Id, item);
				// Regions without a code cannot be found by code, only by Id.
				if( item.Code.NotNullOrEmpty() )
					 byCode.Enrich( item.Code, item);
            }
            fAllItems_ByID = byId;
            fAllItems_ByCode = byCode;
            fAllItems = items;
		}
		#endregion private methods
	}
}
