/*
 * Builds the report-slot list for a search. Fetch turns the criteria into a filtered, sorted query
 * over the B2NVReportSlot view and projects each row into the private Tupler DTO. It then drops
 * rows in memory that fail permission or PFR checks, and ToInfo loads the remaining rows into
 * VReportSlotInfo objects. ToInfo also calls docWorkFlowExists, which fills the docsWorkFlow cache
 * once per Fetch, and assignTKS, which reads each document's TKS fields with a separate query.
 * Because Fetch resets that cache on entry, one instance should serve one Fetch at a time.
 */
using Csla.Data.EF6;
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.Security.Enum;
using System.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class VReportSlotInfoListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Holds the distinct ids of documents that have workflow records, loaded on first need by
        /// docWorkFlowExists; null means not loaded yet. It lives as long as the factory object,
        /// but Fetch clears it on entry.
        /// </summary>
        List<Guid> docsWorkFlow = null;

        /// <summary>
        /// A non-empty DocID selects that one document and ignores every other criterion. Otherwise
        /// each criterion that is set adds its own Where, so criteria combine with AND, and unset
        /// criteria add nothing. The query runs once at ToList, and the permission checks then
        /// filter the materialised rows.
        /// </summary>
        public VReportSlotInfoList Fetch(SelectFromVReportSlotCriteria criteria)
        {
            // Resetting the cache makes each Fetch see workflow data as of its own run rather than
            // from an earlier call.
            docsWorkFlow = null;
            var res = new VReportSlotInfoList();
            // Lifts the read-only flag so the Add calls below are allowed.
            SetIsReadOnly(res, false);
            
            // The list is filled inside the using block so the context is still open when the
            // query executes.
            List<Tupler> lst;

            using (var cmngr = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Where(s => true) gives query the IQueryable type, so each later filter can be
                // assigned back to it. The SQL runs only at ToList.
                var query = cmngr.DbContext.B2NVReportSlot.Where(s => true);

                // Guid.Empty is treated like a missing document id.
                if (criteria.DocID.HasValue && criteria.DocID != Guid.Empty)
                {
                    query = query.Where(s => s.DocId.HasValue && s.DocId.Value == criteria.DocID.Value);
                }
                else
                {
                    // Only the first status is compared with 1000. When it matches, the rest of
                    // the list is ignored and the filter only requires an existing document. For
                    // example, [1000, 2] gives every slot that has a document, while [2, 1000]
                    // gives only slots with status 2 or 1000.
                    if (criteria.DocStatus != null && criteria.DocStatus.Any())
                    {
                        // Не созданы
                        if (criteria.DocStatus[0] == 1000)
                        {
                            query = query.Where(s => s.DocId != null);
                        }
                        else
                        {
                            // Entity Framework translates Contains on the in-memory list into an
                            // IN list over DocStatus.
                            query = query.Where(s => criteria.DocStatus.Contains(s.DocStatus));
                        }
                    }
                    else
                    {
                        // Если ничего не задано, то исключить "Не созданы"
                        query = query.Where(s => s.DocId != null && s.DocStatus != 0);
                    }

                    if (criteria.FormTypeIDs != null && criteria.FormTypeIDs.Any())
                    {
                        // FormTypeIDs and FormIDs restrict by form type and by form. Both can
                        // apply at once, and a slot must satisfy each one.
                        query = query.Where(s => criteria.FormTypeIDs.Contains(s.DocFormDocTypeId));
                    }
                    if (criteria.FormIDs != null && criteria.FormIDs.Any())
                    {
                        query = query.Where(s => criteria.FormIDs.Contains(s.DocFormId.Value));
                    }

                    // Keeps only slots that belong to the listed taxpayers.
                    if (criteria.TaxPayers != null && criteria.TaxPayers.Any())
                    {
                        query = query.Where(s => criteria.TaxPayers.Contains(s.TaxPayerId));
                    }
                    // The date range applies only when both ends are set and later than
                    // DateTime.MinValue. A slot passes if its period lies inside the range, or if
                    // its level type is Else and its index falls between the two years. For
                    // example, with 2019-03-01 to 2020-06-30, Else periods with index 2019 or 2020
                    // pass.
                    if (criteria.DateFrom != null && criteria.DateTo != null && criteria.DateFrom > DateTime.MinValue && criteria.DateTo > DateTime.MinValue)
                    {
                        query = query.Where(s => (s.ReportPeriodBeginDate >= criteria.DateFrom && s.ReportPeriodEndDate.Value <= criteria.DateTo.Value) ||
                                                 (s.ReportPeriodLevelType == "Else" && s.ReportPeriodIndex.Value >= criteria.DateFrom.Value.Year && s.ReportPeriodIndex.Value <= criteria.DateTo.Value.Year));

                        if (criteria.PeriodTypes != null && criteria.PeriodTypes.Any()) 
                        {
                            // Because && binds tighter than ||, this reads as ((not extraSearch or
                            // PeriodFlag) and PeriodTypes contains Else) or DiapasonFlag. The
                            // period-type filter never runs without a complete date range.
                            if ((!criteria.extraSearch || criteria.PeriodFlag) && criteria.PeriodTypes.Contains("Else") || criteria.DiapasonFlag)
                            {
                                query = query.Where(s => criteria.PeriodTypes.Contains(s.ReportPeriodLevelType));
                            }
                        }
                    }

                    // Each signer filter compares the subject id for that signer role. In SQL, a
                    // slot whose id for that role is NULL fails the filter.
                    if (criteria.SignHeadSubject != null && criteria.SignHeadSubject.Any())
                    {
                        query = query.Where(s => criteria.SignHeadSubject.Contains(s.DocHeadSignSubjectId.Value));
                    }

                    if (criteria.SignAccGeneralSubject != null && criteria.SignAccGeneralSubject.Any())
                    {
                        query = query.Where(s => criteria.SignAccGeneralSubject.Contains(s.DocAccGeneralSignSubjectId.Value));
                    }

                    if (criteria.SignExecutorSubject != null && criteria.SignExecutorSubject.Any())
                    {
                        query = query.Where(s => criteria.SignExecutorSubject.Contains(s.DocExecutorSignSubjectId.Value));
                    }

                    if (criteria.SignEnvoySubject != null && criteria.SignEnvoySubject.Any())
                    {
                        query = query.Where(s => criteria.SignEnvoySubject.Contains(s.DocEnvoySignSubjectId.Value));
                    }

                    // The block runs only when both bounds are non-null and at least one is
                    // positive, and each bound is applied only if it is positive. For example,
                    // From 0 and To 50 keeps numbers up to 50 with no lower bound.
                    if (criteria.DocNoFrom != null && criteria.DocNoTo != null && 
                        (criteria.DocNoFrom.Value > 0 || criteria.DocNoTo.Value > 0))
                    {
                        if (criteria.DocNoFrom > 0 && criteria.DocNoFrom != null)
                        {
                            query = query.Where(s => s.DocNumber >= criteria.DocNoFrom.Value);
                        }
                        if (criteria.DocNoTo > 0 && criteria.DocNoTo != null)
                        {
                            query = query.Where(s => s.DocNumber <= criteria.DocNoTo.Value);
                        }
                    }

                    // In SQL a NULL signing date fails both comparisons, so either bound removes
                    // documents that have no signing date.
                    if (criteria.SignDateFrom != null)
                    {
                        query = query.Where(s => s.DocSigningDate.Value >= criteria.SignDateFrom.Value);
                    }

                    if (criteria.SignDateTo != null)
                    {
                        query = query.Where(s => s.DocSigningDate.Value <= criteria.SignDateTo.Value);
                    }

                    // Take is applied here, before the note, stream and period filters, so those
                    // later filters narrow the N highest-numbered slots and can return fewer than
                    // N. For example, LastN 20 with IsNote set returns only those of the 20
                    // highest document numbers that carry a note. The final OrderBy re-sorts
                    // whatever remains.
                    if (criteria.LastN_DocNums != null && criteria.LastN_DocNums > 0)
                    {
                        int num = criteria.LastN_DocNums.Value;
                        query = query.OrderByDescending(s => s.DocNumber).Take(num);
                    }
                    // IsNote requires a non-empty note and can be combined with ContainNote.
                    if (criteria.IsNote)
                    {
                        query = query.Where(w=> !String.IsNullOrEmpty(w.DocNote));
                    }
                    // Note matching ignores case by uppercasing both sides. Kind 0 means contains,
                    // 1 means prefix and 2 means suffix, and any other kind adds no filter. For
                    // example, abc with kind 1 matches the note ABCdef but not xABC.
                    if (!String.IsNullOrEmpty(criteria.ContainNote))
                    {
                        if (criteria.ContainNoteKind == 0)
                        {
                            query = query.Where(w => w.DocNote.ToUpper().Contains(criteria.ContainNote.ToUpper()));
                        }
                        else if (criteria.ContainNoteKind == 1)
                        {
                            query = query.Where(w => w.DocNote.ToUpper().StartsWith(criteria.ContainNote.ToUpper()));
                        }
                        else if (criteria.ContainNoteKind == 2)
                        {
                            query = query.Where(w => w.DocNote.ToUpper().EndsWith(criteria.ContainNote.ToUpper()));
                        }
                    }

                    // The three list filters combine with OR: a slot passes if its stream is
                    // listed, its first or second receiver is a listed agency, or its stream type
                    // is listed. If none of the three lists has entries, no stream filter is
                    // added.
                    var streamTypeFilter = criteria.StreamTypeIDs != null && criteria.StreamTypeIDs.Any();
                    var agenciesFilter = criteria.AgencyIDs != null && criteria.AgencyIDs.Any();
                    var streamsFilter = criteria.RptStreams != null && criteria.RptStreams.Any();

                    if (streamTypeFilter || streamsFilter || agenciesFilter)
                    {
                        query = query.Where(s => criteria.RptStreams.Contains(s.ReportStreamId) ||
                               (criteria.AgencyIDs.Contains(s.ReportStreamReceiverId) || (s.ReportStreamReceiver2Id != null && criteria.AgencyIDs.Contains(s.ReportStreamReceiver2Id.Value))) ||
                               (criteria.StreamTypeIDs.Contains(s.ReportStreamTypeId)));
                    }

                    // Periods are matched through ReportPeriodId.Value, so in SQL a slot with no
                    // period never matches.
                    if (criteria.ReportPeriodIDs != null && criteria.ReportPeriodIDs.Any())
                    {
                        query = query.Where(s => criteria.ReportPeriodIDs.Contains(s.ReportPeriodId.Value));
                    }
                }

                // Sorting happens in SQL before projection, by sender short name, stream name,
                // period index, period level order, slot name and form number. The projection maps
                // null CalcStatus, CheckStatus and XsdCheckStatus to -1 and leaves the Tupler TKS
                // fields unset.
                lst = query
                    .OrderBy(o => o.StreamSenderShortName)
                        .ThenBy(o => o.ReportStreamName)
                            .ThenBy(o => o.ReportPeriodIndex)
                                .ThenBy(o => o.ReportPeriodLevelNavOrderNum)
                                    .ThenBy(s => s.SlotName)
                                        .ThenBy(s => s.DocFormNum)
                    .Select(sel => new Tupler
                    {
                        DocId = sel.DocId,
                        ReportStreamId = sel.ReportStreamId,
                        ReportStreamKpp = sel.ReportStreamKpp,
                        ReportPeriodIndex = (int?)sel.ReportPeriodIndex,
                        ReportPeriodLevelNavOrderNum = sel.ReportPeriodLevelNavOrderNum,
                        ReportPeriodLevelName = sel.ReportPeriodLevelName,
                        DocTypeRegularName = sel.DocTypeRegularName,
                        DocVersion = sel.DocVersion,
                        DocStatus = (int?)sel.DocStatus,
                        DocKonStatus = (int?)sel.DocKonStatus,
                        StreamSenderInn = sel.StreamSenderInn,
                        StreamSenderKpp = sel.StreamSenderKpp,
                        StreamSenderShortName = sel.StreamSenderShortName,
                        ReportStreamName = sel.ReportStreamName,
                        ReportStreamReceiverShortName = sel.ReportStreamReceiverShortName,
                        SlotDateOfReport = sel.SlotDateOfReport,
                        DocHeadSignShortName = sel.DocHeadSignShortName,
                        DocAccGeneralSignShortName = sel.DocAccGeneralSignShortName,
                        DocExecutorSignShortName = sel.DocExecutorSignShortName,
                        DocEnvoySignShortName = sel.DocEnvoySignShortName,
                        DocSigningDate = sel.DocSigningDate,
                        DocNumber = sel.DocNumber,
                        StateAgencyCode = sel.StateAgencyCode,
                        DocInstanceNumber = sel.DocInstanceNumber,
                        DocHeadSignSubjectId = sel.DocHeadSignSubjectId,
                        DocEnvoySignSubjectId = sel.DocEnvoySignSubjectId,
                        DocAccGeneralSignSubjectId = sel.DocAccGeneralSignSubjectId,
                        ReportStreamSenderId = sel.ReportStreamSenderId,
                        ReportPeriodLevelType = sel.ReportPeriodLevelType,
                        ReportPeriodLevelAlias = sel.ReportPeriodLevelAlias,
                        ReportPeriodBeginDate = sel.ReportPeriodBeginDate,
                        DocIsHeadSign = sel.DocIsHeadSign,
                        DocIsAccGeneralSign = sel.DocIsAccGeneralSign,
                        DocIsExecutorSign = sel.DocIsExecutorSign,
                        DocIsEnvoySign = sel.DocIsEnvoySign,
                        SlotName = sel.SlotName,
                        StreamSenderFullName = sel.StreamSenderFullName,
                        DocTypeKnd = sel.DocTypeKnd,
                        DocNote = sel.DocNote,
                        DocFormId = sel.DocFormId,
                        ReportPeriodId = sel.ReportPeriodId,
                        DocFormNum = sel.DocFormNum,
                        DocTypeId = (Guid?)sel.DocFormDocTypeId,
                        DocTypeName = sel.DocTypeTypeName,
                        TaxPayerId = sel.TaxPayerId,
                        DocCorrectionNumber = sel.DocCorrectionNumber,
                        SlotDateOfReportFl = sel.SlotDateOfReportFl,
                        TaxPayerType = sel.TaxPayerType,
                        CalcStatus = sel.CalcStatus ?? -1,
                        CheckStatus = sel.CheckStatus ?? -1,
                        XsdCheckStatus = sel.XsdCheckStatus ?? -1,
                        CanCorrect = sel.CanCorrect,
                        CanInstantiate = sel.CanInstantiate,
                        KonDC_GUID = sel.DocKonDcGuid,
                        ReportStreamTypeCode = sel.ReportStreamTypeCode,
                    })
                    .ToList();
            }
  
            if (lst != null)
            {
                // Rows are filtered here in memory because the checks call SC.Obj and CheckInPFR
                // once per row. A skipped row never reaches ToInfo.
                foreach (var dto in lst)
                {
                    Guid? docID = dto.DocId;

                    // Both casts run for every row before any permission check, because the
                    // document-type check below needs them for slots without a document.
                    var docTypeId = (Guid)dto.DocTypeId;
                    Guid streamID = (Guid)dto.ReportStreamId;

                    // A slot with a document needs the Exists permission on that document. A slot
                    // without one needs it on the document type within the stream.
                    if (docID != null)
                    {
                        if (SC.Obj.IsGrantForDoc(DocPermissions.Exists, (Guid)docID) == false)
                        {
                            continue;
                        }

                        // The PFR check runs only for slots with a document. A count of zero from
                        // CheckInPFR.Fetch drops the slot.
                        if(criteriaHasPfr(criteria))
                        {
                            // A new CheckInPFR is created for each slot, so a PFR search makes one
                            // check per document that passed the permission test.
                            int cnt = new CheckInPFR((Guid)docID, new FIO(criteria.pfrSurname, criteria.pfrName, criteria.pfrPatronymic), criteria.pfrINN).Fetch();
                            if (cnt == 0)
                                continue;
                        }
                    }
                    else
                    {
                        if (SC.Obj.IsGrantForDocType(DocPermissions.Exists, docTypeId, streamID) == false)
                        {
                            continue;
                        }
                    }
                    
                    // Conversion happens only after all checks, so the extra queries in ToInfo run
                    // only for rows that are kept.
                    res.Add(ToInfo(dto));
                }
            }
            return res;
        }   
        
        /// <summary>
        /// The first call in each Fetch loads all distinct workflow document ids into docsWorkFlow
        /// with one query. Later calls scan that list, so each lookup is linear in its size.
        /// </summary>
        private bool docWorkFlowExists(Guid docID)
        {
            if (docsWorkFlow == null)
            {
                using (var cmngr = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    docsWorkFlow = cmngr.DbContext.B2NWorkflowDocument.Where(w=>w.DocId != null).Select(s=>(Guid)s.DocId).Distinct().ToList();
                }
            }
            // Any compares Guid values, so a docID that is not in the cache gives false.
            return docsWorkFlow.Any(wf => wf == docID);
        }

        /// <summary>
        /// PFR search needs the flag plus a surname or an INN; a first name or patronymic alone
        /// does not switch it on.
        /// </summary>
        private static bool criteriaHasPfr(SelectFromVReportSlotCriteria cr)
        {
            return cr.pfrEnabledSearch && (!string.IsNullOrEmpty(cr.pfrSurname) || !string.IsNullOrEmpty(cr.pfrINN));
        }

        /// <summary>
        /// Copies the DTO into a new VReportSlotInfo through LoadProperty, then adds the workflow
        /// flag and the TKS fields, each of which may cost a database query.
        /// </summary>
        private VReportSlotInfo ToInfo(Tupler dto)
        {
            var res = new VReportSlotInfo();
            
            LoadProperty(res, VReportSlotInfo.propReportStream_ID, dto.ReportStreamId);
            LoadProperty(res, VReportSlotInfo.propReportStreamKPP, dto.ReportStreamKpp);
            LoadProperty(res, VReportSlotInfo.propDOC_ID, dto.DocId);
            LoadProperty(res, VReportSlotInfo.propREPORT_PERIOD_INDEX, dto.ReportPeriodIndex);
            LoadProperty(res, VReportSlotInfo.propREPORT_PERIOD_LEVEL_NAME, dto.ReportPeriodLevelName);
            LoadProperty(res, VReportSlotInfo.propDOC_FORM_DOC_TYPE_REGULAR_NAME, dto.DocTypeRegularName);
            LoadProperty(res, VReportSlotInfo.propDOC_VERSION, dto.DocVersion);
            LoadProperty(res, VReportSlotInfo.propDOC_STATUS, dto.DocStatus);
            LoadProperty(res, VReportSlotInfo.propDOC_KON_STATUS, dto.DocKonStatus);
            LoadProperty(res, VReportSlotInfo.propREPORT_STREAM_SENDER_INN, dto.StreamSenderInn);
            LoadProperty(res, VReportSlotInfo.propREPORT_STREAM_SENDER_KPP, dto.StreamSenderKpp);
            LoadProperty(res, VReportSlotInfo.propREPORT_STREAM_SENDER_SHORT_NAME, dto.StreamSenderShortName);
            LoadProperty(res, VReportSlotInfo.propREPORT_STREAM_NAME, dto.ReportStreamName);
            LoadProperty(res, VReportSlotInfo.propREPORT_STREAM_RECEIVER_SHORT_NAME, dto.ReportStreamReceiverShortName);
            // Taxpayer type 8 takes its report date from SlotDateOfReportFl and any other type
            // from SlotDateOfReport. A null type leaves the date unloaded.
            if (dto.TaxPayerType.HasValue)
            {
                if (dto.TaxPayerType.Value == 8)
                {
                    LoadProperty(res, VReportSlotInfo.propSLOT_DATE_OF_REPORT, dto.SlotDateOfReportFl);
                }
                else
                {
                    LoadProperty(res, VReportSlotInfo.propSLOT_DATE_OF_REPORT, dto.SlotDateOfReport);
                }
            }
            LoadProperty(res, VReportSlotInfo.propDOC_HEAD_SIGN_SHORT_NAME, dto.DocHeadSignShortName);
            LoadProperty(res, VReportSlotInfo.propDOC_ACC_GENERAL_SIGN_SHORT_NAME, dto.DocAccGeneralSignShortName);
            LoadProperty(res, VReportSlotInfo.propDOC_EXECUTOR_SIGN_SHORT_NAME, dto.DocExecutorSignShortName);
            LoadProperty(res, VReportSlotInfo.propDOC_ENVOY_SIGN_SHORT_NAME, dto.DocEnvoySignShortName);
            LoadProperty(res, VReportSlotInfo.propDOC_SIGNING_DATE, dto.DocSigningDate);
            LoadProperty(res, VReportSlotInfo.propDOC_NUMBER, dto.DocNumber);
            LoadProperty(res, VReportSlotInfo.propSTATE_AGENCY_CODE, dto.StateAgencyCode);
            LoadProperty(res, VReportSlotInfo.propDOC_INSTANCE_NUMBER, dto.DocInstanceNumber);
            LoadProperty(res, VReportSlotInfo.propDOC_HEAD_SIGN_SUBJECT_ID, dto.DocHeadSignSubjectId);
            LoadProperty(res, VReportSlotInfo.propDOC_ENVOY_SIGN_SUBJECT_ID, dto.DocEnvoySignSubjectId);
            LoadProperty(res, VReportSlotInfo.propDOC_ACC_GENERAL_SIGN_SUBJECT_ID, dto.DocAccGeneralSignSubjectId);
            LoadProperty(res, VReportSlotInfo.propREPORT_STREAM_SENDER_ID, dto.ReportStreamSenderId);
            LoadProperty(res, VReportSlotInfo.propREPORT_PERIOD_LEVEL_TYPE, dto.ReportPeriodLevelType);
            LoadProperty(res, VReportSlotInfo.propREPORT_PERIOD_LEVEL_ALIAS, dto.ReportPeriodLevelAlias);
            LoadProperty(res, VReportSlotInfo.propREPORT_PERIOD_BEGIN_DATE, dto.ReportPeriodBeginDate);
            LoadProperty(res, VReportSlotInfo.propIS_HEAD_SIGN, dto.DocIsHeadSign);
            LoadProperty(res, VReportSlotInfo.propIS_ACC_GENERAL_SIGN, dto.DocIsAccGeneralSign);
            LoadProperty(res, VReportSlotInfo.propIS_EXECUTOR_SIGN, dto.DocIsExecutorSign);
            LoadProperty(res, VReportSlotInfo.propIS_ENVOY_SIGN, dto.DocIsEnvoySign);
            LoadProperty(res, VReportSlotInfo.propSLOT_NAME, dto.SlotName);
            LoadProperty(res, VReportSlotInfo.propREPORT_STREAM_SENDER_FULL_NAME, dto.StreamSenderFullName);
            LoadProperty(res, VReportSlotInfo.propKND, dto.DocTypeKnd);
            LoadProperty(res, VReportSlotInfo.DocNoteProperty, dto.DocNote);
            LoadProperty(res, VReportSlotInfo.propDOC_FORM_ID, dto.DocFormId);
            LoadProperty(res, VReportSlotInfo.propREPORT_PERIOD_ID, dto.ReportPeriodId);
            LoadProperty(res, VReportSlotInfo.propDOC_FORM_NUM, dto.DocFormNum);
            LoadProperty(res, VReportSlotInfo.propDOC_TYPE_ID, dto.DocTypeId);
            LoadProperty(res, VReportSlotInfo.propTAX_PAYER_ID, dto.TaxPayerId);
            LoadProperty(res, VReportSlotInfo.propDOC_CORRECTION_NUMBER, dto.DocCorrectionNumber);
            LoadProperty(res, VReportSlotInfo.CalcStatusProperty, dto.CalcStatus);
            LoadProperty(res, VReportSlotInfo.CheckStatusProperty, dto.CheckStatus);
            LoadProperty(res, VReportSlotInfo.XsdCheckStatusProperty, dto.XsdCheckStatus);
            LoadProperty(res, VReportSlotInfo.propCanCorrect, dto.CanCorrect);
            LoadProperty(res, VReportSlotInfo.propCanInstantiate, dto.CanInstantiate);

            // A slot without a document gets false without touching the workflow cache, so the
            // cache loads only when some slot has a document.
            if(dto.DocId == null)
            {
                LoadProperty(res, VReportSlotInfo.propWorkflowExist, false);
            }
            else
            {
                LoadProperty(res, VReportSlotInfo.propWorkflowExist, docWorkFlowExists((Guid)dto.DocId));
            }

            LoadProperty(res, VReportSlotInfo.propDocTypeName, dto.DocTypeName);
            LoadProperty(res, VReportSlotInfo.propReportStreamTypeCode, dto.ReportStreamTypeCode);
            LoadProperty(res, VReportSlotInfo.propKonDC_GUID, dto.KonDC_GUID);

            assignTKS(res);

            return res;
        }

        /// <summary>
        /// Runs one query per slot with a document to load the four TKS fields, which adds one
        /// round trip per such slot on top of the main query. A slot without a document keeps these
        /// fields unset.
        /// </summary>
        private void assignTKS(VReportSlotInfo obj)
        {
            if (obj.DOC_ID == null)
                return;

            using (var dbCtxMngr = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // DefaultIfEmpty keeps the sequence non-empty, so First does not fail for lack of
                // an element when no document row matches the id.
                var doc = dbCtxMngr.DbContext.B2NDocument.Where(d => d.Id == obj.DOC_ID.Value).DefaultIfEmpty();

                var res = doc.Select(s => new
                {
                    s.TksStatus,
                    s.TksStatusDate,
                    s.TksService,
                    s.TksComment
                }).First();

                LoadProperty(obj, VReportSlotInfo.propTksStatus, res.TksStatus);
                LoadProperty(obj, VReportSlotInfo.propTksStatusDate, res.TksStatusDate);
                LoadProperty(obj, VReportSlotInfo.propTksService, res.TksService);
                LoadProperty(obj, VReportSlotInfo.propTksComment, res.TksComment);
            }
        }

        /// <summary>
        /// Private DTO that the projection in Fetch fills in SQL and ToInfo reads. The query never
        /// assigns its Tks properties.
        /// </summary>
        private class Tupler
        {
            internal Guid? DocId { get; set; }
            internal Guid ReportStreamId { get; set; }
            internal int ReportStreamTypeCode { get; set; }
            internal Guid? ReportPeriodId { get; set; }
            internal Guid? DocFormId { get; set; }
            internal Guid? DocTypeId { get; set; }
            internal string DocTypeName { get; set; }
            internal Guid TaxPayerId { get; set; }
            internal Guid? DocHeadSignSubjectId { get; set; }
            internal Guid? DocEnvoySignSubjectId { get; set; }
            internal Guid? DocAccGeneralSignSubjectId { get; set; }
            internal Guid ReportStreamSenderId { get; set; }
            internal string ReportStreamKpp { get; set; }
            internal int? ReportPeriodIndex { get; set; }
            internal int? ReportPeriodLevelNavOrderNum { get; set; }
            internal string ReportPeriodLevelName { get; set; }
            internal string DocTypeRegularName { get; set; }
            internal byte[] DocVersion { get; set; }
            internal int? DocStatus { get; set; }
            internal int? DocKonStatus { get; set; }
            internal int? DocCorrectionNumber { get; set; }
            internal string StreamSenderInn { get; set; }
            internal string StreamSenderKpp { get; set; }
            internal string StreamSenderShortName { get; set; }
            internal string ReportStreamName { get; set; }
            internal string ReportStreamReceiverShortName { get; set; }
            internal DateTime? SlotDateOfReport { get; set; }
            internal DateTime? SlotDateOfReportFl { get; set; }
            internal string DocHeadSignShortName { get; set; }
            internal string DocAccGeneralSignShortName { get; set; }
            internal string DocExecutorSignShortName { get; set; }
            internal string DocEnvoySignShortName { get; set; }
            internal DateTime? DocSigningDate { get; set; }
            internal int? DocNumber { get; set; }
            internal string StateAgencyCode { get; set; }
            internal int? DocInstanceNumber { get; set; }
            internal string ReportPeriodLevelType { get; set; }
            internal string ReportPeriodLevelAlias { get; set; }
            internal DateTime? ReportPeriodBeginDate { get; set; }
            internal bool? DocIsHeadSign { get; set; }
            internal bool? DocIsAccGeneralSign { get; set; }
            internal bool? DocIsExecutorSign { get; set; }
            internal bool? DocIsEnvoySign { get; set; }
            internal string SlotName { get; set; }
            internal string StreamSenderFullName { get; set; }
            internal string DocTypeKnd { get; set; }
            internal string DocNote { get; set; }
            internal string DocFormNum { get; set; }
            internal short? TaxPayerType { get; set; }
            internal int CalcStatus { get; set; }
            internal int CheckStatus { get; set; }
            internal int XsdCheckStatus { get; set; }
            internal bool CanCorrect { get; set; }
            internal bool CanInstantiate { get; set; }
            internal string KonDC_GUID { get; set; }
            internal short? TksStatus { get; set; }
            internal DateTime? TksStatusDate { get; set; }
            internal string TksService { get; set; }
            internal string TksComment { get; set; }
        }
    }
}
