/*
 * Reads every row of the favorite table, ordered by insertion date, and builds a read-only
 * FavoriteInfoList. Each item copies eleven columns of its row. The query is materialized with
 * ToList inside the context scope, so the context is released before mapping starts. The list is
 * writable only while it is being filled.
 */
using System.Collections.Generic;
using System.Linq;

using Csla;
using Csla.Server;

using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using DrasaVex.Domain.Favorite.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.Favorite.Info
{
    public class FavoriteInfoListFactory : ObjectFactory
    {
        public FavoriteInfoList Fetch()
        {
            FavoriteInfoList list = new FavoriteInfoList();
            this.SetIsReadOnly(list, false);

            IList<DrasaVex.Server.Factory.Main.PgSqlServer.B2NFavorite> requests;
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The ordering runs in the database, and rows with equal InsDate come back in no
                // guaranteed order. An empty table yields an empty list.
                requests = ctx.DbContext.B2NFavorite.OrderBy(c => c.InsDate).ToList();
            }

            foreach (var item in requests)
            {
                FavoriteInfo newFavoriteInfo = new FavoriteInfo();
                // The Id carried here is what FavoriteEditFactory.Create uses to produce an old
                // edit object that can be deleted.
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.IdProperty, item.Id);
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.ItemIdProperty, item.ItemId);
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.ItemNameProperty, item.ItemName);
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.NavigatorItemTypeProperty, item.NavigatorItemType);
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.TaxPayerIdProperty, item.TaxPayerId);
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.ParentItemIdProperty, item.ParentItemId);
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.ParentNavItemTypeProperty, item.ParentNavItemType);
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.ItemFullNameProperty, item.ItemFullName);
                // ImageIndex is loaded as stored, whereas the insert path narrows it with
                // Convert.ToInt16.
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.ImageIndexProperty, item.ImageIndex);
                // ItemHashCode and DocumentId together form the key that InsertObject uses to
                // detect an existing favorite.
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.ItemHashCodeProperty, item.ItemHashCode);
                this.LoadProperty(newFavoriteInfo, FavoriteInfo.DocumentIdProperty, item.DocumentId);

                list.Add(newFavoriteInfo);
            }

            this.SetIsReadOnly(list, true);

            return list;
        }
    }
}
