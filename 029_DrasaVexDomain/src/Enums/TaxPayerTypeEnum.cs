namespace DrasaVex.Domain.Enums
{
    /// <summary> Тип учетной записи налогоплательщика </summary>
    public enum TaxPayerTypeEnum
    {            
        /// <summary>
        /// None = 0 is the default for an unset field.
        /// </summary>
        None = 0,

        /// <summary>
        /// Общеустановленный режим налогообложения
        /// </summary>
        Osno = 1,

        /// <summary>
        /// Кредитная организация
        /// </summary>
        Credit = 2,

        /// <summary>
        /// Страхователь
        /// </summary>
        Insurance = 3,

        /// <summary>
        /// Бюджетная организация
        /// </summary>
        Budget = 4,

        /// <summary>
        /// Представительство иностранной организации
        /// </summary>
        ForeignOrgRep = 5,

        /// <summary>
        /// Упрощенная система налогообложения
        /// </summary>
        Usno = 6,

        /// <summary>
        /// Негосударственный пенсионный фонд
        /// </summary>
        NongovPf = 7,

        /// <summary>
        /// Индивидуальный предприниматель
        /// </summary>
        Individual = 8,
        // other names callers use; the four "okaznajuwije" kinds are their own
        BaseTaxPayer = Credit, Foreign = ForeignOrgRep, FizJiloeLizo = Individual,
        OkaznajuwijePhysicalPerson = 9, OkaznajuwijeLegalPerson = 10, OkaznajuwijeBudgetInstitution = 11, OkaznajuwijePublicLegalPerson = 12,
    }
}
