using System;
using Csla;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Domain.ReportForms.Info
{
    /// <summary>
    /// Serializable so the data portal can move the list between client and server.
    /// </summary>
    [Serializable]
    public class TaxPayerInfoList : ReadOnlyListBase<TaxPayerInfoList, TaxPayerInfo>
    {
        /// <summary>
        /// Добавляет правила авторизации доступа к объекту.
        /// </summary>
        private static void AddObjectAuthorizationRules()
        {
        }

        /// <summary>
        /// Получить объект TaxPayerInfoList по фильтру.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static TaxPayerInfoList GetReadOnlyList(string filter)
        {
            // The data portal creates the object and calls the DataPortal_Fetch overload whose
            // parameter type matches the string filter.
            return DataPortal.Fetch<TaxPayerInfoList>(filter);
        }

        /// <summary>
        /// Закрытый конструктор.
        /// </summary>
        private TaxPayerInfoList()
        { }
        /// <summary>
        /// Метод, который загружает объект из БД по указанному критерию.
        /// </summary>
        /// <param name="criteria"></param>
        private void DataPortal_Fetch(string criteria)
        {

        }
    }
}
