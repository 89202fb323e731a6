using System;
using System.Security.Principal;
using Csla;
using Csla.DataPortalClient;

namespace DrasaVex.Domain.KladrMasterImport.Info
{
    /// <summary>
    /// Plain serializable data row with no CSLA tracking; the nullable fields let rows with missing
    /// values be passed on unchanged.
    /// </summary>
    [Serializable]
    public class KladrObjects
    {
        #region Свойства и свойства для databinding
        /// <summary>
        /// Код записи (ID)
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Наименование объекта
        /// </summary>
        public string ObjectName { get; set; }
        /// <summary>
        /// Код записи
        /// </summary>
        public Int16? AbbrevId { get; set; }
        /// <summary>
        /// Уровень адресного объекта
        /// </summary>
        public byte? Level { get; set; }

        /// <summary>
        /// Родитель
        /// </summary>
        public int? ParentId { get; set; }
        /// <summary>
        /// Почтовый индекс
        /// </summary>
        public string PostIndex { get; set; }
        /// <summary>
        /// Код ИФНС
        /// </summary>
        public string GniNum { get; set; }

        /// <summary>
        /// Код ОКАТО
        /// </summary>
        public string Okato { get; set; }
        /// <summary>
        /// Код объекта
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Краткое наименование типа объекта
        /// </summary>
        public string Socr { get; set; }
        #endregion
    }
}
