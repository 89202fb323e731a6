namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Values start at 1, so 0 matches no format.
    /// </summary>
    public enum WarrantFormatVersion
    {
        Empty = 1,

        Paper = 2,

        /// <summary>
        /// Старый формат электронных доверенностей
        /// </summary>
        F501 = 3,

        /// <summary>
        /// Старый формат электронных доверенностей
        /// </summary>             
        F502 = 4,

        /// <summary>
        /// Основной формат
        /// </summary>
        F503 = 5,

        /// <summary>
        /// Доверенность лица, действующего от имени юридического лица
        /// </summary>
        F002 = 6,

        /// <summary>
        /// Доверенность физического лица
        /// </summary>
        F003 = 7,
        // names the desktop client (020) uses
        AllThree = 1000,
        CoH = 1001,
        FnsOne = 1002,
        FnsThree = 1003,
        FnsTwo = 1004,
        v303131 = 1005,
    }
}
