/*
 * Fetches the person records as a read-only CSLA list through the data portal. The portal hands
 * the loading to the object factory class named by the assembly-qualified string in the attribute.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.ICRS.Info
{
    #region IcrsControlPersonInfoList

    /// <summary>
    /// Список сведений о лице
    /// </summary>
    [Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IcrsControlPersonInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IcrsControlPersonInfoList : ReadOnlyListBase<IcrsControlPersonInfoList, IcrsControlPersonInfo>
    {
        #region Методы

        /// <summary>
        /// Получить все сведения о юридическом лице.
        /// </summary>
        public static IcrsControlPersonInfoList All()
        {
            // No criteria are passed, so the factory's criteria-free fetch supplies the whole
            // list.
            return DataPortal.Fetch<IcrsControlPersonInfoList>();
        }

        #endregion
    }

    #endregion
}
