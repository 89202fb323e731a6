/*
 * Fetches two editable child lists for the form inspector: the visible report levels, and the
 * report stream types with their usage counts. Items are built with object initializers and then
 * marked old and as children. A later save of the parent list therefore treats them as existing
 * rows, not new ones.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.FormInspector;

// The form inspector's lists (SQL Server twins of 021's).
namespace DrasaVex.Server.Factory.Main.SqlServer.FormInspector
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

    /// <summary> The visible report levels in navigator order. </summary>
    public class ReportLevelEditListFactory : Csla.Server.ObjectFactory
    {
        [RunLocal]
        public ReportLevelEditList Fetch(string filter)
        {
            var result = new ReportLevelEditList();
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                foreach (var l in ctx.DbContext.B2NReportLevel.Where(p => p.Visible).OrderBy(p => p.NavOrderNum).ToList())
                {
                    // A null NavOrderNum becomes 0.
                    var info = new ReportLevelEdit { Id = l.Id, Name = l.Name, NavOrderNum = l.NavOrderNum ?? 0, Alias = l.Alias, Visible = l.Visible, LevelType = l.LevelType };
                    MarkOld(info);
                    MarkAsChild(info);
                    result.Add(info);
                }
            return result;
        }
    }

    /// <summary> The report stream types, each with how many report profiles of the document type use it. </summary>
    public class ReportProfileStreamTypeEditListFactory : Csla.Server.ObjectFactory
    {
        public ReportProfileStreamTypeEditList Fetch(Guid DocTypeId)
        {
            var lst = new ReportProfileStreamTypeEditList();
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                foreach (var st in ctx.DbContext.B2NReportStreamType.OrderBy(s => s.Code).ToList())
                {
                    // Code is cast directly to ReportStreamType, so the enum values must match the
                    // stored codes.
                    var e = new ReportStreamTypeEdit { Id = st.Id, Name = st.TypeName, TypeEnum = (ReportStreamType)st.Code };
                    // One count query runs per stream type. It counts the report profiles of the
                    // given document type that point at this type, and the nullable cast matches
                    // the column's type.
                    e.refCnt = ctx.DbContext.B2NReportProfile.Count(s => s.DocTypeId == DocTypeId && s.ReportStreamTypeId == (Guid?)st.Id);
                    MarkOld(e);
                    MarkAsChild(e);
                    lst.Add(e);
                }
            return lst;
        }
    }
}
