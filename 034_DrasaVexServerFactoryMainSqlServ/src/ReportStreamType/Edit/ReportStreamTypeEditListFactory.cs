/*
 * Builds a read-only list of editable report stream types from the database, ordered by Code and
 * optionally narrowed to a given set of codes.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using System.Collections.Generic;
using DrasaVex.Domain.ReportStreamType.Edit;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamType.Edit
{
    [Serializable]
    public class ReportStreamTypeEditListFactory : ObjectFactory
    {
        private ReportStreamTypeEdit toInfo(B2NReportStreamType src)
        {
            var item = new ReportStreamTypeEdit();
            LoadProperty(item, ReportStreamTypeEdit.IdProperty, src.Id);
            LoadProperty(item, ReportStreamTypeEdit.NameProperty, src.TypeName);
            LoadProperty(item, ReportStreamTypeEdit.TypeEnumProperty, src.Code);
            // Marks each item as a child, so it is saved through its parent list rather than on
            // its own.
            MarkAsChild(item);
            return item;

        }

        public ReportStreamTypeEditList Fetch(List<string> codes)
        {
            var result = new ReportStreamTypeEditList();
            SetIsReadOnly(result, false);
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var types = ctx.DbContext.B2NReportStreamType.OrderBy(o => o.Code).ToList();
                foreach (var type in types)
                {
                    // A null or empty codes list keeps every type; otherwise the filtering happens
                    // in memory after all rows are loaded.
                    if (codes != null && codes.Any())
                    {
                        // Codes are compared as strings: with codes "1" and "3", types with Code 1
                        // and 3 pass, while a code "03" matches no type.
                        if (!codes.Contains(type.Code.ToString()))
                        {
                            continue;
                        }
                    }
                    result.Add(toInfo(type));
                }
            }
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
