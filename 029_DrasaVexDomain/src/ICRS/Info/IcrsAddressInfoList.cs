/*
 * Read-only CSLA list of IcrsAddressInfo items, loaded through the factory named in its attribute.
 */
using System;
using Csla;
using Csla.Server;


namespace DrasaVex.Domain.ICRS.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IcrsAddressInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IcrsAddressInfoList : ReadOnlyListBase<IcrsAddressInfoList, IcrsAddressInfo>
    {

        #region Factory Methods

        /// <summary>
        /// Fetches with no criteria, so the factory decides which rows come back.
        /// </summary>
        public static IcrsAddressInfoList All()
        {
            return DataPortal.Fetch<IcrsAddressInfoList>();
        }
        #endregion

    }


}
