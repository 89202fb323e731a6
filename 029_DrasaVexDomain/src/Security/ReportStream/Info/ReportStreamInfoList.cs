/*
 * Read-only collection of ReportStreamInfo rows, loaded by the factory named in the ObjectFactory
 * attribute.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.Security.ReportStream.Criteria;

namespace DrasaVex.Domain.Security.ReportStream.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.ReportStream.Info.ReportStreamInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportStreamInfoList : ReadOnlyListBase<ReportStreamInfoList, ReportStreamInfo>
    {
        /// <summary>
        /// Получение потоков отчетов определенного блока разрешений
        /// </summary>
        public static ReportStreamInfoList GetByPermBlock(ByPermBlockCriteria criteria)
        {
            // DataPortal.Fetch hands the criteria to that factory's fetch method, picked by the
            // criteria type, and returns the list it builds; nothing is filtered here.
            return DataPortal.Fetch<ReportStreamInfoList>(criteria);
        }
    }
}
