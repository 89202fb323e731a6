namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Pairs of Legal and Person members are numbered from 0, so a legal member is always even and
    /// a person member odd.
    /// </summary>
    public enum WarrantSubjectType
    {
        RepresentedLegal, 
        RepresentedPerson, 

        PrincipalLowLegal, 
        PrincipalLowPerson, 

        PrincipalAuthorizedLegal, 
        PrincipalAuthorizedPerson, 

        AgentLegal, 
        AgentPerson, 

        WitnessLegal, 
        WitnessPerson,
        // Codes of the principal type column: 1/3 legal entity or branch, 2/4 person or entrepreneur
        UL = 1,
        FL = 2,
        BR = 3,
        IP = 4,
        Organization = UL, Natural = FL,
    }
}
