/*
 * Read-only CSLA list of ActiveUserInfo items. GetList calls DataPortal.Fetch with no criteria, so
 * the portal passes the request to the factory type named in the ObjectFactory attribute, which
 * builds and returns the filled list.
 */
using Csla;
using Csla.Server;
using System;

namespace DrasaVex.Domain.User.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.User.Info.ActiveUserInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ActiveUserInfoList : ReadOnlyListBase<ActiveUserInfoList, ActiveUserInfo>
    {
        #region Фабричные методы

        /// <summary>
        /// Метод создает объект типа ActiveUserInfoList
        /// </summary>
        /// <returns></returns>
        public static ActiveUserInfoList GetList()
        {
            return DataPortal.Fetch<ActiveUserInfoList>();
        }

        #endregion Фабричные методы
    }
}
