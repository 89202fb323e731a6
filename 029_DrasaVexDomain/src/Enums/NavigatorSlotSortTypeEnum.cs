/*
 * Numbers slot sort orders; None is declared last but is 0, so an unset field reads as None.
 */
namespace DrasaVex.Domain.Enums
{
    public enum NavigatorSlotSortTypeEnum
    {
        ByName = 1,
        ByNum = 2,
        UserDefined = 100,
        None = 0,
        // names the desktop client (020) uses
        Date = 1000,
        Simple = 1001,
        SortedByDocCategory = 1002,
        TaxPayerName = 1003,
    }
}
