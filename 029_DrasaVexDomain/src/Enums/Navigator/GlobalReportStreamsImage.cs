/*
 * Gives fourteen distinct numbers: 0 to 9 and 100 to 103. Every other member is a second name for
 * one of them, so it compares equal to that member, and ToString of the value may return either
 * name.
 */
namespace DrasaVex.Domain.Enums.Navigator
{
    public enum GlobalReportStreamsImage
    {
        ToParentFolder = 0,
        /// <summary>
        /// These numbers are not ReportStreamType's: a plain cast of ReportStreamType.Fns (0) gives
        /// ToParentFolder, not FnsReports.
        /// </summary>
        FnsReports = 1,
        PfrReports = 2,
        FssReports = 3,
        RosstatReports = 4,
        FsrarReports = 5,
        RpnReports = 6,
        OfrReports = 7,
        FsfmReports = 8,
        TrustMcdReports = 9,
        ImageGlobalRsB2B = 100,
        ImageGlobalRsFSRARIndex = FsrarReports,
        ImageGlobalRsFinancialMarket = OfrReports,
        ImageGlobalRsFnsIndex = FnsReports,
        ImageGlobalRsFssIndex = FssReports,
        ImageGlobalRsProxyIndex = TrustMcdReports,
        ImageGlobalRsRosstatIndex = RosstatReports,
        ImageGlobalRsSfrIndex = PfrReports,
        Fns = FnsReports, Fss = FssReports, Fsrar = FsrarReports, Rosstat = RosstatReports, Cbr = OfrReports,
        CBCver2 = 101, FssInsurance = 102, NonReports = 103,
    }
}
