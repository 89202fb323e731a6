/*
 * Read-only list of ReportLevelInfo items. GetList passes its string unchanged to
 * DataPortal.Fetch, and ReportLevelInfoListFactory decides how that string selects levels.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.ReportLevel.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportLevel.Info.ReportLevelInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    /// <summary>
    /// Уровни презентации формы
    /// </summary>
    public class ReportLevelInfoList : ReadOnlyListBase<ReportLevelInfoList, ReportLevelInfo>
    {
        public static ReportLevelInfoList GetList(string criteria)
        {
            return DataPortal.Fetch<ReportLevelInfoList>(criteria);
        }
    }
}
