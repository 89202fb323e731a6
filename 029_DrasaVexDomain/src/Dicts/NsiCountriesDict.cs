/*
 * Caches CountryInfo items by integer id through DictManager. An id not yet cached is fetched from
 * the data portal.
 */
using DrasaVex.Domain.NsiCountry.Info;

namespace DrasaVex.Domain.Dicts
{
    public class NsiCountriesDict : DictManager<NsiCountriesDict, CountryInfo, int>
    {
        protected override DrasaVex.Domain.NsiCountry.Info.CountryInfo FetchItem(int aID)
        {
            return Csla.DataPortal.Fetch<CountryInfo>(aID);
        }
        protected override bool IdsEqual(ref int aId1, ref int aId2)
        {
            return (aId1 == aId2);
        }

    }
}
