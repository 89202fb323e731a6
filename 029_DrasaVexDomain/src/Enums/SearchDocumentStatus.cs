using DrasaVex.Core.Attributes;

namespace DrasaVex.Domain.Enums
{
    /// <summary> Статус документа при поиске </summary>
    public enum SearchDocumentStatus
    {
        /// <summary>
        /// Все существующие
        /// </summary>
        [DescriptionPositionAttribute("Все существующие", 0, Position = 0)]
        AllExisting = 1000,

        /// <summary>
        /// Не существует
        /// </summary>
        [DescriptionPositionAttribute("Бланк (не создан)", 0, Position = 1)]
        NotExist = 0,

        /// <summary>
        /// В работе
        /// </summary>
        [DescriptionPositionAttribute("В работе", 0, Position = 2)]
        InProgress = 1,

        /// <summary>
        /// Готово
        /// </summary>
        [DescriptionPositionAttribute("Готов к сдаче", 0, Position = 3)]
        Ready = 2,

        /// <summary>
        /// Отослано
        /// </summary>
        [DescriptionPositionAttribute("Сдан", 0, Position = 4)]
        Passed = 3,

        /// <summary>
        /// Уточнен
        /// </summary>
        [DescriptionPositionAttribute("Уточнен", 0, Position = 5)]
        Corrected = 4,
        // names the desktop client (020) uses
        Accepted = 1001,
        None = 1002,
        notImported = 1003,
    }
}
