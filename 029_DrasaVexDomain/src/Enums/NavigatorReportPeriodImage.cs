/*
 * Enumeration of period values in three numeric bands: 0 to 6, 100 to 106 and 200 to 215. Several
 * names are aliases of earlier members, so they compare equal to those members.
 */
namespace DrasaVex.Domain.Enums
{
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
        /// <summary>
        /// MonthSlot equals Month (3), so the two names cannot appear as separate case labels in
        /// one switch.
        /// </summary>
        MonthSlot = Month,
        NineMonthSlot = 103,
        OfflinePeriod = 104,
        OfflineRepPeriod = 105,
        OnQuarter = 106,
        QuarterSlot = Quarter,
        YearSlot = Year,
        AccountBranch = 200, AccountCompany = 201, Branch = 202, HalfYear = 203, HalfYearF = 204, New = 205,
        None = 206, QuarterReportPeriod = 207, QuarterReportPeriodFl = 208, Quater = 209, QuaterF = 210, TaxGroup = 211,
        TaxPayer = 212, YearReportPeriod = 213, YearReportPeriodFl = 214, YearReportPeriodIp = 215,  
    }//enum NavigatorReportPeriodImage
}
