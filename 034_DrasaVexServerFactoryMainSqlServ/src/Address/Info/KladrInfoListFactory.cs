/*
 * Builds read-only lists of address-classifier objects. The parameterless Fetch loads all
 * first-level objects and attaches the matching region id from the region reference table. It then
 * derives a two-character short code and orders the list by rank, then short code. If there are no
 * first-level objects, it falls back to entries built from the region table. The criteria overload
 * loads the children of one parent at a given level, ordered by name. Both overloads unlock the
 * list, fill it through LoadFromDto and lock it again before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Address.Criteria;
using DrasaVex.Domain.Address.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Address.Info
{
    public class KladrInfoListFactory : ObjectFactory
    {
        #region Factory Список Карт Кладр (Инфо)
        /// <summary>
        /// Получает список КЛАДР'овских существующих областей
        /// </summary>
        /// <returns>Список КЛАДР"овских обектов</returns>
        public KladrInfoList Fetch()
        {
            var retVal = new KladrInfoList();
            List<B2NKladrObjects> lRows;
            List<B2NNsiRegion> lNsiRows;
            // Both queries are materialized with ToList inside the block, so the region matching
            // below works on in-memory lists after the context is disposed.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                lRows = ctx.DbContext.B2NKladrObjects.Include(a => a.B2NKladrAbbrevs).Where(w => w.Level == 1).ToList();
                lNsiRows = ctx.DbContext.B2NNsiRegion.ToList();
            }

            // The list is unlocked for the adds, the clear and the re-adds below, and locked again
            // just before returning.
            SetIsReadOnly(retVal, false);

            foreach (var item in lRows)
            {
                // A region is matched by the first two characters of GniNum (or "83" for "2983")
                // against its code, ignoring case; with no match the region id stays null.
                var reg = lNsiRows.FirstOrDefault(f => (f.Code.ToUpper() == (item.GniNum == "2983" ? "83" : item.GniNum.Substring(0, 2)).ToUpper()));
                int? regId = null;
                if (reg != null)
                {
                    regId = reg.Id;
                }
                retVal.Add(LoadFromDto(item, regId));
            }

            foreach (var nsi in retVal)
            {
                // ShortCode uses the same rule as the region match above: GniNum "7700" gives
                // "77", and "2983" gives "83".
                LoadProperty(nsi, KladrInfo.ShortCodeProperty, nsi.GniNum == "2983" ? "83" : nsi.GniNum.Substring(0, 2));
            }

            // Rank comes from LoadFromDto: "7700" sorts first with 100, "5000" next with 50, and
            // all others follow with 0 in ShortCode order. The list is cleared and refilled
            // because the sorted sequence is a separate copy.
            var lSorted = retVal.OrderByDescending(d => d.Rank).ThenBy(o => o.ShortCode).ToList();
            retVal.Clear();
            foreach (var kvart in lSorted)
            {
                retVal.Add(kvart);
            }

            // With no first-level rows, the list is built from region rows in descending OrderNum
            // order instead. These entries get only names, abbreviation, level 1 and the region
            // code as ShortCode, leaving Id, GniNum and Rank unset.
            if (retVal.Count == 0)
            {
                var rg = lNsiRows.OrderByDescending(o => o.OrderNum);
                foreach (var r in rg)
                {
                    var regInfo = new KladrInfo();
                    LoadProperty(regInfo, KladrInfo.NsiRegionIdProperty, r.Id);
                    LoadProperty(regInfo, KladrInfo.ObjectNameFullProperty, r.FullName);
                    LoadProperty(regInfo, KladrInfo.ObjectNameProperty, r.ShortName);
                    LoadProperty(regInfo, KladrInfo.AbbrevFullNameProperty, r.Abbrev);
                    LoadProperty(regInfo, KladrInfo.AbbrevShortNameProperty, r.Abbrev);
                    LoadProperty(regInfo, KladrInfo.LevelProperty, (byte)1);
                    LoadProperty(regInfo, KladrInfo.ShortCodeProperty, r.Code);
                    retVal.Add(regInfo);
                }
            }

            SetIsReadOnly(retVal, true);
            return retVal;
        }

        /// <summary>
        /// Получает список КЛАДР'овских обектов, которые существуют в рамках текущей Области/Региона (дочерние к указанному объекту)
        /// </summary>
        /// <returns>Список КЛАДР'овских обектов</returns>
        public KladrInfoList Fetch(KladrInfoCriteria criteria)
        {
            var retVal = new KladrInfoList();

            List<B2NKladrObjects> lRows;
            System.Diagnostics.Stopwatch loadTimer = new System.Diagnostics.Stopwatch();
            loadTimer.Start();
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Only rows whose ParentId equals criteria.Id and whose Level equals the criteria
                // level are returned, ordered by ObjectName; no region id or short code is filled
                // in for them.
                lRows =
                    ctx.DbContext.B2NKladrObjects.Include(a => a.B2NKladrAbbrevs)
                        .Where(w => w.ParentId == criteria.Id && w.Level == (int)criteria.Level)
                        .OrderBy(o => o.ObjectName)
                        .ToList();
            }

            SetIsReadOnly(retVal, false);

            foreach (var item in lRows)
            {
                retVal.Add(LoadFromDto(item));
            }

            SetIsReadOnly(retVal, true);

            return retVal;
        }

        /// <summary>
        /// Returns null for a null row. regId defaults to null, which is what the criteria overload
        /// relies on.
        /// </summary>
        private KladrInfo LoadFromDto(B2NKladrObjects dtoitem, int? regId = null)
        {
            if (dtoitem == null)
            {
                return null;
            }

            var info = new KladrInfo();
            var rank = dtoitem.GniNum == "7700" ? 100 : (dtoitem.GniNum == "5000" ? 50 : 0); //КТО В ТОП!
            LoadProperty(info, KladrInfo.IdProperty, dtoitem.Id);
            // A row without an abbreviation row gets empty abbreviation names, so ObjectNameFull
            // then ends with the object name and a trailing space.
            LoadProperty(info, KladrInfo.AbbrevFullNameProperty, (dtoitem.B2NKladrAbbrevs != null ? dtoitem.B2NKladrAbbrevs.FullName : string.Empty));
            LoadProperty(info, KladrInfo.AbbrevIdProperty, (object)dtoitem.AbbrevId);
            LoadProperty(info, KladrInfo.AbbrevShortNameProperty, (dtoitem.B2NKladrAbbrevs != null ? dtoitem.B2NKladrAbbrevs.ShortName : string.Empty));
            LoadProperty(info, KladrInfo.GniNumProperty, dtoitem.GniNum);
            LoadProperty(info, KladrInfo.LevelProperty, (object)dtoitem.Level);
            LoadProperty(info, KladrInfo.ObjectNameProperty, dtoitem.ObjectName);
            LoadProperty(info, KladrInfo.ObjectNameFullProperty, string.Format("{0} {1}", dtoitem.ObjectName, (dtoitem.B2NKladrAbbrevs != null ? dtoitem.B2NKladrAbbrevs.ShortName : string.Empty)));
            LoadProperty(info, KladrInfo.OkatoProperty, dtoitem.Okato);
            LoadProperty(info, KladrInfo.ParentIdProperty, dtoitem.ParentId);
            LoadProperty(info, KladrInfo.PostIndexProperty, dtoitem.PostIndex);
            LoadProperty(info, KladrInfo.NsiRegionIdProperty, regId);
            LoadProperty(info, KladrInfo.RankProperty, rank);
            return info;
        }
        #endregion
    }
}
