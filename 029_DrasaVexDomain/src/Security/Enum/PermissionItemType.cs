/*
 * Item kinds take 1 to 5, with MultiBlock 100 and User 1000 set apart; ReportDoc, Document, Role
 * and Report all equal Docs.
 */
namespace DrasaVex.Domain.Security.Enum
{
    public enum PermissionItemType
    {
        Global = 1,
        TaxPayer = 2,
        Branch = 3,
        ReportStream = 4,
        Docs = 5,
        ReportDoc = Docs,
        MultiBlock = 100,
        Document = Docs,
        Role = Docs,
        // names the desktop client (020) uses
        Report = Docs,
        User = 1000,
    }
}
