/*
 * Loads the whole country list through the CSLA data portal. The ObjectFactory attribute gives the
 * type and assembly string of the factory that the portal loads to do the fetch.
 */
using System;
using System.Dynamic;
using Csla;
using System.Data.SqlClient;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// IFatcaCountryInfoList-- read-only list of IFatcaCountryInfo items fetched through the data portal
    /// </summary>
    
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IFatcaCountryInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IFatcaCountryInfoList : ReadOnlyListBase<IFatcaCountryInfoList, IFatcaCountryInfo>
    {
        #region Public methods
        /// <summary>
        /// Returns whatever list the portal builds; the list type is read-only, so callers cannot
        /// add or remove items.
        /// </summary>
        public static IFatcaCountryInfoList All()
        {
            return Csla.DataPortal.Fetch<IFatcaCountryInfoList>();
        }
        #endregion

        #region Constructors
        public IFatcaCountryInfoList()
        {
        }
        #endregion
    }
}
