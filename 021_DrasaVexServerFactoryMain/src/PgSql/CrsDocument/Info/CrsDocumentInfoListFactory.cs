/*
 * Queries document slot rows that match a criteria object's template, report period and stream,
 * and turns each row into a CrsDocumentInfo item holding display strings. The result list is made
 * writable while it is being filled and is locked again before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.CrsDocument.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Info
{
    public class CrsDocumentInfoListFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocal]
        public CrsDocumentInfoList Fetch(Domain.CrsDocument.Criteria.CrsDocumentListCriteria criteria)
        {
            CrsDocumentInfoList result = new CrsDocumentInfoList();
            // The list has to be writable while items are added, and it is set back to read-only
            // after the loop.
            SetIsReadOnly(result, false);
            List<B2NVNavSlotDoc> docsInfo = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // ToList runs the query inside the using block, so the rows are in memory before
                // the context manager is disposed.
                docsInfo = (from s in ctx.DbContext.B2NVNavSlotDoc
                            where s.DocFormNum == criteria.Template
                            && s.ReportPeriodId == criteria.PeriodId
                            && s.ReportStreamId == criteria.StreamId
                            select s).ToList();
            }

            foreach (B2NVNavSlotDoc doc in docsInfo)
            {
                CrsDocumentInfo item = new CrsDocumentInfo();
                LoadProperty(item, CrsDocumentInfo.IdProperty, doc.DocId);
                LoadProperty(item, CrsDocumentInfo.NameProperty, doc.SlotName);
                // A correction number of 0 is shown as an empty string, so 0 gives "" and 2 gives
                // "2".
                LoadProperty(item, CrsDocumentInfo.CorrectionNoProperty, doc.CorrectionNumber == 0 ? "" : doc.CorrectionNumber.ToString());
                // An instance number of 0 is shown as "1".
                LoadProperty(item, CrsDocumentInfo.InstanceNoProperty, doc.InstanceNumber == 0 ? "1" : doc.InstanceNumber.ToString());
                // DocStatus must hold a value here, because .Value on an empty nullable throws.
                LoadProperty(item, CrsDocumentInfo.StateProperty, EnumUtils<DocumentStatus>.DocumentStatusToStr((DocumentStatus)(int)doc.DocStatus.Value));
                LoadProperty(item, CrsDocumentInfo.NumberProperty, doc.DocNumber.ToString());
                // A null signing date gives an empty string. Otherwise the date is written as a
                // two-digit day, a two-digit month and a four-digit year, separated by dots.
                LoadProperty(item, CrsDocumentInfo.DayteSignProperty, doc.SigningDate == null ? "" : ((DateTime)doc.SigningDate).ToString("dd.MM.yyyy"));
                LoadProperty(item, CrsDocumentInfo.CommentProperty, doc.DocNote);
                result.Add(item);

            }

            SetIsReadOnly(result, true);
            return result;
        }
    }


}
