/*
 * Read-only list of ReportProfileInfo items. GetList sends the nullable type id through the CSLA
 * data portal to the factory class named in the ObjectFactory attribute.
 */
using System;

using Csla;

namespace DrasaVex.Domain.ReportProfile.Info
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportProfile.Info.ReportProfileInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportProfileInfoList : ReadOnlyListBase<ReportProfileInfoList, ReportProfileInfo>
    {
        public static ReportProfileInfoList GetList(Guid? TypeId)
        {
            return DataPortal.Fetch<ReportProfileInfoList>(TypeId);
        }
    }
}
