/*
 * Builds the list of report stream types for one document form, ordered by code. Each entry
 * carries how many profile rows that form has for the type. Fetch reads every type row and calls
 * GetProfCnt once per type, so there is one count query for each type. It returns null rather than
 * an empty list when the type table has no rows.
 */
using System;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.FormInspector;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla;
using System.Data;
using Npgsql;
using NpgsqlTypes;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.FormInspector
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

    public class DfpReportStreamTypeEditListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Получить список label-ей и признак того что документ наполнен
        /// </summary>
        /// <param name="docFormId"></param>
        /// <returns></returns>
        [RunLocal]
        public DfpReportStreamTypeEditList Fetch(Guid docFormId)
        {
            DfpReportStreamTypeEditList ret = null;

            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var tmp = dbCtx.DbContext.B2NReportStreamType.OrderBy(a => a.Code).ToList();

                // With no type rows the list is never created, so callers receive null.
                if (tmp.Count > 0)
                {
                    ret = new DfpReportStreamTypeEditList();
                    foreach (var a in tmp)
                    {
                        DfpReportStreamTypeEdit edt = new DfpReportStreamTypeEdit()
                        {
                            Id = a.Id,
                            Type = (ReportStreamType)a.Code,
                            ShortName = a.TypeName,
                            ProfCnt = GetProfCnt(docFormId, a.Code)
                        };
                        // The entries are loaded from the database, so MarkOld keeps them from
                        // being treated as new inserts, and MarkAsChild ties them to the list.
                        MarkOld(edt);
                        MarkAsChild(edt);
                        ret.Add(edt);
                    }
                }
            }

            return ret;
        }

        private int GetProfCnt(Guid docformId, int reportStreamType)
        {
            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Stream-type codes are matched against StateAgencyType, so a form with two
                // profile rows for code 1 yields ProfCnt 2 for that type.
                return dbCtx.DbContext.B2NDocFormProfile.Count(w => w.DocFormId == docformId && w.StateAgencyType == reportStreamType);
            }
        }

    }
}
