/*
 * Fetches every document that matches a search criteria object as a read-only list of lightweight
 * document views. Each criteria field that is set adds one Where clause to a single query, and all
 * of these clauses combine with AND. Each matching document is then loaded again by id through the
 * data portal and appended to the list.
 */
using System;
using System.Linq;
using DrasaVex.Domain;
using DrasaVex.Domain.DocumentLock;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.TaxPayer;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.DocumentLight.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLight.Info
{
    public class DocumentLightInfoListFactory : ObjectFactory
    {
        public DocumentLightInfoList Fetch(DocSearchCriteria criteria)
        {
            // List-changed events stay off while the list is filled, and the list is made writable
            // so Add works. Both settings are restored before the list is returned.
            DocumentLightInfoList items = new DocumentLightInfoList { RaiseListChangedEvents = false };
            SetIsReadOnly(items, false);
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                IQueryable<B2NDocument> b2nDocuments = null;
                b2nDocuments = ctx.DbContext.B2NDocument.Include(i => i.B2NDocForm);
                // A null field applies no filter, so a criteria object with every field empty
                // returns every document.
                if (criteria.TaxPayerId != null) b2nDocuments = b2nDocuments.Where(w => w.TaxPayerId == criteria.TaxPayerId.Value);
                if (criteria.PeriodId != null) b2nDocuments = b2nDocuments.Where(w => w.ReportPeriodId.Value == criteria.PeriodId.Value);
                // A null or empty id collection is skipped, not treated as "match nothing". A
                // non-empty collection becomes an IN-style Contains test.
                if (criteria.DocTypeId != null && criteria.DocTypeId.Any()) b2nDocuments = b2nDocuments.Where(w => criteria.DocTypeId.Contains(w.DocTypeId));
                if (criteria.TemplateNo != null && criteria.TemplateNo.Any()) b2nDocuments = b2nDocuments.Where(w => criteria.TemplateNo.Contains(w.B2NDocForm.DocFormNum));
                if (criteria.ReportStreamId != null) b2nDocuments = b2nDocuments.Where(w => criteria.ReportStreamId == w.ReportStreamId);
                // ToList runs the filtered query at this point. Each row is then fetched again as
                // DocumentLightInfo by its Id instead of being mapped from the row already loaded.
                foreach (var doc in b2nDocuments.ToList())
                {
                    var f = Csla.DataPortal.Fetch<DocumentLightInfo>(doc.Id);
                    items.Add(f);
                }
                items.RaiseListChangedEvents = true;
            }
            SetIsReadOnly(items, true);
            return items;
        }
    }
}
