/*
 * Enumeration of five consecutive values from zero to four, starting at ToParentFolder.
 */
namespace DrasaVex.Domain.Enums
{
    public enum OneTaxPayerViewModelImageIndex
    {
        ToParentFolder       = 0,
        AllReportStreams     = 1,
        Executive            = 2,
        AllBranches          = 3,
        AllClosedBranches    = 4
    }
}
