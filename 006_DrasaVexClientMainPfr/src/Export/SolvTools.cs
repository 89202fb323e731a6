using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Solver;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Export
{
  internal static class SolvTools
  {
    /// <summary>
    /// Passes the sub-documents on up to the licence's workers limit for the document's stream, period and
    /// form; when more follow, tells aChecker how many were left out and stops.
    /// </summary>
    public static IEnumerable<SubDocBaseItem> WhereAllowedBySolver(this IEnumerable<SubDocBaseItem> aItems, IPfrSolvSubDocsChecker aChecker, DocSlot aDoc)
    {
      int limit = 0;
      SolvPower power = SolvPower.None;
      if (aDoc != null && !Stuff.IsEmpty(aDoc.ID))
        new SolverRequest().GetPfrWorkersLimitEx(aDoc.Stream.ID, aDoc.Period.ID, aDoc.DocForm.ID, out limit, out power);
      int processed = 0;
      using (var e = aItems.GetEnumerator())
      {
        while (e.MoveNext())
        {
          if (processed >= limit)
          {
            int remains = 1;
            while (e.MoveNext()) remains++;
            if (aChecker != null) aChecker.OnSubDocsExceeded(power, limit, processed, remains);
            yield break;
          }
          processed++;
          yield return e.Current;
        }
      }
    }
  }
}
