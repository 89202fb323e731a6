/*
 * Builds read-only NavigatorReportSlotInfo objects for report slots stored in PostgreSQL, read
 * through an Entity Framework 6 context. Each Fetch overload finds one B2NVNavReportSlot row, by
 * document id or by stream, period, form and optional taxpayer. It then loads the stream's
 * receiver office and, when the stream names one, its second receiver office, both with their
 * subjects. GetObject copies the row and offices into the result, fetches period details through
 * the CSLA data portal and checks for workflow documents in a context of its own. When no row
 * matches, an empty info object is still returned.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorReportSlot.Info {
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

    /// <summary>
    /// Neither Fetch returns null when nothing is found, so callers have to tell an empty result
    /// apart by its unloaded fields, such as DocumentId.
    /// </summary>
    public class NavigatorReportSlotInfoFactory : ObjectFactory {
        /// <summary>
        /// RunLocal lets the data portal run this fetch in the calling process; the criteria
        /// overload below carries no such attribute.
        /// </summary>
        [RunLocal]
        public NavigatorReportSlotInfo Fetch(NavigatorReportSlotByIdCriteria criteria) {
            var result = new NavigatorReportSlotInfo();
            // The result stays writable while GetObject fills it and is set read-only before it is
            // returned, including when no row matched.
            SetIsReadOnly(result, false);

            B2NStateAgencyOffice office = null;
            B2NStateAgencyOffice office2 = null;
            B2NVNavReportSlot dto = null;

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext")) {
                // Null here skips all loading, so the caller gets an empty object; if several rows
                // share the DocId, only the first is used.
                dto = ctx.DbContext.B2NVNavReportSlot.FirstOrDefault(d => d.DocId == criteria.DocumentId);
                if (dto != null) {
                    // First, not FirstOrDefault, so a slot whose ReportStreamId has no stream row
                    // throws InvalidOperationException instead of returning a partial result.
                    var stream = ctx.DbContext.B2NReportStream.First(s => s.Id == dto.ReportStreamId);
                    var secondReceiver = stream.Issecondreceiver;
                    var receiverId = stream.ReceiverId;
                    var receiver2Id = stream.Receiver2Id;
                    // Include loads B2NSubject eagerly, because GetObject reads office.B2NSubject
                    // only after this context has been disposed.
                    office = ctx.DbContext.B2NReportStream.Include(s => s.Receiver.B2NSubject).First(s => s.Id == dto.ReportStreamId).Receiver;
                    // Without a Receiver2Id, office2 stays null and GetObject leaves every
                    // second-office property unloaded.
                    if (receiver2Id != null)
                        office2 = ctx.DbContext.B2NReportStream.Include(s => s.Receiver2.B2NSubject).First(s => s.Id == dto.ReportStreamId).Receiver2;
                }
            }

            if (dto != null) {
                // Runs outside the using block, so the entities passed in must already hold all
                // the data GetObject reads from them.
                GetObject(result, dto, office, office2);
            }

            SetIsReadOnly(result, true);
            return result;
        }

        public NavigatorReportSlotInfo Fetch(NavigatorReportSlotCriteria criteria) {
            var result = new NavigatorReportSlotInfo();
            SetIsReadOnly(result, false);

            B2NStateAgencyOffice office = null;
            B2NStateAgencyOffice office2 = null;
            B2NVNavReportSlot dto = null;

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext")) {
                // A row matches on either DocFormId or DocFormNum, so criteria that carry only a
                // form number still find it; a null TaxPayerId drops the taxpayer filter entirely.
                dto = ctx.DbContext.B2NVNavReportSlot
                    .FirstOrDefault(d => d.ReportStreamId == criteria.ReportStreamId && d.ReportPeriodId == criteria.PeriodId &&
                                         (d.DocFormId == criteria.DocFormId || d.DocFormNum == criteria.DocFormNum) && (!criteria.TaxPayerId.HasValue || d.TaxPayerId == criteria.TaxPayerId.Value));
                if (dto != null) {
                    var stream = ctx.DbContext.B2NReportStream.First(s => s.Id == dto.ReportStreamId);
                    var secondReceiver = stream.Issecondreceiver;
                    var receiverId = stream.ReceiverId;
                    var receiver2Id = stream.Receiver2Id;
                    office = ctx.DbContext.B2NReportStream.Include(s => s.Receiver.B2NSubject).First(s => s.Id == dto.ReportStreamId).Receiver;
                    if (receiver2Id != null)
                        office2 = ctx.DbContext.B2NReportStream.Include(s => s.Receiver2.B2NSubject).First(s => s.Id == dto.ReportStreamId).Receiver2;
                }
            }

            if (dto != null) {
                GetObject(result, dto, office, office2);
            }

            SetIsReadOnly(result, true);
            return result;
        }

        /// <summary>
        /// Maps a document status to its navigator icon; four statuses share NotApproved, and a
        /// value outside the listed cases throws ArgumentOutOfRangeException.
        /// </summary>
        private NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status) {
            switch (status) {
                case DocumentStatus.NotExist:
                case DocumentStatus.InProgress:
                case DocumentStatus.Corrected:
                case DocumentStatus.Opened:
                    return NavigatorReportSlotImage.NotApproved;
                case DocumentStatus.Ready:
                    return NavigatorReportSlotImage.Filled;
                case DocumentStatus.FLCCorrect:
                    return NavigatorReportSlotImage.Approved;
                case DocumentStatus.Passed:
                    return NavigatorReportSlotImage.FormalizeDocumentPassed;
                case DocumentStatus.FLCError:
                    return NavigatorReportSlotImage.Error;
                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        /// <summary>
        /// Fills result from the slot row and the optional offices. The document-only fields and
        /// the workflow check apply only when the row has a DocId.
        /// </summary>
        internal void GetObject(NavigatorReportSlotInfo result, B2NVNavReportSlot dto, B2NStateAgencyOffice office, B2NStateAgencyOffice office2) {
            if (office != null) {
                // The office's B2NSubject must already be loaded, since the short name, Inn and
                // Kpp come from it.
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeIdProperty, office.Id);
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeCodeProperty, office.Code);
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeShortNameProperty, office.B2NSubject.ShortName);
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeInnProperty, office.B2NSubject.Inn);
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeKppProperty, office.B2NSubject.Kpp);
            }

            if (office2 != null) {
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeId2Property, office2.Id);
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeCode2Property, office2.Code);
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeShortName2Property, office2.B2NSubject.ShortName);
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeInn2Property, office2.B2NSubject.Inn);
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeKpp2Property, office2.B2NSubject.Kpp);
            }

            // A fresh Guid on every call, so two fetches of the same slot yield different Ids; the
            // value does not identify the row.
            LoadProperty(result, NavigatorReportSlotInfo.IdProperty, Guid.NewGuid());
            // A slot without a status gets the same NotApproved icon as NotExist, so the status
            // mapper is never called with a null.
            LoadProperty(result, NavigatorReportSlotInfo.ImageIndexProperty, dto.DocStatus.HasValue ? DocumentStatusToImageIndex((DocumentStatus)dto.DocStatus) : NavigatorReportSlotImage.NotApproved);
            // A missing KondcGuid becomes an empty string, so the property is never null.
            LoadProperty(result, NavigatorReportSlotInfo.DocKonGuidProperty, dto.KondcGuid ?? "");
            LoadProperty(result, NavigatorReportSlotInfo.ReportSlotNameProperty, dto.SlotName);
            LoadProperty(result, NavigatorReportSlotInfo.ItemTypeProperty, NavigatorItemType.ReportSlot);
            LoadProperty(result, NavigatorReportSlotInfo.DocFormIdProperty, dto.DocFormId);
            LoadProperty(result, NavigatorReportSlotInfo.PeriodIdProperty, dto.ReportPeriodId);
            // Each call issues a separate data portal fetch for the period; the begin, end and
            // name are loaded only when that fetch returns an object.
            if (dto.ReportPeriodId.HasValue) {
                var period = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(dto.ReportPeriodId.Value));
                if (period != null) {
                    LoadProperty(result, NavigatorReportSlotInfo.PeriodBeginProperty, period.BeginDate);
                    LoadProperty(result, NavigatorReportSlotInfo.PeriodEndProperty, period.EndDate);
                    LoadProperty(result, NavigatorReportSlotInfo.PeriodNameProperty, period.PeriodName);
                }
            }

            LoadProperty(result, NavigatorReportSlotInfo.ReportStreamIdProperty, dto.ReportStreamId);
            // A null DocStatus is stored as the enum value for 0 rather than left unset.
            LoadProperty(result, NavigatorReportSlotInfo.DocStatusProperty, (DocumentStatus)(dto.DocStatus.HasValue ? dto.DocStatus.Value : 0));
            LoadProperty(result, NavigatorReportSlotInfo.TaxPayerIdProperty, dto.TaxPayerId);
            LoadProperty(result, NavigatorReportSlotInfo.DocFormTypeNameProperty, dto.DocTypeName);
            LoadProperty(result, NavigatorReportSlotInfo.DocFormTypeIdProperty, dto.DocTypeId);
            LoadProperty(result, NavigatorReportSlotInfo.DocFormNumProperty, dto.DocFormNum);
            LoadProperty(result, NavigatorReportSlotInfo.ExportFormatTypeProperty, dto.ExportFormatType);
            LoadProperty(result, NavigatorReportSlotInfo.ReportStreamTypeValueProperty, (ReportStreamType)dto.ReportStreamTypeCode);
            // The display text comes from the status dictionary; a slot without a status gets an
            // empty string.
            LoadProperty(result, NavigatorReportSlotInfo.StateProperty, dto.DocStatus.HasValue ? B2NConvert.DocumentStatusDictionary[(DocumentStatus)dto.DocStatus.Value] : string.Empty);
            LoadProperty(result, NavigatorReportSlotInfo.CanCorrectProperty, dto.CanCorrect);
            LoadProperty(result, NavigatorReportSlotInfo.CanInstantiateProperty, dto.CanInstantiate);
            LoadProperty(result, NavigatorReportSlotInfo.InstanceNumberProperty, dto.InstanceNumber);
            LoadProperty(result, NavigatorReportSlotInfo.CorrectionNumberProperty, dto.CorrectionNumber);
            LoadProperty(result, NavigatorReportSlotInfo.ScatterToDocTypeIdProperty, dto.ScatterToDocTypeId);
            LoadProperty(result, NavigatorReportSlotInfo.KndCodeProperty, dto.Knd);
            LoadProperty(result, NavigatorReportSlotInfo.IsErrorProperty, dto.IsError.Value ? 1 : 0);
            LoadProperty(result, NavigatorReportSlotInfo.KppProperty, dto.DeliveryKpp);
            // The delivery date is loaded only when the row has one, so otherwise the property
            // keeps its default.
            if (dto.DateOfReport != null) LoadProperty(result, NavigatorReportSlotInfo.DeliveryDateProperty, dto.DateOfReport.Value);
            // TelecomChannel takes its text from one of three sources: the TKS fields when
            // TksStatus is set, otherwise the Kon status text, otherwise the FSS status text. It
            // is empty when there is no DocStatus.
            if (dto.DocStatus.HasValue)
                if (dto.TksStatus == null) {
                    // The Kon status property falls back to the enum value for 0 when KonStatus is
                    // null.
                    LoadProperty(result, NavigatorReportSlotInfo.DocKonStatusProperty, (DocumentKonStatus)(dto.KonStatus.HasValue ? dto.KonStatus.Value : 0));
                    var telecomStatus = B2NConvert.DocumentKonStatusDictionary[(DocumentKonStatus)dto.KonStatus.Value];
                    // An empty Kon text means the channel text comes from the FSS status instead,
                    // and only in that case is DocFssStatus loaded.
                    if (telecomStatus != "")
                        LoadProperty(result, NavigatorReportSlotInfo.TelecomChannelProperty, telecomStatus);
                    else {
                        var fssStatus = B2NConvert.DocumentFssStatusDictionary[(DocumentFssStatus)dto.FssStatus.Value];
                        LoadProperty(result, NavigatorReportSlotInfo.TelecomChannelProperty, fssStatus);
                        LoadProperty(result, NavigatorReportSlotInfo.DocFssStatusProperty, (DocumentFssStatus)dto.FssStatus.Value);
                    }
                } else {
                    // With a TKS status present, the Kon and FSS properties are not loaded at all.
                    LoadProperty(result, NavigatorReportSlotInfo.TksStatusProperty, dto.TksStatus.Value);
                    if (dto.TksStatusDate != null) LoadProperty(result, NavigatorReportSlotInfo.TkaStatusDateProperty, dto.TksStatusDate.Value);
                    LoadProperty(result, NavigatorReportSlotInfo.TksServiceProperty, dto.TksService);
                    LoadProperty(result, NavigatorReportSlotInfo.TksCommentProperty, dto.TksComment);
                    // Joins the status text, the date as dd.MM.yyyy, " через " plus the service
                    // and the comment in parentheses. For status text S with no date, service or
                    // comment this gives "S" followed by three spaces. With service A and comment
                    // c it gives "S <date> через A (c)".
                    LoadProperty(result, NavigatorReportSlotInfo.TelecomChannelProperty, B2NConvert.TksStatusToString(dto.TksStatus.Value) + " " + (dto.TksStatusDate != null ? dto.TksStatusDate.Value.ToString("dd.MM.yyyy") : "") + (string.IsNullOrWhiteSpace(dto.TksService) ? " " : " через " + dto.TksService) + (string.IsNullOrWhiteSpace(dto.TksComment) ? " " : " (" + dto.TksComment + ")"));
                }
            else {
                // A slot without a document status shows an empty channel rather than a Kon or TKS
                // text.
                LoadProperty(result, NavigatorReportSlotInfo.TelecomChannelProperty, "");
            }

            // Slots with no document yet skip this block, so the number, signer, note and status
            // properties keep their defaults.
            if (dto.DocId != null) {
                LoadProperty(result, NavigatorReportSlotInfo.DocumentNumberProperty, dto.DocNumber);
                LoadProperty(result, NavigatorReportSlotInfo.DocumentIdProperty, dto.DocId);
                LoadProperty(result, NavigatorReportSlotInfo.IsHeadSignedProperty, dto.IsHeadSign);
                LoadProperty(result, NavigatorReportSlotInfo.IsAccountantSignedProperty, dto.IsAccGeneralSign);
                LoadProperty(result, NavigatorReportSlotInfo.IsEnvoySignedProperty, dto.IsEnvoySign);
                LoadProperty(result, NavigatorReportSlotInfo.IsExecutorSignedProperty, dto.IsExecutorSign);
                LoadProperty(result, NavigatorReportSlotInfo.HeadSignerIdProperty, dto.HeadSignId);
                LoadProperty(result, NavigatorReportSlotInfo.AccountantSignerIdProperty, dto.AccGeneralSignId);
                LoadProperty(result, NavigatorReportSlotInfo.EnvoySignerIdProperty, dto.EnvoySignId);
                LoadProperty(result, NavigatorReportSlotInfo.ExecutorSignerIdProperty, dto.ExecutorSignId);
                LoadProperty(result, NavigatorReportSlotInfo.UnitProperty, dto.Unit);
                LoadProperty(result, NavigatorReportSlotInfo.NoteProperty, dto.DocNote);
                LoadProperty(result, NavigatorReportSlotInfo.FolderNameProperty, dto.FolderName);
                // The registration, signing and signature values are loaded only when present, so
                // a null never overwrites a default.
                if (dto.RegDate != null) LoadProperty(result, NavigatorReportSlotInfo.RegDateProperty, dto.RegDate);
                if (dto.SigningDate != null) LoadProperty(result, NavigatorReportSlotInfo.SignDateProperty, dto.SigningDate);
                if (dto.HeadSign != null) LoadProperty(result, NavigatorReportSlotInfo.HeadSignProperty, dto.HeadSign);
                if (dto.AccSign != null) LoadProperty(result, NavigatorReportSlotInfo.AccGeneralSignProperty, dto.AccSign);
                // Convert.ToBoolean turns these two stored values into plain booleans before
                // loading.
                LoadProperty(result, NavigatorReportSlotInfo.ObsoleteFormNotifyProperty, Convert.ToBoolean(dto.ObsoleteFormNotify));
                LoadProperty(result, NavigatorReportSlotInfo.IsActualDocFormProperty, Convert.ToBoolean(dto.IsActualDocForm));
                // -1 marks a missing calculation status, and the next two lines use the same
                // marker, so it stays apart from any stored value.
                LoadProperty(result, NavigatorReportSlotInfo.CalcStatusProperty, dto.CalcStatus != null ? dto.CalcStatus.GetValueOrDefault() : -1);
                LoadProperty(result, NavigatorReportSlotInfo.CheckStatusProperty, dto.CheckStatus != null ? dto.CheckStatus.GetValueOrDefault() : -1);
                LoadProperty(result, NavigatorReportSlotInfo.XsdCheckStatusProperty, dto.XsdCheckStatus != null ? dto.XsdCheckStatus.GetValueOrDefault() : -1);
                // A separate context by name, because in both Fetch methods the callers' context
                // has already been disposed when this runs.
                using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                    LoadProperty(result, NavigatorReportSlotInfo.WorkflowExistProperty, ctx.DbContext.B2NWorkflowDocument.Any(w => w.DocId == dto.DocId));
            }
        }
    }
}
