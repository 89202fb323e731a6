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
        NonStandard = 1
    }
}
