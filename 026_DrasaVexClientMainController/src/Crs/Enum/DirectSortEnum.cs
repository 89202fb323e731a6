namespace DrasaVex.Client.Main.Controller.Crs.Enum
{
    /// <summary>
    /// Sort direction. The values start at 1, so the default value 0 is not a named member.
    /// </summary>
    public enum DirectSortEnum
    {
        /// <summary>
        /// Сортировка возрастающая
        /// </summary>
        SortByAsc = 1,

        /// <summary>
        /// Сортировка убывающая
        /// </summary>
        SortByDesc = 2,

        /// <summary>
        /// Не сортированный список
        /// </summary>
        NoSort = 3,
    }
}
