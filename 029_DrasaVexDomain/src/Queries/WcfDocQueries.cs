/*
 * Document lookups made mostly as thin remote calls keyed by QueryType. Methods ending in _Solo
 * are static and use WcfQuerier's static calls. Their instance twins send the same key and
 * arguments in the same order through the Client property inherited from WcfShellBase. That
 * property reuses a client passed to the constructor, or creates one and owns it. The two
 * adjustment lookups work differently: they call SearchUtochDocumentCommand instead of WcfQuerier
 * and turn its string answer into a GUID.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
  public class WcfDocQueries : WcfShellBase
  {
    #region Constructors
    public WcfDocQueries()
    {
    }
    public WcfDocQueries(WcfQuerier aClientToShare)
      : base(aClientToShare)
    {
    }
    #endregion

    #region Static Functions
    /// <summary>
    /// для уточненного документа находит предыдущий;
    /// для первичного - возвращает его же.
    /// </summary>
    public static Guid? GetPrevAdjustment_Solo(Guid aDocID)
    {
      // Uses the same command as GetPrimaryDoc_Solo and differs only in passing false here instead
      // of true.
      var strDocID = SearchUtochDocumentCommand.Execute(aDocID.ToString(), false);
      // A string that NotNullOrEmpty rejects yields null without any parsing. Any other string
      // must be GUID text, or the Guid constructor throws FormatException.
      return strDocID.NotNullOrEmpty() ? new Guid(strDocID) : (Guid?)null;
    }

    /// <summary>
    /// для первичного документа возвращает его же;
    /// для уточненного - ищет первичный.
    /// </summary>
    public static Guid? GetPrimaryDoc_Solo(Guid aDocID)
    {
      var strDocID = SearchUtochDocumentCommand.Execute(aDocID.ToString(), true);
      return strDocID.NotNullOrEmpty() ? new Guid(strDocID) : (Guid?)null;
    }

    public static void LoadDocCells_Solo(Guid aDocID
                                       , out OiDataTable rCells
                                       , out OiDataTable rSheetDyns
                                       , out OiDataTable rRowDyns)
    {
      // The three tables come back through out parameters in the order cells, sheet dyns, row
      // dyns. The call's generic types are inferred from these arguments.
      WcfQuerier.StaticMethodCall(QueryType.DocQueries_LoadDocCells
                                , aDocID
                                , out rCells
                                , out rSheetDyns
                                , out rRowDyns);
    }

    public static List<Guid> GetDocsByPeriodAndAccStream_Solo(Guid aAccStreamID, Guid aPeriodID)
    {
      // The IDs come back as a list, and the two GUIDs are sent in stream-then-period order.
      return WcfQuerier.StaticFunctionCall<List<Guid>>(QueryType.DocQueries_GetDocsByPeriodAndAccStream
                                                     , aAccStreamID, aPeriodID);
    }

    public static YearDocCorrections CollectYearCorrections_Solo(Guid aAccStreamID
                                                                , Guid aLastPeriodID
                                                                , Guid aTemplateTypeID
                                                                , bool aIsMonthlyForm = false
                                                                , bool aIncludeLastPeriod = false)
    {
      // Both flags default to false here, so a call that gives only the three GUIDs sends
      // aIsMonthlyForm and aIncludeLastPeriod as false. The instance version below has no
      // defaults.
      return WcfQuerier.StaticFunctionCall<YearDocCorrections>(QueryType.DocQueries_GetYearDocCorrections
                                                             , aAccStreamID, aLastPeriodID
                                                             , aTemplateTypeID, aIsMonthlyForm, aIncludeLastPeriod);
    }

    public YearDocCorrections CollectYearCorrections(Guid aAccStreamID
                                                   , Guid aLastPeriodID
                                                   , Guid aTemplateTypeID
                                                   , bool aIsMonthlyForm
                                                   , bool aIncludeLastPeriod)
    {
      // Same key and argument order as the static version, but sent through the instance client,
      // so several calls on one object reuse one WcfQuerier.
      return Client.FunctionCall<YearDocCorrections>(QueryType.DocQueries_GetYearDocCorrections
                                                   , aAccStreamID, aLastPeriodID
                                                   , aTemplateTypeID, aIsMonthlyForm, aIncludeLastPeriod);
    }

    public static PeriodDocCorrections GetPeriodCorrections_Solo(Guid aAccStreamID
                                                               , Guid aPeriodID
                                                               , Guid aTemplateTypeID
                                                               , PeriodCorrectiosType aType
                                                               , Guid aThisDocID)
    {
      // aType is passed as the enum value itself, and the current document's ID goes last.
      return WcfQuerier.StaticFunctionCall<PeriodDocCorrections>(QueryType.DocQueries_GetPeriodCorrections
                                                               , aAccStreamID, aPeriodID
                                                               , aTemplateTypeID, aType, aThisDocID);
    }

    public PeriodDocCorrections GetPeriodCorrections(Guid aAccStreamID
                                                   , Guid aPeriodID
                                                   , Guid aTemplateTypeID
                                                   , PeriodCorrectiosType aType
                                                   , Guid aThisDocID)
    {
      return Client.FunctionCall<PeriodDocCorrections>(QueryType.DocQueries_GetPeriodCorrections
                                                     , aAccStreamID, aPeriodID
                                                     , aTemplateTypeID, aType, aThisDocID);
    }


    /// <summary>
    ///(!) Временный метод поиска актуального (последнего в его текущей серии корректировок) документа 
    /// Admin-ом выбранного типа в выбранном периоде.
    /// </summary>
    public static Guid? GetActualDocInPeriod_Solo(Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
    {
      // The result is a nullable Guid, so callers must handle a null ID.
      return WcfQuerier.StaticFunctionCall<Guid?>(QueryType.DocQueries_GetActualDocInPeriod
                                                , aAccStreamID, aPeriodID, aTemplateTypeID);
    }

    /// <summary>
    /// (!) Временный метод поиска актуального (последнего в его текущей серии корректировок) документа 
    /// Admin-ом выбранного типа в выбранном периоде.
    /// </summary>
    public Guid? GetActualDocInPeriod(Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
    {
      return Client.FunctionCall<Guid?>(QueryType.DocQueries_GetActualDocInPeriod, aAccStreamID
                                      , aPeriodID, aTemplateTypeID);
    }

    public static OiDataTable GetDocsInfoInPeriodForImport_Solo(Guid aAccStreamID, Guid aPeriodID,
                                                                Guid aTemplateTypeID)
    {
      // This lookup has no instance twin and is reachable only through the static call.
      return WcfQuerier.StaticFunctionCall<OiDataTable>(
        QueryType.DocQueries_GetDocsInfoInPeriodForImport, aAccStreamID, aPeriodID, aTemplateTypeID);
    }
    #endregion
  }
}
