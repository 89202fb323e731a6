/*
 * Runs a report-slot search and returns one VReportSlotInfo per row the current user may read.
 * Fetch turns the criteria into an Entity Framework query over B2NVReportSlot, sorts the rows and
 * projects them into the private Tupler class. It then drops rows that fail a read-permission
 * check or the optional person check, and passes the rest to ToInfo. ToInfo copies the fields with
 * CSLA LoadProperty, sets a workflow flag through docWorkFlowExists, and adds four document
 * columns through assignTKS. The docsWorkFlow field is shared state: Fetch clears it, and
 * docWorkFlowExists fills it on first use, so each Fetch loads the workflow list at most once.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
    /// <summary>
    /// CSLA object factory; inheriting ObjectFactory gives access to the protected SetIsReadOnly
    /// and LoadProperty helpers used to build the list and its items.
    /// </summary>
    public class VReportSlotInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Distinct document ids that have at least one B2NWorkflowDocument row; null means not
        /// loaded yet for the current Fetch.
        /// </summary>
        private IList<Guid> docsWorkFlow;

        /// <summary>
        /// A non-empty DocID selects that one document and ignores every other criterion. Otherwise
        /// each criterion that is set adds an AND filter, except the stream/agency/stream-type
        /// group, whose parts are joined by OR. Sorting and projection run in the database;
        /// permission checks run in memory afterwards.
        /// </summary>
        public VReportSlotInfoList Fetch(SelectFromVReportSlotCriteria criteria)
        {
            // Cleared so this call reads the workflow table again instead of reusing a list cached
            // by an earlier Fetch on the same factory instance.
            docsWorkFlow = null;
            VReportSlotInfoList list = new VReportSlotInfoList();
            // The list must be writable, or the list.Add calls in the loop below would be refused.
            SetIsReadOnly(list, false);
            // Declared outside the using block so the materialised rows outlive the context; the
            // permission loop runs after the connection scope has closed.
            IList<Tupler> dtos = null;
            using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
               // Where(s => true) filters nothing; it only gives an IQueryable to which the
               // conditional Where calls below can be chained.
               IQueryable<B2NVReportSlot> q = dbContextManager.DbContext.B2NVReportSlot.Where(s => true);

                // Guid.Empty counts as no DocID, so a criteria object with an empty Guid falls
                // through to the full filter branch.
                if (criteria.DocID != null && !criteria.DocID.Equals(Guid.Empty))
                {
                    // Rows without a document can never match here, because HasValue is tested
                    // before the value is compared.
                    q = q.Where(s => s.DocId.HasValue && s.DocId.Value == criteria.DocID.Value);
                }
                else
                {
                    // If the first status is 1000, the DocId condition on the next line replaces
                    // status matching, and the remaining elements are not read: [1000, 5] ignores
                    // the 5. A null or empty list falls to the default condition, which also
                    // excludes DocStatus 0.
                    if (criteria.DocStatus != null && criteria.DocStatus.Any())
                    {
                        if (criteria.DocStatus[0] == 1000)
                            q = q.Where(s => s.DocId.Value != null);
                        else
                            q = q.Where(s => criteria.DocStatus.Contains(s.DocStatus.Value));
                    }
                    else
                        q = q.Where(s => s.DocId.Value != null && s.DocStatus != 0);
                    // Each list filter applies only when its list has items; a null or empty list
                    // leaves the query unchanged instead of matching nothing.
                    if (criteria.FormTypeIDs != null && criteria.FormTypeIDs.Any())
                        q = q.Where(s => criteria.FormTypeIDs.Contains(s.DocFormDocTypeId.Value));
                    if (criteria.FormIDs != null && criteria.FormIDs.Any())
                        q = q.Where(s => criteria.FormIDs.Contains(s.DocFormId.Value));
                    if (criteria.TaxPayers != null && criteria.TaxPayers.Any())
                        q = q.Where(s => criteria.TaxPayers.Contains(s.TaxPayerId.Value));
                    // The date filter needs both bounds set and later than DateTime.MinValue; with
                    // only one bound given, no date filtering happens at all.
                    if (criteria.DateFrom != null && criteria.DateTo != null && criteria.DateFrom > DateTime.MinValue &&
                        criteria.DateTo > DateTime.MinValue)
                    {
                        // A row matches if its period lies wholly within the range, or if its
                        // level type is "Else" and its ReportPeriodIndex lies between the two
                        // bounds' years. With DateFrom in year Y1 and DateTo in year Y2, an "Else"
                        // row with index Y1 matches even when its begin and end dates fall outside
                        // the range.
                        q = q.Where(s => ((s.ReportPeriodBeginDate >= criteria.DateFrom && s.ReportPeriodEndDate.Value <= criteria.DateTo.Value) ||
                                          ((s.ReportPeriodLevelType == "Else" && s.ReportPeriodIndex.Value >= criteria.DateFrom.Value.Year && s.ReportPeriodIndex.Value <= criteria.DateTo.Value.Year))));
                        // Period-type filtering happens only inside the date branch, so without a
                        // valid date range PeriodTypes has no effect.
                        if (criteria.PeriodTypes != null && criteria.PeriodTypes.Any())
                        {
                            // Example: extraSearch true, PeriodFlag false and DiapasonFlag false
                            // leave the period types unfiltered even when "Else" is listed.
                            // DiapasonFlag true alone is enough to apply the filter.
                            if (((!criteria.extraSearch || criteria.PeriodFlag) && criteria.PeriodTypes.Contains("Else")) || criteria.DiapasonFlag)
                            {
                                q = q.Where(s => criteria.PeriodTypes.Contains(s.ReportPeriodLevelType));
                            }
                        }
                    }
                    // Each signer role is matched against its own subject-id column; lists for
                    // different roles combine with AND.
                    if (criteria.SignHeadSubject != null && criteria.SignHeadSubject.Any())
                        q = q.Where(s => criteria.SignHeadSubject.Contains(s.DocHeadSignSubjectId.Value));
                    if (criteria.SignAccGeneralSubject != null && criteria.SignAccGeneralSubject.Any())
                        q = q.Where(s => criteria.SignAccGeneralSubject.Contains(s.DocAccGeneralSignSubjectId.Value));
                    if (criteria.SignExecutorSubject != null && criteria.SignExecutorSubject.Any())
                        q = q.Where(s => criteria.SignExecutorSubject.Contains(s.DocExecutorSignSubjectId.Value));
                    if (criteria.SignEnvoySubject != null && criteria.SignEnvoySubject.Any())
                        q = q.Where(s => criteria.SignEnvoySubject.Contains(s.DocEnvoySignSubjectId.Value));
                    // Both bounds must be non-null, and a zero bound leaves that side open.
                    // Example: From 10 and To 0 keep only DocNumber >= 10.
                    if (criteria.DocNoFrom != null && criteria.DocNoTo != null && (criteria.DocNoFrom > 0 || criteria.DocNoTo > 0))
                    {
                        if (criteria.DocNoFrom > 0)
                            q = q.Where(s => s.DocNumber >= criteria.DocNoFrom.Value);
                        if (criteria.DocNoTo > 0)
                            q = q.Where(s => s.DocNumber <= criteria.DocNoTo.Value);
                    }
                    // Both signing-date bounds are inclusive and independent, so either may be
                    // given alone.
                    if (criteria.SignDateFrom != null)
                    {
                        q = q.Where(s => s.DocSigningDate.Value >= criteria.SignDateFrom.Value);
                    }
                    if (criteria.SignDateTo != null)
                    {
                        q = q.Where(s => s.DocSigningDate.Value <= criteria.SignDateTo.Value);
                    }
                    // Take is applied at this point in the chain. The note, stream and period
                    // filters below therefore narrow these n rows rather than the full set, and n
                    // = 5 with a note filter can return fewer than 5 rows.
                    if (criteria.LastN_DocNums != null && criteria.LastN_DocNums > 0)
                    {
                        // Copied into a local so the query uses a plain int as the Take count.
                        int n = criteria.LastN_DocNums.Value;
                        q = q.OrderByDescending(s => s.DocNumber).Take(n);
                    }

                    // Keeps only rows whose note is neither null nor empty.
                    if (criteria.IsNote)
                        q = q.Where(w => !String.IsNullOrEmpty(w.DocNote));
                    
                    // Both sides are upper-cased, so the match ignores case. A ContainNoteKind
                    // other than 0, 1 or 2 adds no note filter.
                    if (!String.IsNullOrEmpty(criteria.ContainNote))
                    {
                        if (criteria.ContainNoteKind == 0)//Contains
                            q = q.Where(w => w.DocNote.ToUpper().Contains(criteria.ContainNote.ToUpper()));
                        else if (criteria.ContainNoteKind == 1) // StartsWith
                            q = q.Where(w => w.DocNote.ToUpper().StartsWith(criteria.ContainNote.ToUpper()));
                        else if (criteria.ContainNoteKind == 2) // EndsWith
                            q = q.Where(w => w.DocNote.ToUpper().EndsWith(criteria.ContainNote.ToUpper()));
                    }

                    // The three flags only decide whether the combined filter below is added; the
                    // filter itself reads all three lists.
                    bool streamTypeIDsFlag = criteria.StreamTypeIDs != null && criteria.StreamTypeIDs.Any();
                    bool agencyIDsFlag = criteria.AgencyIDs != null && criteria.AgencyIDs.Any();
                    bool streamsFlag = criteria.RptStreams != null && criteria.RptStreams.Any();
                    // Inside the filter the three conditions are ORed: a row is kept if its stream
                    // id is listed, its receiver or second receiver is in AgencyIDs, or its stream
                    // type is listed. Adding more lists widens the match within this group.
                    if (streamTypeIDsFlag || streamsFlag || agencyIDsFlag)
                    {
                        // #73221. Выгружать только потоки, для которых 
                        //      либо найдено совпадение по id, либо найдено совпадение по id типа потока или по id структурного подразделения.
                        q = q.Where(s => (criteria.RptStreams.Contains(s.ReportStreamId.Value) ||
                                          (criteria.AgencyIDs.Contains(s.ReportStreamReceiverId.Value) || (s.ReportStreamReceiver2Id.HasValue && criteria.AgencyIDs.Contains(s.ReportStreamReceiver2Id.Value))) ||
                                          criteria.StreamTypeIDs.Contains(s.ReportStreamTypeId.Value)));
                    }

                    // Report-period ids narrow the result with AND, like the earlier list filters.
                    if (criteria.ReportPeriodIDs != null && criteria.ReportPeriodIDs.Any())
                    {
                        q = q.Where(s => criteria.ReportPeriodIDs.Contains(s.ReportPeriodId.Value));
                    }
                }
                // Sorted by sender, stream, period index, period level order, slot name and form
                // number, all ascending. Nullable status columns become -1 in the projection: a
                // null CalcStatus arrives as -1.
                var query = q.OrderBy(o => o.StreamSenderShortName).ThenBy(o => o.ReportStreamName)
                    .ThenBy(o => o.ReportPeriodIndex).ThenBy(o => o.ReportPeriodLevelNavOrderNum)
                    .ThenBy(s => s.SlotName).ThenBy(s => s.DocFormNum)
                    .Select(sel => new Tupler
                    {
                        DocId = sel.DocId,
                        ReportStreamId = sel.ReportStreamId.Value,
                        ReportStreamKpp = sel.ReportStreamKpp,
                        ReportPeriodIndex = (int?) sel.ReportPeriodIndex,
                        ReportPeriodLevelNavOrderNum = sel.ReportPeriodLevelNavOrderNum,
                        ReportPeriodLevelName = sel.ReportPeriodLevelName,
                        DocTypeRegularName = sel.DocTypeRegularName,
                        DocStatus = sel.DocStatus,
                        DocKonStatus = (int?) sel.DocKonStatus,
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
                        ReportStreamSenderId = sel.ReportStreamSenderId.Value,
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
                        DocTypeId = sel.DocFormDocTypeId,
                        DocTypeName = sel.DocTypeTypeName,
                        TaxPayerId = sel.TaxPayerId.Value,
                        DocCorrectionNumber = sel.DocCorrectionNumber,
                        SlotDateOfReportFl = sel.SlotDateOfReportFl,
                        TaxPayerType = sel.TaxPayerType,//#94391
                        CalcStatus = (int)(sel.CalcStatus ?? -1),
                        CheckStatus = (int)(sel.CheckStatus ?? -1),
                        XsdCheckStatus = (int)(sel.XsdCheckStatus ?? -1),
                        CanCorrect = sel.CanCorrect.Value,
                        CanInstantiate = sel.CanInstantiate.Value,
                        KonDC_GUID = sel.DocKondcGuid,
                        ReportStreamTypeCode = sel.ReportStreamTypeCode.Value
                    });


                // The SQL executes here, inside the using block, while the context is still open.
                dtos = query.ToList<Tupler>();
            }


            // Rows are filtered one at a time; a row that fails a check is skipped with continue
            // and never reaches ToInfo.
            if (dtos != null)
                foreach (var t in dtos)
                {
                    // Rows carrying a document are checked against that document; rows without one
                    // are checked against the document type and stream.
                    if (t.DocId.HasValue) // выгружен документ: проверяем доступ на чтение по документу
                    {
                        if (!SC.Obj.IsGrantForDoc(DocPermissions.Read, t.DocId.Value))
                        {
                            continue;
                        }
                        else // если указана ФИО+снилс в критериях проверяем совпадает ли с ними снилс и не пропускаем то что не совпало
                        {
                            // The person check runs only for documents that already passed the
                            // read check.
                            if (criteriaHasPfr(criteria))
                            {
                                // A result of 0 from CheckInPFR.Fetch drops the row; any other
                                // value keeps it.
                                if (0 == new CheckInPFR(t.DocId.Value, new FIO(criteria.pfrSurname, criteria.pfrName, criteria.pfrPatronymic), criteria.pfrINN).Fetch())
                                {
                                    continue;
                                }
                            }
                        }
                    }
                    else // выгружен слот: проверяем доступ на чтение по типу документа
                    {
                        // Slot rows have no document id, so access is decided from the form's
                        // document type together with the report stream.
                        if (!SC.Obj.IsGrantForDocType(DocPermissions.Read, t.DocTypeId.Value, t.ReportStreamId))
                        {
                            continue;
                        }
                    }

                    // ToInfo can issue further queries: a one-time workflow load, plus one
                    // document query for each row that has a document.
                    list.Add(ToInfo(t));

                }

            return list;
        }

        /// <summary>
        /// On first call it loads every distinct workflow DocId into docsWorkFlow; every later call
        /// only scans that list in memory, so each lookup takes linear time.
        /// </summary>
        private bool docWorkFlowExists(Guid docID)
        {
            if (null == docsWorkFlow)
            {
                using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    docsWorkFlow =
                        dbContextManager.DbContext.B2NWorkflowDocument.Where(w => w.DocId.HasValue).Select(s => s.DocId.Value).Distinct().ToList<Guid>();
                }
            }

            // A Guid compared with the loaded list; returns false when the list is empty.
            return docsWorkFlow.Any((wf) => wf == docID);
        }

        /// <summary>
        /// True only when the person search is enabled and a surname or INN is present; a name or
        /// patronymic alone does not turn the check on.
        /// </summary>
        private static bool criteriaHasPfr(SelectFromVReportSlotCriteria cr) {
            return cr.pfrEnabledSearch && (!string.IsNullOrEmpty(cr.pfrSurname) || !string.IsNullOrEmpty(cr.pfrINN));
        }

        /// <summary>
        /// Fills a fresh VReportSlotInfo through LoadProperty, which in CSLA sets values without
        /// running business or authorization rules.
        /// </summary>
        private VReportSlotInfo ToInfo(Tupler dto)
        {
            VReportSlotInfo obj = new VReportSlotInfo();
            // Nullable database columns were unwrapped in the projection, so these values are
            // already plain Guids.
            LoadProperty(obj, VReportSlotInfo.propReportStream_ID, dto.ReportStreamId);
            LoadProperty(obj, VReportSlotInfo.propReportStreamKPP, dto.ReportStreamKpp);
            LoadProperty(obj, VReportSlotInfo.propDOC_ID, dto.DocId);
            LoadProperty(obj, VReportSlotInfo.propREPORT_PERIOD_INDEX, dto.ReportPeriodIndex);
            LoadProperty(obj, VReportSlotInfo.propREPORT_PERIOD_LEVEL_NAME, dto.ReportPeriodLevelName);
            LoadProperty(obj, VReportSlotInfo.propDOC_FORM_DOC_TYPE_REGULAR_NAME, dto.DocTypeRegularName);
            LoadProperty(obj, VReportSlotInfo.propDOC_VERSION, dto.DocVersion);
            LoadProperty(obj, VReportSlotInfo.propDOC_STATUS, dto.DocStatus);
            LoadProperty(obj, VReportSlotInfo.propDOC_KON_STATUS, dto.DocKonStatus);
            LoadProperty(obj, VReportSlotInfo.propREPORT_STREAM_SENDER_INN, dto.StreamSenderInn);
            LoadProperty(obj, VReportSlotInfo.propREPORT_STREAM_SENDER_KPP, dto.StreamSenderKpp);
            LoadProperty(obj, VReportSlotInfo.propREPORT_STREAM_SENDER_SHORT_NAME, dto.StreamSenderShortName);
            LoadProperty(obj, VReportSlotInfo.propREPORT_STREAM_NAME, dto.ReportStreamName);
            LoadProperty(obj,VReportSlotInfo.propREPORT_STREAM_RECEIVER_SHORT_NAME,dto.ReportStreamReceiverShortName);

            //#94391 - Назначение различных дат на основании признака плательщика:
            if(dto.TaxPayerType != null)
                LoadProperty(obj, VReportSlotInfo.propSLOT_DATE_OF_REPORT, dto.TaxPayerType.Value == (int) TaxPayerTypeEnum.Individual ? dto.SlotDateOfReportFl : dto.SlotDateOfReport);
            // (- end -) #94391

            LoadProperty(obj, VReportSlotInfo.propDOC_HEAD_SIGN_SHORT_NAME, dto.DocHeadSignShortName);
            // Signer names are copied as-is; null names stay null.
            LoadProperty(obj, VReportSlotInfo.propDOC_ACC_GENERAL_SIGN_SHORT_NAME,
                dto.DocAccGeneralSignShortName);
            LoadProperty(obj, VReportSlotInfo.propDOC_EXECUTOR_SIGN_SHORT_NAME, dto.DocExecutorSignShortName);
            LoadProperty(obj, VReportSlotInfo.propDOC_ENVOY_SIGN_SHORT_NAME, dto.DocEnvoySignShortName);
            // The explicit DateTime? type argument matches the nullable signing-date property.
            LoadProperty<DateTime?>(obj, VReportSlotInfo.propDOC_SIGNING_DATE, dto.DocSigningDate);
            LoadProperty(obj, VReportSlotInfo.propDOC_NUMBER, dto.DocNumber);
            LoadProperty(obj, VReportSlotInfo.propSTATE_AGENCY_CODE, dto.StateAgencyCode);
            LoadProperty(obj, VReportSlotInfo.propDOC_INSTANCE_NUMBER, dto.DocInstanceNumber);
            LoadProperty(obj, VReportSlotInfo.propDOC_HEAD_SIGN_SUBJECT_ID, dto.DocHeadSignSubjectId);
            LoadProperty(obj, VReportSlotInfo.propDOC_ENVOY_SIGN_SUBJECT_ID, dto.DocEnvoySignSubjectId);
            LoadProperty(obj, VReportSlotInfo.propDOC_ACC_GENERAL_SIGN_SUBJECT_ID, dto.DocAccGeneralSignSubjectId);
            LoadProperty(obj, VReportSlotInfo.propREPORT_STREAM_SENDER_ID, dto.ReportStreamSenderId);
            LoadProperty(obj, VReportSlotInfo.propREPORT_PERIOD_LEVEL_TYPE, dto.ReportPeriodLevelType);
            LoadProperty(obj, VReportSlotInfo.propREPORT_PERIOD_LEVEL_ALIAS, dto.ReportPeriodLevelAlias);
            LoadProperty(obj, VReportSlotInfo.propREPORT_PERIOD_BEGIN_DATE, dto.ReportPeriodBeginDate);
            LoadProperty(obj, VReportSlotInfo.propIS_HEAD_SIGN, dto.DocIsHeadSign);
            LoadProperty(obj, VReportSlotInfo.propIS_ACC_GENERAL_SIGN, dto.DocIsAccGeneralSign);
            LoadProperty(obj, VReportSlotInfo.propIS_EXECUTOR_SIGN, dto.DocIsExecutorSign);
            LoadProperty(obj, VReportSlotInfo.propIS_ENVOY_SIGN, dto.DocIsEnvoySign);
            LoadProperty(obj, VReportSlotInfo.propSLOT_NAME, dto.SlotName);
            LoadProperty(obj, VReportSlotInfo.propREPORT_STREAM_SENDER_FULL_NAME, dto.StreamSenderFullName);
            LoadProperty(obj, VReportSlotInfo.propKND, dto.DocTypeKnd);
            LoadProperty(obj, VReportSlotInfo.DocNoteProperty, dto.DocNote);
            LoadProperty(obj, VReportSlotInfo.propDOC_FORM_ID, dto.DocFormId);
            LoadProperty(obj, VReportSlotInfo.propREPORT_PERIOD_ID, dto.ReportPeriodId);
            LoadProperty(obj, VReportSlotInfo.propDOC_FORM_NUM, dto.DocFormNum);
            LoadProperty(obj, VReportSlotInfo.propDOC_TYPE_ID, dto.DocTypeId);
            LoadProperty(obj, VReportSlotInfo.propTAX_PAYER_ID, dto.TaxPayerId);
            LoadProperty(obj, VReportSlotInfo.propDOC_CORRECTION_NUMBER, dto.DocCorrectionNumber);
            // These three statuses hold -1 when the database value was null.
            LoadProperty(obj, VReportSlotInfo.CalcStatusProperty, dto.CalcStatus);
            LoadProperty(obj, VReportSlotInfo.CheckStatusProperty, dto.CheckStatus);
            LoadProperty(obj, VReportSlotInfo.XsdCheckStatusProperty, dto.XsdCheckStatus);
            LoadProperty(obj, VReportSlotInfo.propCanCorrect, dto.CanCorrect);
            LoadProperty(obj, VReportSlotInfo.propCanInstantiate, dto.CanInstantiate);
            // Slot rows without a document always get false and never trigger the workflow load.
            if(!dto.DocId.HasValue){
                LoadProperty(obj, VReportSlotInfo.propWorkflowExist, false);
            }else{
                LoadProperty(obj, VReportSlotInfo.propWorkflowExist, docWorkFlowExists(dto.DocId.Value));
            }
            LoadProperty(obj,VReportSlotInfo.propDocTypeName,dto.DocTypeName);
            LoadProperty(obj, VReportSlotInfo.propReportStreamTypeCode, dto.ReportStreamTypeCode);
            LoadProperty(obj, VReportSlotInfo.propKonDC_GUID, dto.KonDC_GUID);

            // Must run after DOC_ID has been loaded above, because assignTKS reads obj.DOC_ID to
            // decide whether to query.
            assignTKS(obj);
            return obj;
        }

        /// <summary>
        /// For an item with a document, reads four status columns of the B2NDocument row with that
        /// Id in one query and loads them. Items without a document keep these properties unset.
        /// </summary>
        private void assignTKS(VReportSlotInfo obj)
        {
            if (obj.DOC_ID.HasValue)
            {
                using (var dbContextManager =
                    DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    // Opens its own context scope, so a result of N document rows costs N separate
                    // queries here.
                    var tks = dbContextManager.DbContext.B2NDocument.Where(d => d.Id == obj.DOC_ID.Value).DefaultIfEmpty().Select(
                        s => new { s.TksStatus, s.TksStatusDate, s.TksService, s.TksComment }).First();
                    LoadProperty(obj, VReportSlotInfo.propTksStatus, tks.TksStatus);
                    LoadProperty(obj, VReportSlotInfo.propTksStatusDate, tks.TksStatusDate);
                    LoadProperty(obj, VReportSlotInfo.propTksService, tks.TksService);
                    LoadProperty(obj, VReportSlotInfo.propTksComment, tks.TksComment);
                }
            }
        }

        /// <summary>
        /// Flat carrier for the projection. Its parameterless constructor and settable properties
        /// let Entity Framework build it in the Select, and it holds rows between the query and the
        /// permission loop.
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
