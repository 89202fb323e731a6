/*
 * Builds the editable list of documents offered for branch export, using a CSLA object factory
 * over an Entity Framework 6 SQL Server context. Fetch filters report slots by the criteria,
 * inner-joins them to their report streams, runs the query, and orders the rows by delivery KPP in
 * memory. It then fills one child row per result straight through LoadProperty, deriving a status
 * icon and a period icon from the two private mapping helpers. Rows are marked old and as children
 * before being added, so the list loads as existing, unchanged data.
 */
using System;
using System.Linq;

using DrasaVex.CoreLib;

using DrasaVex.Core;

using Csla.Data;

using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Criteria;
using DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.BusinessFuncs.ExportBranchProp.Edit
{
    public class ExpBranchPropDocEditListFactory
        : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Runs the query once and returns a fresh list; with no matching slots the list comes back
        /// empty rather than null.
        /// </summary>
        public ExpBranchPropDocEditList Fetch(ExpBranchPropCriteria criteria)
        {
            ExpBranchPropDocEditList result = new ExpBranchPropDocEditList();

            // The context belongs to the named manager and is released when the using block ends,
            // so all query execution has to happen inside it.
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A null PeriodId or DocTypeId in the criteria makes its "== null" term true, so
                // that filter drops out. For example, PeriodId null with DocTypeId set returns
                // every period for that document type. Only stream type code 0 is kept, and slots
                // whose status is NotLoaded or which have no DocId are excluded.
                var field =  from rs in ctx.DbContext.B2NVNavReportSlot
                             where rs.TaxPayerId == criteria.TaxPayerId
                            && rs.ReportStreamTypeCode == 0
                            && (rs.ReportPeriodId ==(Guid?) criteria.PeriodId || criteria.PeriodId == null)
                            && (rs.DocTypeId == criteria.DocTypeId || criteria.DocTypeId == null)
                            && rs.DocStatus != (int?)DocumentStatus.NotLoaded
                            && rs.DocId != null
                             select new
                             {
                                 rs.ReportStreamId,
                                 rs.LevelId,
                                 rs.LevelType,
                                 rs.LevelName,
                                 rs.PeriodIndex,
                                 rs.PeriodAlias,
                                 rs.TaxPayerId,
                                 rs.ReportPeriodId,
                                 rs.SlotName,
                                 rs.InstanceNumber,
                                 rs.CorrectionNumber,
                                 rs.DocStatus,
                                 rs.KonDcGuid,
                                 rs.KonStatus,
                                 rs.FssStatus,
                                 rs.DocNumber,
                                 rs.SigningDate,
                                 rs.DocId,
                                 rs.DocFormId,
                                 rs.DateOfReport,
                                 rs.DateOfReportFl,
                                 rs.ReportStreamTypeCode,
                                 rs.CanCorrect,
                                 rs.CanInstantiate,
                                 rs.ExportFormatType,
                                 rs.ScatterToDocTypeId,
                                 rs.IsHeadSign,
                                 rs.IsAccGeneralSign,
                                 rs.HeadSign,
                                 rs.AccSign,
                                 rs.ExecSign,
                                 rs.EnvoySign,
                                 rs.DocFormNum,
                                 rs.DocTypeId,
                                 rs.DocTypeName,
                                 rs.Knd,
                                 rs.FolderName,
                                 rs.PeriodEndDate,
                                 rs.DeliveryKpp,
                                 rs.ReceiverCode,
                                 rs.ReceiverCode2,
                                 rs.TpSubjectId,
                                 rs.IsEnvoySign,
                                 rs.IsExecutorSign,
                                 rs.HeadSignId,
                                 rs.AccGeneralSignId,
                                 rs.EnvoySignId,
                                 rs.ExecutorSignId,
                                 rs.Unit,
                                 rs.RegDate,
                                 rs.DocNote,
                                 rs.OrderNum,
                                 rs.AllowedHead,
                                 rs.AllowedBranch,
                                 rs.IsError,
                                 rs.ProfDetailId,
                                 rs.ObsoleteFormNotify,
                                 rs.IsActualDocForm,
                                 rs.TaxPayerType,
                                 rs.CalcStatus,
                                 rs.CheckStatus,
                                 rs.XsdCheckStatus,
                                 rs.Issecondreceiver,
                             };
                // This is an inner join, so a slot whose ReportStreamId matches no stream row is
                // dropped from the result.
                var stm2 = from slt in field
                           join strm in ctx.DbContext.B2NReportStream on slt.ReportStreamId equals strm.Id
                           select new
                           {
                               slt,
                               strm
                           };
                // ToList sends the query to the database. The KPP ordering below is done
                // afterwards by LINQ to Objects. Because that sort is stable, rows sharing a KPP
                // keep the order in which the database returned them.
                var stm3 = stm2.ToList();
                var stm = stm3.OrderBy(o => o.slt.DeliveryKpp);

                foreach (var item in stm)
                {
                    ExpBranchPropDocEdit irow = new ExpBranchPropDocEdit();
                    // Each row starts out checked and carries the same fixed action label.
                    LoadProperty(irow, ExpBranchPropDocEdit.CheckedProperty, true);
                    LoadProperty(irow, ExpBranchPropDocEdit.ActionProperty, "Выгрузить декларацию");
                    LoadProperty(irow, ExpBranchPropDocEdit.DocIdProperty, item.slt.DocId);
                    LoadProperty(irow, ExpBranchPropDocEdit.ReportStreamNameProperty, item.strm.Name);
                    LoadProperty(irow, ExpBranchPropDocEdit.ReceiverCodeProperty, item.slt.ReceiverCode);
                    LoadProperty(irow, ExpBranchPropDocEdit.KppProperty, item.slt.DeliveryKpp);
                    // A null database status becomes enum value 0. That value then has to be one
                    // of the cases DocumentStatusToImageIndex handles, or the whole fetch throws.
                    LoadProperty(irow, ExpBranchPropDocEdit.DocStatusProperty, (DocumentStatus)(item.slt.DocStatus ?? 0));
                    LoadProperty(irow, ExpBranchPropDocEdit.PeriodIdProperty, item.slt.ReportPeriodId);
                    // This reads DocStatus back from the row, so it must come after the status has
                    // been loaded just above.
                    LoadProperty(irow, ExpBranchPropDocEdit.StatusImageIdxProperty, DocumentStatusToImageIndex(irow.DocStatus));
                    LoadProperty(irow, ExpBranchPropDocEdit.PeriodImageIdxProperty, PeriodTypeToImageIndex(item.slt.LevelType));
                    LoadProperty(irow, ExpBranchPropDocEdit.ReportStreamIdProperty, item.slt.ReportStreamId);

                    // MarkOld clears the new and dirty flags, so saving the list does not treat
                    // these rows as inserts. MarkAsChild ties each row to the parent list.
                    MarkOld(irow);
                    MarkAsChild(irow);
                    result.Add(irow);
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a document status into the navigator icon. Only the five listed statuses map;
        /// any other status throws ArgumentOutOfRangeException and aborts Fetch. InProgress shows
        /// the Loaded icon and WaitProcessing shows WaitUnloading.
        /// </summary>
        private NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status)
        {
            switch (status)
            {
                case DocumentStatus.NotLoaded:
                    return NavigatorReportSlotImage.NotLoaded;
                case DocumentStatus.WaitProcessing:
                    return NavigatorReportSlotImage.WaitUnloading;
                case DocumentStatus.InProgress:
                    return NavigatorReportSlotImage.Loaded;
                case DocumentStatus.LoadedWithErrors:
                    return NavigatorReportSlotImage.LoadedWithErrors;
                case DocumentStatus.AcceptedByFNS:
                    return NavigatorReportSlotImage.AcceptedByFNS;
                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        private NavigatorReportPeriodImage PeriodTypeToImageIndex(string levelType)
        {
            // Enum.Parse matches the level text to a member name, case-sensitively, or accepts a
            // numeric string. A null level throws ArgumentNullException, and an unknown name
            // throws ArgumentException.
            var level = (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), levelType);

            // Levels not listed in the switch, such as month-type items if the enum has them,
            // leave the icon at value 0.
            NavigatorReportPeriodImage image = 0;

            switch (level)
            {
                // Semester maps to the HalfYear icon; the other cases map to icons with the same
                // name.
                case NavigatorItemType.Quater:
                    image = NavigatorReportPeriodImage.Quater;
                    break;
                case NavigatorItemType.QuaterF:
                    image = NavigatorReportPeriodImage.QuaterF;
                    break;
                case NavigatorItemType.Semester:
                    image = NavigatorReportPeriodImage.HalfYear;
                    break;
                case NavigatorItemType.HalfYearF:
                    image = NavigatorReportPeriodImage.HalfYearF;
                    break;
                case NavigatorItemType.Year:
                    image = NavigatorReportPeriodImage.Year;
                    break;
            }

            return image;
        }
    }
}
