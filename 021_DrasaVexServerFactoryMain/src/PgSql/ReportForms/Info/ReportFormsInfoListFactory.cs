/*
 * Builds read-only CSLA lists of report form info from the PostgreSQL context, either for the
 * given document form numbers or for every document type. The filtered Fetch joins matching
 * document forms to their document types, drops duplicate rows, and numbers the items through a
 * counter closure handed to newReportFormsInfo. The unfiltered Fetch loads all document types and
 * numbers them inline, leaving begin and end dates unset. Both methods unlock the list before
 * adding items and lock it again before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.ReportForms.Info;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.ReportForms.Criteria;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
    public class ReportFormsInfoListFactory : ObjectFactory
    {
        public DrasaVex.Domain.ReportForms.Info.ReportFormsInfoList Fetch(string[] docFormNums)
        {
            DrasaVex.Domain.ReportForms.Info.ReportFormsInfoList list = new ReportFormsInfoList();
            // CSLA read-only lists refuse Add while IsReadOnly is true, so the list is unlocked
            // here and relocked after filling.
            base.SetIsReadOnly(list, false);
            using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var docForms = context.DbContext.B2NDocForm
                    .Where(w => docFormNums.Contains(w.DocFormNum));
                var docTypes = context.DbContext.B2NDocType;

                var items = docForms
                    .Join(
                        docTypes,
                        f => f.DocTypeId, t => t.Id,
                        (f, t) => new
                        {
                            Id = t.Id,
                            TypeName = t.TypeName,
                            Description = t.Description,
                            RegularName = t.RegularName,
                            KND = t.Knd,
                            BeginDate = f.BeginDate,
                            EndDate = f.EndDate
                        });
                int idx = 0;
                // Distinct compares all seven projected fields, so two forms of one type with
                // equal dates collapse into one row, while differing date ranges keep separate
                // rows sharing the same Id.
                items = items.Distinct();
                foreach (var r in items.ToList())
                {
                    // The lambda increments the captured idx each time it is invoked, so items get
                    // Index 1, 2, 3 in the order ToList returns them.
                    list.Add(newReportFormsInfo(() => ++idx, r.Id, r.TypeName, r.Description, r.RegularName, r.KND, r.BeginDate, r.EndDate));
                }
            }
            base.SetIsReadOnly(list, true);
            return list;
        }

        private ReportFormsInfo newReportFormsInfo(Func<int> getIdx, Guid Id, string TypeName, string Description, string RegularName, string Knd, DateTime _beginDate, System.Nullable<DateTime> _endDate)
        {
            var res = new ReportFormsInfo();
            // getIdx is invoked exactly once per item; a second call would advance the shared
            // counter and skip a number.
            res.Index = getIdx();
            base.LoadProperty(res, ReportFormsInfo.propId, Id);
            base.LoadProperty(res, ReportFormsInfo.propTypeName, TypeName);
            base.LoadProperty(res, ReportFormsInfo.propDescription, Description);
            base.LoadProperty(res, ReportFormsInfo.propRegularName, RegularName);
            base.LoadProperty(res, ReportFormsInfo.propKND, Knd);
            base.LoadProperty(res, ReportFormsInfo.propBeginDate, _beginDate);
            base.LoadProperty(res, ReportFormsInfo.propEndDate, _endDate);
            return res;
        }

        public DrasaVex.Domain.ReportForms.Info.ReportFormsInfoList Fetch()
        {
            var list = new ReportFormsInfoList();
            base.SetIsReadOnly(list, false);
            IList<B2NDocType> docTypes;
            using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // ToList reads the rows while the context is still open, so the loop below can run
                // after the using block.
                docTypes = context.DbContext.B2NDocType.ToList();
            }
            int idx = 0;
            foreach (var t in docTypes)
            {
                var item = new ReportFormsInfo();
                // Pre-increment starts numbering at 1, matching the filtered Fetch.
                item.Index = ++idx;
                base.LoadProperty(item, ReportFormsInfo.propId, t.Id);
                base.LoadProperty(item, ReportFormsInfo.propTypeName, t.TypeName);
                base.LoadProperty(item, ReportFormsInfo.propDescription, t.Description);
                base.LoadProperty(item, ReportFormsInfo.propRegularName, t.RegularName);
                base.LoadProperty(item, ReportFormsInfo.propKND, t.Knd);
                list.Add(item);
            }
            base.SetIsReadOnly(list, true);
            return list;
        }
    }
}
