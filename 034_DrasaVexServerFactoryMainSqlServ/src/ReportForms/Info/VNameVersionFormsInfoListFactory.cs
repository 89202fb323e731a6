/*
 * Lists the distinct report forms found in the B2NVReportSlot view. Rows that have a document type
 * are projected to form id, regular name, DocTypeKnd, description, type name and form dates,
 * de-duplicated, ordered by regular name, and added as ReportFormsInfo items.
 */
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class VNameVersionFormsInfoListFactory : Csla.Server.ObjectFactory
    {
        public VNameVersionFormsInfoList Fetch(SelectFromVReportSlotCriteria criteria)
        {
            var result = new VNameVersionFormsInfoList();
            SetIsReadOnly(result, false);
            using (DbContextManager<B2SqlDbContext> db = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Distinct runs in SQL over the whole projection, so slots that share a form and
                // identical type fields collapse into a single entry.
                var lst = db.DbContext.B2NVReportSlot
                    .Where(p => p.DocTypeId != null)
                    .Select(p => new { p.DocFormId, p.DocTypeRegularName, p.DocTypeKnd, p.DocTypeDescription, p.DocTypeTypeName, p.DocFormBeginDate, p.DocFormEndDate })
                    .Distinct()
                    .OrderBy(p => p.DocTypeRegularName)
                    .ToList();

                if(lst.Any())
                {
                    foreach (var item in lst)
                    {
                        result.Add(new ReportFormsInfo(item.DocFormId.Value, item.DocTypeRegularName, item.DocTypeKnd, item.DocTypeDescription, item.DocTypeTypeName, item.DocFormBeginDate, item.DocFormEndDate));
                    }
                }
            }
            return result;
        }
    }
}
