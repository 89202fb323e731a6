/*
 * Builds the list of branch documents to which the head taxpayer's report is distributed. Fetch
 * reads the head report slot and takes each dynamic sheet of the requested report part. It gathers
 * that sheet's key cells into a HeadAppendix5Page, then works through the pages one by one: it
 * skips the head's own page, derives a receiver code, looks up a matching branch document and
 * fills one DocumentToPostEdit row. Rows with the same branch KPP and receiver code are merged, so
 * one row can carry several page numbers. Two private helpers turn a document status and a period
 * level type into image indexes, and one B2PgDbContext serves every query.
 */
#region Using Directives

using Csla;
using Csla.Core;
using Csla.Data.EF6;
using Csla.Server;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Criteria;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

#endregion

namespace DrasaVex.Server.Factory.Main.PgSql.BranchOffice.DocumentToPost.Edit
{
    /// <summary>
    /// .NET object that creates and retrieves DocumentToPostEditEditList objects.
    /// </summary>
    public class DocumentToPostEditListFactory : ObjectFactory
    {
        /// <summary>
        /// Holds one sheet of the head report: its padded page number, the key cells picked out by
        /// template, and all of that page's cells for later lookups.
        /// </summary>
        private class HeadAppendix5Page
        {
            /// <summary>
            /// Sheet number as an 8-character zero-padded string, e.g. sheet 3 becomes "00000003";
            /// it is matched against key cells and later parsed back with int.Parse.
            /// </summary>
            public string PageNum { get; set; }
            /// <summary>
            /// Null when no cell of the page has the branch KPP template; pages without a KPP are
            /// never skipped as the head's own page.
            /// </summary>
            public B2NDocKeyValue Kpp { get; set; }
            /// <summary>
            /// When present, its Value is used as the receiver code even if empty, taking priority
            /// over the KPP prefix.
            /// </summary>
            public B2NDocKeyValue ReceiverCode { get; set; }
            /// <summary>
            /// Only read under ScatterMainOrgMethod.Auto, where a Value of "1" drops the page.
            /// </summary>
            public B2NDocKeyValue CalcFlag { get; set; }
            /// <summary>
            /// Every key cell of the page, kept so the branch name can be read when no branch
            /// document exists.
            /// </summary>
            public List<B2NDocKeyValue> Cells { get; set; }
        }

        /// <summary>
        /// Создает, заполняет и возвращает список DocumentToPostEditEditList.
        /// </summary>
        /// <param name="criteria">Критерии поиска<see cref="PostProfitToBranchCriteria"/>.</param>
        public DocumentToPostEditEditList Fetch(PostProfitToBranchCriteria criteria)
        {
            // Filled with at most one row per distinct pair of branch KPP and receiver code.
            var result = new DocumentToPostEditEditList();

            var headAppendix5Pages = new List<HeadAppendix5Page>();

            // шаблоны поиска ключей
            var reportPartKeyTmpl = criteria.ReportPartKeyTmpl.Replace('#', '0').Replace('?', '0');
            // Turning '#' into '0' lets these templates be compared for equality with the stored
            // KeyTemplate values; the report-part template above also turns '?' into '0'.
            var branchKppKeyTmpl = criteria.BranchKppKeyTmpl.Replace('#', '0');
            var branchNameKeyTmpl = criteria.BranchNameKeyTmpl.Replace('#', '0');
            var receiverCodeKeyTmpl = criteria.ReceiverCodeKeyTmpl.Replace('#', '0');
            // The prefix shared by every key of the report part, e.g. "AB12??##" gives "AB12"; it
            // narrows the key-cell query by StartsWith.
            var reportPartKeyMask = criteria.ReportPartKeyTmpl.TrimEnd('?', '#');

            // The head taxpayer is needed only for its Kpp, which decides the skip when
            // MainOrgMethod is not Auto.
            var head = Csla.DataPortal.Fetch<TaxPayerInfo>(criteria.HeadTaxPayerId);
            var calcFlagTmpl = criteria.CalcFlag.Replace('#', '0');

            // All queries below share this context, and it stays open until every row has been
            // built.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // First throws InvalidOperationException when no slot has the given DocumentId, so
                // Fetch fails instead of returning an empty list.
                var doc = ctx.DbContext.B2NVNavReportSlot.First(s => s.DocId == criteria.DocumentId);

                // The first ToList ends the database query, so padding SheetNum to 8 characters
                // runs in memory; the OrderNum order sets the order of pages, rows and
                // PageNumbers.
                var pages = ctx.DbContext.B2NDynamicSheet
                    .Where(s => s.DocId == doc.DocId && s.ReportPartKey == reportPartKeyTmpl)
                    .OrderBy(s => s.OrderNum).ToList()
                    .Select(s => s.SheetNum.ToString().PadLeft(8, '0'))
                    .ToList();

                // With no sheets for the report part, no rows are built and an empty list is
                // returned.
                if (pages.Any())
                {
                    // Runs one key-cell query per page, selecting cells whose key begins with the
                    // mask and whose characters 12 to 19 equal the padded page number; each page's
                    // KPP, receiver code and flag are then the first cell with the matching
                    // template.
                    headAppendix5Pages.AddRange
                        (
                            pages.Select
                                (
                                    info => new
                                    {
                                        info,
                                        tmp = ctx.DbContext.B2NDocKeyValue.Where
                                            (
                                                kv => kv.DocId == doc.DocId
                                                    && kv.KeyCell.StartsWith(reportPartKeyMask)
                                                    && kv.KeyCell.Substring(12, 8) == info
                                            ).ToList()

                                    }
                                ).Select(a => new HeadAppendix5Page
                                {
                                    Kpp = a.tmp.FirstOrDefault(t => t.KeyTemplate == branchKppKeyTmpl),
                                    PageNum = a.info,
                                    ReceiverCode = a.tmp.FirstOrDefault(t => t.KeyTemplate == receiverCodeKeyTmpl),
                                    CalcFlag = a.tmp.FirstOrDefault(t => t.KeyTemplate == calcFlagTmpl),
                                    Cells = a.tmp
                                })
                        );
                }
                // для каждого вычисленного ранее КПП НО формируется документ для отправки в филиал
                foreach (var page in headAppendix5Pages)
                {
                    // Only pages with a non-empty KPP can be skipped; the rule depends on how the
                    // head organisation's own page is recognised.
                    if (page.Kpp != null && !string.IsNullOrEmpty(page.Kpp.Value))
                    {
                        switch (criteria.MainOrgMethod)
                        {
                            // Auto: the page is left out when its calculation flag equals "1".
                            case ScatterMainOrgMethod.Auto:
                                if (page.CalcFlag != null && page.CalcFlag.Value == "1")
                                    continue;
                                break;
                            // Any other method: the page is left out when its KPP equals the head
                            // taxpayer's KPP.
                            default:
                                if (page.Kpp.Value == head.Kpp)
                                    continue;
                                break;
                        }
                    }
                    // Falls back to the first four KPP characters, e.g. "770101001" gives "7701";
                    // it stays null when there is no receiver code cell and the KPP is missing or
                    // shorter than four.
                    string receiverCode = null;
                    if (page.ReceiverCode != null)
                        receiverCode = page.ReceiverCode.Value;
                    else
                        if (page.Kpp != null && !string.IsNullOrEmpty(page.Kpp.Value) && page.Kpp.Value.Length >= 4)
                            receiverCode = page.Kpp.Value.Substring(0, 4);

                    // Each row starts as one page; merging below raises PageCount on an existing
                    // row instead of adding this one.
                    var obj = new DocumentToPostEdit();
                    LoadProperty(obj, DocumentToPostEdit.PageCountProperty, 1);
                    LoadProperty(obj, DocumentToPostEdit.PageNumbersProperty, new List<int>());
                    // Branch documents in Denied status are excluded from the search, and only
                    // report streams with type code 0 match.
                    var correctDocStatus = (int)DocumentStatus.Denied;
                    var fnsCode = 0;

                    // поиск документа филиала в B2NVBranchReportSlot
                    var delKpp = page.Kpp == null ? null : page.Kpp.Value;
                    // Looks for a document under the head slot's subject, period and document type
                    // with the same delivery KPP and receiver code; FirstOrDefault without
                    // ordering takes an arbitrary one when several match.
                    var docObj = ctx.DbContext.B2NVBranchReportSlot.Where(
                        s => s.BranchParentId == doc.TpSubjectId
                            && s.ReportPeriodId == doc.ReportPeriodId
                            && s.DocTypeId == (Guid?)criteria.DocTypeId
                            && s.ReportStreamTypeCode == (int?)fnsCode
                            && s.DeliveryKpp == delKpp
                            && s.ReceiverCode == receiverCode
                            && s.DocStatus != correctDocStatus)
                            .Select(
                                s => new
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
                                    KonDcGuid = s.KondcGuid,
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
                                }
                            ).FirstOrDefault();

                    // Если найден документ заполняю на его основании поле
                    if (docObj != null)
                    {
                        // A document was found, so the row takes the branch's own KPP and name
                        // from it rather than from the page cells.
                        LoadProperty(obj, DocumentToPostEdit.BranchKppProperty, docObj.TpKpp);
                        LoadProperty(obj, DocumentToPostEdit.BranchNameProperty, docObj.TpShortName);
                        LoadProperty(obj, (IPropertyInfo)DocumentToPostEdit.DocIdProperty, docObj.DocId);
                        // A null status becomes 0 before the enum cast.
                        LoadProperty(obj, DocumentToPostEdit.DocStatusProperty, (DocumentStatus)(docObj.DocStatus ?? 0));
                        LoadProperty(obj, (IPropertyInfo)DocumentToPostEdit.PeriodIdProperty, docObj.ReportPeriodId);
                        // Reads back the status just loaded; a status missing from the helper's
                        // mapping throws ArgumentOutOfRangeException and stops the whole fetch.
                        LoadProperty(obj, DocumentToPostEdit.StatusImageIdxProperty, (int)DocumentStatusToImageIndex(obj.DocStatus));
                        // LevelType must name a NavigatorItemType member, or Enum.Parse throws.
                        LoadProperty(obj, DocumentToPostEdit.PeriodImageIdxProperty, (int)PeriodTypeToImageIndex(docObj.LevelType));
                        LoadProperty(obj, DocumentToPostEdit.ReceiverCodeProperty, docObj.ReceiverCode);
                        LoadProperty(obj, (IPropertyInfo)DocumentToPostEdit.ReportStreamIdProperty, docObj.ReportStreamId);
                        LoadProperty(obj, DocumentToPostEdit.ReportStreamNameProperty, docObj.ReportStreamName);
                        // Rows built from a found document start checked; some status cases below
                        // uncheck them.
                        LoadProperty(obj, DocumentToPostEdit.CheckedProperty, true);
                        // Parses the padded page number back, e.g. "00000003" becomes 3.
                        LoadProperty(obj, DocumentToPostEdit.PageNumProperty, int.Parse(page.PageNum));
                        LoadProperty(obj, (IPropertyInfo)DocumentToPostEdit.DocFormIdProperty, docObj.DocFormId);
                        LoadProperty(obj, DocumentToPostEdit.DocFormNumProperty, docObj.DocFormNum);
                        LoadProperty(obj, (IPropertyInfo)DocumentToPostEdit.TaxPayerIdProperty, docObj.TaxPayerId);
                        LoadProperty(obj, (IPropertyInfo)DocumentToPostEdit.DocTypeIdProperty, docObj.DocTypeId);

                        // The view returned a slot but no document in it yet, so the action is to
                        // create one.
                        if (docObj.DocId == null)
                        {
                            LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Создать новый документ");
                            LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty, ScatterAction.Create);
                        }
                        else
                        {
                            // Определение статуса и свойства документа в зависимости от статуса
                            LoadProperty(obj, DocumentToPostEdit.DocKonStatusProperty,
                                (DocumentKonStatus)docObj.KonStatus.Value);
                            // The action follows the existing document's status. An edited one is
                            // rewritten. A sent one is unchecked: ticked, it gets a new correction.
                            // Any unlisted status is marked Unknown and unchecked.
                            switch ((DocumentStatus)docObj.DocStatus.Value)
                            {
                                // Reaching this switch requires non-null KonStatus and DocStatus,
                                // since their .Value calls throw InvalidOperationException on
                                // null.
                                case DocumentStatus.InProgress:
                                    LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Перезаписать документ");
                                    LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty, ScatterAction.Replace);
                                    break;

                                case DocumentStatus.Passed:
                                    LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Не предпринимать никаких действий");
                                    LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty, ScatterAction.CreateCorrectAndReplace);
                                    LoadProperty(obj, DocumentToPostEdit.CheckedProperty, false);
                                    break;

                                case DocumentStatus.Confirmed:
                                    LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Создать новое уточнение");
                                    LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty, ScatterAction.CreateCorrectAndReplace);
                                    break;

                                default:
                                    LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Невозможно перезаписать документ");
                                    LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty, ScatterAction.Unknown);
                                    LoadProperty(obj, DocumentToPostEdit.CheckedProperty, false);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // No branch document matched, so the row is filled from the page itself
                        // and left unchecked with an Unknown action.
                        LoadProperty(obj, DocumentToPostEdit.ActionProperty, "Нет комплекта отчетности");
                        LoadProperty(obj, DocumentToPostEdit.BranchKppProperty, page.Kpp == null ? string.Empty : page.Kpp.Value);
                        // The branch name comes from the page's own cells, using the name
                        // template.
                        var docName = page.Cells.FirstOrDefault(c => c.KeyTemplate == branchNameKeyTmpl);
                        LoadProperty(obj, DocumentToPostEdit.BranchNameProperty, docName == null ? string.Empty : docName.Value);
                        // Guid.Empty stands for no document, period, stream, form, taxpayer or
                        // type in this row.
                        LoadProperty(obj, DocumentToPostEdit.DocIdProperty, Guid.Empty);
                        LoadProperty(obj, DocumentToPostEdit.DocStatusProperty, DocumentStatus.NotExist);
                        LoadProperty(obj, DocumentToPostEdit.PeriodIdProperty, Guid.Empty);
                        // int.MaxValue marks the absence of a status or period image.
                        LoadProperty(obj, DocumentToPostEdit.StatusImageIdxProperty, int.MaxValue);
                        LoadProperty(obj, DocumentToPostEdit.PeriodImageIdxProperty, int.MaxValue);
                        LoadProperty(obj, DocumentToPostEdit.ReceiverCodeProperty, receiverCode);
                        LoadProperty(obj, DocumentToPostEdit.ReportStreamIdProperty, Guid.Empty);
                        LoadProperty(obj, DocumentToPostEdit.ReportStreamNameProperty, string.Empty);
                        LoadProperty(obj, DocumentToPostEdit.CheckedProperty, false);
                        // -1 marks no page; when rows merge it is still appended to PageNumbers.
                        LoadProperty(obj, DocumentToPostEdit.PageNumProperty, -1);
                        LoadProperty(obj, DocumentToPostEdit.ScatterActionValueProperty, ScatterAction.Unknown);
                        LoadProperty(obj, DocumentToPostEdit.DocFormIdProperty, Guid.Empty);
                        LoadProperty(obj, DocumentToPostEdit.DocFormNumProperty, string.Empty);
                        LoadProperty(obj, DocumentToPostEdit.TaxPayerIdProperty, Guid.Empty);
                        LoadProperty(obj, DocumentToPostEdit.DocTypeIdProperty, Guid.Empty);
                    }

                    // Merging is keyed on branch KPP and receiver code only, so the first page for
                    // a pair decides the row's action, status and checked state; later pages only
                    // add their numbers.
                    var r = result.FirstOrDefault(o => o.BranchKpp == obj.BranchKpp && o.ReceiverCode == obj.ReceiverCode);
                    if (r == null)
                    {
                        // A new row is marked old and as a child so that the list treats it as
                        // loaded data, not as a new insert.
                        obj.PageNumbers.Add(obj.PageNum);
                        MarkOld(obj);
                        MarkAsChild(obj);
                        result.Add(obj);
                    }
                    else
                    {
                        // PageCount goes through its setter, unlike LoadProperty, so MarkOld runs
                        // afterwards to clear the change.
                        r.PageCount += 1;
                        r.PageNumbers.Add(obj.PageNum);
                        MarkOld(r);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Переводит статус в номер картинки
        /// </summary>
        private NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status)
        {
            // Covers seven statuses; any other value throws ArgumentOutOfRangeException, which
            // Fetch does not catch.
            switch (status)
            {
                case DocumentStatus.NotExist:
                    return NavigatorReportSlotImage.NotSigned;

                case DocumentStatus.InProgress:
                    return NavigatorReportSlotImage.WasNotSentEditParent;

                case DocumentStatus.Ready:
                    return NavigatorReportSlotImage.FormalizeDocumentReady;

                case DocumentStatus.Corrected:
                    return NavigatorReportSlotImage.FormalizeDocumentUpdated;

                case DocumentStatus.Passed:
                    return NavigatorReportSlotImage.FormalizeDocumentPassed;

                case DocumentStatus.Confirmed:
                    return NavigatorReportSlotImage.Confirmed;

                case DocumentStatus.Denied:
                    return NavigatorReportSlotImage.Denied;

                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        /// <summary>
        /// Возвращает индекс картинки для типа отчетного периода
        /// </summary>
        private NavigatorReportPeriodImage PeriodTypeToImageIndex(string levelType)
        {
            // Enum.Parse is case-sensitive here; an unknown name throws ArgumentException and a
            // null throws ArgumentNullException.
            var levelNavType = (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), levelType);
            NavigatorReportPeriodImage image;
            switch (levelNavType)
            {
                case NavigatorItemType.Month:
                    image = NavigatorReportPeriodImage.Month;
                    break;
                case NavigatorItemType.Quarter:
                    image = NavigatorReportPeriodImage.Quarter;
                    break;
                case NavigatorItemType.Semester:
                    image = NavigatorReportPeriodImage.HalfYearSlot;
                    break;
                case NavigatorItemType.ThreeQuarters:
                    image = NavigatorReportPeriodImage.NineMonthSlot;
                    break;
                case NavigatorItemType.Year:
                    image = NavigatorReportPeriodImage.Year;
                    break;

                // Any other parsed member, such as a level type outside these five, falls back to
                // the quarter image.
                default:
                    image = NavigatorReportPeriodImage.Quarter;
                    break;
            }
            return image;
        }
    }
}
