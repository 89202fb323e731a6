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
        WitnessPerson
    }
}
