/*
 * Extension methods that record editor actions through LogDocumentAction. A null editor is
 * silently ignored. The mass-operation variants add a record-count text built by
 * Lingua.ToStringWithUnit from the count and three word forms.
 */
using DrasaVex.CoreLib;
using DrasaVex.Domain.EventLog;
using DrasaVex.Client.Main.Module.Interface.DocEditor;

namespace DrasaVex.Client.Main.Pfr.Utils
{
  internal static class EventLogUtils
  {
    public static void DoLogChangeStarted(this IFormDocument2 aEditor)
    {
      if (aEditor != null)
        aEditor.LogDocumentAction(EventType.Edit, null);
    }

    public static void DoLogSingleOperation(this IFormDocument2 aEditor, EventType aEventType, string aOthersInfo = null)
    {
      if (aEditor != null)
        aEditor.LogDocumentAction(aEventType, aOthersInfo);
    }

    /// <summary>
    /// A negative count, the default -1, leaves the count text out. For example, 5 with aOperName
    /// "Delete" combines "Delete", ", " and the count text.
    /// </summary>
    public static void DoLogMassOperation(this IFormDocument2 aEditor, EventType aEventType, int aAffectedCount = -1, string aOperName = null)
    {
      if (aEditor != null)
        aEditor.LogDocumentAction(aEventType, Stuff.Combine(aOperName, ", ", aAffectedCount >= 0 ? Lingua.ToStringWithUnit(aAffectedCount, "запись", "записи", "записей") : null));
    }

    /// <summary>
    /// A count of 1 logs aSingleEventType with aOthersInfo unchanged. A count of 0 or more logs
    /// aMultiEventType with the count text before aOthersInfo. A negative count logs nothing.
    /// </summary>
    public static void DoLogMassOperation(this IFormDocument2 aEditor, EventType aSingleEventType, EventType aMultiEventType, int aAffectedCount, string aOthersInfo = null)
    {
      if (aEditor != null)
      {
        if (aAffectedCount == 1)
          aEditor.LogDocumentAction(aSingleEventType, aOthersInfo);
        else if (aAffectedCount >= 0)
          aEditor.LogDocumentAction(aMultiEventType, Stuff.Combine(aAffectedCount >= 0 ? Lingua.ToStringWithUnit(aAffectedCount, "запись", "записи", "записей") : null, ". ", aOthersInfo));
      }
    }

    /// <summary>
    /// Skips logging when the count is 0, which the overload it calls would otherwise log as a
    /// multi-record event.
    /// </summary>
    public static void DoLogMassOperationIfAny(this IFormDocument2 aEditor, EventType aSingleEventType, EventType aMultiEventType, int aAffectedCount, string aOthersInfo = null)
    {
      if (aAffectedCount > 0)
        DoLogMassOperation(aEditor, aSingleEventType, aMultiEventType, aAffectedCount, aOthersInfo);
    }
  }
}
