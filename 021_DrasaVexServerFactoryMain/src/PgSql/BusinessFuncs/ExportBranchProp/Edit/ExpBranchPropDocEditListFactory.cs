/*
 * Builds the list of documents a taxpayer can export for one period and document type. It reads
 * report-slot rows from the PostgreSQL EF6 context and joins each to its report stream by stream
 * id. It then turns each pair into a pre-checked, read-only child row, ordered by delivery KPP.
 * The private helpers turn the slot's document status and period level type into image enum
 * values. The status helper throws on any status it does not list, and that aborts the whole
 * fetch.
 */
using System;
using System.Linq;
using System.Data.Entity;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Enums = DrasaVex.Domain.Enums;
using DrasaVex.Domain.BusinessFuncs.ExportBranchProp;
using DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Edit;
using DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.BusinessFuncs.ExportBranchProp.Edit
{
    /// <summary>
    /// CSLA object factory: LoadProperty, MarkOld and MarkAsChild come from the
    /// Csla.Server.ObjectFactory base, so rows are filled without running business rules or
    /// changing their dirty state.
    /// </summary>
    public class ExpBranchPropDocEditListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Returns an empty list, not null, when no slot matches the criteria.
        /// </summary>
        public ExpBranchPropDocEditList Fetch(ExpBranchPropCriteria criteria)
        {
            ExpBranchPropDocEditList list = new ExpBranchPropDocEditList();

            // DbContextManager hands out a context shared under the name "B2PgDbContext". Leaving
            // the using block releases this caller's use of it, so all reading must finish inside
            // the block.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Only slots with stream type code 0, the requested period and document type, an
                // existing DocId and a status other than Acknowledged pass. The projection is
                // deferred and is only sent to the database as part of the join below. Most
                // projected columns are not read afterwards.
                var slot_q = ctx.DbContext.B2NVNavReportSlot
                                .Where(rs => rs.TaxPayerId == criteria.TaxPayerId
                                     && rs.ReportStreamTypeCode == 0
                                     && rs.ReportPeriodId == criteria.PeriodId
                                     && rs.DocTypeId == criteria.DocTypeId
                                     && rs.DocStatus != (short)Enums.DocumentStatus.Acknowledged
                                     && rs.DocId != null)
                                .Select(s => new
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
                                });


                // The inner join drops any slot whose ReportStreamId has no matching stream row.
                // ToList runs the join, filter and ordering as one query while the context is
                // still open. For example, slots with KPP values "B" and "A" come back as "A" then
                // "B".
                var q = ctx.DbContext.B2NReportStream
                            .Join(slot_q, 
                                  strm => strm.Id, 
                                  slt => slt.ReportStreamId, 
                                  (strm, slt) => new
                                                    {
                                                        slt = slt,
                                                        strm = strm
                                                    }
                                   )
                            .OrderBy(o => o.slt.DeliveryKpp)
                            .ToList()
                            ;

                

                // One editable row is built per slot/stream pair, in the KPP order fixed by the
                // query.
                foreach (var v in q)
                {
                    var edit = new ExpBranchPropDocEdit();
                    // Every row starts selected and carries the same fixed action label, so by
                    // default the user exports everything listed.
                    LoadProperty(edit, ExpBranchPropDocEdit.CheckedProperty, true);
                    LoadProperty(edit, ExpBranchPropDocEdit.ActionProperty, "Выгрузить декларацию");
                    // DocId is never null here because the slot filter excludes null DocId values.
                    LoadProperty(edit, ExpBranchPropDocEdit.DocIdProperty, v.slt.DocId);
                    LoadProperty(edit, ExpBranchPropDocEdit.ReportStreamNameProperty, v.strm.Name);
                    LoadProperty(edit, ExpBranchPropDocEdit.ReceiverCodeProperty, v.slt.ReceiverCode);
                    LoadProperty(edit, ExpBranchPropDocEdit.KppProperty, v.slt.DeliveryKpp);

                    LoadProperty(edit, ExpBranchPropDocEdit.DocStatusProperty, (Enums.DocumentStatus)(v.slt.DocStatus == null ? 0 : v.slt.DocStatus.Value)  );

                    LoadProperty(edit, ExpBranchPropDocEdit.PeriodIdProperty, v.slt.ReportPeriodId);
                    // This reads back edit.DocStatus, so it must stay after the DocStatus load
                    // above. Otherwise it would map the property's unset value instead of the
                    // slot's status.
                    LoadProperty(edit, ExpBranchPropDocEdit.StatusImageIdxProperty, DocumentStatusToImageIndex(edit.DocStatus));

                    // LevelType is a string name. For example, "Quarter" parses to
                    // NavigatorItemType.Quarter and gives the quarter image.
                    LoadProperty(edit, ExpBranchPropDocEdit.PeriodImageIdxProperty, PeriodTypeToImageIndex(v.slt.LevelType));
                    LoadProperty(edit, ExpBranchPropDocEdit.ReportStreamIdProperty, v.slt.ReportStreamId);
                    // MarkOld flags the row as an existing object rather than a new one.
                    // MarkAsChild flags it as owned by the list, so it is handled through the
                    // parent list rather than on its own.
                    MarkOld(edit);
                    MarkAsChild(edit);
                    list.Add(edit);
                }
            }

            return list;
        }

        /// <summary>
        /// Maps a document status to the slot icon shown for the row. Only Ready, Passed,
        /// Acknowledged, Error and WaitForSend have icons.
        /// </summary>
        private Enums.NavigatorReportSlotImage DocumentStatusToImageIndex(Enums.DocumentStatus status)
        {
            switch (status)
            {
                case Enums.DocumentStatus.Ready:
                    return Enums.NavigatorReportSlotImage.FormalizeDocumentReady;

                case Enums.DocumentStatus.Passed:
                    return Enums.NavigatorReportSlotImage.FormalizeDocumentPassed;

                case Enums.DocumentStatus.Acknowledged:
                    return Enums.NavigatorReportSlotImage.SlotAcknowledged;

                case Enums.DocumentStatus.Error:
                    return Enums.NavigatorReportSlotImage.SlotError;

                case Enums.DocumentStatus.WaitForSend:
                    return Enums.NavigatorReportSlotImage.SlotWaitForSend;

                default:
                    // Any other status, including 0 from a null database value, throws with the
                    // offending value attached, and that ends the surrounding Fetch.
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        /// <summary>
        /// Enum.Parse is case-sensitive and also accepts numeric strings. A null levelType throws
        /// ArgumentNullException, and an unknown name throws ArgumentException. Either one stops
        /// the fetch.
        /// </summary>
        private Enums.NavigatorReportPeriodImage PeriodTypeToImageIndex(string levelType)
        {
            Enums.NavigatorItemType itVal = (Enums.NavigatorItemType)Enum.Parse(typeof(Enums.NavigatorItemType), levelType);
            Enums.NavigatorReportPeriodImage picType = Enums.NavigatorReportPeriodImage.Default;
            switch (itVal)
            {
                case Enums.NavigatorItemType.Quarter:
                    picType = Enums.NavigatorReportPeriodImage.Quarter;
                    break;
                case Enums.NavigatorItemType.Year:
                    picType = Enums.NavigatorReportPeriodImage.Year;
                    break;
                case Enums.NavigatorItemType.Month:
                    picType = Enums.NavigatorReportPeriodImage.Month;
                    break;
                case Enums.NavigatorItemType.OfflineRepPeriod:
                    picType = Enums.NavigatorReportPeriodImage.OfflineRepPeriod;
                    break;
                case Enums.NavigatorItemType.OfflinePeriod:
                    picType = Enums.NavigatorReportPeriodImage.OfflinePeriod;
                    break;
                // Any parsed item type other than the five listed falls back to the year image
                // rather than throwing.
                default:
                    picType = Enums.NavigatorReportPeriodImage.Year;
                    break;
            }
            return picType;
        }
    }
}
