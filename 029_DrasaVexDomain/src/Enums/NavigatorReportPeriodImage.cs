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
        Documents = 6,
        Default = 100,
        Half = 101,
        HalfYearSlot = 102,
        MonthSlot = Month,
        NineMonthSlot = 103,
        OfflinePeriod = 104,
        OfflineRepPeriod = 105,
        OnQuarter = 106,
        QuarterSlot = Quarter,
        YearSlot = Year,
    }//enum NavigatorReportPeriodImage
}
