using System;

namespace DrasaVex.Domain.QueryRecords.Pfr {
    /// <summary>
    /// Физлицо (результат поиска записей с сайта ПФР)
    /// </summary>
    [Serializable]
    public class FoundPfrPerson {
        /// <summary>
        /// ID
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// Фамилия
        /// </summary>
        public String Surname { get; set; }
        /// <summary>
        /// Имя
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// Отчество
        /// </summary>
        public String Patronymic { get; set; }
        /// <summary>
        /// СНИЛС
        /// </summary>
        public String Snils { get; set; }
        /// <summary>
        /// ИНН
        /// </summary>
        public String Inn { get; set; }
        /// <summary>
        /// ID заявки ОПФР
        /// </summary>
        public String CustomID { get; set; }
    }
}
