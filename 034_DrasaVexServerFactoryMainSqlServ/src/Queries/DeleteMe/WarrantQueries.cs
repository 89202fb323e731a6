/*
 * Returns the Id of an active warrant whose subject is the worker and whose origin subject is the
 * job place, or null when no row matches; with several matches, whichever row the query yields
 * first wins.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe {
    using System;
    using System.Linq;
    using Util;

    public static class WarrantQueries {

        public static Guid? GetActiveWarrant(Guid aJobPlace_SubjectID, Guid aWorker_SubjectID) {
            using (var vDbCtx = ServerUtils.GetDbManager())
            {
                var vWarrant = vDbCtx.DbContext.B2NWarrant.Where(x => x.SubjectId == aWorker_SubjectID
                    && x.OriginSubjectId == aJobPlace_SubjectID
                    && x.IsActive == true)
                      .FirstOrDefault();
                if (vWarrant != null) { return vWarrant.Id; }
            }
            return null;
        }
    }
}
