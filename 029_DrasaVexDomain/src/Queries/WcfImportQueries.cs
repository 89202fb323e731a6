/*
 * Lookups made during report import, each a static remote call that sends a QueryType key with its
 * arguments in declared order and returns the answer unchanged. The document, taxpayer and
 * instance-number results are nullable, as are the two out IDs, so callers must check each of them
 * for null.
 */
using System;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
  public class WcfImportQueries : WcfShellBase
  {
    #region Constructors
    public WcfImportQueries()
    {
    }
    public WcfImportQueries(WcfQuerier aClientToShare)
      : base(aClientToShare)
    {
    }
    #endregion

    #region Static Functions
    public static OiDataTable FindExistingReportStream_Solo(ReportStreamType aType, string aInn,
                                                            string aKpp, string aReceiverCode)
    {
      return WcfQuerier.StaticFunctionCall<OiDataTable>(
        QueryType.Import_FindExistingReportStream, aType, aInn, aKpp, aReceiverCode);
    }

    public static OiDataTable FindExistingReportStream2(ReportStreamType aType, string aInn,
      string aKpp, string aReceiverCode, string aPropImnsCode)
    {
      // Same lookup as FindExistingReportStream_Solo, with an extra aPropImnsCode sent last under
      // its own query key. It uses the static call even though its name lacks _Solo.
      return WcfQuerier.StaticFunctionCall<OiDataTable>(
        QueryType.Import_FindExistingReportStream2, aType, aInn, aKpp, aReceiverCode, aPropImnsCode);
                                                           
    }

    public static Guid? FindExistingDocument_Solo(Guid aReportStreamID, Guid aPeriodID,
                                                  Guid aDocTypeID, int aInstanceNum, int aCorrectionNum)
    {
      return WcfQuerier.StaticFunctionCall<Guid?>(
        QueryType.Import_FindExistingDocument, aReportStreamID, aPeriodID, aDocTypeID, aInstanceNum, aCorrectionNum);
    }

    public static void GetCorrectionsContext_Solo(Guid aStreamID, Guid aPeriodID,
      Guid aDocTypeID, int aInstanceNum, int aCorrectionNum, out Guid? rPrevDocID, out Guid? rNextDocID)
    {
      // The previous and next document IDs come back through out parameters, and either one may be
      // null.
      WcfQuerier.StaticMethodCall(QueryType.Import_GetCorrectionsContext,
                                  aStreamID, aPeriodID, aDocTypeID, aInstanceNum, aCorrectionNum,
                                  out rPrevDocID, out rNextDocID);
    }

    public static int? GetMaximumInstanceNumber(Guid aReportStreamID, Guid aPeriodID, Guid aDocTypeID)
    {
      // Returns a nullable int, so a caller that derives a new instance number from it must handle
      // null first.
      return WcfQuerier.StaticFunctionCall<int?>(QueryType.Import_GetMaximumInstanceNumber,
                                                 aReportStreamID, aPeriodID, aDocTypeID);
    }

    public static Guid? FindExistingTaxpayer_Solo(string aInn, string aKpp)
    {
      // aInn and aKpp are sent exactly as given, with no trimming or checks here.
      return WcfQuerier.StaticFunctionCall<Guid?>(QueryType.Import_FindExistingTaxpayer,
                                                 aInn, aKpp);
    }

    #endregion
  }
}
