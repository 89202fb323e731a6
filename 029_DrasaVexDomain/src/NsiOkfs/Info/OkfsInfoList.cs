using System;
using Csla;

namespace DrasaVex.Domain.NsiOkfs.Info
{
    /// <summary>
    /// Список сведений о о классификаторе ОКФС
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiOkfs.Info.OkfsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class OkfsInfoList : ReadOnlyListBase<OkfsInfoList, OkfsInfo>
    {
        /// <summary>
        /// Получить все формы собственности
        /// </summary>
        /// <returns>Формы собственности</returns>
        public static OkfsInfoList GetAllOkfs()
        {
            // Runs the data portal fetch each call; nothing here caches the list, so repeated
            // calls reload every form.
            return DataPortal.Fetch<OkfsInfoList>();
        }
    }
}
