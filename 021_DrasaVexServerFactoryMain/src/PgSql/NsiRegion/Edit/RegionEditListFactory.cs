/*
 * Loads all regions, highest OrderNum first, into an editable RegionEditList whose children are
 * created through the data portal, and fills in only each child's code and display name.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NsiRegion.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiRegion.Edit
{
    public class RegionEditListFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal keeps this fetch on the calling side instead of routing it through a remote
        /// data portal.
        /// </summary>
        [RunLocal()]
        public RegionEditList Fetch()
        {
            var objList = new RegionEditList();
            // Change notifications are off during the bulk add and are turned back on just before
            // returning.
            objList.RaiseListChangedEvents = false;

            using (var dbContextManager =
                DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var invoiceDtoList = dbContextManager.DbContext.B2NNsiRegion.
                    OrderByDescending(o => o.OrderNum).
                    ToList();

                foreach (var it in invoiceDtoList)
                {
                    var item = DataPortal.CreateChild<RegionEdit>();
                    LoadProperty(item, RegionEdit.RegionCodeProperty, it.Code);
                    // FullName is preferred, and when it is null the ShortName is shown instead.
                    LoadProperty(item, RegionEdit.RegionNameProperty, it.FullName ?? it.ShortName);
                    objList.Add(item);
                }
            }

            objList.RaiseListChangedEvents = true;
            return objList;
        }
    }
}
