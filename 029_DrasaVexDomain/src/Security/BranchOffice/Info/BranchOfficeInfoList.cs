/*
 * Read-only list of BranchOfficeInfo rows for a permission block, fetched in one data portal call.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Serialization;
using DrasaVex.Domain.Security.BranchOffice.Criteria;

namespace DrasaVex.Domain.Security.BranchOffice.Info
{
    /// <summary>
    /// Класс определяет выбранный список гуидов отделений
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.BranchOffice.Info.BranchOfficeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class BranchOfficeInfoList : ReadOnlyListBase<BranchOfficeInfoList, BranchOfficeInfo>
    {
        /// <summary>
        /// Получение выбранных отделений для блока прав
        /// </summary>
        /// <returns>Список информации, входящих в справочник отделения</returns>
        public static BranchOfficeInfoList GetBranchByPermBlock(ByPermBlockCriteria criteria)
        {
            // The whole ByPermBlockCriteria object is handed to the factory's fetch. The list
            // cannot be edited afterwards, so a changed selection means fetching a new list.
            return DataPortal.Fetch<BranchOfficeInfoList>(criteria);
        }
    }
}
