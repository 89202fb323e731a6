/*
 * Read-only list of CountryInfo items, filled by the factory named in the attribute when the
 * criteria-less fetch runs.
 */
using Csla;
using System;

namespace DrasaVex.Domain.NsiCountry.Info
{
    /// <summary>
    /// Read-only list of all countries.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiCountry.Info.CountryInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CountryInfoList : ReadOnlyListBase<CountryInfoList, CountryInfo>
    {
        #region Factory Methods

        /// <summary>
        /// No criteria is passed, so the factory's parameterless fetch builds the whole list.
        /// </summary>
        public static CountryInfoList GetAllCountries()
        {
            return DataPortal.Fetch<CountryInfoList>();
        }

        #endregion
    }
}
