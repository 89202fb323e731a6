/*
 * Enumeration of slot states in three numeric bands: 0 to 11, 100 to 117 and 200 to 220. Many
 * names are aliases that share one number, so comparisons and switches treat them as the same
 * value.
 */
namespace DrasaVex.Domain.Enums
{
    public enum NavigatorReportSlotImage
    {
        ToParentFolder                = 0,
        FormalizeDocumentNotExist     = 1,
        FormalizeDocumentInProgress   = 2,
        FormalizeDocumentReady        = 3,
        FormalizeDocumentPassed       = 4,
        FormalizeDocumentUpdated      = 5,

        NonformalizeDocument          = 6,

        Edocument                     = 7,

        ReportFolder                  = 8,

        AddDocument                   = 9,

        EmptySlotFormalizeDocument    = 10,

        GotoRosstat                   = 11,
        AccountantControl = 100,
        Approved = 101,
        Confirmed = 102,
        Denied = 103,
        /// <summary>
        /// Draft and ReportSlotDraft both equal 2, the same as FormalizeDocumentInProgress, so
        /// Enum.GetName on 2 may return any of these three names.
        /// </summary>
        Draft = FormalizeDocumentInProgress,
        Error = 104,
        Filled = 105,
        NotAccepted = 106,
        NotApproved = 107,
        NotSigned = 108,
        ReadyToSend = FormalizeDocumentReady,
        ReportSlotAccepted = 109,
        ReportSlotDraft = FormalizeDocumentInProgress,
        ReportSlotPaid = 110,
        ReportSlotRejected = 111,
        ReportSlotSigned = 112,
        /// <summary>
        /// Send, Sent and SlotSent all equal 4, so casting 4 back to this enum gives a value equal
        /// to every one of them.
        /// </summary>
        Send = FormalizeDocumentPassed,
        SendingAccepted = 113,
        Sent = FormalizeDocumentPassed,
        SlotAcknowledged = 114,
        SlotError = 115,
        SlotReadyToSend = FormalizeDocumentReady,
        SlotSent = FormalizeDocumentPassed,
        SlotWaitForSend = 116,
        WasNotSentEditParent = 117,
        AcceptedByFNS = 200, AcceptedDocument = 201, Built = 202, CorrectDocument = 203, Creating = 204, Empty = 205,
        ErrorDocument = 206, GreyDocument = 207, Loaded = 208, LoadedWithErrors = 209, NotLoaded = 210, Refinement = 211,
        RefinementCreating = 212, Refining = 213, SlotDelivered = 214, SlotEmptyWithNotice = 215, SlotIsSent = 216, SlotReadyForControl = 217,
        SlotWithGreenCheck = 218, WaitUnloading = 219, WhiteDocument = 220,   
        /// <summary>
        /// Accepted refers to ReportSlotAccepted (109). The trailing comma after the last member is
        /// allowed.
        /// </summary>
        Accepted = ReportSlotAccepted,
    }//enum NavigatorReportSlotImage
}
