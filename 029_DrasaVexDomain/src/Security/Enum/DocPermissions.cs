/*
 * Each right takes one bit, from See (0x1) to ObuCharge (0x80), and every other name is an alias.
 * Rights combine by OR and are tested by AND; for example, Edit | Send gives 0x28.
 */
using System;

namespace DrasaVex.Domain.Security.Enum
{
    /// <summary>
    /// Набор битовых флагов разрешений для типа Документ
    /// </summary>
    [Flags]
    public enum DocPermissions
    {
        None         = 0x0,
        See          = 0x1,
        Access = See,
        CreateDoc    = 0x2,
        CreateAdjust = 0x4,
        Edit         = 0x8,
        ChangeStatus = 0x10,
        Send         = 0x20,
        Delete       = 0x40,
        ObuCharge    = 0x80,

        /// <summary>
        /// These aliases reuse the same eight bits, so a check for Reject passes exactly when Edit
        /// is granted.
        /// </summary>
        Update = See,
        Submit = CreateDoc,
        Cancel = CreateAdjust,
        Reject = Edit,
        Close = ChangeStatus,
        SendNotification = Delete,
        RevokeRequest = ObuCharge,
        /// <summary>
        /// 0xFF sets all eight bits, so All.HasFlag holds for every member of this enum.
        /// </summary>
        All = 0xFF,
        Read = See,
        DeleteDocument = Delete,
        Exists = See,
        // names the desktop client (020) uses
        AddDoc = CreateDoc,
        Create = CreateDoc,
        DOC_KON_CHECK = Send,
        DeleteDoc = Delete,
        EditContent = Edit,
        EditDoc = Edit,
        FSSExport = Send,
        INS_CORRECT_REPORT = CreateAdjust,
        INS_DOC_STATUS_TO_IN_WORK = ChangeStatus,
        ModifyGroupProperties = Edit,
        OperationEdit = Edit,
        Refresh = See,
        StateChange = ChangeStatus,
        TransToTaxAgency = Send,
        Write = Edit,
        CreateDocumentInstance = CreateDoc,
        Print = See,
    }
}
