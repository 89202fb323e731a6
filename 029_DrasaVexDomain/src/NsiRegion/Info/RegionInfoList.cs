using System;
using Csla;

namespace DrasaVex.Domain.NsiRegion.Info
{
    /// <summary>
    /// Список сведений о регионах
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiRegion.Info.RegionInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RegionInfoList : ReadOnlyListBase<RegionInfoList, RegionInfo>
    {
        /// <summary>
        /// Получить все регионы
        /// </summary>
        /// <returns>Регионы</returns>
        public static RegionInfoList GetAllRegions()
        {
            // Fetches every region on each call with no caching in this class.
            return DataPortal.Fetch<RegionInfoList>();
        }
    }
}
