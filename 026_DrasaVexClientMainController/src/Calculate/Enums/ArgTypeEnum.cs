namespace DrasaVex.Client.Main.Controller.Calculate.Enums
{
    /// <summary>
    /// Kind of argument in a calculation expression. All means the kind is not defined.
    /// </summary>
    public enum ArgTypeEnum
    {
        /// <summary>
        /// Не определен
        /// </summary>
        All = 0,

        /// <summary>
        /// Функция (!Lex_RazdBlokOne или !Lex_RazdBlokOne())
        /// </summary>
        CalcFunction = 1,

        /// <summary>
        /// Ячейка таблица (r-1c-1_0001_15 или 15)
        /// </summary>
        CalcCell = 2,

        /// <summary>
        /// Константа (“015″,10.0…)
        /// </summary>
        Const = 3
    }
}
