/*
 * Builds one read-only DocumentGroupInfo row from one report-slot record. It reads lookup
 * collections held on the factory instance (_docFormReceiver, _workflow, _tpList, _rpList,
 * _excludingSfr, _reportCash) and indexes them directly by the row's ids. GetObject unlocks the
 * row and loads, in order: identity and flags, telecom status text, signatures, document status
 * and icon, payer and period data, and the receiver office code. It then calls
 * GetOrAddReportStream and locks the row again. GetOrAddReportStream reads each report stream from
 * the database once per id and caches it for later rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using NLog;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.DocFormReceiver.Info;
using DrasaVex.Domain.DocType.Info;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentGroup.Info
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

    public partial class DocumentGroupInfoListFactory : ObjectFactory
    {
        //метод разрешения
        private static bool IsGrantDocPermissionsSee(Guid? docId, Guid docTypeId, Guid reportStreamId)
        {
            // A slot with no created document is checked by its doc type within the report stream,
            // so an empty slot is visible whenever that type is visible in the stream.
            return docId == null
                ? SC.Obj.IsGrantForDocType(DocPermissions.See, docTypeId, reportStreamId)
                : SC.Obj.IsGrantForDoc(DocPermissions.See, (Guid)docId);
        }

        private void GetObject(DocumentGroupInfo objDoc, DrasaVex.Server.Factory.Main.PgSqlServer.B2NVNavReportSlot dto, bool isBranch)
        {
            // The row is writable only between this call and the closing SetIsReadOnly(objDoc,
            // true), so every load, including those in GetOrAddReportStream, has to happen in
            // between.
            SetIsReadOnly(objDoc, false);

            LoadProperty(objDoc, DocumentGroupInfo.TaxPayerIdProperty, dto.TaxPayerId);

            LoadProperty(objDoc, DocumentGroupInfo.AllowedBranchProperty, dto.AllowedBranch);
            LoadProperty(objDoc, DocumentGroupInfo.AllowedHeadProperty, dto.AllowedHead);
            LoadProperty(objDoc, DocumentGroupInfo.CanCorrectProperty, dto.CanCorrect);
            LoadProperty(objDoc, DocumentGroupInfo.CanInstantiateProperty, dto.CanInstantiate);
            LoadProperty(objDoc, DocumentGroupInfo.CorrectionNumberProperty, dto.CorrectionNumber);
            // CanInstantiate must have a value here. The instance number is kept only for slots
            // that allow instances; otherwise it is stored as null.
            LoadProperty(objDoc, DocumentGroupInfo.InstanceNumberProperty, dto.CanInstantiate.Value ? dto.InstanceNumber : null);
            LoadProperty(objDoc, DocumentGroupInfo.ReportStreamTypeValueProperty, (ReportStreamType)dto.ReportStreamTypeCode);

            if (dto.DateOfReport.HasValue)
                LoadProperty(objDoc, DocumentGroupInfo.DeliveryDateProperty, dto.DateOfReport);

            LoadProperty(objDoc, DocumentGroupInfo.DocFormIdProperty, dto.DocFormId);
            LoadProperty(objDoc, DocumentGroupInfo.DocFormNumProperty, dto.DocFormNum);
            LoadProperty(objDoc, DocumentGroupInfo.DocFormTypeNameProperty, dto.DocTypeName);
            LoadProperty(objDoc, DocumentGroupInfo.DocTypeIdProperty, dto.DocTypeId);

            // DocFormId must have a value and be a key of _docFormReceiver.
            LoadProperty(objDoc, DocumentGroupInfo.DocFormReceiverProperty, _docFormReceiver[dto.DocFormId.Value]);


            // A TKS status takes precedence over the Kon status, so only one branch sets
            // TelecomChannel, and a row with neither gets an empty string.
            if (dto.TksStatus != null)
            {
                LoadProperty(objDoc, DocumentGroupInfo.TksStatusProperty, dto.TksStatus ?? 0);
                if (dto.TksStatusDate.HasValue)
                    LoadProperty(objDoc, DocumentGroupInfo.TkaStatusDateProperty, dto.TksStatusDate.Value);

                LoadProperty(objDoc, DocumentGroupInfo.TksServiceProperty, dto.TksService);
                LoadProperty(objDoc, DocumentGroupInfo.TksCommentProperty, dto.TksComment);


                // The text joins the status name, a space, the date as dd.MM.yyyy, then "
                // Отправлен из " plus the service and " (" comment ")". A blank service or a blank
                // comment each adds a single space instead of its part.
                LoadProperty(objDoc, DocumentGroupInfo.TelecomChannelProperty,
                                        B2NConvert.TksStatusToString((short)dto.TksStatus) + " " +
                                        (dto.TksStatusDate.HasValue ? dto.TksStatusDate.Value.ToString("dd.MM.yyyy") : "") +
                                        (String.IsNullOrWhiteSpace(dto.TksService) ? " " : " Отправлен из " + dto.TksService) + ""
                                        + (String.IsNullOrWhiteSpace(dto.TksComment) ? " " : " (" + dto.TksComment + ")"));
            }
            else

                if (dto.KonStatus != null)
                {
                    LoadProperty(objDoc, DocumentGroupInfo.DocKonStatusProperty, (DocumentKonStatus)(dto.KonStatus ?? 0));
                    // An empty Kon status text falls through to the FSS status, and FssStatus must
                    // then be non-null for the cast.
                    string s = (B2NConvert.DocumentKonStatusDictionary[(DocumentKonStatus)dto.KonStatus]);
                    if (s != "")
                        LoadProperty(objDoc, DocumentGroupInfo.TelecomChannelProperty, s);
                    else
                    {
                        string s_f = (B2NConvert.DocumentFssStatusDictionary[(DocumentFssStatus)dto.FssStatus]);
                        LoadProperty(objDoc, DocumentGroupInfo.TelecomChannelProperty, s_f);
                        LoadProperty(objDoc, DocumentGroupInfo.DocFssStatusProperty, (DocumentFssStatus)(int)dto.FssStatus);
                    }
                }
                else LoadProperty(objDoc, DocumentGroupInfo.TelecomChannelProperty, "");

            LoadProperty(objDoc, DocumentGroupInfo.DocKonGuidProperty, dto.KondcGuid ?? "");

            // The flag is true only for a non-blank KondcGuid. The stored guid itself turns null
            // into an empty string.
            LoadProperty(objDoc, DocumentGroupInfo.KEliteWorkflowExistsProperty, !String.IsNullOrWhiteSpace(dto.KondcGuid));
            // True only when a document exists and its id is in _workflow.
            LoadProperty(objDoc, DocumentGroupInfo.WorkflowSavedProperty, dto.DocId.HasValue && _workflow.Contains((Guid)dto.DocId));


            var knd = dto.Knd;
            // KND codes longer than seven characters keep their first seven, e.g. "ABCDEFGHI"
            // becomes "ABCDEFG"; shorter or empty codes pass unchanged.
            if (!string.IsNullOrEmpty(knd) && knd.Length > 7)
            {
                knd = knd.Substring(0, 7);
            }

            LoadProperty(objDoc, DocumentGroupInfo.KndCodeProperty, knd);

            // Signature data is loaded only for slots that already have a document; empty slots
            // keep the property defaults.
            if (dto.DocId.HasValue)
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


                if (dto.SigningDate.HasValue)
                    LoadProperty(objDoc, DocumentGroupInfo.SignDateProperty, dto.SigningDate);

                if (dto.HeadSign != null) LoadProperty(objDoc, DocumentGroupInfo.HeadSignProperty, dto.HeadSign);
                // HeadSign and AccSign are loaded only when present. ExecSign falls back to an
                // empty string before TruncWarrant, so the executor property is always set.
                // DocTypeId must have a value here.
                if (dto.AccSign != null) LoadProperty(objDoc, DocumentGroupInfo.AccGeneralSignProperty, TruncWarrant(dto.AccSign, dto.DocTypeId.Value));
                LoadProperty(objDoc, DocumentGroupInfo.SignedByAuthorizedRepresentProperty, dto.EnvoySign ?? string.Empty);
                LoadProperty(objDoc, DocumentGroupInfo.ExecSignProperty, TruncWarrant((dto.ExecSign ?? string.Empty), dto.DocTypeId.Value));
            }

            // A missing DocStatus is stored as status 0.
            LoadProperty(objDoc, DocumentGroupInfo.DocStatusProperty, (DocumentStatus)(dto.DocStatus ?? 0));


            var stateStr = string.Empty;

            if (dto.DocStatus != null)
            {
                stateStr = B2NConvert.DocumentStatusDictionary[(DocumentStatus)(int)dto.DocStatus];

                // For the Test status, the generic status text is replaced by the agency text
                // chosen by form, stream type, doc type and period end date.
                if (dto.DocStatus == (short)DocumentStatus.Test)
                {
                    stateStr = DocFormReceiverInfoDict.GetTextAgency(DocFormReceiverInfoDict.StringBudgetReceiver.List,
                        dto.DocFormId.Value, (ReportStreamType)dto.ReportStreamTypeCode, dto.DocTypeId, dto.PeriodEndDate);
                }
            }

            LoadProperty(objDoc, DocumentGroupInfo.StateProperty, stateStr);

            LoadProperty(objDoc, DocumentGroupInfo.ExportFormatTypeProperty, dto.ExportFormatType);
            if (dto.DocStatus != null)
            {
                // Icon indexes come in branch/non-branch pairs. Status 0 (default(DocumentStatus))
                // and a null status both give 13/14. Intermediate gives 9/11, FormalLogicalCheck
                // gives 10/12, and any other status gives 1/0. For example, an Intermediate row on
                // a branch gets 9.
                int im = -1;
                switch ((DocumentStatus)dto.DocStatus)
                {
                    case default(DocumentStatus):
                        im = isBranch ? 13 : 14;
                        break;
                    case DocumentStatus.Intermediate:
                        im = isBranch ? 9 : 11;
                        break;
                    case DocumentStatus.FormalLogicalCheck:
                        im = isBranch ? 10 : 12;
                        break;
                    default:
                        im = isBranch ? 1 : 0;
                        break;
                }
                LoadProperty(objDoc, DocumentGroupInfo.ImageIndexProperty, im);
            }
            else
                LoadProperty(objDoc, DocumentGroupInfo.ImageIndexProperty, isBranch ? 13 : 14);


            LoadProperty(objDoc, DocumentGroupInfo.KppProperty, dto.DeliveryKpp);
            // TaxPayerId must be a key of _tpList. Its Inn, Kpp and names feed the payer fields
            // below.
            var tp = _tpList[dto.TaxPayerId.Value];

            LoadProperty(objDoc, DocumentGroupInfo.ReportSlotNameProperty, dto.SlotName);
            LoadProperty(objDoc, DocumentGroupInfo.PayerInnProperty, tp.Inn);
            LoadProperty(objDoc, DocumentGroupInfo.PayerKppProperty, tp.Kpp);
            if (dto.TaxPayerType != null)
                LoadProperty(objDoc, DocumentGroupInfo.TaxPayerTypeProperty, (TaxPayerTypeEnum?)dto.TaxPayerType);

            // The short name is preferred over the full name. The Individual check reads
            // objDoc.TaxPayerType, so it relies on the load just above having run first.
            var name = string.IsNullOrWhiteSpace(tp.TaxPayerShortName) ? tp.TaxPayerFullName : tp.TaxPayerShortName;
            if (dto.TaxPayerType != null && objDoc.TaxPayerType == TaxPayerTypeEnum.Individual)
                name = "ИП " + name;

            LoadProperty(objDoc, DocumentGroupInfo.PayerNameProperty, name);

            LoadProperty(objDoc, DocumentGroupInfo.PeriodIdProperty, dto.ReportPeriodId);
            // ReportPeriodId must be a key of _rpList; only the period's full name is shown.
            LoadProperty(objDoc, DocumentGroupInfo.PeriodProperty, _rpList[dto.ReportPeriodId.Value].PeriodFullName);


            LoadProperty(objDoc, DocumentGroupInfo.ReportStreamIdProperty, dto.ReportStreamId);
            LoadProperty(objDoc, DocumentGroupInfo.ScatterToDocTypeIdProperty, dto.ScatterToDocTypeId);

            string receiverCode;
            // ReceiverCode2 wins only when it is non-blank and PeriodIndex is below 2023. For
            // example, PeriodIndex 2022 takes ReceiverCode2, while 2023 or null takes
            // ReceiverCode.
            if (!string.IsNullOrWhiteSpace(dto.ReceiverCode2) && dto.PeriodIndex < 2023 && dto.PeriodIndex != null)
                receiverCode = dto.ReceiverCode2;
            else
                receiverCode = dto.ReceiverCode;

            // Doc types listed in _excludingSfr ignore the period rule and take ReceiverCode2
            // whenever it is not null, even if it is blank.
            if (_excludingSfr.Contains(dto.DocTypeId.Value))
                receiverCode = dto.ReceiverCode2 ?? dto.ReceiverCode;

            //FATCA отправляется только в один орган
            if (TemplateUtils.IsOfrfatcaMain(dto.DocFormNum))
                receiverCode = "IRS";
            
            // The FATCA check runs last, so it overrides both rules above.
            LoadProperty(objDoc, DocumentGroupInfo.StateAgencyOfficeCodeProperty, receiverCode);

            // A fresh Guid on every load, so RowId does not stay the same when the same slot is
            // reloaded.
            LoadProperty(objDoc, DocumentGroupInfo.RowIdProperty, Guid.NewGuid());

            GetOrAddReportStream(objDoc, dto);

            LoadProperty(objDoc, DocumentGroupInfo.LevelTypeProperty, dto.LevelType);
            // Missing calc and check statuses are stored as -1.
            LoadProperty(objDoc, DocumentGroupInfo.CalcStatusProperty, dto.CalcStatus ?? -1);
            LoadProperty(objDoc, DocumentGroupInfo.CheckStatusProperty, dto.CheckStatus ?? -1);

            // Any export format other than "xml" gets 4 whatever its XSD status; an xml row with
            // no XSD status gets -1.
            LoadProperty(objDoc, DocumentGroupInfo.XsdCheckStatusProperty,
                (dto.ExportFormatType != "xml") ? 4 : (dto.XsdCheckStatus ?? -1));

            // A missing document number becomes an empty string.
            LoadProperty(objDoc, DocumentGroupInfo.DocNumberProperty, dto.DocNumber == null ? "" : dto.DocNumber.ToString());

            SetIsReadOnly(objDoc, true);
        }

        /// <summary>
        /// Copies the report stream's display name, four signer ids and type code onto the row,
        /// reading them from _reportCash or, on a miss, from the database.
        /// </summary>
        private void GetOrAddReportStream(DocumentGroupInfo objDoc, DrasaVex.Server.Factory.Main.PgSqlServer.B2NVNavReportSlot dto)
        {
            List<object> objectsList;
            // The cache key is ReportStreamId, which must have a value.
            if (!_reportCash.TryGetValue(dto.ReportStreamId.Value, out objectsList))
            {
                using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    var repStream = ctx.DbContext.B2NReportStream.FirstOrDefault(rs => rs.Id == dto.ReportStreamId);
                    // When no stream row exists, the method returns without loading the RS
                    // properties and without caching. Every later row with that id therefore
                    // queries again and keeps the property defaults.
                    if (repStream != null)
                    {
                        // Slot layout used by the loads below: 0 is the name, 1 to 4 are the head,
                        // accountant, envoy and executor signer ids, and 5 is the stream type
                        // code.
                        objectsList = new List<object>
                        {
                            "",
                            (Guid?)null,
                            (Guid?)null,
                            (Guid?)null,
                            (Guid?)null,
                            0
                        };

                        objectsList[0] = repStream.Name;

                        // Only the text after the first "]" is kept. For example, "[A]Name"
                        // becomes "Name" and "[A]B]C" becomes "B", because Split takes element 1.
                        if (objectsList[0] != null && objectsList[0].ToString().IndexOf("]") != -1)
                            objectsList[0] = objectsList[0].ToString().Split(']')[1];

                        objectsList[1] = repStream.HeadSignId;
                        objectsList[2] = repStream.AccGeneralSignId;
                        objectsList[3] = repStream.EnvoySignId;
                        objectsList[4] = repStream.ExecutorSignId;
                        objectsList[5] = repStream.B2NReportStreamType.Code;

                        // Stored so that other rows of the same stream in this factory skip the
                        // query.
                        _reportCash[dto.ReportStreamId.Value] = objectsList;
                    }
                    else return;
                }
            }


            LoadProperty(objDoc, DocumentGroupInfo.RSHeadStreamProperty, objectsList[1]);
            LoadProperty(objDoc, DocumentGroupInfo.RSAccGenStreamProperty, objectsList[2]);
            LoadProperty(objDoc, DocumentGroupInfo.RSEnvoyStreamProperty, objectsList[3]);
            LoadProperty(objDoc, DocumentGroupInfo.RSExecutorStreamProperty, objectsList[4]);

            LoadProperty(objDoc, DocumentGroupInfo.TypeCodeProperty, objectsList[5]);

            LoadProperty(objDoc, DocumentGroupInfo.KoNameProperty, objectsList[0]);
        }
    }
}
