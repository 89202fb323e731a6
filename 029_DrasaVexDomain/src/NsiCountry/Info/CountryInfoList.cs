using Csla;
using System;

namespace DrasaVex.Domain.NsiCountry.Info
{
    /// <summary>
    /// Read-only list of all countries. There is no ObjectFactory attribute, unlike the other
    /// lists.
    /// </summary>
    [Serializable]
    public class CountryInfoList : ReadOnlyListBase<CountryInfoList, CountryInfo>
    {
        #region Factory Methods

        public static CountryInfoList GetAllCountries()
        {
            return DataPortal.Fetch<CountryInfoList>();
        }

        #endregion
    }
}
