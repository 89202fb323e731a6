/*
 * Loads the reference list of report stream OFR and license types from the database, sorted by
 * code, into a list that is returned read-only. Each row's id, code, short name and full name are
 * copied into a new ReportStreamOfrLicTypeInfo with LoadProperty, and the items are added in query
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.ReportStreamOfrLicType.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamOfrLicType.Info
{
    /// <summary>
	/// Справочник ОФР и лицензий
    /// </summary>
    [Serializable]
    public class ReportStreamOfrLicTypeInfoListFactory : ObjectFactory
    {
        public ReportStreamOfrLicTypeInfoList Fetch()
        {
            var list = new ReportStreamOfrLicTypeInfoList();
            // The list must be writable while items are added; it stays writable only for the
            // duration of the loop below.
            SetIsReadOnly(list, false);
            IList<B2NReportStreamOfrlictype> results;
            using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                results = context.DbContext.B2NReportStreamOfrlictype.OrderBy(o => o.Code).ToList();
                foreach (B2NReportStreamOfrlictype result in results)
                {
                    var obj = new ReportStreamOfrLicTypeInfo();
                    LoadProperty(obj, ReportStreamOfrLicTypeInfo.IdProperty, result.Id);
                    LoadProperty(obj, ReportStreamOfrLicTypeInfo.CodeProperty, result.Code);
                    LoadProperty(obj, ReportStreamOfrLicTypeInfo.ShortNameProperty, result.ShortName);
                    LoadProperty(obj, ReportStreamOfrLicTypeInfo.FullNameProperty, result.FullName);
                    list.Add(obj);
                }
            }
            // Locking the list again before return stops callers from adding or removing items.
            SetIsReadOnly(list, true);
            return list;
        }

    }
}
