/*
 * Caches RegionInfo items by integer id through DictManager. An id not yet cached is fetched from
 * the data portal.
 */
using DrasaVex.Domain.NsiRegion.Info;

namespace DrasaVex.Domain.Dicts
{
    public class NsiRegionsDict : DictManager<NsiRegionsDict, RegionInfo, int>
    {
        protected override DrasaVex.Domain.NsiRegion.Info.RegionInfo FetchItem(int aID)
        {
            return Csla.DataPortal.Fetch<RegionInfo>(aID);
        }
        protected override bool IdsEqual(ref int aId1, ref int aId2)
        {
            return (aId1 == aId2);
        }

    }
}
