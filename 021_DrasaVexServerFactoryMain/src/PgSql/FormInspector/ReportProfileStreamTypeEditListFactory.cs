/*
 * Lists every report stream type ordered by code and, for each one, counts how many report
 * profiles of the given document type use it. The counts go into refCnt on each child, and each
 * count is a separate database query sent inside the same context scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.FormInspector;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.FormInspector
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

    public class ReportProfileStreamTypeEditListFactory : Csla.Server.ObjectFactory
    {
        public ReportProfileStreamTypeEditList Fetch(Guid DocTypeId)
        {
            var lst = new ReportProfileStreamTypeEditList();            
            List<B2NReportStreamType> rr;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The types are read into memory first, so the loop below can send its Count
                // queries over the same context.
                rr = ctx.DbContext.B2NReportStreamType.OrderBy(s=>s.Code).ToList();
                foreach (var st in rr)
                {
                    var e = new ReportStreamTypeEdit();
                    e.Id = st.Id;
                    e.Name = st.TypeName;
                    // The numeric Code is cast directly to the enum, so a code with no matching
                    // member is kept as an unnamed enum value.
                    e.TypeEnum = (ReportStreamType)st.Code;
                    e.refCnt = ctx.DbContext.B2NReportProfile
                        .Count(s => s.DocTypeId == DocTypeId
                                    && s.ReportStreamTypeId == (Guid?)st.Id);
                    MarkOld(e);
                    MarkAsChild(e);
                    lst.Add(e);
                }                
            }
            return lst;
        }        
    }
}
