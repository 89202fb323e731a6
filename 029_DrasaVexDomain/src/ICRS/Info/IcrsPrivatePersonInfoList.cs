/*
 * Returns the full read-only list of IcrsPrivatePersonInfo items. All calls the CSLA data portal
 * without criteria, and the portal delegates the fetch to the factory type named in the
 * ObjectFactory attribute.
 */
using System;
using System.Dynamic;
using Csla;
using System.Data.SqlClient;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// IcrsPrivatePersonInfoList-- read-only list of IcrsPrivatePersonInfo items fetched through the data portal
    /// </summary>
    
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IcrsPrivatePersonInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IcrsPrivatePersonInfoList : ReadOnlyListBase<IcrsPrivatePersonInfoList, IcrsPrivatePersonInfo>
    {
        #region Public methods
        public static IcrsPrivatePersonInfoList All()
        {
            return Csla.DataPortal.Fetch<IcrsPrivatePersonInfoList>();
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor does no work, so a new list starts empty.
        /// </summary>
        public IcrsPrivatePersonInfoList()
        {
        }
        #endregion
    }
}
