namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Типы мест рождения работников в ПФР
    /// </summary>
    public enum PfrBirthPlaceType
    {
        /// <summary>
        /// Стандартное
        /// </summary>
        Standard = 0,

        /// <summary>
        /// Нестандартное
        /// </summary>
        NonStandard = 1,

        NotSet = -1, Normal = Standard, Special = NonStandard, Code0 = Standard, Code1 = NonStandard
    }
}
