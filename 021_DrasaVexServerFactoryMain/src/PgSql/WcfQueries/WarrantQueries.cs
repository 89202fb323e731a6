using System;
using System.Linq;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
  internal static class WarrantQueries
  {
    /// <summary>
    /// Возвращает идентификатор активной доверенности работника по месту работы
    /// </summary>
    /// <param name="aCtx"></param>
    /// <param name="aJobPlace_SubjectID"></param>
    /// <param name="aWorker_SubjectID"></param>
    /// <returns></returns>
    public static Guid? GetActiveWarrant(IWcfQueryContext aCtx, Guid aJobPlace_SubjectID, Guid aWorker_SubjectID)
    {
      using (var man = aCtx.GetDbManager())
      {
        // If several active warrants match, FirstOrDefault returns just one of them, with no
        // ordering given.
        var cnt = man.DbContext.B2NWarrant.FirstOrDefault(x => x.Subjectid == aWorker_SubjectID && x.OriginSubjectId == aJobPlace_SubjectID && x.IsActive == true);
        // Null means the worker has no active warrant at this job place.
        if (cnt != null) return cnt.Id;
        else return null;
      }
    }
  }
}
