namespace DrasaVex.Client.Main.Module.Interface.PrintDoc
{
    /// <summary>
    /// Интерфейс вывода
    /// </summary>
    public interface IPrnProvider
    {
        /// <summary>
        /// Получаем весь XML документ
        /// </summary>
        object DocXML();
        
        /// <summary>
        /// Получаем весь печатный XML документ
        /// </summary>
        object PrintXML();

        /// <summary>
        /// Получаем весь печатный DXML документ
        /// </summary>
        object PrintDxml(); 
       
        /// <summary>
        /// Выдача данных по ключу для печати отчетов
        /// </summary>
        /// <param name="aKey">Ключ для выдачи данных</param>
        /// <param name="aCellKey">Признак - ключ является ячейкой таблицы или табличного оглавления</param>
        /// <param name="aSetDefault">True - устанавливаем значение по умолчанию (не равно '')</param>
        /// <returns>Значение ключа</returns>
        object GetValueByKey(string aKey, int aCellKey, bool aSetDefault = true);

        /// <summary>
        /// Выдача количества записей для динамического ключа
        /// </summary>
        /// <param name="aKey">Ключ для выдачи данных</param>
        /// <param name="aType">Тип счетчика</param>
        /// <returns>Значение ключа</returns>
        uint GetDynamicCount(string aKey, EnDynamicCount aType);
        
        /// <summary>
        /// Выдача количества записей для динамического ключа
        /// </summary>
        /// <param name="aKey">Ключ для выдачи данных</param>
        /// <param name="aType">Тип счетчика</param>
        /// <param name="aIndexTable">Индекс таблицы</param>
        /// <returns>Значение ключа</returns>
        uint GetDynamicCount(string aKey, EnDynamicCount aType, int aIndexTable = 0);
       
        /// <summary>
        /// Получить значение атрибута
        /// </summary>
        /// <param name="aAttrKey">Имя атрибута</param>
        /// <param name="aDefault">Значение по умолчанию</param>
        /// <returns>Значение атрибута</returns>
        object GetAttribute(string aAttrKey, object aDefault = null);

        /// <summary>
        /// Выдача визуального значения ключа
        /// </summary>
        /// <param name="aKey">Ключ</param>
        /// <param name="aCellKey">Признак ключа в ячейке</param>
        /// <param name="aXmlNodeCell">XML элемент</param>
        /// <param name="aIndexTable">Индекс таблицы</param>
        /// <param name="aIndexRow">Индекс строки оглавления</param>
        /// <returns>Визульное значение</returns>
        object GetVisualValueByKey(string aKey, int aCellKey, object aXmlNodeCell = null, int aIndexTable = 0, int aIndexRow = 0); 

        /// <summary>
        /// Проверка, что таблица пустая
        /// </summary>
        /// <param name="aKeyTbl">Ключ для выдачи данных</param>
        /// <param name="aOff">Смешение таблицы (номер таблицы + шаблон таблицы + 0)</param>
        bool IsEmptyTable(string aKeyTbl, int aOff);

        /// <summary>
        /// Выгрузить в формат ИМНС
        /// </summary>
        string ExportToImnsFormat();

        /// <summary>
        /// Проверить, установлена ли библиотека, отвечающая за печать XML документов с помощью штрих-кода
        /// </summary>
        /// <returns>True, если установлена и доступна, false - в обратном случае</returns>
        bool IsPDF417LibraryInstalled();

        /// <summary>
        /// Проверить, является ли документ печатаемым с помощью штрих-кода
        /// </summary>
        /// <returns>True, если документ является печатаемым, false - в обратном случае</returns>
        bool CanPrintDocumentByPDF417();

        /// <summary>
        /// Печатать документ с помощью штрих-кода
        /// </summary>
        void PrintDocumentByPDF417();

        /// <summary>
        /// Получить имя отчета, по которому печатается штрих-код
        /// </summary>
        /// <returns>Имя отчета</returns>
        string GetPDF417ReportName();

        /// <summary>
        /// Может ли документ иметь большие части
        /// </summary>
        /// <returns>True - часть может быть, false - нет</returns>
        bool HasBigPart();

        /// <summary>
        /// Получить больших части
        /// </summary>
        /// <returns>Объект больших частей</returns>
        object GetBigPart();

        /// <summary>
        /// Может ли документ иметь части ПФР
        /// </summary>
        /// <returns>True - часть может быть, false - нет</returns>
        bool HasPfrPart();

        /// <summary>
        /// Получить части ПФР
        /// </summary>
        /// <param name="aFormAlias">Код формы</param>
        /// <param name="sortType">Тип сортировки</param>
        /// <returns>Объект части ПФР</returns>
        object GetPfrPart(string aFormAlias, int sortType = 0);

        /// <summary>
        ///  Получить параметры для печати
        /// </summary>
        /// <returns>Объект параметров для печати</returns>
        object GetParameters();
    }
}
