/*
 * Looks up the active warrant that a worker subject holds from a job-place subject and returns its
 * ID, or null when no active match exists; the database manager is opened per call and disposed
 * before the method returns.
 */
using System;
using System.Linq;
using DrasaVex.Server.Factory.Main.SqlServer.Workflow;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
    internal static class WarrantQueries
    {
        public static Guid? GetActiveWarrant(IWcfQueryContext aCtx, Guid aJobPlace_SubjectID, Guid aWorker_SubjectID)
        {
            using (var manager = aCtx.GetDbManager())
            {
                B2NWarrant obj = manager.DbContext.B2NWarrant.FirstOrDefault(x => x.SubjectId == aWorker_SubjectID 
                                                                       && x.OriginSubjectId == aJobPlace_SubjectID && x.IsActive == true);
                if (obj != null) return obj.Id;
            }

            return null;
        }
    }
}
