/*
 * Read-only list of FatcaFFIInfo fetched through the CSLA data portal, routed by ObjectFactory to
 * a named server factory.
 */
using System;
using Csla.Server;
using Csla;
using DrasaVex.Domain.FatcaFFI.Criteria;

namespace DrasaVex.Domain.FatcaFFI.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FatcaFFI.Info.FatcaFFIInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FatcaFFIInfoList : ReadOnlyListBase<FatcaFFIInfoList, FatcaFFIInfo>
    {
        /// <summary>
        /// Wraps name and code in a FatcaFFICriteria; either may be null, as the criteria
        /// constructor allows.
        /// </summary>
        public static FatcaFFIInfoList GetFatcaFFIInfoList(string name, string code) => GetList(new FatcaFFICriteria(name, code));

        public static FatcaFFIInfoList GetList(FatcaFFICriteria criteria = null)
        {
            return DataPortal.Fetch<FatcaFFIInfoList>(criteria);
        }

    }
}
