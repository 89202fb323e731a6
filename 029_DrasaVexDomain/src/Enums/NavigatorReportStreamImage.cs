/*
 * Enumeration of three values, from ToParentFolder at zero to ClosedReportStream at two.
 */
namespace DrasaVex.Domain.Enums
{
    public enum NavigatorReportStreamImage
    {
        ToParentFolder     = 0,
        ReportStream       = 1,
        ClosedReportStream = 2
    }//enum NavigatorReportStreamImage
}
