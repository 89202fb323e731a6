using System;
using System.Security.Principal;
using Csla;
using Csla.DataPortalClient;

namespace DrasaVex.Domain.KladrMasterImport.Info
{
    /// <summary>
    /// Plain serializable data row with no CSLA tracking, used only to carry abbreviation rows to
    /// the server.
    /// </summary>
    [Serializable]
    public class KladrAbbrevs
    {
        #region Свойства и свойства для databinding
        /// <summary>
        /// Код записи (ID)
        /// </summary>
        public Int16 Id { get; set; }
        /// <summary>
        /// Краткое наименование сокращённого наименования типа объекта
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// Наименование сокращённого наименования типа объекта
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Уровень адресного объекта
        /// </summary>
        public Int16 Level { get; set; }
        #endregion
    }
}
