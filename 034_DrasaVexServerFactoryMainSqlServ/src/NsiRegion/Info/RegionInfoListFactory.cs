/*
 * Builds a read-only list of region info objects from the B2NNsiRegion table of the
 * "B2SqlDbContext" EF6 context. Fetch unlocks the new list, loads all rows sorted by descending
 * order number and then by short name, copies each row into a RegionInfo, and locks the list again
 * before returning it.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NsiRegion.Info;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiRegion.Info
{
	public class RegionInfoListFactory : ObjectFactory
	{
		public RegionInfoList Fetch()
		{
			var result = new RegionInfoList();
            SetIsReadOnly(result, false);
            List<B2NNsiRegion> dataRegions;
			using(var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
				// ToList runs the query inside the using block, so mapping works on objects
				// already in memory after the context is released.
				dataRegions = ctx.DbContext.B2NNsiRegion.OrderByDescending(r => r.OrderNum).ThenBy(r => r.ShortName).ToList();
            }
            foreach (B2NNsiRegion dataRegion in dataRegions) {
                var dataResult = new RegionInfo();
                LoadProperty(dataResult, RegionInfo.IdProperty, dataRegion.Id);
				LoadProperty(dataResult, RegionInfo.AbbrevProperty, dataRegion.Abbrev);
				LoadProperty(dataResult, RegionInfo.CodeProperty, dataRegion.Code);
				LoadProperty(dataResult, RegionInfo.FullNameProperty, dataRegion.FullName);
				LoadProperty(dataResult, RegionInfo.OrderNumProperty, dataRegion.OrderNum);
				// Joins code and full name with three spaces, so code "01" and name "N" give "01
				// N".
				LoadProperty(dataResult, RegionInfo.CodeAndNameProperty, string.Format("{0}   {1}", dataRegion.Code, dataRegion.FullName));
				result.Add(dataResult);
            }
			SetIsReadOnly(result, true);
			return result;
		}
	}
}
