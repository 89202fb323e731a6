namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Numbers are not in declaration order and None = 0 sits in the middle; new members need the
    /// next free value, 10.
    /// </summary>
    public enum TreeContainerNodeTypes
    {
        BranchOfficeDocs = 1,
        AnalogProfitDocs = 2,
        GroupDocs = 3,
        TaxPayerDocs = 4,
        AllDocs = 5,
        ReportStreamDocs = 6,
        None = 0,
        _Undefined = None,
        GroupDocsMcd = 7,
        AnalogTaxPayerDocs = 8,
        TaxPayerMchd = 9,
        TreeContainerNodeTypeAllDocsByBranchOfficeFormTypeDecl = 100,
        TreeContainerNodeTypeAllDocsByBranchOfficeFormTypeStatment = 101,
        TreeContainerNodeTypeAllDocsByDocFlow = 102,
        TreeContainerNodeTypeDocumentsRegistryDocuments = 103,
        TreeContainerNodeTypeDocumentsRegistryEnterpriseLegalEntity = 104,
        TreeContainerNodeTypeDocumentsRegistryMchdDocuments = 105,
        TreeContainerNodeTypeDocumentsRegistryMchdEnterpriseLegalEntity = 106,
        TreeContainerNodeTypeDocumentsRegistryMutualIndividual = 107,
        BranchOfficeDocBatch = 200, BranchOfficeDocRelation = 201, BranchOfficeDocsGroup = 202,
        PowerOfAttorneyList = 203, PowerOfAttorneyRelation = 204, TaxPayerDocRelation = 205,
    }
}
