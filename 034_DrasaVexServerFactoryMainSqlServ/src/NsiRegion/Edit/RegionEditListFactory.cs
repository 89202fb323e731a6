/*
 * Builds an editable RegionEditList of all regions, highest OrderNum first, where each item is a
 * child object holding a region code and a display name.
 */
using DrasaVex.Domain.NsiRegion.Edit;
using System.Linq;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiRegion.Edit
{
    public class RegionEditListFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocal()]
        public RegionEditList Fetch()
        {
            var result = new RegionEditList();
            // Change notifications stay off while the list fills, so no ListChanged event fires
            // for each added item.
            result.RaiseListChangedEvents = false;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var regionList = ctx.DbContext.B2NNsiRegion.OrderByDescending(o => o.OrderNum).ToList();
                foreach (var region in regionList)
                {
                    var reg = Csla.DataPortal.CreateChild<RegionEdit>();
                    LoadProperty(reg, RegionEdit.RegionCodeProperty, region.Code);
                    // A missing FullName falls back to ShortName.
                    LoadProperty(reg, RegionEdit.RegionNameProperty, region.FullName ?? region.ShortName);
                    result.Add(reg);
                }
            }
            result.RaiseListChangedEvents = true;
            return result;
        }
    }
}
