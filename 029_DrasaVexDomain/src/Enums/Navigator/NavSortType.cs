/*
 * Numbers sort orders in three sets: four base values 0 to 3, three more at 100 to 102, and a
 * separate set at 1000 to 1003.
 */
namespace DrasaVex.Domain.Enums.Navigator
{
    public enum NavSortType
    {
        ByName = 0,
        ByInnKpp = 1,
        ByKpp = 2,
        ByReceiverCode = 3,
        BranchKpp = ByKpp,
        BySubject = 100,
        Inn = ByInnKpp,
        Kpp = ByKpp,
        RecievedOfficeCode = ByReceiverCode,
        ReportsKpp = 101,
        ReportsSa = 102,
        NSO_sortByKpp = ByKpp, Receiver = ByReceiverCode,
        // names the desktop client (020) uses
        SortByInnKpp = 1000,
        SortByKpp = 1001,
        /// <summary>
        /// SortByName is 1002, not ByName (0), so the two never compare equal.
        /// </summary>
        SortByName = 1002,
        SortByReceiverCode = 1003,
    }
}
