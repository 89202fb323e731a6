/*
 * Period filters 0 to 4; All is 0 and is the default.
 */
namespace DrasaVex.Domain.Enums
{
    public enum TreeContainerPeriodType
    {
        All = 0,
        LastQuarter = 1,
        Last2Quarter = 2,
        Last3Quarter = 3,
        LastYear = 4
    }
}
