using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.Role.Criteria;
using DrasaVex.Domain.Security.User.Criteria;

namespace DrasaVex.Domain.Security.Role.Info
{
    #region Using

    #endregion

    //Коллекция для Грида 

    //Метод фабрики описан здесь
    /// <summary>
    /// Информация о ролях. См RoleInfoListFactory
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Role.Info.RoleInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RoleInfoList :
     ReadOnlyListBase<RoleInfoList, RoleInfo>
    {
        public static RoleInfoList GetAll()
        {
            return DataPortal.Fetch<RoleInfoList>();
        }

        /// <summary>
        /// exceptList travels inside ActualCriteria, so it must be serializable through the data
        /// portal.
        /// </summary>
        public static RoleInfoList GetActualRoles(List<Guid> exceptList)
        {
            return DataPortal.Fetch<RoleInfoList>(new ActualCriteria(exceptList));
        }

        /// <summary>
        /// Проверяет не занято ли name для роли
        /// </summary>
        /// <param name="name">Имя которое надо проверить</param>
        /// <param name="id">id роли</param>
        /// <returns></returns>
        public static bool CheckExist(string name, Guid id)
        {
            return DataPortal.Fetch<RoleInfoList>(new CheckExistCriteria(name, id)).Any();
        }
    }
}
