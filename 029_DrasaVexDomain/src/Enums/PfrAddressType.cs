namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Типы адресов работников в ПФР
    /// </summary>
    public enum PfrAddressType
    {
        /// <summary>
        /// Не определен (не имеет семантического значения)
        /// </summary>
        None = default(int),

        /// <summary>
        /// Адрес по КЛАДР
        /// </summary>
        Kladr = 1,                                 // T

        /// <summary>
        /// Иностранный адрес
        /// </summary>
        Foreign = 2,                               // I

        /// <summary>
        /// Информация об адресе
        /// </summary>
        NonStruct = 3,                             // O
        // names the personified-form editors (006) use
        Structural = Kladr, Structured = Foreign, Russia = Kladr, Rus = Kladr, Registration = Kladr, ForeignFull = NonStruct, NonStructural = NonStruct, Nowhere = NonStruct,
    }
}
