/*
 * Five principal types, numbered 0 to 4 in declaration order. The other names alias them:
 * LegalEntity and ByDefault are both LHolderOfPower (1), and NoPrincipal (0) is the default.
 */
namespace DrasaVex.Domain.Enums
{
    public enum WarrantPrincipalType
    {
        NoPrincipal, 
        LHolderOfPower, 
        NHolderOfPower, 
        LGeneralAgent, 
        NGeneralAgent,
        // L = legal person, N = individual; "Law" = acting as general agent
        LegalEntity = LHolderOfPower, IndividualEntrepreneur = NHolderOfPower, LawLegalEntity = LGeneralAgent, LawIndividualEntrepreneur = NGeneralAgent,
        Unknown = NoPrincipal, ByDefault = LHolderOfPower, ByRecord = NHolderOfPower, ByRecordUpper = LGeneralAgent, ByRegulationUpper = NGeneralAgent,
    }
}
