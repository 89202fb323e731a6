/*
 * SecurityOff is 0 and SecurityOn 1; SecurityBase shares On's value.
 */
namespace DrasaVex.Domain.Security.Enum
{
    public enum SecurityMode
    {
        SecurityOff, 
        Off = SecurityOff,
        SecurityOn,
        On = SecurityOn,
        SecurityBase = SecurityOn
    }
}
