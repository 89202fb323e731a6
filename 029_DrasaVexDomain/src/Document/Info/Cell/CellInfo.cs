using System;

namespace DrasaVex.Domain.Document.Info.Cell
{
    /// <summary>
    /// One table cell of a form; Key identifies the dynamic section, row and cell, and Value is
    /// kept as text whether it holds a number or a string.
    /// </summary>
    [Serializable]
    public class CellInfo
    {
        /// <summary>
        /// Формат: [Дин. раздел]$D|[Строка таблицы]|[Ячейка таблицы]
        /// [Дин. раздел]$D - поле Name из таблицы DynamicReport
        /// [Строка таблицы] - в случае если это демо данные - "grNum":"0" (ключ из массива grRange в документах-схемах), в случае не демо - ROW_KEY из таблицы DynamicReport
        /// [Ячейка таблицы] - в случае если это демо данные "cl":"0100" (ключ из TableScheme), в случае не демо - "cl":"0100" (ключ из TableScheme)
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Число или строка
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// IsEidted = 0: значение не редактировалось
        /// IsEidted = 1: значение ячейки редактировалось, данные в CellInfo отличаются от данных в базе и их следует (сохранить и пересчитать при первом сохранении документа)
        /// IsEidted = 2: значение ячейки редактировалось, данные в CellInfo отличаются от данных в базе и их следует (сохранить при первом сохранении документа)
        /// IsEidted = 3: значение ячейки редактировалось, данные в CellInfo отличаются от данных в базе и их следует (сохранить при первом сохранении документа)
        /// </summary>
        public Int16 IsEdited { get; set; }
    }
}
