/*
 * Retrieves all group-type account summaries in a single call. All goes through the CSLA data
 * portal, which routes the fetch to the factory named in the ObjectFactory attribute and returns a
 * read-only list of IFatcaGroupTypeAccountInfo items.
 */
using System;
using System.Dynamic;
using Csla;
using System.Data.SqlClient;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// IFatcaGroupTypeAccountInfoList-- read-only list of IFatcaGroupTypeAccountInfo items fetched through the data portal
    /// </summary>
    
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IFatcaGroupTypeAccountInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IFatcaGroupTypeAccountInfoList : ReadOnlyListBase<IFatcaGroupTypeAccountInfoList, IFatcaGroupTypeAccountInfo>
    {
        #region Public methods
        public static IFatcaGroupTypeAccountInfoList All()
        {
            return Csla.DataPortal.Fetch<IFatcaGroupTypeAccountInfoList>();
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor does no work, so a new list starts empty.
        /// </summary>
        public IFatcaGroupTypeAccountInfoList()
        {
        }
        #endregion
    }
}
