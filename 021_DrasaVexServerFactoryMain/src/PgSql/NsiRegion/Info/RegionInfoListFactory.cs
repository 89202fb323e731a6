/*
 * Loads every region as a read-only RegionInfoList, sorted by OrderNum descending and then by
 * ShortName, so regions that share an OrderNum appear alphabetically by short name.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq.Expressions;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiRegion.Info
{
	public class RegionInfoListFactory : ObjectFactory
	{
        public RegionInfoList Fetch()
        {
            var objList = new RegionInfoList();
            // Items can only be added while the list is writable, and it is locked again after
            // mapping.
            SetIsReadOnly(objList, false);

            using (var dbContextManager =
                DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var invoiceDtoList = dbContextManager.DbContext.B2NNsiRegion.
                    OrderByDescending(r => r.OrderNum).
                    ThenBy(r => r.ShortName).
                    ToList();

                foreach (var it in invoiceDtoList)
                {
                    var item = new RegionInfo();
                    // ShortName itself is not loaded into the items, although it drives the
                    // secondary sort.
                    LoadProperty(item, RegionInfo.IdProperty, it.Id);
                    LoadProperty(item, RegionInfo.AbbrevProperty, it.Abbrev);
                    LoadProperty(item, RegionInfo.CodeProperty, it.Code);
                    LoadProperty(item, RegionInfo.FullNameProperty, it.FullName);                    
                    LoadProperty(item, RegionInfo.OrderNumProperty, it.OrderNum);
                    // The display text is Code, three spaces, then FullName, and a null FullName
                    // leaves just the code followed by the spaces.
                    LoadProperty(item, RegionInfo.CodeAndNameProperty, $"{it.Code}   {it.FullName}");
                    objList.Add(item);
                }
            }

            SetIsReadOnly(objList, true);
            return objList;
        }
    }
}
