/*
 * Read-only list of IFatcaSubjectInfo whose All() fetches through the CSLA data portal, which
 * hands the work to the factory type named in the ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.ICRS.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IFatcaSubjectInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IFatcaSubjectInfoList : ReadOnlyListBase<IFatcaSubjectInfoList, IFatcaSubjectInfo>
    {
        /// <summary>
        /// Fetch with no criteria, so the factory decides which rows come back.
        /// </summary>
        public static IFatcaSubjectInfoList All()
        {
            return DataPortal.Fetch<IFatcaSubjectInfoList>();
        }
    }
}
