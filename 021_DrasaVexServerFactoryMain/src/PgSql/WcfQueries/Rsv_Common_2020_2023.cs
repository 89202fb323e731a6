/*
 * Reads RSV personal subdocuments for one reporting period by walking the `BackwardDocs` of its
 * correction info. It either sums money cells per code for one person, lists one subdoc per
 * person, or finds one person's earlier subdoc. Every routine first resolves each document's main
 * volume through `SrvFindVolume` and skips documents without one. It then reads `B2N_PFR_SUBDOC`
 * under that document's database prefix. `CORRTYPE` 3 marks a cancelling subdoc and is only read
 * for correction documents; rows of other documents count as type 1. Per-person results are kept
 * in dictionaries or lists, where the first document met in `BackwardDocs` order decides a
 * person's entry.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using NpgsqlTypes;
using System.Data;
using Npgsql;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
    internal static class Rsv_Common_2020_2023
    {
        /// <summary>
        /// Volume code passed to `SrvFindVolume` by all four queries here to locate a document's
        /// main volume; a result of 0 makes the caller skip that document.
        /// </summary>
        internal const string cStdPfrMainVolumeCode = "main";
        internal const string cStdPfrStaticVolumeCode = "static";

        #region РСВ

        /// <summary>
        /// Sums one person's past amounts. An empty or null code skips that part, "*" takes every
        /// code, and any other value takes only that code. In each period's `BackwardDocs`, the
        /// first document holding this person's subdoc of the given type decides the period. Its
        /// first non-cancelling subdoc is summed. A cancelling subdoc also ends the period's search
        /// without adding anything from it. Totals from different periods accumulate into the same
        /// per-code items.
        /// </summary>
        internal static PfrRsvPersonPastSums CalcPersonPastSums(this IWcfQueryContext aCtx, PfrSubDocType aDataSubDocType,
            Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo)
        {
            var result = new PfrRsvPersonPastSums();
            bool seekMain = aMainCode.NotNullOrEmpty();
            bool seekAdd = aAddCode.NotNullOrEmpty();
            bool allCodesMain = (aMainCode == "*");
            bool allCodesAdd = (aAddCode == "*");
            var mainItems = new List<PfrRsvPersonPastSums.TMainItem>();
            var addItems = new List<PfrRsvPersonPastSums.TAddItem>();
            bool activeAsked = false;
            bool processedLast = false;

            // With no cached info, the year's corrections for the RSV form are fetched here.
            // Callers looping over many persons can pass a cached value to avoid repeating this
            // lookup.
            if (aCachedCorrectionsInfo == null)
            {
                aCachedCorrectionsInfo = aCtx.GetYearCorrections(aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, false, false);
            }
            // Seeding the single requested code makes the result hold an item for it even when no
            // subdoc carries that code; with "*" items only appear for codes actually found.
            if (seekMain && !allCodesMain)
            {
                mainItems.Add(new PfrRsvPersonPastSums.TMainItem { Code = aMainCode });
            }
            if (seekAdd && !allCodesAdd)
            {
                addItems.Add(new PfrRsvPersonPastSums.TAddItem { Code = aAddCode });
            }
            using (var dbManager = aCtx.GetDbManager())
            {
                // Each period is searched on its own; `processedLast` and `activeAsked` only break
                // out of the inner `BackwardDocs` loop, so the next period is still visited.
                foreach (var corrInfo in aCachedCorrectionsInfo.Periods)
                {
                    foreach (var docCorrInfo in corrInfo.BackwardDocs)
                    {
                        int mainVolumeID = PfrDocQueries.SrvFindVolume(dbManager, docCorrInfo.DocID, docCorrInfo.DbNo, cStdPfrMainVolumeCode);
                        if (mainVolumeID == 0)
                        {
                            continue;
                        }
                        // Both flags are reset per document, so a document without this person's
                        // subdoc leaves them false and the search moves on to the next document.
                        activeAsked = false;
                        processedLast = false;
                        var subdocIDs = PfrDocQueries.SrvGetSubdocsWithPersonAndType(dbManager, docCorrInfo.DbNo, mainVolumeID, aPfrPersonID, aDataSubDocType);
                        foreach (long subDocID in subdocIDs)
                        {
                            // Zero IDs returned by the subdoc lookup are ignored rather than
                            // loaded.
                            if (subDocID == 0)
                            {
                                continue;
                            }
                            var subDocContent = PfrUtils.SubDocContent.LoadSubDoc(dbManager, docCorrInfo.DbNo, subDocID, true, true);
                            bool cancelling = false;
                            // Only correction documents can cancel; a `CorrType` of 3 inside a
                            // non-correction document is not treated as cancelling here.
                            if (docCorrInfo.IsCorrection())
                            {
                                cancelling = subDocContent.ExFields.CorrType == 3;
                            }
                            // A cancelling subdoc contributes nothing, but later subdocs of the
                            // same document are still checked. Whatever happens next, the period's
                            // search stops after this document, so earlier documents cannot add
                            // sums for a cancelled person.
                            if (cancelling)
                            {
                                activeAsked = true;
                                continue;
                            }
                            processedLast = true;
                            if (seekMain)
                            {
                                CalcPersonPastSums_ProcessSubDocForMain(subDocContent, allCodesMain, aMainCode, mainItems);
                            }
                            if (seekAdd)
                            {
                                CalcPersonPastSums_ProcessSubDocForAdd(subDocContent, allCodesAdd, aAddCode, addItems);
                            }
                            // Only the first non-cancelling subdoc of a document is counted, even
                            // if the person has several in it.
                            break;
                        }
                        // This document held the person's data or a cancellation, so older
                        // documents in this period must not be added on top of it.
                        if (processedLast || activeAsked)
                        {
                            break; //foreach (var docCorrInfo in corrInfo.BackwardDocs)
                        }
                    }
                }
            }
            // When a code kind was not sought, its property is left unset rather than given an
            // empty array.
            if (seekMain) result.MainItems = mainItems.ToArray();
            if (seekAdd) result.AddItems = addItems.ToArray();
            return result;
        }

        /// <summary>
        /// Linear search by code; a missing code gets a new item appended, so repeated rows and
        /// periods with the same code all add into one item.
        /// </summary>
        static PfrRsvPersonPastSums.TMainItem CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TMainItem> aItems, string aCode)
        {
            PfrRsvPersonPastSums.TMainItem result = aItems.Find(x => x.Code == aCode);
            if (result == null)
            {
                result = new PfrRsvPersonPastSums.TMainItem { Code = aCode };
                aItems.Add(result);
            }
            return result;
        }

        static PfrRsvPersonPastSums.TAddItem CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TAddItem> aItems, string aCode)
        {
            PfrRsvPersonPastSums.TAddItem result = aItems.Find(x => x.Code == aCode);
            if (result == null)
            {
                result = new PfrRsvPersonPastSums.TAddItem { Code = aCode };
                aItems.Add(result);
            }
            return result;
        }

        /// <summary>
        /// Goes through rows 0 to `RSV_PERS_MAIN_SIZE`−1 and adds matching rows into five totals.
        /// Each total takes three cells, and a row's three flags drop by position:
        /// `FEES_OR_LIMIT_B` drops the first cell of every total, `CIVIL_FEES_OR_LIMIT_B` the
        /// second, and `BASE_OR_LIMIT_B` the third. For example, flags false, true, false with Fees
        /// cells 100, 50 and 20 add 100 + 0 + 20 = 120 to `Fees`.
        /// </summary>
        static void CalcPersonPastSums_ProcessSubDocForMain(PfrUtils.SubDocContent aSubDoc, bool aAllCodes, string aSpecificCode, List<PfrRsvPersonPastSums.TMainItem> aResult)
        {
            string itemCode;
            bool seekThisCode;
            bool feesOverLimit = false;
            bool civilFeesOverLimit = false;
            bool baseOverLimit = false;
            var cells = aSubDoc.Cells;
            // A size of 0 adds nothing, though a pre-seeded item for a specific code still stays
            // in the list.
            int countOfValues = cells.GetInt(PfrKey.RSV_PERS_MAIN_SIZE);
            for (int i = 0; i < countOfValues; i++)
            {
                itemCode = cells.GetString(PfrKey.RSV_PERS_MAIN_CODE, i);
                if (aAllCodes)
                {
                    seekThisCode = true;
                }
                else
                {
                    seekThisCode = (itemCode == aSpecificCode);
                }
                if (seekThisCode)
                {
                    PfrRsvPersonPastSums.TMainItem item = CalcPersonPastSums_FindOrCreate(aResult, itemCode);
                    feesOverLimit = cells.GetBool(PfrKey.RSV_PERS_MAIN_FEES_OR_LIMIT_B, i);
                    civilFeesOverLimit = cells.GetBool(PfrKey.RSV_PERS_MAIN_CIVIL_FEES_OR_LIMIT_B, i);
                    baseOverLimit = cells.GetBool(PfrKey.RSV_PERS_MAIN_BASE_OR_LIMIT_B, i);
                    item.Fees += (feesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_FEES, i))
                        + (civilFeesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_CIVIL_FEES, i))
                        + (baseOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_CIVIL_BASE_MSP, i));
                    item.CivilFees += (feesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_CIVIL_FEES_PART, i))
                        + (civilFeesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_CIVIL_FEES_PART_CONTRACT, i))
                        + (baseOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_CIVIL_BASE, i));
                    item.Base += (feesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_BASE, i))
                        + (civilFeesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_BASE_PART, i))
                        + (baseOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_BASE_PART_CONTRACT, i));
                    item.CivilBase += (feesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_CIVIL_BASE_VKS, i))
                        + (civilFeesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_CIVIL_BASE_PART_VKS, i))
                        + (baseOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_CIVIL_BASE_PART_CONTRACT_VKS, i));
                    item.Tax += (feesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_TAX, i))
                        + (civilFeesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_TAX_CIVIL, i))
                        + (baseOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_MAIN_TAX_CIVIL_MSP, i));
                }
            }
        }

        /// <summary>
        /// Same row walk and positional flag rule as the main variant, over `RSV_PERS_ADD_SIZE`
        /// rows and into two totals, `Fees` and `Tax`. For example, flags true, false, false with
        /// Tax cells 30, 5 and 2 add 0 + 5 + 2 = 7 to `Tax`.
        /// </summary>
        static void CalcPersonPastSums_ProcessSubDocForAdd(PfrUtils.SubDocContent aSubDoc, bool aAllCodes, string aSpecificCode, List<PfrRsvPersonPastSums.TAddItem> aResult)
        {
            string itemCode;
            bool seekThisCode;
            bool feesOverLimit = false;
            bool civilFeesOverLimit = false;
            bool baseOverLimit = false;
            var cells = aSubDoc.Cells;
            int countOfValues = cells.GetInt(PfrKey.RSV_PERS_ADD_SIZE);
            for (int i = 0; i < countOfValues; i++)
            {
                itemCode = cells.GetString(PfrKey.RSV_PERS_ADD_CODE, i);
                if (aAllCodes)
                {
                    seekThisCode = true;
                }
                else
                {
                    seekThisCode = (itemCode == aSpecificCode);
                }
                if (seekThisCode)
                {
                    PfrRsvPersonPastSums.TAddItem item = CalcPersonPastSums_FindOrCreate(aResult, itemCode);
                    feesOverLimit = cells.GetBool(PfrKey.RSV_PERS_ADD_FEES_OR_LIMIT_B, i);
                    civilFeesOverLimit = cells.GetBool(PfrKey.RSV_PERS_ADD_CIVIL_FEES_OR_LIMIT_B, i);
                    baseOverLimit = cells.GetBool(PfrKey.RSV_PERS_ADD_BASE_OR_LIMIT_B, i);
                    item.Fees += (feesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_ADD_FEE, i))
                        + (civilFeesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_ADD_FEE_VKS, i))
                        + (baseOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_ADD_FEE_VKS_MSP, i));
                    item.Tax += (feesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_ADD_TAX, i))
                        + (civilFeesOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_ADD_TAX_VKS, i))
                        + (baseOverLimit ? 0 : cells.GetMoney(PfrKey.RSV_PERS_ADD_TAX_VKS_MSP, i));
                }
            }
        }
        #endregion

        #region Common
        /// <summary>
        /// One per-person subdoc picked by the listing queries. `DbNo` and the three name fields
        /// are filled only by `GetRsvAllActualSubDocs`, which needs them for the `DbNum` column and
        /// for sorting.
        /// </summary>
        private class GRAASD_SubDoc
        {
            public long SubDocID;
            public Guid DocID;
            public string DbNo;
            public Guid PersonID;
            public int SubDocType;
            public int CorrType;
            public int? Num;
            public string Surname;
            public string Name;
            public string Patronymic;

            /// <summary>
            /// Null items are ordered by `SortUtils.CompareForNull`. Others compare surname, then
            /// name, then patronymic, each case-insensitively in the current culture. `SubDocID`
            /// breaks ties, so two persons with the same full name still get a stable order.
            /// </summary>
            public static int FioSorter(GRAASD_SubDoc aItem1, GRAASD_SubDoc aItem2)
            {
                if (aItem1 == null || aItem2 == null) { return SortUtils.CompareForNull(aItem1, aItem2); }
                int result = 0;
                // Сначала по ФИО
                result = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Surname, aItem2.Surname);
                if (result != 0) return result;
                result = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Name, aItem2.Name);
                if (result != 0) return result;
                result = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Patronymic, aItem2.Patronymic);
                if (result != 0) return result;
                return SortUtils.Compare(aItem1.SubDocID, aItem2.SubDocID);
            }

            /// <summary>
            /// Value 3 is the cancelling correction type used by every routine in this class.
            /// </summary>
            public bool IsCancelling()
            {
                return CorrType == 3;
            }
        }

        /// <summary>
        /// Запрос: выбирает все записи подразделов
        /// Входящие параметры:
        ///     @PfrSubDocType - тип подраздела
        ///     @DocID - ID документа
        /// Выходные колонки:
        ///     ID - ID подраздела
        ///     PersionID - ID PFR-физика
        ///     SubdocType - тип подраздела
        ///     DocID
        ///     DbNum
        /// </summary>
        internal static OiDataTable GetRsvAllActualSubDocs(this IWcfQueryContext aCtx, PfrSubDocType aDataSubDocType, Guid aDocID, bool aSortByFio)
        {
            // The `DbNum` column carries the document's `DbNo`, so a caller can load each subdoc
            // from the database that holds it.
            OiDataTable result = new OiDataTable(
                "ID", typeof(long), "PersonID", typeof(Guid?), "SubdocType", typeof(short), "DocID", typeof(Guid), "DbNum", typeof(string));
            using (var dbManager = aCtx.GetDbManager())
            {
                var docInfo = DocQueries.SrvGetShortDocInfo(dbManager, aDocID);
                // An unknown document yields an empty table with the columns already defined.
                if (docInfo.DocID.IsEmpty())
                {
                    return result;
                }
                // Corrections of every kind for the document's stream and period are used, with
                // `aDocID` passed as the reference document.
                var periodCorr = DocQueries.SrvGetPeriodCorrections(dbManager, docInfo.AccStreamID, docInfo.PeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.All, aDocID);
                var tmpDict = new Dictionary<Guid, GRAASD_SubDoc>();
                GRAASD_SubDoc currItem = null;
                // A person's entry comes from the first document in `BackwardDocs` order that has
                // a row for them. Rows from later documents never replace it, because they fail
                // the `DocID` match below.
                foreach (var docCorrInfo in periodCorr.BackwardDocs)
                {
                    int mainVolumeID = PfrDocQueries.SrvFindVolume(dbManager, docCorrInfo.DocID, docCorrInfo.DbNo, cStdPfrMainVolumeCode);
                    if (mainVolumeID == 0)
                    {
                        continue;
                    }
                    NpgsqlCommand cmd;
                    // The table name is built from the document's `DbNo` prefix so the same query
                    // reads whichever database holds that document. Volume and type go in as
                    // parameters.
                    cmd = ServerUtils.CreateTextSqlCommand(dbManager,
                        "select ID, PFR_PERSON_ID as PersonID, SUBDOC_TYPE as SubdocType, SURNAME, NAME, PATRONYMIC, CORRTYPE from " + SqlUtils.SqlDbPrefix(docCorrInfo.DbNo) + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID and SUBDOC_TYPE = @SubDocType;");
                    using (cmd)
                    {
                        ServerUtils.AddInputParam(cmd, "VolumeID", mainVolumeID, NpgsqlDbType.Integer);
                        ServerUtils.AddInputParam(cmd, "SubDocType", (int)aDataSubDocType, NpgsqlDbType.Integer);
                        using (var reader = ServerUtils.XExecuteReader(cmd, CommandBehavior.SingleResult))
                        {
                            while (reader.Read())
                            {
                                Guid personID = ServerUtils.XGetGuid(reader, 1);
                                int corrType;
                                // Rows of non-correction documents count as type 1. In correction
                                // documents, the `CORRTYPE` byte is read and a null value goes
                                // through `Denull`.
                                if (docCorrInfo.IsCorrection())
                                {
                                    corrType = ServerUtils.XGetByteOrNull(reader, 6).Denull();
                                }
                                else
                                {
                                    corrType = 1;
                                }
                                // `currItem` is null when this person has no entry yet. In that
                                // case the current row becomes the entry, along with its document,
                                // database and name fields.
                                currItem = tmpDict.GetValueDef(personID);
                                if (currItem == null)
                                {
                                    tmpDict.Add(personID, new GRAASD_SubDoc
                                    {
                                        SubDocID = ServerUtils.XGetInt64(reader, 0),
                                        DocID = docCorrInfo.DocID,
                                        DbNo = docCorrInfo.DbNo,
                                        PersonID = personID,
                                        SubDocType = ServerUtils.XGetInt16(reader, 2),
                                        Surname = ServerUtils.XGetString(reader, 3),
                                        Name = ServerUtils.XGetString(reader, 4),
                                        Patronymic = ServerUtils.XGetString(reader, 5),
                                        CorrType = corrType,
                                    });
                                }
                                else if (currItem.DocID == docCorrInfo.DocID) // Если в одном докменте два отчёта, то выбирается первый.
                                {
                                    // Within one document, a cancelling row already taken gives
                                    // way to a later type-1 row of the same person. For example,
                                    // rows 3 then 1 leave the type-1 row; rows 1 then 3 keep the
                                    // first. Any other pair keeps the first row.
                                    if ((corrType == 1) && (currItem.CorrType == 3))
                                    {
                                        currItem.SubDocID = ServerUtils.XGetInt64(reader, 0);
                                        currItem.SubDocType = ServerUtils.XGetInt16(reader, 2);
                                        currItem.Surname = ServerUtils.XGetString(reader, 3);
                                        currItem.Name = ServerUtils.XGetString(reader, 4);
                                        currItem.Patronymic = ServerUtils.XGetString(reader, 5);
                                        currItem.CorrType = corrType;
                                    }
                                }
                            }
                        }
                    }
                }
                // Cancelling entries are dropped in both branches. Because such an entry already
                // occupies the person's key, older documents cannot bring that person back into
                // the result.
                if (aSortByFio)
                {
                    var tmpList = tmpDict.Values.Where(x => !x.IsCancelling()).ToList();
                    tmpList.Sort((x, y) => GRAASD_SubDoc.FioSorter(x, y));
                    foreach (var item in tmpList)
                    {
                        GRAASD_SubDoc row = item;
                        result.AddRow(row.SubDocID, row.PersonID, (short)row.SubDocType, row.DocID, row.DbNo);
                    }
                }
                else
                {
                    // Without sorting, rows follow the dictionary's enumeration order, which
                    // callers should not rely on.
                    foreach (var item in tmpDict.Values.Where(x => !x.IsCancelling()))
                    {
                        GRAASD_SubDoc row = item;
                        result.AddRow(row.SubDocID, row.PersonID, (short)row.SubDocType, row.DocID, row.DbNo);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Запрос: выбирает все записи подразделов
        /// Входящие параметры:
        ///     @PfrSubDocType - тип подраздела
        ///     @DocID - ID документа
        /// Выходные колонки:
        ///     ID - ID подраздела
        ///     PersionID - ID PFR-физика
        ///     SubdocType - тип подраздела
        ///     DocID 
        /// </summary>
        internal static OiDataTable GetRsvAllActualSubDocs_InPeriodForPersons(this IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID, PfrSubDocType aDataSubDocType, List<Guid> aPfrPersonIDs)
        {
            // Unlike the single-document listing, this table has no `DbNum` column and the query
            // reads no name fields.
            OiDataTable result = new OiDataTable(
                "ID", typeof(long), "PersonID", typeof(Guid?), "SubdocType", typeof(short), "DocID", typeof(Guid));
            // Группировка по подгруппам
            var personsGroups = aPfrPersonIDs.SplitIntoChunksList(32);
            using (var dbManager = aCtx.GetDbManager())
            {
                // Only earlier documents of the period are used, with no reference document. A
                // null result or an empty `BackwardDocs` returns the empty table.
                var periodCorr = DocQueries.SrvGetPeriodCorrections(dbManager, aAccStreamID, aPeriodID, aTemplateTypeID, PeriodCorrectiosType.Earlier, Guid.Empty);
                if (periodCorr == null) { return result; }
                if (periodCorr.BackwardDocs.IsNullOrEmpty()) { return result; } // Нет документов
                var tmpDict = new Dictionary<Guid, GRAASD_SubDoc>();
                GRAASD_SubDoc currItem = null;
                foreach (var docCorrInfo in periodCorr.BackwardDocs)
                {
                    int mainVolumeID = PfrDocQueries.SrvFindVolume(dbManager, docCorrInfo.DocID, docCorrInfo.DbNo, cStdPfrMainVolumeCode);
                    if (mainVolumeID == 0)
                    {
                        continue;
                    }
                    foreach (var personsGroup in personsGroups)
                    {
                        // The group's person-ID condition is spliced between the volume filter and
                        // the subdoc-type filter, with " and " passed as its connector.
                        string querySql = SqlUtils.BelongsToListCondition("PFR_PERSON_ID", personsGroup, " and ");
                        // This query reads the table under the document's database prefix, as
                        // the other queries do.
                        string sqlText = "select ID, PFR_PERSON_ID as PersonID, SUBDOC_TYPE as SubdocType, CORRTYPE from " + SqlUtils.SqlDbPrefix(docCorrInfo.DbNo) + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID " +
                            querySql +
                        " and SUBDOC_TYPE = @SubDocType;";
                        var cmd = ServerUtils.CreateTextSqlCommand(dbManager, sqlText);
                        using (cmd)
                        {
                            ServerUtils.AddInputParam(cmd, "VolumeID", mainVolumeID, NpgsqlDbType.Integer);
                            ServerUtils.AddInputParam(cmd, "SubDocType", (int)aDataSubDocType, NpgsqlDbType.Integer);
                            using (var reader = cmd.ExecuteReader(CommandBehavior.SingleResult))
                            {
                                while (reader.Read())
                                {
                                    Guid personID = ServerUtils.XGetGuid(reader, 1);
                                    int corrType;
                                    if (docCorrInfo.IsCorrection())
                                    {
                                        // Column 3 is `CORRTYPE` in this narrower select, unlike
                                        // column 6 in the single-document listing.
                                        corrType = ServerUtils.XGetByteOrNull(reader, 3).Denull();
                                    }
                                    else
                                    {
                                        corrType = 1;
                                    }
                                    currItem = tmpDict.GetValueDef(personID);
                                    if (currItem == null)
                                    {
                                        tmpDict.Add(personID, new GRAASD_SubDoc
                                        {
                                            SubDocID = ServerUtils.XGetInt64(reader, 0),
                                            DocID = docCorrInfo.DocID,
                                            PersonID = personID,
                                            SubDocType = ServerUtils.XGetInt16(reader, 2),
                                            CorrType = corrType,
                                        });
                                    }
                                    else if (currItem.DocID == docCorrInfo.DocID) // Если в одном документе два отчёта, то выбирается первый.
                                    {
                                        if ((corrType == 1) && (currItem.CorrType == 3))
                                        {
                                            currItem.SubDocID = ServerUtils.XGetInt64(reader, 0);
                                            currItem.SubDocType = ServerUtils.XGetInt16(reader, 2);
                                            currItem.CorrType = corrType;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Entries whose deciding row is cancelling are not filtered here. Since the table
                // has no `CorrType` column, they appear as ordinary rows.
                foreach (var item in tmpDict.Values)
                {
                    result.AddRow(item.SubDocID, item.PersonID, (short)item.SubDocType, item.DocID);
                }
            }
            return result;
        }

        /// <summary>
        /// Находит предыдущую корректировку для данной
        /// </summary>
        internal static PreceededSubDocInfo GetPreceededCorrectedSubDoc(this IWcfQueryContext aCtx, PfrSubDocType aDataSubDocType, Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
        {
            // Stays null when no document holds a type-1 row for this person; callers must handle
            // that.
            PreceededSubDocInfo result = null;
            if (aCachedCorrectionsInfo == null)
            {
                // With no cached info, earlier and current corrections of the RSV form are
                // fetched, with `aDocID` as the reference document.
                aCachedCorrectionsInfo = aCtx.GetPeriodCorrections(aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.EarlierAndCurrent, aDocID);
            }
            using (var dbManager = aCtx.GetDbManager())
            {
                int corrType;
                // The first document in `BackwardDocs` order that has a type-1 row for the person
                // wins. In non-correction documents every row counts as type 1, so the first
                // matching row is taken.
                foreach (var docCorrInfo in aCachedCorrectionsInfo.BackwardDocs)
                {
                    int mainVolumeID = PfrDocQueries.SrvFindVolume(dbManager, docCorrInfo.DocID, docCorrInfo.DbNo, cStdPfrMainVolumeCode);
                    if (mainVolumeID == 0)
                    {
                        continue;
                    }
                    NpgsqlCommand cmd;
                    cmd = ServerUtils.CreateTextSqlCommand(dbManager,
                        "select ID, CORRTYPE from " + SqlUtils.SqlDbPrefix(docCorrInfo.DbNo) + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID and PFR_PERSON_ID = @PfrPersonID and SUBDOC_TYPE = @SubDocType;");
                    using (cmd)
                    {
                        ServerUtils.AddInputParam(cmd, "VolumeID", mainVolumeID, NpgsqlDbType.Integer);
                        ServerUtils.AddInputParam(cmd, "PfrPersonID", aPfrPersonID, NpgsqlDbType.Uuid);
                        ServerUtils.AddInputParam(cmd, "SubDocType", (int)aDataSubDocType, NpgsqlDbType.Integer);
                        using (var reader = ServerUtils.XExecuteReader(cmd, CommandBehavior.SingleResult))
                        {
                            while (reader.Read())
                            {
                                if (docCorrInfo.IsCorrection())
                                {
                                    corrType = ServerUtils.XGetByteOrNull(reader, 1).Denull();
                                }
                                else
                                {
                                    corrType = 1;
                                }
                                // Cancelling rows and any other non-1 types are skipped. The
                                // search goes on through the rest of this document and then into
                                // the next ones.
                                if (corrType != 1)
                                {
                                    continue;
                                }
                                result = new PreceededSubDocInfo
                                {
                                    DocID = docCorrInfo.DocID,
                                    DbNo = docCorrInfo.DbNo,
                                    SubDocID = ServerUtils.XGetInt64(reader, 0)
                                };
                                // Only stops reading this document's rows; the check after the
                                // reader closes ends the outer document loop.
                                break; // Нашли
                            }
                        }
                    }
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
