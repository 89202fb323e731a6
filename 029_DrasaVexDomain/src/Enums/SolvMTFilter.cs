/*
 * Filter modes 0 to 2; All is 0, so it is the default.
 */
namespace DrasaVex.Domain.Enums
{
    public enum SolvMTFilter
    {
        All = 0,
        OnlyThese = 1,
        AllExceptThese = 2,
    }
}
