using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;

namespace DrasaVex.Domain.NavigatorReportSlot.Info
{
    /// <summary>
    /// Информационный класс табличной части навигтора исполнения
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportSlot.Info.NavigatorReportSlotInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorReportSlotInfoList : ReadOnlyListBase<NavigatorReportSlotInfoList, NavigatorReportSlotInfo>
    {

        /// <summary>
        /// Получить список для таблицы НIII
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static NavigatorReportSlotInfoList GetList(NavigatorReportSlotByPeriodCriteria criteria)
        {
            // Runs synchronously through the data portal. The ObjectFactory attribute on the class
            // sends the fetch to the named server factory type, so that type must keep a fetch
            // method that accepts this criterion.
            return DataPortal.Fetch<NavigatorReportSlotInfoList>(criteria);
        }

		/// <summary>
		/// Прогрев запроса панели навигации
		/// </summary>
		public static void NavigatorQueryWarm()
        {
            // Starts an asynchronous fetch with the empty criterion and returns at once. The
            // result is discarded, so the call only serves to run the navigator query ahead of
            // real use.
            DataPortal.FetchAsync<NavigatorReportSlotInfoList>(NavigatorReportSlotByPeriodCriteria.GetEmpty());
        }
    }
}
