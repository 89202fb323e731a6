/*
 * Fetches all owner records at once. All calls the CSLA data portal, which creates the factory
 * named in the ObjectFactory attribute and uses it to build a read-only list of IFatcaOwnerInfo.
 */
using System;
using System.Dynamic;
using Csla;
using System.Data.SqlClient;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// IFatcaOwnerInfoList-- read-only list of IFatcaOwnerInfo items fetched through the data portal
    /// </summary>
    
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IFatcaOwnerInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IFatcaOwnerInfoList : ReadOnlyListBase<IFatcaOwnerInfoList, IFatcaOwnerInfo>
    {
        #region Public methods
        public static IFatcaOwnerInfoList All()
        {
            return Csla.DataPortal.Fetch<IFatcaOwnerInfoList>();
        }
        #endregion

        #region Constructors
        public IFatcaOwnerInfoList()
        {
        }
        #endregion
    }
}
