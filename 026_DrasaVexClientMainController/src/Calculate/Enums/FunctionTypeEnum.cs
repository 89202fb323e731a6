namespace DrasaVex.Client.Main.Controller.Calculate.Enums
{
    using System;

    /// <summary>
    /// Value type that a calculation function returns or takes.
    /// </summary>
    public enum FunctionTypeEnum
    {
        /// <summary>
        /// строка
        /// </summary>
        String = 0,

        /// <summary>
        /// Целочисленный тип
        /// </summary>
        Integer = 1,

        /// <summary>
        /// Вещественный тип
        /// </summary>
        Double = 2,

        /// <summary>
        /// дата
        /// </summary>
        Date = 3,

        /// <summary>
        /// Список
        /// </summary>
        List = 4,
        Nlist = List, Number = Double,
    }
}
