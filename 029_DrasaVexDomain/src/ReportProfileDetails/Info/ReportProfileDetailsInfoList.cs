using System;

using Csla;

namespace DrasaVex.Domain.ReportProfileDetails.Info
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportProfileDetails.Info.ReportProfileDetailsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportProfileDetailsInfoList : ReadOnlyListBase<ReportProfileDetailsInfoList, ReportProfileDetailsInfo>
    {
        /// <summary>
        /// Read-only list of ReportProfileDetailsInfo items. GetList passes the nullable form id
        /// through the CSLA data portal to the list factory named on this class.
        /// </summary>
        public static ReportProfileDetailsInfoList GetList(Guid? FormId)
        {
            return DataPortal.Fetch<ReportProfileDetailsInfoList>(FormId);
        }
    }
}
