/*
 * Block kinds use explicit values: root and per-entity blocks take 1 to 5, followed by Deny 100
 * and Security 101.
 */
namespace DrasaVex.Domain.Security.Enum
{
    public enum PermissionBlockType
    {
        GlobalRoot = 1,
        UserRoot = 2,
        TaxPayerBlock = 3,
        BranchBlock = 4,
        ReportStreamBlock = 5,
        Global = GlobalRoot,
        GlobalRights = UserRoot,
        Role = UserRoot,
        General = UserRoot,
        TaxPayers = GlobalRoot,
        User_TaxPayer = TaxPayerBlock,
        ByTaxPayer = TaxPayerBlock,
        TaxPayerRelated = TaxPayerBlock,
        User_BranchOffice = BranchBlock,
        ByDepartment = BranchBlock,
        BranchOfficeRelated = BranchBlock,
        User_ReportStream = ReportStreamBlock,
        ByReportPack = ReportStreamBlock,
        ReportStreamRelated = ReportStreamBlock,
        Deny = 100,
        Security = 101,
        /// <summary>
        /// No name equals 0, so default(PermissionBlockType) matches no member; Base aliases
        /// GlobalRoot (1).
        /// </summary>
        Base = GlobalRoot,
    }
}
