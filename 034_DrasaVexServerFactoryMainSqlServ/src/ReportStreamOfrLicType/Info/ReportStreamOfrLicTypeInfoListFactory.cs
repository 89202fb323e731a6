/*
 * Loads every row of B2NReportStreamOfrlictype, ordered by Code, into a read-only
 * ReportStreamOfrLicTypeInfoList, with one ReportStreamOfrLicTypeInfo per row that carries its Id,
 * Code, ShortName and FullName.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.ReportStreamOfrLicType.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamOfrLicType.Info
{
    [Serializable]
    public class ReportStreamOfrLicTypeInfoListFactory:ObjectFactory
    {
        public ReportStreamOfrLicTypeInfoList Fetch()
        {
            var result = new ReportStreamOfrLicTypeInfoList();
            // The list is unlocked so items can be added, and it is locked again at the end; an
            // empty table yields an empty read-only list.
            SetIsReadOnly(result, false);
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var parts = ctx.DbContext.B2NReportStreamOfrlictype.OrderBy(o => o.Code).ToList();
                foreach (var part in parts)
                {
                    var obj = new ReportStreamOfrLicTypeInfo(); 
                    // LoadProperty sets values directly without running CSLA business or
                    // authorization rules.
                    LoadProperty(obj, ReportStreamOfrLicTypeInfo.IdProperty, part.Id);
                    LoadProperty(obj, ReportStreamOfrLicTypeInfo.CodeProperty, part.Code);
                    LoadProperty(obj, ReportStreamOfrLicTypeInfo.ShortNameProperty, part.ShortName);
                    LoadProperty(obj, ReportStreamOfrLicTypeInfo.FullNameProperty, part.FullName);
                    result.Add(obj);
                }
            }
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
