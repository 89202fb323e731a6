using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Security.Context.Role.Info
{
    /// <summary>
    /// Список ролей.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Context.Role.Info.RoleInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RoleInfoList : ReadOnlyListBase<RoleInfoList, RoleInfo>
    {
        #region Фабричные  методы

        /// <summary> Получить список ролей пользователя. </summary>
        /// <param name="userId"> Id пользователя. </param>
        public static RoleInfoList GetRolesOfUser(Guid userId)
        {
            // The user id is the only criteria passed to the server factory.
            return DataPortal.Fetch<RoleInfoList>(userId);
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        public RoleInfoList() {  }

        #endregion
    }
}
