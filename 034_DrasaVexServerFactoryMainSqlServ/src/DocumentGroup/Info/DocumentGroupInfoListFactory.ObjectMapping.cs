/*
 * Maps report-slot rows (B2NVNavReportSlot) onto DocumentGroupInfo items for a document-group
 * list, as part of the partial DocumentGroupInfoListFactory. GetObject switches the item out of
 * read-only and loads tax payer, form, telecom channel status, signatures, status text, icon index
 * and receiving office code. It then calls GetOrAddReportStream and locks the item again. Both
 * methods read lookups held elsewhere in the class: _docFormReceiver, _workflow, _tpList, _rpList,
 * _excludingSfr and _reportCash, which must hold entries for the row's keys before mapping.
 * IsGrantDocPermissionsSee is a separate check of the See permission through SC.Obj.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.DocFormReceiver.Info;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Util;
using DrasaVex.Core.Utils;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentGroup.Info
{
    public partial class DocumentGroupInfoListFactory : ObjectFactory
    {
        #region Helper methods

        /// <summary>
        /// A slot with no document is checked against its document type within the report stream. A
        /// slot with a document is checked against that document itself.
        /// </summary>
        private static bool IsGrantDocPermissionsSee(Guid? docId, Guid docTypeId, Guid reportStreamId)
        {
            if (docId == null)
            {
                return SC.Obj.IsGrantForDocType(DocPermissions.See, docTypeId, reportStreamId);
            }
            return SC.Obj.IsGrantForDoc(DocPermissions.See, docId.Value);
        }
        #endregion

        /// <summary>
        /// Fills the properties of objDoc from one slot row. isBranch picks the branch icon set
        /// instead of the head one when the image index is chosen further down.
        /// </summary>
        private void GetObject(DocumentGroupInfo objDoc, B2NVNavReportSlot dto, bool isBranch)
        {          
            // The item is made writable here and read-only again at the end of the method, so any
            // new LoadProperty call belongs between these two calls.
            SetIsReadOnly(objDoc, false);
                LoadProperty(objDoc, DocumentGroupInfo.TaxPayerIdProperty, dto.TaxPayerId);
                LoadProperty(objDoc, DocumentGroupInfo.AllowedBranchProperty, dto.AllowedBranch);
                LoadProperty(objDoc, DocumentGroupInfo.AllowedHeadProperty, dto.AllowedHead);
                LoadProperty(objDoc, DocumentGroupInfo.CanCorrectProperty, dto.CanCorrect);
                LoadProperty(objDoc, DocumentGroupInfo.CanInstantiateProperty, dto.CanInstantiate);
                LoadProperty(objDoc, DocumentGroupInfo.CorrectionNumberProperty, dto.CorrectionNumber);
                // The instance number is kept only when the slot allows instances; otherwise null
                // is loaded.
                LoadProperty(objDoc, DocumentGroupInfo.InstanceNumberProperty, dto.CanInstantiate ? dto.InstanceNumber : null);
                // Casting the integer code to the enum does not validate it, so an unknown code
                // becomes an unnamed enum value.
                LoadProperty(objDoc, DocumentGroupInfo.ReportStreamTypeValueProperty, (DrasaVex.Domain.Enums.ReportStreamType)dto.ReportStreamTypeCode);
                // DeliveryDate is only set when the report date is present; otherwise the item
                // keeps its default.
                if (dto.DateOfReport != null)
                {
                    LoadProperty(objDoc, DocumentGroupInfo.DeliveryDateProperty, dto.DateOfReport);
                }
                LoadProperty(objDoc, DocumentGroupInfo.DocFormIdProperty, dto.DocFormId);
                LoadProperty(objDoc, DocumentGroupInfo.DocFormNumProperty, dto.DocFormNum);
                LoadProperty(objDoc, DocumentGroupInfo.DocFormTypeNameProperty, dto.DocTypeName);
                LoadProperty(objDoc, DocumentGroupInfo.DocTypeIdProperty, dto.DocTypeId);
                // The receiver entry is looked up by form id in _docFormReceiver.
                LoadProperty(objDoc, DocumentGroupInfo.DocFormReceiverProperty, _docFormReceiver[dto.DocFormId]);

                #region телекоммуникационный канал
                // A TKS status takes precedence, and the Kon/FSS statuses are only consulted when
                // there is no TKS status.
                if (dto.TksStatus != null)
                {
                    LoadProperty(objDoc, DocumentGroupInfo.TksStatusProperty, dto.TksStatus.Value);
                    if (dto.TksStatusDate != null)
                    {
                        LoadProperty(objDoc, DocumentGroupInfo.TkaStatusDateProperty, dto.TksStatusDate.Value);
                    }
                    LoadProperty(objDoc, DocumentGroupInfo.TksServiceProperty, dto.TksService);
                    LoadProperty(objDoc, DocumentGroupInfo.TksCommentProperty, dto.TksComment);

                    // Text is status name, a space, the date as dd.MM.yyyy, then sender and
                    // comment parts. With blank service and comment this gives "Name date"
                    // followed by two trailing spaces; with service X and comment C it gives "Name
                    // date Отправлен из X (C)".
                    LoadProperty(objDoc, DocumentGroupInfo.TelecomChannelProperty,
                        B2NConvert.TksStatusToString(dto.TksStatus.Value) + " " +
                        (dto.TksStatusDate != null ? dto.TksStatusDate.Value.ToString("dd.MM.yyyy") : "") +
                        (string.IsNullOrWhiteSpace(dto.TksService) ? " " : " Отправлен из " + dto.TksService) +
                        (string.IsNullOrWhiteSpace(dto.TksComment) ? " " : " (" + dto.TksComment + ")"));

                }
                else
                {
                    if (dto.KonStatus != null)
                    {
                        LoadProperty(objDoc, DocumentGroupInfo.DocKonStatusProperty, (DocumentKonStatus)(dto.KonStatus != null ? (int)dto.KonStatus.Value : 0));
                        string statusName = B2NConvert.DocumentKonStatusDictionary[(DocumentKonStatus)dto.KonStatus.Value];
                        // An empty Kon status name falls back to the FSS status name and value,
                        // and this branch expects FssStatus to be set.
                        if (statusName != "")
                        {
                            LoadProperty(objDoc, DocumentGroupInfo.TelecomChannelProperty, statusName);
                        }
                        else
                        {
                            string fssStatusName = B2NConvert.DocumentFssStatusDictionary[(DocumentFssStatus)dto.FssStatus.Value];
                            LoadProperty(objDoc, DocumentGroupInfo.TelecomChannelProperty, fssStatusName);
                            LoadProperty(objDoc, DocumentGroupInfo.DocFssStatusProperty, (DocumentFssStatus)dto.FssStatus.Value);
                        }
                    }
                    else
                    {
                        // With neither a TKS nor a Kon status, the channel text is empty.
                        LoadProperty(objDoc, DocumentGroupInfo.TelecomChannelProperty, "");
                    }
                }
                #endregion

                // A null Kon guid is stored as empty, and the workflow-exists flag is true only
                // for a non-blank guid.
                LoadProperty(objDoc, DocumentGroupInfo.DocKonGuidProperty, dto.KonDcGuid ?? "");
                LoadProperty(objDoc, DocumentGroupInfo.KEliteWorkflowExistsProperty, !string.IsNullOrWhiteSpace(dto.KonDcGuid));
                // WorkflowSaved needs both a document id and that id being present in _workflow.
                LoadProperty(objDoc, DocumentGroupInfo.WorkflowSavedProperty, dto.DocId != null && _workflow.Contains(dto.DocId.Value));
                // KND codes longer than seven characters are cut to their first seven, e.g.
                // "ABCDEFGHIJ" becomes "ABCDEFG"; shorter or empty values pass unchanged.
                if (!string.IsNullOrEmpty(dto.Knd) && dto.Knd.Length > 7)
                {
                    LoadProperty(objDoc, DocumentGroupInfo.KndCodeProperty, dto.Knd.Substring(0, 7));
                }
                else
                {
                    LoadProperty(objDoc, DocumentGroupInfo.KndCodeProperty, dto.Knd); // Исходящий код формы                                
                }
                #region Документ
                // Signer flags, ids, note, sign date and signature texts are only loaded when the
                // slot has a document; otherwise they keep their defaults.
                if (dto.DocId != null)
                {
                    LoadProperty(objDoc, DocumentGroupInfo.DocumentIdProperty, dto.DocId);
                    LoadProperty(objDoc, DocumentGroupInfo.IsHeadSignedProperty, dto.IsHeadSign);
                    LoadProperty(objDoc, DocumentGroupInfo.IsAccountantSignedProperty, dto.IsAccGeneralSign);
                    LoadProperty(objDoc, DocumentGroupInfo.IsEnvoySignedProperty, dto.IsEnvoySign);
                    LoadProperty(objDoc, DocumentGroupInfo.IsExecutorSignedProperty, dto.IsExecutorSign);
                    LoadProperty(objDoc, DocumentGroupInfo.HeadSignerIdProperty, dto.HeadSignId);
                    LoadProperty(objDoc, DocumentGroupInfo.AccountantSignerIdProperty, dto.AccGeneralSignId);
                    LoadProperty(objDoc, DocumentGroupInfo.EnvoySignerIdProperty, dto.EnvoySignId);
                    LoadProperty(objDoc, DocumentGroupInfo.ExecutorSignerIdProperty, dto.ExecutorSignId);
                    LoadProperty(objDoc, DocumentGroupInfo.NoteProperty, dto.DocNote);
                    if (dto.SigningDate != null)
                    {
                        LoadProperty(objDoc, DocumentGroupInfo.SignDateProperty, dto.SigningDate);
                    }
                    if (dto.HeadSign != null)
                    {
                        LoadProperty(objDoc, DocumentGroupInfo.HeadSignProperty, dto.HeadSign);
                    }
                    if (dto.AccSign != null)
                    {
                        // The accountant and executor signature texts go through TruncWarrant with
                        // the document type, while the envoy text is stored as is, empty when
                        // null.
                        LoadProperty(objDoc, DocumentGroupInfo.AccGeneralSignProperty, TruncWarrant(dto.AccSign, dto.DocTypeId));
                    }
                    LoadProperty(objDoc, DocumentGroupInfo.SignedByAuthorizedRepresentProperty, dto.EnvoySign ?? string.Empty);
                    LoadProperty(objDoc, DocumentGroupInfo.ExecSignProperty, TruncWarrant(dto.ExecSign ?? string.Empty, dto.DocTypeId));

                }
                #endregion
                // A null document status loads as status 0.
                LoadProperty(objDoc, DocumentGroupInfo.DocStatusProperty, (DocumentStatus)(dto.DocStatus != null ? (int)dto.DocStatus.Value : 0));
                string stateValue = string.Empty;
                // The state text comes from the status dictionary, except for status code 3. For
                // code 3 it is replaced by agency text built from the form, stream type, document
                // type and period end.
                if (dto.DocStatus != null)
                {
                    stateValue = B2NConvert.DocumentStatusDictionary[(DocumentStatus)dto.DocStatus];
                    if (dto.DocStatus == 3)
                        stateValue = DocFormReceiverInfoDict.GetTextAgency(DocFormReceiverInfoDict.StringBudgetReceiver.StateAgencyOffice,
                                dto.DocFormId,
                                (DrasaVex.Domain.Enums.ReportStreamType)dto.ReportStreamTypeCode,
                                dto.DocTypeId, dto.PeriodEndDate);
                }
                LoadProperty(objDoc, DocumentGroupInfo.StateProperty, stateValue);

                LoadProperty(objDoc, DocumentGroupInfo.ExportFormatTypeProperty, dto.ExportFormatType);

                if (dto.DocStatus != null)
                {
                    // Icon choice, e.g. Ready gives 9 for a branch and 11 for a head row,
                    // InProgress gives 10 or 12, NotExist gives 13 or 14, and any other status
                    // gives 1 or 0.
                    var imgIndex = -1;
                    var status = (DocumentStatus)dto.DocStatus.Value;
                    if (isBranch)
                    {
                        imgIndex = status == DocumentStatus.InProgress ? 10 :
                                   status == DocumentStatus.Ready ? 9 :
                                   status != DocumentStatus.NotExist ? 1 : 13;
                    }
                    else
                    {
                        imgIndex = status == DocumentStatus.InProgress ? 12 :
                                   status == DocumentStatus.Ready ? 11 :
                                   status != DocumentStatus.NotExist ? 0 : 14;

                    }
                    LoadProperty(objDoc, DocumentGroupInfo.ImageIndexProperty, imgIndex);
                }
                else
                {
                    // Rows without a document status get the same icon as DocumentStatus.NotExist (13
                    // for branch, 14 for head).
                    LoadProperty(objDoc, DocumentGroupInfo.ImageIndexProperty, isBranch ? 13 : 14);
                }

                LoadProperty(objDoc, DocumentGroupInfo.KppProperty, dto.DeliveryKpp);
                // The tax payer entry keyed by TaxPayerId supplies INN, KPP and the names used
                // below.
                var tpItems = _tpList[dto.TaxPayerId];

                LoadProperty(objDoc, DocumentGroupInfo.ReportSlotNameProperty, dto.SlotName);
                LoadProperty(objDoc, DocumentGroupInfo.PayerInnProperty, tpItems.Inn);
                LoadProperty(objDoc, DocumentGroupInfo.PayerKppProperty, tpItems.Kpp);
                if (dto.TaxPayerType != null)
                {
                    LoadProperty(objDoc, DocumentGroupInfo.TaxPayerTypeProperty, (TaxPayerTypeEnum)dto.TaxPayerType.Value);
                }
                // The short name is used when not blank, else the full name. Individuals get the
                // "ИП " prefix, read back from the TaxPayerType just loaded and only when the row
                // carries a type.
                var periodName = string.IsNullOrWhiteSpace(tpItems.TaxPayerShortName) ? tpItems.TaxPayerFullName : tpItems.TaxPayerShortName;
                if (dto.TaxPayerType != null)
                {
                    if (objDoc.TaxPayerType == TaxPayerTypeEnum.Individual)
                    {
                        periodName = "ИП " + periodName;
                    }
                }

                LoadProperty(objDoc, DocumentGroupInfo.PayerNameProperty, periodName);
                LoadProperty(objDoc, DocumentGroupInfo.PeriodIdProperty, dto.ReportPeriodId);
                // ReportPeriodId must be non-null here, and its entry in _rpList supplies the
                // period display name.
                LoadProperty(objDoc, DocumentGroupInfo.PeriodProperty, _rpList[dto.ReportPeriodId.Value].PeriodFullName);
                LoadProperty(objDoc, DocumentGroupInfo.ReportStreamIdProperty, dto.ReportStreamId);
                LoadProperty(objDoc, DocumentGroupInfo.ScatterToDocTypeIdProperty, dto.ScatterToDocTypeId);

                //Особые случаи указания кода НО
                var stateAgencyOfficeCode = !string.IsNullOrWhiteSpace(dto.ReceiverCode2) && (dto.PeriodIndex >= 2023L || dto.PeriodIndex == null)
                    ? dto.ReceiverCode2
                    : dto.ReceiverCode;

                // Before this point the code prefers ReceiverCode2 when it is non-blank and the
                // period index is at least 2023 or missing; e.g. index 2022 with both codes set
                // gives ReceiverCode. Types listed in _excludingSfr take ReceiverCode2 whenever it
                // is non-null, whatever the period.
                if (_excludingSfr.Contains(dto.DocTypeId))
                {
                    stateAgencyOfficeCode = dto.ReceiverCode2 ?? dto.ReceiverCode;
                }

                // Checked last, so forms matched by TemplateUtils.IsOfrfatcaMain get "IRS" over
                // both earlier rules.
                if (TemplateUtils.IsOfrfatcaMain(dto.DocFormNum))
                {
                    stateAgencyOfficeCode = "IRS";
                }
            
            LoadProperty(objDoc, DocumentGroupInfo.StateAgencyOfficeCodeProperty, stateAgencyOfficeCode);

            // A fresh Guid is made on every mapping, so RowId tells rows apart within one load but
            // not across reloads.
            LoadProperty(objDoc, DocumentGroupInfo.RowIdProperty, Guid.NewGuid());
            GetOrAddReportStream(objDoc, dto);
            LoadProperty(objDoc, DocumentGroupInfo.LevelTypeProperty, dto.LevelType);
            // A missing calc or check status is stored as -1.
            LoadProperty(objDoc, DocumentGroupInfo.CalcStatusProperty, dto.CalcStatus ?? -1);
            LoadProperty(objDoc, DocumentGroupInfo.CheckStatusProperty, dto.CheckStatus ?? -1);
            // Any export format other than "xml" gets XSD status 4 regardless of the row; xml rows
            // use their own value or -1 when missing.
            LoadProperty(objDoc, DocumentGroupInfo.XsdCheckStatusProperty, dto.ExportFormatType != "xml" ? 4 : (dto.XsdCheckStatus ?? -1));
            // The document number is stored as text, empty when the row has none.
            LoadProperty(objDoc, DocumentGroupInfo.DocNumberProperty, dto.DocNumber.HasValue ? dto.DocNumber.Value.ToString() : "");

            SetIsReadOnly(objDoc, true);
        }

        /// <summary>
        /// Loads the report stream's signer ids, type code and display name from _reportCash,
        /// querying the stream by id on a cache miss. When no stream row exists it returns without
        /// loading these properties and without caching, so the next row for that stream queries
        /// again.
        /// </summary>
        private void GetOrAddReportStream(DocumentGroupInfo objDoc, B2NVNavReportSlot dto)
        {
            if (!_reportCash.TryGetValue(dto.ReportStreamId, out var rowValue))
            {
                using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    var reportStream = ctx.DbContext.B2NReportStream.FirstOrDefault(rs => rs.Id == dto.ReportStreamId);
                    if (reportStream != null)
                    {
                        // Cached row layout: 0 name, 1 head signer, 2 accountant signer, 3 envoy
                        // signer, 4 executor signer, 5 stream type code; the loads at the end of
                        // the method depend on this order.
                        rowValue = new List<object>() { "", null, null, null, null, 0 };
                        rowValue[0] = reportStream.Name;
                        // A name containing "]" keeps only the text between the first and second
                        // "]", e.g. "[A]Office" becomes "Office" and "[A]x]y" becomes "x".
                        if (rowValue[0] != null && rowValue[0].ToString().IndexOf("]") != -1)
                        {
                            rowValue[0] = rowValue[0].ToString().Split(']')[1];
                        }
                        rowValue[1] = reportStream.HeadSignId;
                        rowValue[2] = reportStream.AccGeneralSignId;
                        rowValue[3] = reportStream.EnvoySignId;
                        rowValue[4] = reportStream.ExecutorSignId;
                        rowValue[5] = reportStream.B2NReportStreamType.Code;
                        // Only streams found in the database are cached.
                        _reportCash[dto.ReportStreamId] = rowValue;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            // The values come from either an earlier cached row or the one just built.
            LoadProperty(objDoc, DocumentGroupInfo.RSHeadStreamProperty, rowValue[1]);
            LoadProperty(objDoc, DocumentGroupInfo.RSAccGenStreamProperty, rowValue[2]);
            LoadProperty(objDoc, DocumentGroupInfo.RSEnvoyStreamProperty, rowValue[3]);
            LoadProperty(objDoc, DocumentGroupInfo.RSExecutorStreamProperty, rowValue[4]);
            LoadProperty(objDoc, DocumentGroupInfo.TypeCodeProperty, rowValue[5]);
            LoadProperty(objDoc, DocumentGroupInfo.KoNameProperty, rowValue[0]);
        }
    }
}
