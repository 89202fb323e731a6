/*
 * Builds the rows listing branch documents for an import, reading report slots through Entity
 * Framework and turning each into a child ImportBranchPropDocEdit. Fetch first resolves the report
 * period from the criteria's period index and level alias. It then queries slots for that period,
 * taxpayer and document type, joins each slot to its report stream, and decides per row which
 * scatter action applies and whether the row starts checked. Two private helpers map the document
 * status and the level type to image indexes. They run for every row kept, so a status outside
 * their switch or a level type that is not a NavigatorItemType name ends the whole fetch with an
 * exception.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla.Server;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Edit;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Criteria;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Edit
{
  public class ImportBranchPropDocEditListFactory : ObjectFactory
  {
    /// <summary>
    /// Returns an empty list, never null, when the period is not found or no slot survives
    /// filtering. Rows are added in the order the joined query returns them.
    /// </summary>
    public ImportBranchPropDocEditList Fetch(ImpBranchPropDocCriteria criteria)
    {
      var result = new ImportBranchPropDocEditList();
      // The CSLA context manager hands out a context keyed by this name and releases it when the
      // using block ends, so all queries below share one context.
      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // Include loads the report level with the period. The filter compares the level alias, so
        // a matching period index under another level is not picked.
        var period = ctx.DbContext.B2NReportPeriod.Include(p => p.B2NReportLevel).FirstOrDefault(
          p => p.PeriodIndex == criteria.ReportPeriodIndex && p.B2NReportLevel.Alias == criteria.ReportLevelAlias);
        if (period != null)
        {
          // В новой версии уточнений не может быть (заменили алгоритм, чтобы не было)
          // Это нужно лишь для уточнений из старых версий
          // И раз они не могут скатываться, то и браться тоже таким образом не будут
          // Достаточно просто исключить их
          // Аналогично и для версии 3.05
          var slots = ctx.DbContext.B2NVNavReportSlot.Where(s =>
            s.TaxPayerId == criteria.TaxPayerId &&
            s.ReportStreamTypeCode == 0 &&
            s.ReportPeriodId == period.Id &&
            s.DocTypeId == criteria.DocTypeId &&
            s.DocStatus != (int)DocumentStatus.Correcting)
            .Select(slt => new
              {
                slt.ReportStreamId,
                slt.LevelId,
                slt.LevelType,
                slt.LevelName,
                slt.PeriodIndex,
                slt.PeriodAlias,
                slt.TaxPayerId,
                slt.ReportPeriodId,
                slt.SlotName,
                slt.InstanceNumber,
                slt.CorrectionNumber,
                slt.DocStatus,
                slt.KonDcGuid,
                slt.KonStatus,
                slt.FssStatus,
                slt.DocNumber,
                slt.SigningDate,
                slt.DocId,
                slt.DocFormId,
                slt.DateOfReport,
                slt.DateOfReportFl,
                slt.ReportStreamTypeCode,
                slt.CanCorrect,
                slt.CanInstantiate,
                slt.ExportFormatType,
                slt.ScatterToDocTypeId,
                slt.IsHeadSign,
                slt.IsAccGeneralSign,
                slt.HeadSign,
                slt.AccSign,
                slt.ExecSign,
                slt.EnvoySign,
                slt.DocFormNum,
                slt.DocTypeId,
                slt.DocTypeName,
                slt.Knd,
                slt.FolderName,
                slt.PeriodEndDate,
                slt.DeliveryKpp,
                slt.ReceiverCode,
                slt.ReceiverCode2,
                slt.TpSubjectId,
                slt.IsEnvoySign,
                slt.IsExecutorSign,
                slt.HeadSignId,
                slt.AccGeneralSignId,
                slt.EnvoySignId,
                slt.ExecutorSignId,
                slt.Unit,
                slt.RegDate,
                slt.DocNote,
                slt.OrderNum,
                slt.AllowedHead,
                slt.AllowedBranch,
                slt.IsError,
                slt.ProfDetailId,
                slt.ObsoleteFormNotify,
                slt.IsActualDocForm,
                slt.TaxPayerType,
                slt.CalcStatus,
                slt.CheckStatus,
                slt.XsdCheckStatus,
                slt.Issecondreceiver,
              })
            .Join(ctx.DbContext.B2NReportStream, slt => slt.ReportStreamId, strm => strm.Id, (slt, strm) => new {slt, strm})
            .ToList();
          // The list is already materialized, so the Any below scans it in memory, once per slot.
          foreach (var slot in slots)
          {
            // A slot without a document is dropped only when another slot in the list has a
            // document, IsError equal to 0, and the same ProfDetailId and ReportStreamId. For
            // example, slots A (DocId null) and B (DocId 5, IsError 0), both with ProfDetailId 7
            // and stream 3, give one row, B. If B had IsError 1, A would be kept too.
            if (!(slot.slt.DocId == null
                  && slots.Any(
                    s =>
                      s.slt.IsError == 0 && s.slt.DocId != null && slot.slt.ProfDetailId == s.slt.ProfDetailId &&
                      slot.slt.ReportStreamId == s.slt.ReportStreamId)))
            {
              var item = new ImportBranchPropDocEdit();
              LoadProperty(item, ImportBranchPropDocEdit.BranchKppProperty, slot.slt.DeliveryKpp);
              LoadProperty(item, ImportBranchPropDocEdit.DocIdProperty, slot.slt.DocId);
              // A null DocStatus is cast from 0. DocumentStatusToImageIndex then throws unless
              // that value is one of its five cases.
              LoadProperty(item, ImportBranchPropDocEdit.DocStatusProperty, (DocumentStatus) (slot.slt.DocStatus == null ? 0 : slot.slt.DocStatus.Value));
              LoadProperty(item, ImportBranchPropDocEdit.PeriodIdProperty, slot.slt.ReportPeriodId);
              LoadProperty(item, ImportBranchPropDocEdit.YearProperty, slot.slt.PeriodAlias);
              // This reads item.DocStatus, so it depends on the status having been loaded just
              // above.
              LoadProperty(item, ImportBranchPropDocEdit.StatusImageIdxProperty,
                DocumentStatusToImageIndex(item.DocStatus));
              LoadProperty(item, ImportBranchPropDocEdit.PeriodImageIdxProperty,
                PeriodTypeToImageIndex(slot.slt.LevelType));
              LoadProperty(item, ImportBranchPropDocEdit.ReceiverCodeProperty, slot.slt.ReceiverCode);
              // ReceiverCode is stored as is, but the by-location code is turned into an empty
              // string when null, so that property is never null.
              var receiverByLocationCode = string.Empty;
              if (slot.slt.ReceiverCode2 != null)
              {
                receiverByLocationCode = slot.slt.ReceiverCode2;
              }
              LoadProperty(item, ImportBranchPropDocEdit.ReceiverByLocationCodeProperty, receiverByLocationCode);
              LoadProperty(item, ImportBranchPropDocEdit.ReportStreamIdProperty, slot.slt.ReportStreamId);
              LoadProperty(item, ImportBranchPropDocEdit.ReportStreamNameProperty, slot.strm.Name);
              // Every row starts checked. Only the Correctable and default branches below turn it
              // off, so new documents and Accepted or RefinementCreating ones stay selected.
              LoadProperty(item, ImportBranchPropDocEdit.CheckedProperty, true);
              LoadProperty(item, ImportBranchPropDocEdit.DocFormIdProperty, slot.slt.DocFormId);
              LoadProperty(item, ImportBranchPropDocEdit.DocFormNumProperty, slot.slt.DocFormNum);
              LoadProperty(item, ImportBranchPropDocEdit.TaxPayerIdProperty, slot.slt.TaxPayerId);
              LoadProperty(item, ImportBranchPropDocEdit.DocTypeIdProperty, slot.slt.DocTypeId);
              // With a document present, KonStatus and DocStatus are read through .Value. A null
              // in either throws InvalidOperationException and ends the fetch.
              if (slot.slt.DocId != null)
              {
                LoadProperty(item, ImportBranchPropDocEdit.DocKonStatusProperty, (DocumentKonStatus) slot.slt.KonStatus.Value);
                // Only Accepted gets a real overwrite action (ChangeStatus). Correctable gets
                // NoAction, RefinementCreating a new correction, and Correctable and all other
                // statuses start unchecked, so they are left out of the import by default.
                switch ((DocumentStatus) slot.slt.DocStatus.Value)
                {
                  case DocumentStatus.Accepted:
                    LoadProperty(item, ImportBranchPropDocEdit.ActionProperty, "Перезаписать документ");
                    LoadProperty(item, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.ChangeStatus);
                    break;
                  case DocumentStatus.Correctable:
                    LoadProperty(item, ImportBranchPropDocEdit.ActionProperty, "Не предпринимать никаких действий");
                    LoadProperty(item, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.NoScatter);
                    LoadProperty(item, ImportBranchPropDocEdit.CheckedProperty, false);
                    break;
                  case DocumentStatus.RefinementCreating:
                    LoadProperty(item, ImportBranchPropDocEdit.ActionProperty, "Создать новое уточнение");
                    LoadProperty(item, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.CorrectAndReplace);
                    break;
                  default:
                    LoadProperty(item, ImportBranchPropDocEdit.ActionProperty, "Невозможно перезаписать документ");
                    LoadProperty(item, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.Unknown);
                    LoadProperty(item, ImportBranchPropDocEdit.CheckedProperty, false);
                    break;
                }

              }
              else
              {
                // Without a document the status is not inspected, and the row always offers
                // creation of a new document.
                LoadProperty(item, ImportBranchPropDocEdit.ActionProperty, "Создать новый документ");
                LoadProperty(item, ImportBranchPropDocEdit.ScatterActionValueProperty, ScatterAction.Create);
              }
              // LoadProperty sets values without raising rules or marking the object dirty.
              // MarkOld then marks the item as existing and clean, so saving the list won't treat
              // it as new. MarkAsChild ties it to the parent list.
              MarkOld(item);
              MarkAsChild(item);
              result.Add(item);
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Maps each of the five listed statuses to its own navigator slot image. Any other value,
    /// including one cast from a null status, has no fallback.
    /// </summary>
    private NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status)
    {
      switch (status)
      {
        case DocumentStatus.InProgress: return NavigatorReportSlotImage.Creating;
        case DocumentStatus.Accepted: return NavigatorReportSlotImage.Accepted;
        case DocumentStatus.Correctable: return NavigatorReportSlotImage.Refinement;
        case DocumentStatus.RefinementCreating: return NavigatorReportSlotImage.RefinementCreating;
        case DocumentStatus.Correcting: return NavigatorReportSlotImage.Refining;
        // Throwing here aborts Fetch for every row, not just the one being built.
        default:
          throw new ArgumentOutOfRangeException("status", status, null);
      }
    }

    private NavigatorReportPeriodImage PeriodTypeToImageIndex(string levelType)
    {
      // Enum.Parse accepts an enum member name or a numeric string. It throws when levelType is
      // null or matches no NavigatorItemType, so an unknown level type also ends the fetch.
      var nt = (NavigatorItemType) Enum.Parse(typeof (NavigatorItemType), levelType);
      // New is the fallback for any parsed NavigatorItemType not listed in the switch. For
      // example, "OneBranch" gives Branch, while a member outside the five cases keeps New.
      var image = NavigatorReportPeriodImage.New;
      switch (nt)
      {
        case NavigatorItemType.OneTaxPayer:
          image = NavigatorReportPeriodImage.TaxPayer;
          break;
        case NavigatorItemType.AccountCompany:
          image = NavigatorReportPeriodImage.AccountCompany;
          break;
        case NavigatorItemType.OneBranch:
          image = NavigatorReportPeriodImage.Branch;
          break;
        case NavigatorItemType.AccountBranch:
          image = NavigatorReportPeriodImage.AccountBranch;
          break;
        case NavigatorItemType.TaxGroup:
          image = NavigatorReportPeriodImage.TaxGroup;
          break;
      }
      return image;
    }
  }
}
