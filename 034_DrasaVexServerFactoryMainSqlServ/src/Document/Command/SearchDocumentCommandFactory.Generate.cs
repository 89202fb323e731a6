/*
 * Finds the id of a document that is related to a given document. It first loads the source's
 * period, form, instance number and document-type group. It then derives the target period end
 * date from an explicit date, a period offset, a period-type code and a year offset. Next it
 * queries other documents with the same stream, tax payer, end date and instance number. These are
 * narrowed by template id, template list or document type, with an alternate-type fallback and the
 * highest correction number kept. TemplateId and Result are written back into the command.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.SqlServer.ResourceList;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    /// <summary> Finds the document a context expression points at (the SQL Server twin of the PostgreSQL factory of this command). </summary>
    public class SearchDocumentCommandFactory : ObjectFactory
    {
        [RunLocal]
        public SearchDocumentCommand Execute(SearchDocumentCommand cmd)
        {
            // new Guid throws FormatException for a string that is not a GUID; TaxPayerId below
            // behaves the same way.
            var docId = new Guid(cmd.DocId);
            B2NDocument document;
            // Instance 1 is used when the source document id is not found.
            int instanceNo = 1;
            B2NReportPeriod rpb;
            B2NDocForm dfb;
            var docTypeGroupList = new List<Guid>();
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var c = ctx.DbContext;
                // A default PeriodId takes the first period in store order; First throws when a
                // given id is missing, and the form lookup below behaves the same way.
                rpb = cmd.PeriodId != default(Guid) ? c.B2NReportPeriod.Include(p => p.B2NReportLevel).First(p => p.Id == cmd.PeriodId)
                    : c.B2NReportPeriod.Include(p => p.B2NReportLevel).First();
                dfb = cmd.DocFormId != default(Guid) ? c.B2NDocForm.Include(d => d.B2NDocType_DocTypeId).First(df => df.Id == cmd.DocFormId)
                    : c.B2NDocForm.Include(d => d.B2NDocType_DocTypeId).First();
                document = c.B2NDocument.FirstOrDefault(d => d.Id == docId);
                if (document != null) instanceNo = document.InstanceNumber;
                var group = dfb.B2NDocType_DocTypeId.GroupNo;
                // Group 0 means no group; otherwise every type id in the group is collected, the
                // form's own type included.
                if (group != 0) docTypeGroupList = c.B2NDocType.Where(dt => dt.GroupNo == group).Select(s => s.Id).ToList();
            }

            // the period length in months; the offsets move the period's end date
            int lt = 0;
            // An unlisted level type leaves lt at 0, so the offsets below do not move the date.
            switch (rpb.B2NReportLevel.LevelType)
            {
                case "Month": lt = 1; break;
                case "Quarter": lt = 3; break;
                case "Semester": lt = 6; break;
                case "Year": case "Else": lt = 12; break;
            }
            var docTypeId = dfb.DocTypeId;
            var docFormNum = dfb.DocFormNum;
            var docTypeGroup = dfb.B2NDocType_DocTypeId.GroupNo;
            var taxPayerId = new Guid(cmd.TaxPayerId);

            DateTime? itogDate = rpb.EndDate;
            // An explicit date wins, and the period and year offsets are ignored.
            if (cmd.DataPeriod != null) itogDate = cmd.DataPeriod;
            else
            {
                var year = itogDate.Value.Year;
                // Adding a day moves to the first of the next month, so the month shift lands on a
                // month end; with a quarter ending on day 31 of month 3 and offset -1, this gives
                // day 31 of month 12 of the prior year.
                if (cmd.OffSetPeriod != null) itogDate = itogDate.Value.AddDays(1).AddMonths((int)(cmd.OffSetPeriod * lt)).AddDays(-1);
                else if (cmd.TypePeriod != null)
                    switch (cmd.TypePeriod)
                    {
                        // Code -1 is the previous period; -3 and -4 are fixed ends of the prior
                        // year, 4 is the end of the current year, and other codes keep the end
                        // date.
                        case -1: itogDate = itogDate.Value.AddDays(1).AddMonths(-lt).AddDays(-1); break;
                        case -3: itogDate = new DateTime(year - 1, 9, 30); break;
                        case -4: itogDate = new DateTime(year - 1, 12, 31); break;
                        case 4: itogDate = new DateTime(year, 12, 31); break;
                    }
                // The year shift applies after the period shift.
                if (cmd.OffSetYear != null) itogDate = itogDate.Value.AddYears((int)cmd.OffSetYear);
            }

            // The source document is excluded; the end date and instance number must match
            // exactly.
            List<B2NDocument> docList;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                docList = ctx.DbContext.B2NDocument.Include(d => d.B2NReportPeriod).Include(d => d.B2NDocForm)
                    .Where(d => d.Id != docId && d.ReportStreamId == cmd.StreamId && d.TaxPayerId == taxPayerId
                        && d.B2NReportPeriod.EndDate == itogDate && d.InstanceNumber == instanceNo).ToList();

            // The unfiltered candidates are kept for the alternate-type fallback below.
            var allDocList = docList;
            if (docList.Count > 0)
            {
                if (!String.IsNullOrEmpty(cmd.TemplateId)) docList = docList.Where(d => d.B2NDocForm.DocFormNum == cmd.TemplateId).ToList();
                else if (cmd.Templates != null && cmd.Templates.Count > 0)
                {
                    // the first template present among the found documents decides
                    foreach (var tmp in cmd.Templates)
                        if (docList.Any(d => d.B2NDocForm.DocFormNum == (String.IsNullOrWhiteSpace(tmp) ? docFormNum : tmp)))
                        {
                            // A blank template entry stands for the source's own form number.
                            docList = docList.Where(d => d.B2NDocForm.DocFormNum == (String.IsNullOrWhiteSpace(tmp) ? docFormNum : tmp)).ToList();
                            break;
                        }
                }
                else docList = docList.Where(d => d.DocTypeId == docTypeId || (docTypeGroup != 0 && docTypeGroupList.Contains(d.DocTypeId))).ToList();
            }

            var aType = AlterDocType.GetDocType(docTypeId);
            // The fallback runs only when filtering left no candidates and the alternate type is
            // not Guid.Empty.
            if (docList.Count == 0 && aType != Guid.Empty) docList = allDocList.Where(d => d.DocTypeId == aType).ToList();

            // Only when the source document exists, all candidates sharing the highest correction
            // number are kept.
            if (docList.Count > 1 && document != null)
            {
                var last = docList.Max(d => d.CorrectionNumber);
                docList = docList.Where(d => d.CorrectionNumber == last).ToList();
            }

            if (docList.Count >= 1)
            {
                if (String.IsNullOrEmpty(cmd.TemplateId))
                {
                    // With no TemplateId, the first candidate's form becomes TemplateId; the query
                    // has no ordering, so store order picks that candidate.
                    cmd.TemplateId = docList.First().B2NDocForm.DocFormNum;
                    cmd.Result = docList.First().Id.ToString();
                }
                else
                {
                    // Re-filtering by TemplateId matters after the fallback; when nothing matches,
                    // Result keeps whatever the command already held.
                    docList = docList.Where(d => d.B2NDocForm.DocFormNum == cmd.TemplateId).ToList();
                    if (docList.Any()) cmd.Result = docList.First().Id.ToString();
                }
            }
            return cmd;
        }
    }
}
