namespace DrasaVex.Client.Main.Controller.Calculate.Enums
{
    /// <summary>
    /// Атрибуты данных таблицы созданные при формате Engine
    /// </summary>
    public enum CalculateAttributeEnum
    {
        /// <summary>
        /// Значение в ячейке
        /// </summary>
        Value = 0,

        /// <summary>
        /// Правила валидации
        /// </summary>
        Validate = 1,

        /// <summary>
        /// Видимость заголовка колонки
        /// </summary>
        Visible = 2,

        /// <summary>
        /// Номер правила расчета в алгоритме
        /// </summary>
        Scheme = 3,

        /// <summary>
        /// Отображения инф-и в заголовки таблиц
        /// </summary>
        Enabled = 4,

        /// <summary>
        /// Видимость строки
        /// </summary>
        EnabledRows = 5,

        /// <summary>
        /// Видимость заголовка строки
        /// </summary>
        VisibleLabel = 6,
        
        /// <summary>
        /// Видимость всего раздела
        /// </summary>
        VisiblePart = 7,
        
        /// <summary>
        /// Видимость строки
        /// </summary>
        DeleteRow = 8,

        /// <summary>
        /// ОБЫЧНЫЙ = 2 КОРИЧНЕВЫЙ = 3 ЖЕЛТЫЙ = 4 ЗЕЛЕНЫЙ = 5 СВЕТЛО-ЗЕЛЕНЫЙ = 6 ГОЛУБОЙ = 7 ТЕМНО-СИНИЙ = 8 РОЗОВЫЙ = 9 БЕЛЫЙ = 10 КРАСНЫЙ = 11
        /// </summary>
        Color = 9,
        
        /// <summary>
        /// Видимость колонки в гриде
        /// </summary>
        VisibleCol = 10
    }
}
