/*
 * Builds the list of branch-office rows onto which a head taxpayer's document pages are posted. It
 * first reads the source document's dynamic sheets that match a report-part template and gathers
 * each sheet's key/value cells into a page. It then drops pages belonging to the head organisation
 * and looks up a branch report slot for each remaining page by KPP and receiver code. The action
 * and checked state of each row depend on whether that slot holds a document and what its status
 * is. Pages with the same branch KPP and receiver code collapse into one row whose page count and
 * page-number list grow.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using DrasaVex.Domain;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Edit;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Criteria;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.DocumentToPost.Edit
{
    /// <summary>
    /// Фабрика списка документов для разноски по обособленным подразделениям
    /// </summary>
    public class DocumentToPostEditListFactory : ObjectFactory
    {
        /// <summary>
        /// Извлечение объекта
        /// </summary>
        /// <param name="criteria">критерии отбора</param>
        /// <returns>объект с извлеченными из базы данных свойствами</returns>
        public DocumentToPostEditEditList Fetch(PostProfitToBranchCriteria criteria)
        {
            // The list is returned as is when no sheet matches, so an empty result is possible and
            // is not an error.
            var fsList = new DocumentToPostEditEditList();

            var appendix5Pages = new List<HeadAppendix5Page>();

            // The report-part template becomes an exact sheet key by turning every '#' and '?'
            // into '0'; the other templates only replace '#', so a key such as "AB##?" becomes
            // "AB000".
            var reportPartKeyTmpl = criteria.ReportPartKeyTmpl.Replace('#', '0').Replace('?', '0');
            var branchKppKeyTmpl = criteria.BranchKppKeyTmpl.Replace('#', '0');
            var branchNameKeyTmpl = criteria.BranchNameKeyTmpl.Replace('#', '0');
            var receiverCodeKeyTmpl = criteria.ReceiverCodeKeyTmpl.Replace('#', '0');
            // The mask strips trailing '?' and '#' so that StartsWith accepts every cell of the
            // report part, e.g. "AB##?" gives "AB".
            var reportPartKeyMask = criteria.ReportPartKeyTmpl.TrimEnd('?', '#');

            // The head taxpayer's KPP is used only in the skip test below, when MainOrgMethod is
            // not CalcCode.
            TaxPayerInfo headInfo = DataPortal.Fetch<TaxPayerInfo>(criteria.HeadTaxPayerId);

            var calcFlagTmpl = criteria.CalcFlag.Replace('#', '0');

            using (var man = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // First throws if no slot has the given DocumentId, so Fetch fails instead of
                // returning an empty list.
                B2NVNavReportSlot doc = man.DbContext.B2NVNavReportSlot.First(s => s.DocId == criteria.DocumentId);
                // OrderNum fixes the order in which pages are processed, and so the row order and
                // the order of page numbers within a row.
                var sheets = man.DbContext.B2NDynamicSheet
                    .Where(s => s.DocId == doc.DocId && s.ReportPartKey == reportPartKeyTmpl).OrderBy(s => s.OrderNum).ToList();

                if (sheets.Any())
                {
                    // AddRange enumerates the lazy Select at once, running one cell query per
                    // sheet while the context is still open.
                    appendix5Pages.AddRange(sheets.Select(
                        info =>
                            {
                                // A cell belongs to the sheet when its key starts with the mask
                                // and its eight characters from index 12 equal the sheet number
                                // left-padded with zeros; Replicate builds that padding inside
                                // SQL, so SheetNum 7 compares against "00000007".
                                var tmp = man.DbContext.B2NDocKeyValue
                                    .Where(kv => kv.DocId == doc.DocId && kv.KeyCell.StartsWith(reportPartKeyMask) &&
                                                  kv.KeyCell.Substring(12, 8) ==
                                                  SqlFunctions.Replicate("0", 8 - info.SheetNum.ToString().Length) + info.SheetNum.ToString())
                                    .ToList();

                                // Kpp, ReceiverCode and CalcFlag take the first cell whose
                                // KeyTemplate matches and stay null when the page has no such
                                // cell; Cells keeps every cell for the branch-name lookup later.
                                return new HeadAppendix5Page
                                {
                                    Kpp = tmp.FirstOrDefault(t => t.KeyTemplate == branchKppKeyTmpl),
                                    PageNum = info.SheetNum,
                                    ReceiverCode = tmp.FirstOrDefault(t => t.KeyTemplate == receiverCodeKeyTmpl),
                                    CalcFlag = tmp.FirstOrDefault(t => t.KeyTemplate == calcFlagTmpl),
                                    Cells = tmp
                                };
                            }));
                }

                foreach (HeadAppendix5Page page in appendix5Pages)
                {
                    // Only a page with a non-empty KPP can be skipped: under CalcCode when its
                    // calc flag is "1", otherwise when its KPP equals the head taxpayer's KPP.
                    // Pages without a KPP always go on to produce a row.
                    if (page.Kpp != null && !string.IsNullOrEmpty(page.Kpp.Value))
                    {
                        if ((criteria.MainOrgMethod == ScatterMainOrgMethod.CalcCode &&
                             page.CalcFlag != null && page.CalcFlag.Value == "1") ||
                            criteria.MainOrgMethod != ScatterMainOrgMethod.CalcCode && page.Kpp.Value == headInfo.Kpp)
                        {
                            continue;
                        }
                    }

                    // The receiver code comes from its own cell when present, else from the first
                    // four KPP characters, so KPP "770101001" gives "7701"; it stays null when
                    // neither is available.
                    string receiverCode = null;

                    if (page.ReceiverCode != null)
                        receiverCode = page.ReceiverCode.Value;
                    else if (page.Kpp != null && !string.IsNullOrEmpty(page.Kpp.Value) && page.Kpp.Value.Length >= 4)
                        receiverCode = page.Kpp.Value.Substring(0, 4);

                    // Slots in Correct status are excluded from the lookup, and only slots whose
                    // ReportStreamTypeCode equals fnsCode (0) match.
                    int correctDocStatus = (int) DocumentStatus.Correct;
                    int fnsCode = 0;
                    string delKpp = page.Kpp == null ? null : page.Kpp.Value;

                    // PageCount starts at 1 and PageNumbers empty; the page number is added only
                    // when this object becomes a new row.
                    var obj = new DocumentToPostEdit();
                    LoadProperty(obj, DocumentToPostEdit.PageCountProperty, 1);
                    LoadProperty(obj, DocumentToPostEdit.PageNumbersProperty, new List<int>());

                    // One query per page finds a slot of the same parent, period and document type
                    // whose delivery KPP and receiver code equal the page's.
                    var branchInfo = (from s in man.DbContext.B2NVBranchReportSlot
                        where s.BranchParentId == doc.TpSubjectId && s.ReportPeriodId == doc.ReportPeriodId &&
                              s.DocTypeId == criteria.DocTypeId && s.ReportStreamTypeCode == fnsCode &&
                              s.DeliveryKpp == delKpp && s.ReceiverCode == receiverCode &&
                              s.DocStatus != correctDocStatus
                        select new
                        {
                            s.ReportStreamId,
                            s.LevelId,
                            s.LevelType,
                            s.LevelName,
                            s.PeriodIndex,
                            s.PeriodAlias,
                            s.TaxPayerId,
                            s.ReportPeriodId,
                            s.SlotName,
                            s.InstanceNumber,
                            s.CorrectionNumber,
                            s.DocStatus,
                            s.KonDcGuid,
                            s.KonStatus,
                            s.FssStatus,
                            s.DocNumber,
                            s.SigningDate,
                            s.DocId,
                            s.DocFormId,
                            s.DateOfReport,
                            s.ReportStreamTypeCode,
                            s.CanCorrect,
                            s.CanInstantiate,
                            s.ExportFormatType,
                            s.ScatterToDocTypeId,
                            s.IsHeadSign,
                            s.IsAccGeneralSign,
                            s.DocFormNum,
                            s.DocTypeId,
                            s.DocTypeName,
                            s.Knd,
                            s.FolderName,
                            s.PeriodEndDate,
                            s.DeliveryKpp,
                            s.ReceiverCode,
                            s.TpSubjectId,
                            s.TpShortName,
                            s.TpKpp,
                            s.ReportStreamName,
                            s.BranchParentId,
                            s.DateOfReportFl,
                            s.TaxPayerType
                        }).FirstOrDefault();

                    if (branchInfo != null)
                    {
                        LoadProperty(obj, DocumentToPostEdit.BranchKppProperty, branchInfo.TpKpp);
                        LoadProperty(obj, DocumentToPostEdit.BranchNameProperty, branchInfo.TpShortName);
                        LoadProperty(obj, DocumentToPostEdit.DocIdProperty, branchInfo.DocId);
                        // DocStatus is nullable, and a null status is loaded as the enum value 0.
                        LoadProperty(obj, DocumentToPostEdit.DocStatusProperty, (DocumentStatus)(branchInfo.DocStatus ?? 0));
                        LoadProperty(obj, DocumentToPostEdit.PeriodIdProperty, branchInfo.ReportPeriodId);
                        // Reads the status just loaded on obj; DocumentStatusToImageIndex throws
                        // for any status outside the five it maps.
                        LoadProperty(obj, DocumentToPostEdit.StatusImageIdxProperty, DocumentStatusToImageIndex(obj.DocStatus));
                        // LevelType must be the name of a NavigatorItemType member, otherwise
                        // Enum.Parse throws.
                        LoadProperty(obj, DocumentToPostEdit.PeriodImageIdxProperty, PeriodTypeToImageIndex(branchInfo.LevelType));
                        LoadProperty(obj, DocumentToPostEdit.ReceiverCodeProperty, branchInfo.ReceiverCode);
                        LoadProperty(obj, DocumentToPostEdit.ReportStreamIdProperty, branchInfo.ReportStreamId);
                        LoadProperty(obj, DocumentToPostEdit.ReportStreamNameProperty, branchInfo.ReportStreamName);
                        // Rows with a slot start checked; the status switch below may clear it.
                        LoadProperty(obj, DocumentToPostEdit.CheckedProperty, true);
                        LoadProperty(obj, DocumentToPostEdit.PageNumProperty, page.PageNum);
                        LoadProperty(obj, DocumentToPostEdit.DocFormIdProperty, branchInfo.DocFormId);
                        LoadProperty(obj, DocumentToPostEdit.DocFormNumProperty, branchInfo.DocFormNum);
                        LoadProperty(obj, DocumentToPostEdit.TaxPayerIdProperty, branchInfo.TaxPayerId);
                        LoadProperty(obj, DocumentToPostEdit.DocTypeIdProperty, branchInfo.DocTypeId);

                        // A slot with a DocId already has a branch document, so its status decides
                        // the action; a slot without one gets a new document.
                        if (branchInfo.DocId.HasValue)
                        {
                            // KonStatus is cast through int, so it must be non-null whenever DocId
                            // has a value.
                            LoadProperty(obj, DocumentToPostEdit.DocKonStatusProperty,
                                (DocumentKonStatus) (int) branchInfo.KonStatus);
                            // New documents are overwritten. Accepted ones are unchecked: ticked,
                            // they get a new correction. Imperfect ones stay checked and get a new
                            // correction. Any other status cannot be overwritten and is unchecked.
                            switch ((DocumentStatus)branchInfo.DocStatus)
                            {
                                case DocumentStatus.InProgress:
                                    LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Перезаписать документ");
                                    LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty,
                                        ScatterAction.Replace);

                                    break;
                                case DocumentStatus.Accepted:
                                    LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Не предпринимать никаких действий");
                                    LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty,
                                        ScatterAction.CreateCorrectAndReplace);
                                    LoadProperty(obj, DocumentToPostEdit.CheckedProperty, false);

                                    break;
                                case DocumentStatus.Imperfect:
                                    LoadProperty(obj, DocumentToPostEdit.ActionProperty,
                                        "Создать новое уточнение");
                                    LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty,
                                        ScatterAction.CreateCorrectAndReplace);

                                    break;
                                default:
                                    LoadProperty(obj, DocumentToPostEdit.ActionProperty,
                                        "Невозможно перезаписать документ");
                                    LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty,
                                        ScatterAction.Undefined);
                                    LoadProperty(obj, DocumentToPostEdit.CheckedProperty, false);

                                    break;
                            }
                        }
                        else
                        {
                            LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Создать новый документ");
                            LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty, ScatterAction.Create);
                        }
                    }
                    else
                    {
                        // Without a matching slot the row gets placeholders: empty GUIDs and
                        // strings, unchecked, Undefined action, and int.MaxValue image indexes.
                        LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Нет комплекта отчетности");
                        // The KPP comes from the page itself, with an empty string when there is
                        // no KPP cell, so such pages group under "".
                        LoadProperty(obj, DocumentToPostEdit.BranchKppProperty, page.Kpp == null ? string.Empty : page.Kpp.Value);

                        // The branch name is read from the page's own cells, because no slot
                        // supplies it.
                        var branchName = page.Cells.FirstOrDefault(c => c.KeyTemplate == branchNameKeyTmpl);
                        LoadProperty(obj, DocumentToPostEdit.BranchNameProperty, branchName == null ? string.Empty : branchName.Value);

                        LoadProperty(obj, DocumentToPostEdit.DocIdProperty, Guid.Empty);
                        LoadProperty(obj, DocumentToPostEdit.DocStatusProperty, DocumentStatus.NotExist);
                        LoadProperty(obj, DocumentToPostEdit.PeriodIdProperty, Guid.Empty);
                        LoadProperty(obj, DocumentToPostEdit.StatusImageIdxProperty, int.MaxValue);
                        LoadProperty(obj, DocumentToPostEdit.PeriodImageIdxProperty, int.MaxValue);
                        LoadProperty(obj, DocumentToPostEdit.ReceiverCodeProperty, receiverCode);
                        LoadProperty(obj, DocumentToPostEdit.ReportStreamIdProperty, Guid.Empty);
                        LoadProperty(obj, DocumentToPostEdit.ReportStreamNameProperty, string.Empty);
                        LoadProperty(obj, DocumentToPostEdit.CheckedProperty, false);
                        // PageNum -1 means the page-number list of this row holds -1 rather than
                        // the sheet number.
                        LoadProperty(obj, DocumentToPostEdit.PageNumProperty, -1);
                        LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty, ScatterAction.Undefined);
                        LoadProperty(obj, DocumentToPostEdit.DocFormIdProperty, Guid.Empty);
                        LoadProperty(obj, DocumentToPostEdit.DocFormNumProperty, string.Empty);
                        LoadProperty(obj, DocumentToPostEdit.TaxPayerIdProperty, Guid.Empty);
                        LoadProperty(obj, DocumentToPostEdit.DocTypeIdProperty, Guid.Empty);
                    }

                    // Rows are keyed by KPP and receiver code; a matched row uses the slot's
                    // TpKpp, an unmatched one the page's KPP. Only the first page's values are
                    // kept, and later pages add just their number.
                    var branch =
                        fsList.FirstOrDefault(r => r.BranchKpp == obj.BranchKpp && r.ReceiverCode == obj.ReceiverCode);

                    if (branch == null)
                    {
                        obj.PageNumbers.Add(obj.PageNum);
                        // MarkOld and MarkAsChild make the list treat the row as an existing child
                        // object, not one to be inserted.
                        MarkOld(obj);
                        MarkAsChild(obj);
                        fsList.Add(obj);
                    }
                    else
                    {
                        // MarkOld afterwards clears the new and dirty flags that changing
                        // PageCount through its public setter may have set.
                        branch.PageCount += 1;
                        branch.PageNumbers.Add(obj.PageNum);
                        MarkOld(branch);
                    }
                }
            }

            return fsList;
        }

        /// <summary>
        /// Maps each of the five document statuses to a slot image and throws
        /// ArgumentOutOfRangeException for any other value, including 0 unless 0 is one of the
        /// five.
        /// </summary>
        private DrasaVex.Domain.Enums.NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status)
        {
            switch (status)
            {
                case DocumentStatus.NotExist:
                    return NavigatorReportSlotImage.GreyDocument;
                case DocumentStatus.InProgress:
                    return NavigatorReportSlotImage.WhiteDocument;
                case DocumentStatus.Accepted:
                    return NavigatorReportSlotImage.AcceptedDocument;
                case DocumentStatus.Imperfect:
                    return NavigatorReportSlotImage.ErrorDocument;
                case DocumentStatus.Correct:
                    return NavigatorReportSlotImage.CorrectDocument;
                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        /// <summary>
        /// Enum.Parse is case-sensitive and throws on a null or unknown name; a parsed type that is
        /// not one of the five period kinds falls through to None.
        /// </summary>
        private DrasaVex.Domain.Enums.NavigatorReportPeriodImage PeriodTypeToImageIndex(string levelType)
        {
            var parsedLevelType = (NavigatorItemType)System.Enum.Parse(typeof(NavigatorItemType), levelType);
            var period = NavigatorReportPeriodImage.None;

            switch (parsedLevelType)
            {
                case NavigatorItemType.QuarterReportPeriod:
                    period = NavigatorReportPeriodImage.QuarterReportPeriod;
                    break;
                case NavigatorItemType.QuarterReportPeriodFl:
                    period = NavigatorReportPeriodImage.QuarterReportPeriodFl;
                    break;
                case NavigatorItemType.YearReportPeriod:
                    period = NavigatorReportPeriodImage.YearReportPeriod;
                    break;
                case NavigatorItemType.YearReportPeriodFl:
                    period = NavigatorReportPeriodImage.YearReportPeriodFl;
                    break;
                case NavigatorItemType.YearReportPeriodIp:
                    period = NavigatorReportPeriodImage.YearReportPeriodIp;
                    break;
            }
            return period;
        }
        
        /// <summary>
        /// Holds one sheet's page number, its KPP, receiver-code and calc-flag cells (each possibly
        /// null), and all its cells, between the sheet query and the row-building loop.
        /// </summary>
        private class HeadAppendix5Page
        {
            public int PageNum { get; set; }
            public B2NDocKeyValue Kpp { get; set; }
            public B2NDocKeyValue ReceiverCode { get; set; }
            public B2NDocKeyValue CalcFlag { get; set; }
            public List<B2NDocKeyValue> Cells { get; set; }
        }
    }
}
