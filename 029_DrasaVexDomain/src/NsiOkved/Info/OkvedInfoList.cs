using System;
using Csla;

namespace DrasaVex.Domain.NsiOkved.Info
{
    /// <summary>
    /// Список сведений о о классификаторе ОКВЭД
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiOkved.Info.OkvedInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class OkvedInfoList : ReadOnlyListBase<OkvedInfoList, OkvedInfo>
    {
        /// <summary>
        /// Получить все классификаторы ОКВЭД
        /// </summary>
        /// <returns>ОКВЭД</returns>
        public static OkvedInfoList GetAllOkved()
        {
            // Fetches the full activity list on every call; nothing here caches it.
            return DataPortal.Fetch<OkvedInfoList>();
        }
    }
}
