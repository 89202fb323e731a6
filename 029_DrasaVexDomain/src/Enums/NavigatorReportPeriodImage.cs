namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Order is fixed by the icon strip; inserting a member shifts every later index.
    /// </summary>
    public enum NavigatorReportPeriodImage
    {
        ToParentFolder = 0,
        Year = 1,
        Quarter = 2,
        Month = 3,
        Else = 4,
        RequestsAndLetters = 5,
        Documents = 6
    }//enum NavigatorReportPeriodImage
}
