/*
 * Builds the editable list of report stream types for one document form, each item carrying how
 * many of that form's profiles belong to its type. Fetch reads every type ordered by code, and for
 * each one GetProfCnt runs a separate count query. Both methods ask the manager for the same name,
 * so the nested call in GetProfCnt reuses the context that Fetch already has open.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.FormInspector;

namespace DrasaVex.Server.Factory.Main.SqlServer.FormInspector
{
    public class DfpReportStreamTypeEditListFactory : ObjectFactory
    {
        [RunLocal]
        public DfpReportStreamTypeEditList Fetch(Guid docFormId)
        {
            // Stays null when the type table has no rows, so callers get null rather than an empty
            // list.
            DfpReportStreamTypeEditList ret = null;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var reportStreamTypes = ctx.DbContext.B2NReportStreamType.OrderBy(o => o.Code).ToList();
                if (reportStreamTypes.Count > 0)
                {
                    ret = new DfpReportStreamTypeEditList();
                    foreach (var reportStreamType in reportStreamTypes)
                    {
                        DfpReportStreamTypeEdit item = new DfpReportStreamTypeEdit
                        {
                            Id = reportStreamType.Id,
                            Type = (DrasaVex.Domain.Enums.ReportStreamType)reportStreamType.Code,
                            ShortName = reportStreamType.TypeName,
                            ProfCnt = GetProfCnt(docFormId, reportStreamType.Code)
                        };
                        // The items are flagged as existing, unchanged children, so that saving
                        // the list does not treat these loaded rows as new inserts.
                        MarkOld(item);
                        MarkAsChild(item);
                        ret.Add(item);
                    }
                }

            }
            return ret;
        }

        /// <summary>
        /// Counts the profiles of the form whose StateAgencyType column equals the stream type
        /// code, and returns zero when none match.
        /// </summary>
        int GetProfCnt(Guid docformId, int reportStreamType)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                return ctx.DbContext.B2NDocFormProfile
                    .Count(w => w.DocFormId == docformId
                        && w.StateAgencyType == reportStreamType);
            }
        }

    }
}
