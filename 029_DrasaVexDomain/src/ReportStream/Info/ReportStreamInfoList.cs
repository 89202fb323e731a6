/*
 * Fetches the full read-only list of ReportStreamInfo items in one data portal call. No criteria
 * is passed, so which rows go in is decided entirely by the server-side factory named in the
 * ObjectFactory attribute. A server failure surfaces to the caller as a DataPortalException.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Serialization;
using DrasaVex.Domain.ReportStream.Criteria;

namespace DrasaVex.Domain.ReportStream.Info
{
    /// <summary>
    /// Класс определяет список информации о потоке отчетности
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Info.ReportStreamInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportStreamInfoList : ReadOnlyListBase<ReportStreamInfoList, ReportStreamInfo>
    {
        /// <summary>
        /// Получить список
        /// </summary>
        /// <returns>Список информации о потоках отчетности</returns>
        public static ReportStreamInfoList GetList()
        {
            return DataPortal.Fetch<ReportStreamInfoList>();
        }
    }    
}
