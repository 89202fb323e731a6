using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;

namespace DrasaVex.Domain.NavigatorReportSlot.Info
{
    /// <summary>
    /// Информационный класс табличной части навигтора исполнения (может в случае чего и другие формы использовать)
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportSlot.Info.NavigatorReportSlotShortInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorReportSlotShortInfoList : ReadOnlyListBase<NavigatorReportSlotShortInfoList, NavigatorReportSlotShortInfo>  
    {

        /// <summary>
        /// Получить список для таблицы НИII
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static NavigatorReportSlotShortInfoList GetList(NavigatorReportSlotCriteria criteria)
        {
            // The ObjectFactory attribute sends this fetch to the named server factory. That
            // factory must accept NavigatorReportSlotCriteria, which is not the per-period
            // criterion used by NavigatorReportSlotInfoList.
            return DataPortal.Fetch<NavigatorReportSlotShortInfoList>(criteria);
        }
        
    }
}
