/*
 * Read-only list of TaxPayerInfo items, loaded through the CSLA data portal, which hands the fetch
 * to the server factory named in the ObjectFactory attribute. SelectAll and SelectAllAsync both
 * fetch with no criteria, so each returns every record the factory loads. The Guid indexer then
 * searches the already loaded items in memory.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Server;


namespace DrasaVex.Domain.TaxPayer.Info
{
    /// <summary>
    /// Информация о плательщиках.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Info.TaxPayerInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class TaxPayerInfoList: ReadOnlyListBase<TaxPayerInfoList, TaxPayerInfo>
    {
        #region Фабричные методы

        /// <summary>
        /// Получить список ВСЕХ записей.
        /// </summary>
        public static async Task<TaxPayerInfoList> SelectAllAsync()
        {
            return await DataPortal.FetchAsync<TaxPayerInfoList>();
        }

        /// <summary>
        /// Получить список ВСЕХ записей.
        /// </summary>
        public static TaxPayerInfoList SelectAll()
        {
            return DataPortal.Fetch<TaxPayerInfoList>();
        }

        #endregion //Фабричные методы

        #region Свойства

        public TaxPayerInfo this[Guid id]
        {
            get
            {
                // ToList copies the items and this scans them one by one, so a lookup costs time
                // in proportion to the list size. It returns null when no item's Id matches, and
                // the first match if Ids repeat.
                return this.ToList().FirstOrDefault(l => l.Id == id);
            }
        }

        #endregion //Свойства
    }
}
