namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Bulk operations that can be applied to a group of documents. Members have implicit values
    /// from 0 in declaration order, so inserting a member in the middle renumbers every later one
    /// and breaks stored or serialized values.
    /// </summary>
    public enum OperationGroupTypeEnum
    {
        /// <summary>
        /// Изменение статуса документа - В работе
        /// </summary>
        ChangeStatusWork,
        ChangeStatusUnFinishedGroup = ChangeStatusWork,

        /// <summary>
        /// Изменение статуса документа - Готов
        /// </summary>
        ChangeStatusReady,
        ChangeStatusMakedGroup = ChangeStatusReady,

        /// <summary>
        /// Изменение статуса документа - Сдан
        /// </summary>
        ChangeStatusSend,
        ChangeStatusToSendGroup = ChangeStatusSend,

        /// <summary>
        /// Передать документа на диск
        /// </summary>
        ExportToDisk,
        Export = ExportToDisk,
        Save = ExportToDisk,

        /// <summary>
        /// Печать документа
        /// </summary>
        Print,
        PrintingGroup = Print,

        /// <summary>
        /// Проверить документ на соответсвия структуре КС
        /// </summary>
        VerifyToKs,
        VerifyKS = VerifyToKs,
        Check = VerifyToKs,

        /// <summary>
        /// Проверить документ на соответсвия структуре XSD
        /// </summary>
        VerifyToXsd,
        XsdCheck = VerifyToXsd,

        /// <summary>
        /// Проверить документ на соответствие структуре K-Lite
        /// </summary>             
        VerifyToKLite,

        /// <summary>
        /// Отправить документ в K-Lite на портал
        /// </summary>
        SendToKLite,

        /// <summary>
        /// Удалить документ(ы)
        /// </summary>
        DeleteDocs,
        Delete = DeleteDocs,
        DeleteDocsGroup = DeleteDocs,

        /// <summary>
        /// Сохранить схему обработки документа
        /// </summary>
        SaveWorkflow,
        SaveWorkflowKE = SaveWorkflow,

        /// <summary>
        /// Создание консолидированного отчета для ФАТКА у контрагентов
        /// </summary>
        CreateConsolidatedFatca,
        CreateFatcaConsolidatedDoc = CreateConsolidatedFatca,
        InProcess = ChangeStatusWork,
        Ready = ChangeStatusReady,
        Passed = ChangeStatusSend,
        ExportDoc = ExportToDisk,
        RemoveDoc = DeleteDocs,
        PrintDoc = Print,
        // names the desktop client (020) uses
        AddForTransportation = 1000,
        Common = 1001,
        ConturCheck = KeLite, // the document list's KE check: OperationGroupManager runs KELite_Group in check mode
        ConturSend = DeKeLite, // and its KE send: KELite_Group in send mode
        VerifyKE = KeLite, // the same two of the tree container's document list
        SendDocumentKE = DeKeLite,
        CreateFatcaDoc = CreateConsolidatedFatca,
        CreateGroupDoc = 1002,
        CreateGroupImage = 1003,
        CreateSameDoc = 1004,
        DeKeLite = 1005,
        ExportImagesToFile = 1006,
        ExportToAces = 1007,
        ExportToXmlSpecial = 1008,
        Fixed = 1009,
        KE_GetDoc2NDFL1 = 1010,
        KE_GetDoc2NDFL2 = 1011,
        KSCheck = VerifyToKs,
        KeLite = SendToKLite,
        KonturExtern = SendToKLite,
        KonturExternCheck = VerifyToKLite,
        LogicalCheck = VerifyToXsd,
        PackAndUnPackDoc = 1012,
        PrintArchDoc = 1013,
        Send = ChangeStatusSend,
        SendToFPIOVLite = SendToKLite,
        SetAccepted = 1015,
        StartExportGroup = ExportImagesToFile, // the navigator's group export: OperationGroupManager exports through Exporter.AskAndExportDocuments
        ToInProgress = ChangeStatusWork,
        ToPassed = ChangeStatusSend,
        ToReady = ChangeStatusReady,
        Unrar = 1017,
        VerificationLiteKS = VerifyToKLite,
        Verification_KS = VerifyToKs,
        Verification_KSRD = VerifyToXsd,
    }
}
