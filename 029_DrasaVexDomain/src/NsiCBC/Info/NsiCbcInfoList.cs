/*
 * Read-only collection of NsiCbcInfo items fetched through the data portal from the factory named
 * in its attribute.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.NsiCbc.Criteria;

namespace DrasaVex.Domain.NsiCbc.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiCbc.Info.NsiCbcInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NsiCbcInfoList : ReadOnlyListBase<NsiCbcInfoList, NsiCbcInfo>
    {
        #region GetAll

        public static NsiCbcInfoList GetAll()
        {
            return DataPortal.Fetch<NsiCbcInfoList>();
        }

        #endregion

        /// <summary>
        /// Unlike GetAll, this passes the criteria object, so the factory's fetch overload that
        /// takes that criteria type handles the call.
        /// </summary>
        public static NsiCbcInfoList GetAllCBC(NsiCbcListCriteria criteria)
        {
            return DataPortal.Fetch<NsiCbcInfoList>(criteria);
        }

    }
}
