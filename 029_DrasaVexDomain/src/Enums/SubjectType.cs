namespace DrasaVex.Domain.Enums
{
    /// <summary> Тип субьекта </summary>
    public enum SubjectType
    {
        /// <summary> Частное лицо </summary>
        PrivatePerson = 0,

        /// <summary> Юридическое лицо </summary>
        LegalPerson = 1,

        /// <summary> Государственный орган </summary>
        StateAgency = 2,

        /// <summary> Представитель </summary>
        Envoy = 3,
        PhysicalPerson = PrivatePerson, JuridicalPerson = LegalPerson,
        // a branch (separate division) of a legal person
        Branch = 4,
        BANK = 100,
        F = PrivatePerson,
        IndividualPerson = PrivatePerson,
        JurSubject = LegalPerson,
        Person = PrivatePerson,
        TaxPayer = LegalPerson,
        org = LegalPerson,
        Individual = PrivatePerson, UL = LegalPerson, TypeLegalPerson = LegalPerson,
        LawEntity = LegalPerson, PrivateEntrepreneur = Envoy,
        NaturalPerson = PrivatePerson, LegalEntity = LegalPerson,
        Sponsor = 102,
        H = LegalPerson, Физ = PrivatePerson,
        JurPerson = LegalPerson, JPerson = LegalPerson, PhysPerson = PrivatePerson,
        LawDirector = LegalPerson,
        Fizik = PrivatePerson,
    }
}
