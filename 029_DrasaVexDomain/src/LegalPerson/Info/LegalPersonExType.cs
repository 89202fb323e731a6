/*
 * Lists four legal-person kinds with implicit values Bank 0, Insurance 1, Foreign 2 and Budgetary
 * 3, followed by alias names.
 */
namespace DrasaVex.Domain.LegalPerson.Info
{
    /// <summary>
    /// Тип юридических лиц
    /// </summary>
    public enum LegalPersonExType
    {
        // Банк-К (Кредитная организация)
        Bank,

        // Страховщик
        Insurance,

        // Иностранная
        Foreign,

        // Государственные и муниципальные унитарные предприятия и их филиалы.  
        // Бюджетные, автономные учреждения и их филиалы.
        Budgetary,
        _Bank = Bank,
        _BudgetOrganization = Budgetary,
        _ForeignOrgRep = Foreign,
        _Insurance = Insurance,
        ForeignOrgRepresentation = Foreign, BudgetOrg = Budgetary,
        /// <summary>
        /// Default equals Bank, which is 0 and therefore also the value of an unset field.
        /// </summary>
        Default = Bank,
    }
}
