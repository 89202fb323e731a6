/*
 * Builds the list of branch document rows for a taxpayer in a chosen report period, one per report
 * slot, and decides what scatter action each row would take. Fetch finds the report period from
 * the criteria. It then queries the slot view joined with report streams in one database round
 * trip and drops empty slots that duplicate a slot already holding a document. Each row is filled
 * through CSLA LoadProperty, and the two private helpers turn the document status and the period
 * level type into image enum values. Rows are marked old and child, so the returned list owns them
 * as existing, unchanged items.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Criteria;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Edit
{
    /// <summary>
    /// Runs on the CSLA data portal as an object factory. The ObjectFactory base supplies
    /// LoadProperty, MarkOld and MarkAsChild, which fill objects without running rules or marking
    /// them dirty.
    /// </summary>
    public class ImportBranchPropDocEditListFactory: ObjectFactory
    {
        /// <summary>
        /// Returns an empty list when no period matches the criteria. Otherwise it returns one row
        /// per joined slot and stream, minus skipped duplicates. Exceptions from the helpers, or
        /// from reading absent nullable values, propagate and abort the whole fetch.
        /// </summary>
        public ImportBranchPropDocEditList Fetch(
            ImpBranchPropDocCriteria criteria)
        {
            ImportBranchPropDocEditList result = new ImportBranchPropDocEditList();

            // The manager is looked up by context name, so nested data-portal code that uses the
            // same name shares this context. Disposing it at the end of the block releases it.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The period must match both its index and the alias of its report level, so an
                // index alone does not pick the period. If several periods match, the first one
                // the database returns is used.
                var period = (from p in ctx.DbContext.B2NReportPeriod.Include(p => p.B2NReportLevel)
                    where p.PeriodIndex == criteria.ReportPeriodIndex &&
                          p.B2NReportLevel.Alias == criteria.ReportLevelAlias
                    select p).FirstOrDefault();

                if (period != null)
                {
                    // This query is not run here. It stays an IQueryable and is composed into the
                    // join below, so its filter and projection execute in the same SQL statement.
                    var slots = from s in ctx.DbContext.B2NVNavReportSlot
                        where s.TaxPayerId == criteria.TaxPayerId
                        && s.ReportStreamTypeCode == 0
                        && s.ReportPeriodId == period.Id
                        && s.DocTypeId == criteria.DocTypeId
                        && s.DocStatus != 4
                        select new
                        {
                            ReportStreamId = s.ReportStreamId,
                            LevelId = s.LevelId,
                            LevelType = s.LevelType,
                            LevelName = s.LevelName,
                            PeriodIndex = s.PeriodIndex,
                            PeriodAlias = s.PeriodAlias,
                            TaxPayerId = s.TaxPayerId,
                            ReportPeriodId = s.ReportPeriodId,
                            SlotName = s.SlotName,
                            InstanceNumber = s.InstanceNumber,
                            CorrectionNumber = s.CorrectionNumber,
                            DocStatus = s.DocStatus,
                            KondcGuid = s.KondcGuid,
                            KonStatus = s.KonStatus,
                            FssStatus = s.FssStatus,
                            DocNumber = s.DocNumber,
                            SigningDate = s.SigningDate,
                            DocId = s.DocId,
                            DocFormId = s.DocFormId,
                            DateOfReport = s.DateOfReport,
                            DateOfReportFl = s.DateOfReportFl,
                            ReportStreamTypeCode = s.ReportStreamTypeCode,
                            CanCorrect = s.CanCorrect,
                            CanInstantiate = s.CanInstantiate,
                            ExportFormatType = s.ExportFormatType,
                            ScatterToDocTypeId = s.ScatterToDocTypeId,
                            IsHeadSign = s.IsHeadSign,
                            IsAccGeneralSign = s.IsAccGeneralSign,
                            HeadSign = s.HeadSign,
                            AccSign = s.AccSign,
                            ExecSign = s.ExecSign,
                            EnvoySign = s.EnvoySign,
                            DocFormNum = s.DocFormNum,
                            DocTypeId = s.DocTypeId,
                            DocTypeName = s.DocTypeName,
                            Knd = s.Knd,
                            FolderName = s.FolderName,
                            PeriodEndDate = s.PeriodEndDate,
                            DeliveryKpp = s.DeliveryKpp,
                            ReceiverCode = s.ReceiverCode,
                            ReceiverCode2 = s.ReceiverCode2,
                            TpSubjectId = s.TpSubjectId,
                            IsEnvoySign = s.IsEnvoySign,
                            IsExecutorSign = s.IsExecutorSign,
                            HeadSignId = s.HeadSignId,
                            AccGeneralSignId = s.AccGeneralSignId,
                            EnvoySignId = s.EnvoySignId,
                            ExecutorSignId = s.ExecutorSignId,
                            Unit = s.Unit,
                            RegDate = s.RegDate,
                            DocNote = s.DocNote,
                            OrderNum = s.OrderNum,
                            AllowedHead = s.AllowedHead,
                            AllowedBranch = s.AllowedBranch,
                            IsError = s.IsError,
                            ProfDetailId = s.ProfDetailId,
                            ObsoleteFormNotify = s.ObsoleteFormNotify,
                            IsActualDocForm = s.IsActualDocForm,
                            TaxPayerType = s.TaxPayerType,
                            CalcStatus = s.CalcStatus,
                            CheckStatus = s.CheckStatus,
                            XsdCheckStatus = s.XsdCheckStatus,
                            Issecondreceiver = s.Issecondreceiver
                        };

                    // This is an inner join, so a slot whose ReportStreamId has no stream row is
                    // left out. ToList loads everything at once, which the duplicate check needs
                    // because it scans the whole list for each empty slot.
                    var slotStreams = (from strm in ctx.DbContext.B2NReportStream
                                       join slt in slots on strm.Id equals slt.ReportStreamId
                                       select new { slt, strm }).ToList();

                    foreach (var slot in slotStreams)
                    {
                        // An empty slot, one with no DocId, may sit beside a slot for the same
                        // profile detail and stream that already holds a document.
                        if (slot.slt.DocId == null)
                        {
                            // Example: stream 7 has two rows with ProfDetailId 3, one with DocId
                            // 12 and IsError false, one with DocId null. The null row finds the
                            // first and is skipped, so only the document row is listed. If the
                            // document row had IsError true, both rows would be kept. IsError is
                            // read with Value, so every row the scan reaches needs a non-null
                            // IsError.
                            bool docAlreadyExists = slotStreams.Any(r => !r.slt.IsError.Value
                                                                         && r.slt.DocId != null
                                                                         && slot.slt.ProfDetailId == r.slt.ProfDetailId
                                                                         && slot.slt.ReportStreamId == r.slt.ReportStreamId);
                            if (docAlreadyExists)
                                continue;
                        }

                        // Each row starts checked. Later branches clear Checked for statuses the
                        // import should leave alone.
                        var docEdit = new ImportBranchPropDocEdit();
                        LoadProperty(docEdit, ImportBranchPropDocEdit.BranchKppProperty, slot.slt.DeliveryKpp);
                        LoadProperty(docEdit, ImportBranchPropDocEdit.DocIdProperty, slot.slt.DocId);
                        // A null DocStatus (a slot without a document) is treated as status 0.
                        LoadProperty(docEdit, ImportBranchPropDocEdit.DocStatusProperty, (DocumentStatus) (slot.slt.DocStatus ?? 0));
                        LoadProperty(docEdit, ImportBranchPropDocEdit.PeriodIdProperty, slot.slt.ReportPeriodId);
                        LoadProperty(docEdit, ImportBranchPropDocEdit.YearProperty, slot.slt.PeriodAlias);
                        // Reads DocStatus back from the object, so this line must come after the
                        // DocStatus load. A status value that DocumentStatusToImageIndex does not
                        // handle throws here.
                        LoadProperty(docEdit, ImportBranchPropDocEdit.StatusImageIdxProperty, DocumentStatusToImageIndex(docEdit.DocStatus));
                        // LevelType is parsed as an enum name, so a null or unknown level type
                        // throws and ends the fetch.
                        LoadProperty(docEdit, ImportBranchPropDocEdit.PeriodImageIdxProperty, PeriodTypeToImageIndex(slot.slt.LevelType));
                        LoadProperty(docEdit, ImportBranchPropDocEdit.ReceiverCodeProperty, slot.slt.ReceiverCode);
                        // An absent ReceiverCode2 is stored as an empty string rather than null.
                        LoadProperty(docEdit, ImportBranchPropDocEdit.ReceiverByLocationCodeProperty, (slot.slt.ReceiverCode2 ?? string.Empty));
                        LoadProperty(docEdit, ImportBranchPropDocEdit.ReportStreamIdProperty, slot.slt.ReportStreamId);
                        LoadProperty(docEdit, ImportBranchPropDocEdit.ReportStreamNameProperty, slot.strm.Name);
                        LoadProperty(docEdit, ImportBranchPropDocEdit.CheckedProperty, true);
                        LoadProperty(docEdit, ImportBranchPropDocEdit.DocFormIdProperty, slot.slt.DocFormId);
                        LoadProperty(docEdit, ImportBranchPropDocEdit.DocFormNumProperty, slot.slt.DocFormNum);
                        LoadProperty(docEdit, ImportBranchPropDocEdit.TaxPayerIdProperty, slot.slt.TaxPayerId);
                        LoadProperty(docEdit, ImportBranchPropDocEdit.DocTypeIdProperty, slot.slt.DocTypeId);

                        // For a slot that holds a document, KonStatus and DocStatus are read with
                        // Value, so both must be non-null in this branch.
                        if (slot.slt.DocId != null)
                        {
                            LoadProperty(docEdit, ImportBranchPropDocEdit.DocKonStatusProperty, (DocumentKonStatus) slot.slt.KonStatus.Value);

                            // The document status picks both the action text shown on the row and
                            // the ScatterAction value. Only Ready and Paid keep the row checked.
                            switch ((DocumentStatus)slot.slt.DocStatus.Value)
                            {
                                // A ready document is overwritten in place.
                                case DocumentStatus.Ready:
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.ActionProperty, "Перезаписать документ");
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.Replace);
                                    break;
                                // An accepted document is left untouched and unchecked, so it is
                                // excluded by default.
                                case DocumentStatus.Accepted:
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.ActionProperty, "Не предпринимать никаких действий");
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.NoScatter);
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.CheckedProperty, false);
                                    break;
                                // A paid document gets a new correction.
                                case DocumentStatus.Paid:
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.ActionProperty, "Создать новое уточнение");
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.CorrectAndReplace);
                                    break;
                                // Covers every status other than the three above, including
                                // InProgress and Rejected. These rows cannot be overwritten and
                                // are unchecked.
                                default:
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.ActionProperty, "Невозможно перезаписать документ");
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.Incorrect);
                                    LoadProperty(docEdit, ImportBranchPropDocEdit.CheckedProperty, false);
                                    break;
                            }
                        }
                        else
                        {
                            // With no document, the row proposes creating one and stays checked.
                            LoadProperty(docEdit, ImportBranchPropDocEdit.ActionProperty, "Создать новый документ");
                            LoadProperty(docEdit, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.Create);
                        }

                        // MarkOld makes the row not new and clean, so it counts as existing and
                        // unchanged. MarkAsChild makes it savable only through its parent list.
                        MarkOld(docEdit);
                        MarkAsChild(docEdit);

                        result.Add(docEdit);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps each handled DocumentStatus to a slot image value. An unhandled value throws
        /// ArgumentOutOfRangeException naming the status parameter, and because Fetch calls this
        /// for every row, that aborts the fetch.
        /// </summary>
        private NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status)
        {
            switch (status)
            {
                case DocumentStatus.NotExist:   // a slot without a document, where the wizard creates one
                    return NavigatorReportSlotImage.EmptySlotFormalizeDocument;
                case DocumentStatus.InProgress:
                    return NavigatorReportSlotImage.FormalizeDocumentInProgress;
                case DocumentStatus.Ready:
                    return NavigatorReportSlotImage.ReportSlotSigned;
                case DocumentStatus.Accepted:
                    return NavigatorReportSlotImage.ReportSlotAccepted;
                case DocumentStatus.Paid:
                    return NavigatorReportSlotImage.ReportSlotPaid;
                case DocumentStatus.Rejected:
                    return NavigatorReportSlotImage.ReportSlotRejected;
                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        /// <summary>
        /// Enum.Parse matches member names case-sensitively, and it also accepts a numeric string,
        /// which it casts to the enum. A null string throws ArgumentNullException, and an empty or
        /// unrecognized string throws ArgumentException.
        /// </summary>
        private NavigatorReportPeriodImage PeriodTypeToImageIndex(string levelType)
        {
            var levelTipe = (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), levelType);
            NavigatorReportPeriodImage img = NavigatorReportPeriodImage.Default;
            switch (levelTipe)
            {
                case NavigatorItemType.Month:
                    img = NavigatorReportPeriodImage.Month;
                    break;
                case NavigatorItemType.Year:
                    img = NavigatorReportPeriodImage.Year;
                    break;
                case NavigatorItemType.Quarter:
                    img = NavigatorReportPeriodImage.Quarter;
                    break;
                case NavigatorItemType.Semester:
                    // Semester maps to the Half image; the names differ between the two enums.
                    img = NavigatorReportPeriodImage.Half;
                    break;
                case NavigatorItemType.OnQuarter:
                    img = NavigatorReportPeriodImage.OnQuarter;
                    break;
                // Any parsed level type without its own case, such as another defined member, gets
                // the Year image, the same as Year itself.
                default:
                    img = NavigatorReportPeriodImage.Year;
                    break;
            }

            return img;
        }
    }
}
