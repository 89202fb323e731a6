using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.NavigatorTaxPayerDetails.Criteria;

namespace DrasaVex.Domain.NavigatorTaxPayerDetails.Info
{
    /// <summary>
    /// Список узлов навигатора по налогоплательщику.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorTaxPayerDetails.Info.NavigatorTaxPayerDetailsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorTaxPayerDetailsInfoList : ReadOnlyListBase<NavigatorTaxPayerDetailsInfoList, NavigatorTaxPayerDetailsInfo>
    {
        /// <summary>
        /// Получить список данных для данного навигатора.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static NavigatorTaxPayerDetailsInfoList GetInfoList(NavigatorTaxPayerDetailsCriteria criteria)
        {
            // Fetch goes through the data portal to the ObjectFactory named on the class; the
            // factory type name must match the server assembly exactly, or the call fails at run
            // time.
            return DataPortal.Fetch<NavigatorTaxPayerDetailsInfoList>(criteria);
        }
    }
}
