/*
 * Fetches the documents that match a search criteria object and returns them as a read-only list
 * of document summaries. Each non-null criterion adds one more Where clause, so the filters
 * combine with AND. The matching rows are read into memory first, and then each summary is fetched
 * separately through the data portal by its Id. The list is unlocked and its change events are
 * muted while it is filled, then both are restored.
 */
using System;
using System.Linq;
using System.Data.Entity;

using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.DocumentLight.Criteria;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Info
{
    public class DocumentLightInfoListFactory : ObjectFactory
    {
        public DocumentLightInfoList Fetch(DocSearchCriteria criteria)
        {
            // Events stay off and the list stays writable only while items are added; both are
            // switched back just before returning.
            var res = new DocumentLightInfoList { RaiseListChangedEvents = false };
            SetIsReadOnly(res, false);
            using (var ctx  = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var b2NDocumentItemList = ctx.DbContext.B2NDocument.Include(i => i.B2NDocForm);

                if (criteria.TaxPayerId != null)
                    b2NDocumentItemList = b2NDocumentItemList.Where(w => w.TaxPayerId == criteria.TaxPayerId.Value);

                if (criteria.PeriodId != null)
                    b2NDocumentItemList = b2NDocumentItemList.Where(w => w.ReportPeriodId.Value == criteria.PeriodId.Value);

                // A null or empty list skips this filter entirely, so it does not match nothing.
                if (criteria.DocTypeId != null && criteria.DocTypeId.Any())
                    b2NDocumentItemList = b2NDocumentItemList.Where(w => criteria.DocTypeId.Contains(w.DocTypeId));                

                if (criteria.TemplateNo != null && criteria.TemplateNo.Any())
                    b2NDocumentItemList = b2NDocumentItemList.Where(w => criteria.TemplateNo.Contains(w.B2NDocForm.DocFormNum));

                if (criteria.ReportStreamId != null)
                    b2NDocumentItemList = b2NDocumentItemList.Where(w => criteria.ReportStreamId == w.ReportStreamId);

                // ToList runs the query in full before the loop starts, so each per-row fetch
                // below starts only after this query has finished.
                foreach (var b2NDocumentItem in b2NDocumentItemList.ToList())
                {
                    // Each row is fetched again by Id through the data portal, which means one
                    // separate fetch per matched document.
                    DocumentLightInfo item = Csla.DataPortal.Fetch<DocumentLightInfo>(b2NDocumentItem.Id);
                    res.Add(item);
                }
            }
            res.RaiseListChangedEvents = true;
            SetIsReadOnly(res, true);
            return res;
        }
    }
}
