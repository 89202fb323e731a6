/*
 * Numbers event-log events. The Log members take every number from 1 to 41 once, plus LogNone at 0
 * and LogLogout at 101, and DocumentModified takes 102. The rest alias these or take new numbers
 * from 1000 up.
 */
namespace DrasaVex.Domain.EventLog
{
    public enum EventType
    {
        LogNone = 0,

        LogLogin = 1,
        UserLoggedIn = LogLogin,

        /// <summary>
        /// LogLogout is 101, declared between LogLogin (1) and LogLoginFailed (2), so declaration
        /// order does not follow value order.
        /// </summary>
        LogLogout = 101,
        // Не записывается в журнал: только отмечает отчёт изменённым
        DocumentModified = 102,

        LogLoginFailed = 2,               

        LogApplicationStarted = 3,

        LogApplicationEnded = 4,
        TerminateApp = LogApplicationEnded,

        LogOpenDocForViewing = 5,

        LogOpenDocForEditing = 6,

        LogSaveDoc = 7,
        AddNewDoc = LogSaveDoc,

        LogStartDocChanging = 8,
        Change = LogStartDocChanging,
        Edit = LogStartDocChanging,

        LogCloseModifiedDoc = 9,
        OpenDocumentWithChanges = LogCloseModifiedDoc,

        LogDeleteDoc = 10,

        LogNewUser = 11,

        LogChangeUser = 12,

        LogAdminControlPasswordChange = 13,

        LogAdminControlConnectOnff = 14,

        LogAdminControlConnectUserAdd = 15,

        LogAdminControlConnectUserEdit = 16,

        LogAdminControlConnectUserDelete = 17,

        LogAdminControlPeriodChange = 18,

        LogAdminControlLogin = 19,

        LogDeleteUser = 20,

        LogSendDocKLite = 21,

        /// <summary>
        /// LogSendDocApiKe (26) is declared before LogExportXml (25) and the ship events 22 to 24;
        /// only the values matter.
        /// </summary>
        LogSendDocApiKe = 26,

        LogExportXml = 25,

        LogShipContCrs = 22,

        LogShipContFatca = 23,

        LogShipContFns = 24,

        LogShipContUofr = 27,

        LogSendVerifyDocApiKe = 28,

        LogReceiveVerifyDocApiKe = 29,

        LogSearchStarted = 30,

        LogSearchEnded = 31,

        LogPfrDeleteSubdoc = 32,

        LogPfrMassAppend = 33,

        LogPfrMassChange = 34,

        LogPfrMassDelete = 35,

        LogPfrMerging = 36,

        LogPfrAppendSubdoc = 37,

        LogStateOfficeDelivered = 38,

        LogStateOfficeAccepted = 39,

        LogStateOfficeNotAccepted = 40,

        LogStateOfficeAcceptedWarning = 41,
        UserCreate = LogNewUser,
        UserEdit = LogChangeUser,
        DeleteUser = LogDeleteUser,
        AdminCreate = LogAdminControlConnectUserAdd,
        AdminEdit = LogAdminControlConnectUserEdit,
        OpenDocForViewing = LogOpenDocForViewing, OpenDocForEdit = LogOpenDocForEditing,
        PFRDOC_DOC_CHANGE_STARTED = LogStartDocChanging,
        /// <summary>
        /// The ADDPSVS names map onto the subdocument events: adding a new one is 37, adding an
        /// existing one is 33, and deleting is 32.
        /// </summary>
        ADDPSVS_LIST_ADD_NEW_SD = LogPfrAppendSubdoc, ADDPSVS_LIST_ADD_EXIST_SD = LogPfrMassAppend, ADDPSVS_LIST_DELETE_SD = LogPfrDeleteSubdoc,
        ADDPSVS_LIST_MASS_DELETE_SD = LogPfrMassDelete, ADDPSVS_LIST_MASS_EDIT = LogPfrMassChange,
        // names the desktop client (020) uses
        EInomarkaYearSubmitted = 1000,
        /// <summary>
        /// The new numbers here run from 1000 to 1008, one per name, clear of the log events at 0
        /// to 102.
        /// </summary>
        ElectronicDICsSent = 1001,
        ElectronicRegistersNDFL6 = 1002,
        ExpDocument = 1003,
        F716_1Submitted = 1004,
        KonturCheck = 1005,
        SearchDocInAdmin = 1006,
        SendingDocumentFNS = 1007,
        Импорт_сведений_из_Контур_Óòðèí = 1008,
        /// <summary>
        /// Ndfl2024_RenumberSHOD is LogPfrMassChange (34), as ADDPSVS_LIST_MASS_EDIT is.
        /// </summary>
        Ndfl2024_RenumberSHOD = LogPfrMassChange,
    }
}
