/*
 * Reads report profiles from the SQL database into a read-only list, optionally restricted to one
 * document type. Each row is mapped to an info object that holds its four identifiers.
 */
using System;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Server;
using Csla.Data.EF6;

using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportProfile.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportProfile.Info
{
    class ReportProfileInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public ReportProfileInfoList Fetch(Guid? TypeId)
        {
            ReportProfileInfoList lst = new ReportProfileInfoList();
            // Unlocks the list and mutes change events while it is filled; both are restored after
            // the loop.
            SetIsReadOnly(lst, false);
            lst.RaiseListChangedEvents = false;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A null or empty TypeId returns every profile, and any other value returns only
                // profiles of that document type. Results are sorted by document type, then stream
                // type, then level, and they are materialized before the context closes.
                var lstdto = ctx.DbContext.B2NReportProfile.Where(w => w.DocTypeId == TypeId || TypeId == Guid.Empty || TypeId == null).OrderBy(o => o.DocTypeId).ThenBy(t => t.ReportStreamTypeId).ThenBy(t => t.ReportLevelId).AsNoTracking().ToList();

                foreach (B2NReportProfile p in lstdto)
                {
                    lst.Add(loadFromDTO(p));
                }
            }
            SetIsReadOnly(lst, true);
            lst.RaiseListChangedEvents = true;
            return lst;
        }

        private ReportProfileInfo loadFromDTO(B2NReportProfile p)
        {
            ReportProfileInfo rp = new ReportProfileInfo();

            LoadProperty(rp, ReportProfileInfo.IdProperty, p.Id);
            LoadProperty(rp, ReportProfileInfo.DocTypeIdProperty, p.DocTypeId);
            LoadProperty(rp, ReportProfileInfo.ReportLevelIdProperty, p.ReportLevelId);
            LoadProperty(rp, ReportProfileInfo.ReportStreamTypeIdProperty, p.ReportStreamTypeId);

            return rp;
        }
    }
}
