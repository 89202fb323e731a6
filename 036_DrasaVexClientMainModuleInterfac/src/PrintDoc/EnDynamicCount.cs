using System;

namespace DrasaVex.Client.Main.Module.Interface.PrintDoc
{
    /// <summary>
    /// Тип счетчика массива или оглавления в отчете по ключу
    /// </summary>
    [Flags]
    public enum EnDynamicCount
    {
        /// <summary>
        /// Таблица или оглавление
        /// </summary>
        dcTable,
        /// <summary>
        /// Строки таблицы или оглавления
        /// </summary>
        dcRow
    }
}
