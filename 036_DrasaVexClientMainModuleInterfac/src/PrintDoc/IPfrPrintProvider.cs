using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Module.Interface.PrintDoc
{
    /// <summary>
    /// Supplies report values for printing. Static and scalar values need no position.
    /// Per-sub-document values depend on the current sub-document, so call SetSubdoc first, keep
    /// aIndex within the range given by GetSubdocCount, and check its result before reading.
    /// Repeating items are nested in three levels: GetCount(key) gives the number of tables or
    /// contents lists, and GetValue(aIndex1, key) reads one of them; GetCount(aIndex1, key) gives
    /// the rows of that table, read with GetValue(aIndex1, aIndex2, key); GetCount(aIndex1,
    /// aIndex2, key) gives the items of that row, read with GetValue(aIndex1, aIndex2, aIndex3,
    /// key). Each index must be taken from the count returned at its own level for the same key and
    /// outer indexes. For example, if a table has 3 rows, aIndex2 may only take one of those 3
    /// positions. Every value comes back as object, so the caller must convert it to the type it
    /// needs.
    /// </summary>
    public interface IPfrPrintProvider
    {
        /// <summary>
        /// Выдача значения статического ключа
        /// </summary>
        /// <param name="aPfrKey">Статический ключ</param>
        object GetStaticValue(PfrKey aPfrKey);
        /// <summary>
        /// Выдача значения статического ключа
        /// </summary>
        /// <param name="key">Статический ключ</param>
        object GetStaticValue(string key);

        /// <summary>
        /// Установка и получение количества субдокументов
        /// </summary>
        int GetSubdocCount();

        /// <summary>
        /// Установка и получение количества субдокументов по типу
        /// </summary>
        /// <param name="kind">Тип субдокумента</param>
        /// <returns>Кол-во субдокументов</returns>
        int GetSubdocCount(string kind);

        /// <summary>
        /// Установка на субдокумент
        /// </summary>
        /// <param name="aIndex">индекс</param> 
        /// <returns>true, если успешно</returns>
        bool SetSubdoc(int aIndex);

        /// <summary>
        /// Получение значения ключа
        /// </summary>
        /// <param name="key">Ключ</param>
        object GetValue(PfrKey key);

        /// <summary>
        /// Получение значения ключа
        /// </summary>
        /// <param name="key">Ключ</param>
        object GetValue(string key);

        /// <summary>
        /// Получение следующего значения ключа
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <param name="keyNext">Следующий ключ</param>
        object GetValue(PfrKey key, PfrKey keyNext);

        /// <summary>
        /// Получение значения ключа тома
        /// </summary>
        /// <param name="key">Ключ</param>
        object GetScalarValue(PfrKey key);
        
        /// <summary>
        ///Установка и получение количества типовых элементов
        /// </summary>
        /// <param name="aPfrKey">Ключ</param>
        /// <returns>Количество ключей</returns>
        int GetCount(PfrKey aPfrKey);

        /// <summary>
        /// Получение значения типового элемента
        /// </summary>
        /// <param name="aIndex1">Индекс</param>
        /// <param name="aPfrKey">Ключ</param>
        /// <returns>Значение ключа</returns>
        object GetValue(int aIndex1, PfrKey aPfrKey);

        /// <summary>
        /// Установка и получение количества типовых элементов
        /// </summary>
        /// <param name="aIndex1">Индекс таблицы или оглавления</param>
        /// <param name="aPfrKey">Ключ</param>
        /// <returns>Количество строк</returns>
        int GetCount(int aIndex1, PfrKey aPfrKey);
        
        /// <summary>
        /// Получение значения типового элемента
        /// </summary>
        /// <param name="aIndex1">Индекс таблицы или оглавления</param>
        /// <param name="aIndex2">Индекс строки таблицы или оглавления</param>
        /// <param name="aPfrKey">Ключ</param>
        /// <returns>Значение ключа</returns>
        object GetValue(int aIndex1, int aIndex2, PfrKey aPfrKey);

        /// <summary>
        /// Установка и получение количества типовых элементов
        /// </summary>
        /// <param name="aIndex1">Индекс таблицы или оглавления</param>
        /// <param name="aIndex2">Индекс строки таблицы или оглавления</param>
        /// <param name="aPfrKey">Ключ</param>
        /// <returns>Количество элементов</returns>
        int GetCount(int aIndex1, int aIndex2, PfrKey aPfrKey);

        /// <summary>
        /// Получение значения типового элемента
        /// </summary>
        /// <param name="aIndex1">индекс таблицы или оглавления</param>
        /// <param name="aIndex2">Индекс строки таблицы или оглавления</param>
        /// <param name="aIndex3">Индекс элемента оглавления</param>
        /// <param name="aPfrKey">Ключ</param>
        /// <returns>Значение ключа</returns>
        object GetValue(int aIndex1, int aIndex2, int aIndex3, PfrKey aPfrKey);
    }
}
