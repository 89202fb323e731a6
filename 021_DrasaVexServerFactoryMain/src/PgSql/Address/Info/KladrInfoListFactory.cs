/*
 * Builds read-only lists of address objects from a PostgreSQL Entity Framework context for CSLA.
 * The parameterless Fetch loads level-1 objects, links each to a region, ranks them in LoadFromDto
 * and sorts them, and adds region rows instead when no objects were found. The criteria Fetch
 * loads the children of one parent at one level, ordered by name. Both unlock the list, fill it
 * and lock it again before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Address.Criteria;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

 

namespace DrasaVex.Server.Factory.Main.PgSql.Address.Info
{
	public class KladrInfoListFactory : Csla.Server.ObjectFactory
    {
        public KladrInfoList Fetch()
        {
		    var dt = new KladrInfoList();

		  List<B2NKladrObjects> dblist;
		    List<B2NNsiRegion> regionlist;

			// ToList runs each query while the context is open, so the lists stay usable after the
			// using block releases it.
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {                
              dblist = ctx.DbContext.B2NKladrObjects.Include(a => a.B2NKladrAbbrevs).Where(w => w.Level == 1).ToList();

                regionlist = ctx.DbContext.B2NNsiRegion.ToList();

            }
            // The list must be writable before Add and Clear are called on it; it is locked again
            // before returning.
            SetIsReadOnly(dt, false);

                foreach (var item in dblist)
                {
				    // Links an object to a region by matching the first two GniNum characters
				    // (or "83" for "2983") against Code, ignoring case. With no match, NsiRegionId stays null.
				    var fregion = regionlist.FirstOrDefault(f => f.Code.ToUpper() == (item.GniNum == "2983" ? "83" : item.GniNum.Substring(0, 2)).ToUpper());
				    int? regionid = null;
                    if (fregion != null) regionid = fregion.Id;

                    dt.Add(LoadFromDto(item, regionid));

                }

            // ShortCode uses the same two-character rule as the region match, so GniNum "7700"
            // gives ShortCode "77".
            foreach (var kladrInfo in dt)
                        {
                            var obj = kladrInfo;
                       LoadProperty(obj, KladrInfo.ShortCodeProperty, obj.GniNum == "2983" ? "83" : obj.GniNum.Substring(0, 2));
                        }

			// Rank descending puts GniNum "7700" (rank 100) first, then "5000" (rank 50), then all
			// rank-0 items in ShortCode order. The sort produces a separate list because the
			// original list is cleared and refilled from it.
			var sortedKladr = dt.OrderByDescending(d => d.Rank).ThenBy(o => o.ShortCode).ToList();

			dt.Clear();
			foreach (var kladrInfo in sortedKladr)
                        {
                            var obj = kladrInfo;
                            dt.Add(obj);
                        }

                        if (dt.Count == 0)  // если все таки ничего не найдено - списоком добавляем регионы

                        {
                            // Region rows get no Id, GniNum or Rank, and they are added in
                            // descending OrderNum order.
                            foreach (var reg in regionlist.OrderByDescending(o => o.OrderNum))
                            {
                                var rk = new KladrInfo();
                                LoadProperty(rk, KladrInfo.NsiRegionIdProperty, reg.Id);
                                LoadProperty(rk, KladrInfo.ObjectNameFullProperty, reg.FullName);
                                LoadProperty(rk, KladrInfo.ObjectNameProperty, reg.ShortName);
                                LoadProperty(rk, KladrInfo.AbbrevFullNameProperty, reg.Abbrev);
                                LoadProperty(rk, KladrInfo.AbbrevShortNameProperty, reg.Abbrev);
                                LoadProperty(rk, KladrInfo.LevelProperty, (byte)1);
                                LoadProperty(rk, KladrInfo.ShortCodeProperty, reg.Code);
                                dt.Add(rk);
                            }
                        }

   SetIsReadOnly(dt,true);
 
            return dt;

        }

        /// <summary>
        /// Matches ParentId to criteria.Id and Level exactly, with ordering done by the database.
        /// No region lookup is done here, so NsiRegionId stays null and ShortCode is not set.
        /// </summary>
        public KladrInfoList Fetch(KladrInfoCriteria criteria)
        {
            var dt = new KladrInfoList();

           
            // get data
            var sw = new System.Diagnostics.Stopwatch();
            List<B2NKladrObjects> dblist;

            sw.Start();
          
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                dblist = ctx.DbContext.B2NKladrObjects.Include(a => a.B2NKladrAbbrevs).Where(w => w.ParentId == criteria.Id && w.Level == (short)criteria.Level).OrderBy(o => o.ObjectName).ToList();

            }
            SetIsReadOnly(dt, false);

                 foreach (var item in dblist)
                {
                    dt.Add(LoadFromDto(item));

                }

            SetIsReadOnly(dt,true);

            return dt;
        }

        /// <summary>
        /// Returns null for a null row. When the abbreviation is missing, both abbreviation names
        /// are empty, and ObjectNameFull ends in a space: "Sample" with short name "obl" gives
        /// "Sample obl", but with no abbreviation it gives "Sample ".
        /// </summary>
        private KladrInfo LoadFromDto(B2NKladrObjects dtoitem, int? regId = null)
        {
	        if (dtoitem == null) return null;
	        var kladrInfo = new KladrInfo();
	        // Rank is 100 for GniNum "7700", 50 for "5000" and 0 otherwise, which drives the
	        // descending sort in Fetch.
	        var koof = (dtoitem.GniNum == "7700" ? 100 : (dtoitem.GniNum == "5000" ? 50 : 0));

	        LoadProperty(kladrInfo, KladrInfo.IdProperty, dtoitem.Id);
	        LoadProperty(kladrInfo, KladrInfo.AbbrevFullNameProperty, (dtoitem.B2NKladrAbbrevs != null) ? dtoitem.B2NKladrAbbrevs.FullName : string.Empty);
	        LoadProperty(kladrInfo, KladrInfo.AbbrevIdProperty, dtoitem.AbbrevId);
	        LoadProperty(kladrInfo, KladrInfo.AbbrevShortNameProperty, (dtoitem.B2NKladrAbbrevs != null) ? dtoitem.B2NKladrAbbrevs.ShortName : string.Empty);
	        LoadProperty(kladrInfo, KladrInfo.GniNumProperty, dtoitem.GniNum);

	        // A null Level leaves the property at its default; Convert.ToByte throws for values
	        // outside 0–255.
	        if (dtoitem.Level.HasValue) LoadProperty(kladrInfo, KladrInfo.LevelProperty, Convert.ToByte(dtoitem.Level));
	        LoadProperty(kladrInfo, KladrInfo.ObjectNameProperty,dtoitem.ObjectName);
	        LoadProperty(kladrInfo, KladrInfo.ObjectNameFullProperty, string.Format("{0} {1}", dtoitem.ObjectName,(dtoitem.B2NKladrAbbrevs != null) ? dtoitem.B2NKladrAbbrevs.ShortName : string.Empty));
	        LoadProperty(kladrInfo, KladrInfo.OkatoProperty, dtoitem.Okato);
	        LoadProperty(kladrInfo, KladrInfo.ParentIdProperty, dtoitem.ParentId);

	        LoadProperty(kladrInfo, KladrInfo.PostIndexProperty, dtoitem.PostIndex);
	        LoadProperty(kladrInfo, KladrInfo.NsiRegionIdProperty, regId);
	        LoadProperty(kladrInfo, KladrInfo.RankProperty, koof);

	        return kladrInfo;

        }

    }
}
