/*
 * Read-only list of FatcaCountryCurrencyInfo loaded through the CSLA data portal, which the
 * ObjectFactory attribute routes to a named server factory class.
 */
using System;
using Csla;
using DrasaVex.Domain.FatcaCountryCurrency.Criteria;
using Csla.Server;

namespace DrasaVex.Domain.FatcaCountryCurrency.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FatcaCountryCurrency.Info.FatcaCountryCurrencyInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FatcaCountryCurrencyInfoList : ReadOnlyListBase<FatcaCountryCurrencyInfoList, FatcaCountryCurrencyInfo>
    {
        /// <summary>
        /// Calling GetList() with no argument hands a null criteria straight to Fetch.
        /// </summary>
        public static FatcaCountryCurrencyInfoList GetList(FatcaCountryCurrencyCriteria criteria = null)
        {
            return DataPortal.Fetch<FatcaCountryCurrencyInfoList>(criteria);
        }
    }
}
