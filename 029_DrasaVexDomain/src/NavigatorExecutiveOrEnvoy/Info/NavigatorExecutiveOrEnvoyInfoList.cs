/*
 * Holds a read-only list of `NavigatorExecutiveOrEnvoyInfo` rows, fetched through the CSLA data
 * portal for one `ExecutiveOrEnvoyByTaxPayerCriteria`.
 */
using System;
using Csla;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Criteria;

namespace DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info
{
    /// <summary>
    /// The data portal builds the named factory type from this assembly-qualified string at run
    /// time. A rename of that type breaks only when the fetch runs.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorExecutiveOrEnvoy.Info.NavigatorExecutiveOrEnvoyInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorExecutiveOrEnvoyInfoList : ReadOnlyListBase<NavigatorExecutiveOrEnvoyInfoList, NavigatorExecutiveOrEnvoyInfo>
    {
        #region Methods

        #region Synchronous

        /// <summary>
        /// Runs synchronously; the criteria goes to the factory unchanged.
        /// </summary>
        public static NavigatorExecutiveOrEnvoyInfoList GetList(ExecutiveOrEnvoyByTaxPayerCriteria criteria)
        {
            return DataPortal.Fetch<NavigatorExecutiveOrEnvoyInfoList>(criteria);
        }

        #endregion

        #endregion
    }
}
