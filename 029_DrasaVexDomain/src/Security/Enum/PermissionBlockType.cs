namespace DrasaVex.Domain.Security.Enum
{
    public enum PermissionBlockType
    {
        GlobalRoot = 1,
        UserRoot = 2,
        TaxPayerBlock = 3,
        BranchBlock = 4,
        ReportStreamBlock = 5
    }
}
