using Csla;
using Csla.Server;
using System;

namespace DrasaVex.Domain.Security.TaxPayer.Info
{
    #region Using

    #endregion

    /// <summary>
    /// Коллекция информации о плательщиках
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.TaxPayer.Info.TaxPayerInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class TaxPayerInfoList :
        ReadOnlyListBase<TaxPayerInfoList, TaxPayerInfo>
    {
        #region Fetch

        /// <summary>
        /// Получает список информации о плательщиках
        /// </summary>
        /// <returns>Список информации о плательщиках</returns>
        public static TaxPayerInfoList GetAll()
        {
            return DataPortal.Fetch<TaxPayerInfoList>();
        }

        #endregion

    }
}
