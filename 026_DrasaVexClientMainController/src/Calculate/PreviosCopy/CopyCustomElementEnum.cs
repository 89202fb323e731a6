namespace DrasaVex.Client.Main.Controller.Calculate.PreviosCopy
{
    /// <summary>
    /// Scope that is copied from a previous declaration: a cell, a row, a column or a whole
    /// template.
    /// </summary>
    public enum CopyCustomElementEnum
    {
        /// <summary>
        /// Копирование ячейки расчета декларации
        /// </summary>
        ElCell = 0,

        /// <summary>
        /// Копирование строки расчета декларации
        /// </summary>
        ElRow = 1,

        /// <summary>
        /// Копирование колонки расчета декларации
        /// </summary>
        ElCol = 2,

        /// <summary>
        /// Копирование таблицы расчета декларации
        /// </summary>
        ElTemplate = 3
    }
}
