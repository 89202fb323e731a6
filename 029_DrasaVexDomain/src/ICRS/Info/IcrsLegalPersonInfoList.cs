/*
 * Defines a read-only CSLA list of legal-person info items that the object factory named in its
 * attribute loads through the data portal.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.ICRS.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IcrsLegalPersonInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IcrsLegalPersonInfoList : ReadOnlyListBase<IcrsLegalPersonInfoList, IcrsLegalPersonInfo>
    {
        public static IcrsLegalPersonInfoList All()
        {
            // The fetch is made with no criteria object.
            return DataPortal.Fetch<IcrsLegalPersonInfoList>();
        }
    }
}
