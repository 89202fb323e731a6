/*
 * Fetches every item of the citizenship list in one call. All asks the CSLA data portal for the
 * list, and the portal hands the fetch to the factory type named in the ObjectFactory attribute.
 */
using System;
using System.Dynamic;
using Csla;
using System.Data.SqlClient;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// IFatcaCitizenshipInfoList-- read-only list of IFatcaCitizenshipInfo items fetched through the data portal
    /// </summary>
    
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IFatcaCitizenshipInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IFatcaCitizenshipInfoList : ReadOnlyListBase<IFatcaCitizenshipInfoList, IFatcaCitizenshipInfo>
    {
        #region Public methods
        /// <summary>
        /// No criteria are passed, so the factory's criteria-less fetch decides which rows come
        /// back.
        /// </summary>
        public static IFatcaCitizenshipInfoList All()
        {
            return Csla.DataPortal.Fetch<IFatcaCitizenshipInfoList>();
        }
        #endregion

        #region Constructors
        public IFatcaCitizenshipInfoList()
        {
        }
        #endregion
    }
}
