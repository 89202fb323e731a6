/*
 * Loads document records matching a template, report period and stream from the SQL Server context
 * and turns each into a read-only info item for display. Fetch queries the matching rows, maps
 * each row's fields into display strings, and adds the item to a CSLA list. The list is unlocked
 * only while items are added, then locked again before it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain;
using DrasaVex.Domain.CrsDocument.Criteria;
using DrasaVex.Domain.CrsDocument.Info;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Info
{
    public class CrsDocumentInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Загружает список информации о документах из базы данных
        /// </summary>
        /// <param name="criteria">Критерий поиска</param>
        /// <returns>Возвращает список информации о документах</returns>
        [RunLocal]
        public Domain.CrsDocument.Info.CrsDocumentInfoList Fetch(CrsDocumentListCriteria criteria)
        {
            var list = new Domain.CrsDocument.Info.CrsDocumentInfoList();
            // The list is unlocked so that Add can run during the mapping loop below.
            this.SetIsReadOnly(list, false);

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A row is kept only when all three criteria values match; ToList runs the query
                // once before any mapping begins.
                List<B2NVNavSlotDoc> docs = (
                from s in ctx.DbContext.B2NVNavSlotDoc
                where

                (s.DocFormNum == criteria.Template &&
                s.ReportPeriodId == criteria.PeriodId &&
                s.ReportStreamId == criteria.StreamId)

                select s).ToList();

                foreach (B2NVNavSlotDoc doc in docs)
                {
                    var docInfo = new Domain.CrsDocument.Info.CrsDocumentInfo();
                    LoadProperty(docInfo, CrsDocumentInfo.IdProperty, doc.DocId);
                    LoadProperty(docInfo, CrsDocumentInfo.NameProperty, doc.SlotName);
                    // A correction number of 0 shows as an empty string, so 0 gives "" and 3 gives
                    // "3".
                    LoadProperty(docInfo, CrsDocumentInfo.CorrectionNoProperty, doc.CorrectionNumber == 0 ? "" : doc.CorrectionNumber.ToString());
                    // An instance number of 0 shows as "1", while any other value shows as its own
                    // digits.
                    LoadProperty(docInfo, CrsDocumentInfo.InstanceNoProperty, doc.InstanceNumber == 0 ? "1" : doc.InstanceNumber.ToString());
                    // The raw status number is cast to DocumentStatus and then converted to its
                    // display text.
                    LoadProperty(docInfo, CrsDocumentInfo.StateProperty, EnumUtils<DocumentStatus>.DocumentStatusToStr((DocumentStatus)doc.DocStatus));
                    LoadProperty(docInfo, CrsDocumentInfo.NumberProperty, doc.DocNumber.ToString());
                    // A missing signing date gives an empty string; otherwise the date is
                    // formatted as day.month.year.
                    LoadProperty(docInfo, CrsDocumentInfo.DayteSignProperty, doc.SigningDate.HasValue ? doc.SigningDate.Value.ToString("dd.MM.yyyy") : "");
                    LoadProperty(docInfo, CrsDocumentInfo.CommentProperty, doc.DocNote);

                    list.Add(docInfo);
                }
            }

            // The list is locked again so callers receive it read-only.
            this.SetIsReadOnly(list, true);
            return list;
        }
    }
}
