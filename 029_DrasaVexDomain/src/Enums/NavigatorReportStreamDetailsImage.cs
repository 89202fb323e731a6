/*
 * Enumeration of detail values: 0 to 2, then a band from 100 to 103.
 */
namespace DrasaVex.Domain.Enums
{
    public enum NavigatorReportStreamDetailsImage
    {
        ToParentFolder = 0,
        Year           = 1,
        Others         = 2,
        GearChange = 100,
        List = 101,
        Normal = 102, PersonOffline = 103,
    }//enum NavigatorReportStreamDetailsImage
}
