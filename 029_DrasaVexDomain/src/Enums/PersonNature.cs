/*
 * Numbers a person's nature: None 0, LegalPerson 1, PrivatePerson 2 and Rep 3. Every other member
 * is another name for one of these four values.
 */
namespace DrasaVex.Domain.Enums
{
    public enum PersonNature
    {
        /// <summary>
        /// SubjectType numbers these differently (PrivatePerson 0, LegalPerson 1, StateAgency 2),
        /// so a plain cast of PrivatePerson (2) to SubjectType gives StateAgency.
        /// </summary>
        None = 0,

        /// <summary>
        /// Юридическое лицо
        /// </summary>
        LegalPerson = 1,     

        /// <summary>
        /// Частное лицо
        /// </summary>
        PrivatePerson = 2,
        LegallPerson = LegalPerson, Legal = LegalPerson, IndividualPerson = PrivatePerson, Private = PrivatePerson,
        Individual = PrivatePerson, Physical = PrivatePerson, Juridical = LegalPerson, OilStateOrgTaxpayer = LegalPerson,
        Org = LegalPerson, Organization = LegalPerson, UL = LegalPerson, Fiz = PrivatePerson, FL = PrivatePerson, Undefined = None,
        PhysicalPerson = PrivatePerson, LegalEntity = LegalPerson,
        NaturalPerson = PrivatePerson, Phis = PrivatePerson, Jur = LegalPerson,
        Natural = PrivatePerson, Rep = 3,
        JurPerson = LegalPerson, PhysPerson = PrivatePerson,
        // names the personified-form editors (006) use
        UrLico = LegalPerson, Yur = LegalPerson, Ul = LegalPerson, Company = LegalPerson, Firm = LegalPerson, pnUL = LegalPerson, legal = LegalPerson, Юридическое = LegalPerson, pnLegalEntity = LegalPerson, Person_1 = LegalPerson,
        IndividualEntrepreneur = PrivatePerson, FizPred = PrivatePerson, Person = PrivatePerson, pnFL = PrivatePerson, natural = PrivatePerson, Phys = PrivatePerson, Personal = PrivatePerson, FizPerson = PrivatePerson, Физическое = PrivatePerson, pnIndividual = PrivatePerson, Fl = PrivatePerson, NDFLPerson = PrivatePerson, Person_2 = PrivatePerson,
        NotDefined = None, Unknown = None,
        // names the desktop client (020) uses
        jurPerson = JurPerson,
        /// <summary>
        /// physPerson differs from PhysPerson only in case. Both are PrivatePerson (2), so a parse
        /// that ignores case gets the same value either way.
        /// </summary>
        physPerson = PhysPerson,
    }
}
