/*
 * Absent is 0, LegalPerson 1 and NaturalPerson 2; None is Absent, and LP is LegalPerson.
 */
namespace DrasaVex.Domain.Enums
{
    public enum WarrantWitnessType
    {
        Absent, 
        LegalPerson, 
        NaturalPerson,
        None = Absent, LP = LegalPerson,
    }
}
