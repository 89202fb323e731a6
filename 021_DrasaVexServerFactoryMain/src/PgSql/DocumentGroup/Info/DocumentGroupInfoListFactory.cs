/*
 * Builds a read-only list of document group entries from the report-slot navigation view, narrowed
 * by a DocumentGroupCriteria. Fetch keeps the criteria and period bounds in fields, loads tax
 * payer and report period lists, and caches form receivers and workflow document ids for the
 * class's other methods. It then builds one query from the criteria and runs it once, ordered.
 * Each row must pass the lookup, allowed-flag and permission checks before GetObject fills an
 * entry and AddDocToList decides whether it is kept.
 */
using NLog;
using DrasaVex.Domain.DocumentGroup;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.DocumentGroup.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentGroup.Info
{
    public partial class DocumentGroupInfoListFactory : Csla.Server.ObjectFactory
    {
        #region attributes

        DocumentGroupCriteria _criteria;
        DateTime? _beginDate;
        DateTime? _endDate;

        /// <summary>
        /// Distinct ids of documents that have at least one workflow record.
        /// </summary>
        List<Guid> _workflow = null;

        /// <summary>
        /// Form id to receiver id, with 0 when a form has no receiver.
        /// </summary>
        Dictionary<Guid, int> _docFormReceiver;

        #endregion

        /// <summary>
        /// The documents (and, without OnlyExist, the empty slots) the criteria's mode asks for: the given documents (3), those
        /// of the same kind as the slot's (analogues 1, 2, 8: its branch office, any payer, its tax payer), or those of the
        /// tax payer, report stream, period, form; archived streams and payers left out on request; then AddDocToList's filter.
        /// </summary>
        public DocumentGroupInfoList Fetch(DocumentGroupCriteria criteria)
        {
            _criteria = criteria;
            _beginDate = criteria.Filter?.PeriodBegin;
            _endDate = criteria.Filter?.PeriodEnd;
            _tpList = new TaxPayer.Info.TaxPayerInfoListFactory().Fetch();
            _rpList = new ReportPeriod.Info.ReportPeriodInfoListFactory().Fetch();
            // Change events stay off and the list stays writable while it fills; both are restored
            // after the loop.
            var list = new DocumentGroupInfoList { RaiseListChangedEvents = false };
            SetIsReadOnly(list, false);
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var db = ctx.DbContext;
                _docFormReceiver = db.B2NDocForm.ToDictionary(f => f.Id, f => f.DocFormReceiverId ?? 0);
                _workflow = db.B2NWorkflowDocument.Where(w => w.DocId != null).Select(w => w.DocId.Value).Distinct().ToList();
                // In analogue modes 1, 2 and 8 with a form given, rows match on the form's
                // document type and the stream, period and form filters below are skipped.
                bool analog = criteria.DocFormId != null && (criteria.Mode == 1 || criteria.Mode == 2 || criteria.Mode == 8);
                Guid? docTypeId = analog ? db.B2NDocForm.Where(f => f.Id == criteria.DocFormId).Select(f => (Guid?)f.DocTypeId).FirstOrDefault() : null;
                var rows = db.B2NVNavReportSlot.AsQueryable();
                if (criteria.Docs != null) rows = rows.Where(r => r.DocId != null && criteria.Docs.Contains(r.DocId.Value));
                if (analog) rows = rows.Where(r => r.DocTypeId == docTypeId);
                // Mode 2 drops the tax payer filter, so analogues of any payer come back.
                if (criteria.TaxPayerId != null && criteria.Mode != 2) rows = rows.Where(r => r.TaxPayerId == criteria.TaxPayerId);
                if (criteria.ReportStreamId != null && !analog) rows = rows.Where(r => r.ReportStreamId == criteria.ReportStreamId);
                if (criteria.PeriodId != null && !analog) rows = rows.Where(r => r.ReportPeriodId == criteria.PeriodId);
                if (criteria.DocFormId != null && !analog) rows = rows.Where(r => r.DocFormId == criteria.DocFormId);
                if (criteria.OnlyExist) rows = rows.Where(r => r.DocId != null);
                if (criteria.ExcludedArchive) rows = rows.Where(r => r.RsArchived != true && r.TpArchived != true);
                // If today is in 2025, fromYear is 2021 and only rows with PeriodIndex 2022 or
                // later stay.
                int fromYear = DateTime.Today.Year - 4;
                if (criteria.Last4Year) rows = rows.Where(r => r.PeriodIndex > fromYear);
                string month = DrasaVex.Domain.Enums.NavigatorItemType.ЭтапФормированияОтчета.ToString();
                if (criteria.ExcludedMonth) rows = rows.Where(r => r.LevelType != month);
                // Newest period end comes first, then slot name, instance and correction number.
                // ToList runs the query here, once.
                foreach (var dto in rows.OrderByDescending(r => r.PeriodEndDate).ThenBy(r => r.SlotName).ThenBy(r => r.InstanceNumber).ThenBy(r => r.CorrectionNumber).ToList())
                {
                    // A null id is looked up as Guid.Empty.
                    var tp = _tpList[dto.TaxPayerId ?? Guid.Empty];
                    // A null allowed flag counts as allowed. Mode 7 keeps only document types in
                    // TrustB2B.
                    if (tp == null || _rpList[dto.ReportPeriodId ?? Guid.Empty] == null || !(tp.IsSeparateDivision ? dto.AllowedBranch : dto.AllowedHead).GetValueOrDefault(true)
                        || criteria.Mode == 7 && !DrasaVex.Core.B2Constants.TrustB2B.Contains(dto.DocTypeId ?? Guid.Empty)
                        || !IsGrantDocPermissionsSee(dto.DocId, dto.DocTypeId ?? Guid.Empty, dto.ReportStreamId ?? Guid.Empty))
                        continue;
                    var doc = new DocumentGroupInfo();
                    GetObject(doc, dto, tp.IsSeparateDivision);
                    AddDocToList(doc, list);
                }
            }
            SetIsReadOnly(list, true);
            list.RaiseListChangedEvents = true;
            return list;
        }
    }
}
