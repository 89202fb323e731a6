namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Перечень операций которые контролируются лицензионным ключом
    /// </summary>
    public enum SolvOperation
    {
        /// <summary>
        /// Не заполнено /не распознано
        /// </summary>
        None = 0,

        /// <summary>
        /// Пересчет
        /// </summary>
        RecalcDoc = 3,

        /// <summary>
        /// Проверка
        /// </summary>
        VerifyDoc = 4,

        /// <summary>
        /// Проверка соответствия структуре описания xsd
        /// </summary>
        XsdVerifyDoc = 5,

        /// <summary>
        /// Получение предварительных данных
        /// </summary>
        LoadPrevData = 6,

        /// <summary>
        /// Заполнение вручную
        /// </summary>
        FillingManual = 7,

        /// <summary>
        ///  Заполнение из файла excel
        /// </summary>
        ImportExcel = 8,

        /// <summary>
        /// Поворот таблиц
        /// </summary>
        RotateTable = 9,

        /// <summary>
        /// Экспорт
        /// </summary>
        Export = 10,

        ShowMessages = RecalcDoc, Calc = RecalcDoc, ValidateDoc = VerifyDoc, FLcheckDoc = XsdVerifyDoc,
        FormatLogicControl = XsdVerifyDoc, FillFromPrevPeriod = LoadPrevData, LineRotation = RotateTable, ExportDocXML = Export,
        ShowFillingInstruction = 11, // инструкция по заполнению
        ExportToAltKnd = 12,         // выгрузка в другой КНД (уведомления о КС)
        ValidateCrs = VerifyDoc, Edit = FillingManual,
        // names the desktop client (020) uses
        VerifyKS = 1000,
    }
}
