namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Для отдельных запросов. Тут несколько значений для одного енама, поскольку все они проходят по одной модели.
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// Входящие заявки ИНО Лайт СМ
        /// </summary>
        InoLight = 1,
        F1 = 100,
        ContractAccount = 2,
        /// <summary>
        /// Строки раздела стандартного отчёта
        /// </summary>
        StandardReport = 3,
    }
}
