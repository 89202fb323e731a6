/*
 * Reads every row of the favourites table, oldest InsDate first, and copies eleven columns of each
 * row into a FavoriteInfo that is added to a FavoriteInfoList.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Favorite.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Favorite.Info
{
   public class FavoriteInfoListFactory : ObjectFactory
    {
        public FavoriteInfoList Fetch()
        {
            var list = new FavoriteInfoList();
            // The list is opened for writing so that Add works, and it is locked again before it
            // is returned.
            SetIsReadOnly(list, false);

            IList<B2NFavorite> allFavorities;
            using (var dbm = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // ToList materializes the rows inside the using block, so the mapping loop below
                // runs after the context scope has closed.
                allFavorities = dbm.DbContext.B2NFavorite.OrderBy(f => f.InsDate).ToList();
            }

            foreach (var f in allFavorities)
            {
                var favoriteInfo = new FavoriteInfo();
                LoadProperty(favoriteInfo, FavoriteInfo.IdProperty, f.Id);
                LoadProperty(favoriteInfo, FavoriteInfo.ItemIdProperty, f.ItemId);
                LoadProperty(favoriteInfo, FavoriteInfo.ItemNameProperty, f.ItemName);
                LoadProperty(favoriteInfo, FavoriteInfo.NavigatorItemTypeProperty, f.NavigatorItemType);
                LoadProperty(favoriteInfo, FavoriteInfo.TaxPayerIdProperty, f.TaxPayerId);
                LoadProperty(favoriteInfo, FavoriteInfo.ParentItemIdProperty, f.ParentItemId);
                LoadProperty(favoriteInfo, FavoriteInfo.ParentNavItemTypeProperty, f.ParentNavItemType);
                LoadProperty(favoriteInfo, FavoriteInfo.ItemFullNameProperty, f.ItemFullName);
                LoadProperty(favoriteInfo, FavoriteInfo.ImageIndexProperty, f.ImageIndex);
                LoadProperty(favoriteInfo, FavoriteInfo.ItemHashCodeProperty, f.ItemHashCode);
                LoadProperty(favoriteInfo, FavoriteInfo.DocumentIdProperty, f.DocumentId);
                list.Add(favoriteInfo);
            }

            SetIsReadOnly(list, true);
            return list;
        }
    }
}
