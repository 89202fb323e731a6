/*
 * Read-only list of NsiCurrencyInfo items with two static entry points that make the same
 * criteria-less data portal fetch.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.NsiCurrency.Info;
using Csla.Server;

namespace DrasaVex.Domain.NsiCurrency.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiCurrency.Info.NsiCurrencyInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NsiCurrencyInfoList : ReadOnlyListBase<NsiCurrencyInfoList, NsiCurrencyInfo>
    {
        #region GetAll

        public static NsiCurrencyInfoList GetAll()
        {
            return DataPortal.Fetch<NsiCurrencyInfoList>();
        }

        #endregion
        /// <summary>
        /// Same call as GetAll, so both return a list built by the factory's parameterless fetch.
        /// </summary>
        public static NsiCurrencyInfoList GetAllCurrency()
        {
            return DataPortal.Fetch<NsiCurrencyInfoList>();
        }
    }
}
