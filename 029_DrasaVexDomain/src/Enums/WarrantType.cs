/*
 * Eight warrant types numbered 0 to 7 in declaration order; UnDefined is 0.
 */
namespace DrasaVex.Domain.Enums
{
    public enum WarrantType
    {

        UnDefined, 
        ToEmployee, 
        ToAgentEmployee, 
        ToSelfemployee, 
        ToLowRepresentToEmployee, 
        ToAutoRepresentToEmployee, 
        ToBranchEmployee, 
        NaturalSelfEmployee
    }
}
