/*
 * Collects a person's or a document's subdocuments from the main volume of an RSV document and its
 * corrections, and totals per-code amounts from them. Each public method gets a list of correction
 * documents (BackwardDocs) from DocQueries, finds each document's main volume, and reads
 * B2N_PFR_SUBDOC in the database selected by that document's DbNo prefix. In correction documents
 * a subdoc with CorrType 3 counts as cancelling, while rows from non-correction documents are
 * always treated as CorrType 1. For each person the first document in BackwardDocs order that
 * holds a subdoc wins. Each method opens and disposes its own DbManager, and no state is shared
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics.Contracts;
using System.Data.SqlClient;
using System.Data;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.PfrUtils;
using NLog;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
    /// <summary>
    /// Stateless helpers. Every method takes a query context, and optional cached correction info
    /// avoids reloading it when the caller already has it.
    /// </summary>
    internal static class Rsv_Common_2020_2023
    {
        /// <summary>
        /// Volume code passed to PfrDocQueries.SrvFindVolume; every query here reads only subdocs
        /// of the volume found with this code.
        /// </summary>
        internal const String cStdPfrMainVolumeCode = "main";
        internal const String cStdPfrStaticVolumeCode = "static";

        #region ASD

        /// <summary>
        /// Working record for one person during the merge of documents, keyed by PersonID in a
        /// dictionary. The fields are overwritten in place when a later row of the same document
        /// replaces a cancelling entry.
        /// </summary>
        private class GRAASD_SubDoc
        {
            public Int64 SubDocID = 0;
            public Guid DocID = Guid.Empty;
            public String DbNo = null;
            public Guid PersonID = Guid.Empty;
            /// <summary>
            /// SubDocType is copied to the output cast to Int16, matching the table's "SubdocType"
            /// column type. CorrType is 1 for rows from non-correction documents and the stored
            /// CORRTYPE for correction documents.
            /// </summary>
            public Int32 SubDocType = 0;
            public Int32 CorrType = 0;
            public Int32? Num = null;

            public String Surname = null;
            public String Name = null;
            public String Patronymic = null;

            /// <summary>
            /// Comparison delegate for List.Sort: surname, then name, then patronymic, each
            /// compared with culture-aware ignore-case rules. SubDocID is the final tie-break, so
            /// two people with identical full names still get a fixed order.
            /// </summary>
            public static Int32 FioSorter(GRAASD_SubDoc aItem1, GRAASD_SubDoc aItem2)
            {
                // When either side is null, the outcome is delegated to SortUtils.CompareForNull
                // and the name fields are never read.
                if ((null == aItem1) || (null == aItem2))
                    return SortUtils.CompareForNull(aItem1, aItem2);

                Int32 rslt = 0;

                rslt = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Surname, aItem2.Surname);
                if (0 != rslt)
                    return rslt;
                rslt = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Name, aItem2.Name);
                if (0 != rslt)
                    return rslt;
                rslt = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Patronymic, aItem2.Patronymic);
                if (0 != rslt)
                    return rslt;

                return SortUtils.Compare(aItem1.SubDocID, aItem2.SubDocID);
            }

            /// <summary>
            /// Если подтип ТДС аннулирующий
            /// </summary>
            /// <returns>входит или не входит</returns>
            public Boolean IsCancelling()
            {
                // CorrType 3 is the value that GetRsvAllActualSubDocs filters out of its output.
                return (CorrType == 3);
            }
        };

        /// <summary>
        /// Загружает все актуальные а.СЗВ-СТАЖ по отчетному документу 
        /// с учетом корректировок более поздних актуальных.
        /// </summary>
        /// <param name="aCtx">Контекст для работы с базой данных</param>
        /// <param name="aDataSubDocType">ТДС</param>
        /// <param name="aDocID">ИД документа</param>
        /// <param name="aSortByFio">Сортировать по ФИО</param>
        /// <returns>Перечень а.СЗВ-СТАЖ</returns>
        internal static OiDataTable GetRsvAllActualSubDocs(IWcfQueryContext aCtx,
            PfrSubDocType aDataSubDocType, Guid aDocID, Boolean aSortByFio)
        {
            // The output columns are ID, PersonID, SubdocType, DocID and DbNum; AddRow below
            // passes values in exactly this order.
            OiDataTable rslt
                = new OiDataTable(new Object[] { "ID", typeof(Int64), "PersonID", typeof(Guid?), "SubdocType", typeof(Int16), "DocID", typeof(Guid), "DbNum", typeof(String) });

            using (IOiDbManager DbManager = aCtx.GetDbManager())
            {
                // An unknown document yields an empty table rather than an exception, and no
                // correction lookup is done.
                DocQueries.DocShortInfo DocInfo = DocQueries.SrvGetShortDocInfo(DbManager, aDocID);
                if (DocInfo.DocID.IsEmpty())
                {
                    return rslt;
                }

                // Uses the stream and period of the given document with mode ToActID, anchored at
                // aDocID, so BackwardDocs is the chain of RSV documents relevant to that act.
                PeriodDocCorrections AllCorrections = DocQueries.SrvGetPeriodCorrections(DbManager, DocInfo.AccStreamID,
                    DocInfo.PeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.ToActID, aDocID);

                // One entry per PersonID. Because Add is called only when GetValueDef finds
                // nothing, the first document that mentions a person keeps that person, and later
                // documents are ignored for them.
                Dictionary<Guid, GRAASD_SubDoc> l_AllSubDocs = new Dictionary<Guid, GRAASD_SubDoc>();
                GRAASD_SubDoc l_CurSubDoc = null;

                foreach (DocCorrectionInfo CorrInfo in AllCorrections.BackwardDocs)
                {
                    // A document without a main volume (VolumeID 0) contributes nothing and is
                    // skipped.
                    Int32 VolumeID = PfrDocQueries.SrvFindVolume(DbManager, CorrInfo.DocID, CorrInfo.DbNo, cStdPfrMainVolumeCode);
                    if (VolumeID != 0)
                    {
                        Guid SubDocPersonID;
                        Int32 SubDocCorrType;
                        // The column order fixes the reader indexes used below: 0 ID, 1 PersonID,
                        // 2 SubdocType, 3 to 5 the name parts, 6 CORRTYPE. Changing the select
                        // list requires changing every XGet index.
                        String Sql = @"select [ID], [PFR_PERSON_ID] as PersonID, [SUBDOC_TYPE] as SubdocType, [SURNAME], [NAME], [PATRONYMIC], [CORRTYPE] from " +
                            SqlUtils.SqlDbPrefix(CorrInfo.DbNo) + @"[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID and [SUBDOC_TYPE] = @SubDocType;";
                        using (SqlCommand Cmd = ServerUtils.CreateTextSqlCommand(DbManager, Sql))
                        {
                            ServerUtils.AddInputParam(Cmd, "@VolumeID", VolumeID, SqlDbType.Int);
                            ServerUtils.AddInputParam(Cmd, "@SubDocType", (Int32)aDataSubDocType, SqlDbType.Int);

                            using (SqlDataReader Reader = Cmd.ExecuteReader(CommandBehavior.SingleResult))
                            {
                                while (Reader.Read())
                                {
                                    SubDocPersonID = ServerUtils.XGetGuid(Reader, 1);
                                    // CORRTYPE is only meaningful in correction documents; rows of
                                    // a primary document are always taken as ordinary (1), so they
                                    // can never be cancelling.
                                    if (CorrInfo.IsCorrection())
                                    {
                                        SubDocCorrType = ServerUtils.XGetByteOrNull(Reader, 6).Denull();
                                    }
                                    else
                                    {
                                        SubDocCorrType = 1;
                                    }
                                    // GetValueDef returns null when the person is not yet
                                    // collected, which selects the insert branch.
                                    l_CurSubDoc = l_AllSubDocs.GetValueDef(SubDocPersonID);
                                    if (l_CurSubDoc == null)
                                    {
                                        l_AllSubDocs.Add(
                                            SubDocPersonID, new GRAASD_SubDoc()
                                            {
                                                SubDocID = ServerUtils.XGetInt64(Reader, 0),
                                                DocID = CorrInfo.DocID,
                                                DbNo = CorrInfo.DbNo,
                                                PersonID = SubDocPersonID,
                                                SubDocType = ServerUtils.XGetInt16(Reader, 2),
                                                Surname = ServerUtils.XGetString(Reader, 3),
                                                Name = ServerUtils.XGetString(Reader, 4),
                                                Patronymic = ServerUtils.XGetString(Reader, 5),
                                                CorrType = SubDocCorrType
                                            }
                                        );
                                    }
                                    else
                                    {
                                        // The only override: within the same document, a CorrType
                                        // 1 row replaces an already stored cancelling (3) entry.
                                        // So if a correction holds both kinds of row for one
                                        // person, the ordinary one wins whatever the row order. A
                                        // row from a different document never replaces anything.
                                        if ((l_CurSubDoc.DocID == CorrInfo.DocID)&&(SubDocCorrType==1) &&(l_CurSubDoc.CorrType==3))
                                        {
                                            l_CurSubDoc.SubDocID = ServerUtils.XGetInt64(Reader, 0);
                                            l_CurSubDoc.SubDocType = ServerUtils.XGetInt16(Reader, 2);
                                            l_CurSubDoc.Surname = ServerUtils.XGetString(Reader, 3);
                                            l_CurSubDoc.Name = ServerUtils.XGetString(Reader, 4);
                                            l_CurSubDoc.Patronymic = ServerUtils.XGetString(Reader, 5);
                                            l_CurSubDoc.CorrType = SubDocCorrType;
                                        }
                                    }
                                }
                            } 
                        }
                    }
                }

                // Cancelling entries are removed in both branches, so a person whose winning
                // document only cancels them is absent from the result.
                if (aSortByFio)
                {
                    List<GRAASD_SubDoc> lall = l_AllSubDocs.Values.Where(x => (!x.IsCancelling())).ToList();
                    // FioSorter orders by name parts and then by SubDocID.
                    lall.Sort((x, y) => GRAASD_SubDoc.FioSorter(x,y));
                    foreach (GRAASD_SubDoc SubDoc in lall)
                    {
                        rslt.AddRow(new Object[] { SubDoc.SubDocID, SubDoc.PersonID, (Int16)SubDoc.SubDocType, SubDoc.DocID, SubDoc.DbNo });
                    }
                }
                else
                {
                    // Without sorting, rows follow the dictionary's enumeration order, which is
                    // not a defined order.
                    foreach (GRAASD_SubDoc SubDoc in l_AllSubDocs.Values.Where(x => (!x.IsCancelling())))
                    {
                        rslt.AddRow(new Object[] { SubDoc.SubDocID, SubDoc.PersonID, (Int16)SubDoc.SubDocType, SubDoc.DocID, SubDoc.DbNo });
                    }
                }
            }
            return rslt;
        }

        /// <summary>
        /// Загружает все актуальные а.СЗВ-СТАЖ по отчетному документу 
        /// с учетом корректировок более поздних актуальных.
        /// </summary>
        /// <param name="aCtx">Контекст для работы с базой данных</param>
        /// <param name="aAccStreamID">Идентификатор каркаса учетной записи</param>
        /// <param name="aPeriodID">Идентификатор временного периода</param>
        /// <param name="aTemplateTypeID">Идентификатор типа шаблона документа</param>
        /// <param name="aDataSubDocType">ТДС</param>
        /// <param name="aPfrPersonIDs">Перечень ИД физлиц</param>
        /// <returns>Перечень а.СЗВ-СТАЖ</returns>
        internal static OiDataTable GetRsvAllActualSubDocs_InPeriodForPersons(IWcfQueryContext aCtx,
            Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID,
            PfrSubDocType aDataSubDocType, List<Guid> aPfrPersonIDs)
        {
            // Four columns: this variant carries no DbNum and no name fields.
            OiDataTable rslt
                = new OiDataTable(new Object[] { "ID", typeof(Int64), "PersonID", typeof(Guid?), "SubdocType", typeof(Int16), "DocID", typeof(Guid) });

            // Person IDs are queried in groups of at most 32 per statement, keeping each generated
            // IN-style condition short. With 70 IDs, each main volume would be queried three
            // times.
            List<List<Guid>> l_personIdsChunks = aPfrPersonIDs.SplitIntoChunksList(32);

            using (IOiDbManager DbManager = aCtx.GetDbManager())
            {
                // Mode ToPeriod with an empty anchor document takes the corrections of the whole
                // period for the given template type instead of a single act.
                PeriodDocCorrections AllCorrections = DocQueries.SrvGetPeriodCorrections(DbManager, aAccStreamID,
                    aPeriodID, aTemplateTypeID, PeriodCorrectiosType.ToPeriod, Guid.Empty);
                // No correction info or no documents gives an empty table before any volume
                // lookup.
                if (AllCorrections == null)
                {
                    return rslt;
                }
                if (AllCorrections.BackwardDocs.IsNullOrEmpty())
                {
                    return rslt;
                }

                Dictionary<Guid, GRAASD_SubDoc> l_AllSubDocs = new Dictionary<Guid, GRAASD_SubDoc>();
                GRAASD_SubDoc l_CurSubDoc = null;

                foreach (DocCorrectionInfo CorrInfo in AllCorrections.BackwardDocs)
                {
                    Int32 VolumeID = PfrDocQueries.SrvFindVolume(DbManager, CorrInfo.DocID, CorrInfo.DbNo, cStdPfrMainVolumeCode);
                    if (VolumeID != 0)
                    {
                        foreach (List<Guid> lpi in l_personIdsChunks)
                        {
                            // Builds the person filter for this chunk, prefixed by " and " so it
                            // can follow the VOLUME_ID condition directly in the SQL text.
                            String l_aPfrPersonIDs_Condition = SqlUtils.BelongsToListCondition("PFR_PERSON_ID", lpi, " and ");

                            Guid SubDocPersonID;
                            Int32 SubDocCorrType;
                            // Here CORRTYPE is column 3, not 6 as in GetRsvAllActualSubDocs,
                            // because the name columns are not selected.
                            String Sql = @"select [ID], [PFR_PERSON_ID] as PersonID, [SUBDOC_TYPE] as SubdocType, [CORRTYPE] from " + SqlUtils.SqlDbPrefix(CorrInfo.DbNo) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID " + l_aPfrPersonIDs_Condition + @" and [SUBDOC_TYPE] = @SubDocType;";
                            using (SqlCommand Cmd = ServerUtils.CreateTextSqlCommand(DbManager, Sql))
                            {
                                ServerUtils.AddInputParam(Cmd, "@VolumeID", VolumeID, SqlDbType.Int);
                                ServerUtils.AddInputParam(Cmd, "@SubDocType", (Int32)aDataSubDocType, SqlDbType.Int);

                                using (SqlDataReader Reader = Cmd.ExecuteReader(CommandBehavior.SingleResult))
                                {
                                    while (Reader.Read())
                                    {
                                        SubDocPersonID = ServerUtils.XGetGuid(Reader, 1);
                                        if (CorrInfo.IsCorrection())
                                        {
                                            SubDocCorrType = ServerUtils.XGetByteOrNull(Reader, 3).Denull();
                                        }
                                        else
                                        {
                                            SubDocCorrType = 1;
                                        }
                                        // The merge key is PersonID across all chunks and
                                        // documents, so the first document in BackwardDocs order
                                        // that holds the person wins, as in
                                        // GetRsvAllActualSubDocs.
                                        l_CurSubDoc = l_AllSubDocs.GetValueDef(SubDocPersonID);
                                        if (l_CurSubDoc == null)
                                        {
                                            l_AllSubDocs.Add(
                                                SubDocPersonID, new GRAASD_SubDoc()
                                                {
                                                    SubDocID = ServerUtils.XGetInt64(Reader, 0),
                                                    DocID = CorrInfo.DocID,
                                                    PersonID = SubDocPersonID,
                                                    SubDocType = ServerUtils.XGetInt16(Reader, 2),
                                                    CorrType = SubDocCorrType
                                                }
                                            );
                                        }
                                        else
                                        {
                                            // Same rule as in GetRsvAllActualSubDocs: only a
                                            // CorrType 1 row of the same document replaces a
                                            // stored CorrType 3 entry.
                                            if ((l_CurSubDoc.DocID == CorrInfo.DocID) && (SubDocCorrType == 1) && (l_CurSubDoc.CorrType == 3))
                                            {
                                                l_CurSubDoc.SubDocID = ServerUtils.XGetInt64(Reader, 0);
                                                l_CurSubDoc.SubDocType = ServerUtils.XGetInt16(Reader, 2);
                                                l_CurSubDoc.CorrType = SubDocCorrType;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Every collected entry is written as stored, with no IsCancelling filter and no
                // sorting.
                foreach (GRAASD_SubDoc SubDoc in l_AllSubDocs.Values)
                {
                    rslt.AddRow(new Object[] { SubDoc.SubDocID, SubDoc.PersonID, (Int16)SubDoc.SubDocType, SubDoc.DocID });
                }
            }

            return rslt;
        }

        /// <summary>
        /// Totals one person's amounts per code over all periods of the year's RSV corrections.
        /// aMainCode and aAddCode each select a single code, "*" for every code, or null/empty to
        /// skip that part. For each period, only the subdoc of the first document in BackwardDocs
        /// that has one for the person is summed.
        /// </summary>
        internal static PfrRsvPersonPastSums CalcPersonPastSums(IWcfQueryContext aCtx,
            Domain.Enums.PfrSubDocType aDataSubDocType, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, String aMainCode, String aAddCode,
            YearDocCorrections aCachedCorrectionsInfo)
        {
            PfrRsvPersonPastSums rslt = new PfrRsvPersonPastSums();

            // A null or empty code turns off that whole part, including its result array.
            Boolean aCalcMain = aMainCode.NotNullOrEmpty();
            Boolean aCalcAdd = aAddCode.NotNullOrEmpty();

            // "*" collects every code found in the grids. Any other value is compared for exact
            // equality with each row's code.
            Boolean aMainAllCodes = (aMainCode == "*");
            Boolean aAddAllCodes = (aAddCode == "*");

            List<PfrRsvPersonPastSums.TMainItem> l_Main = new List<PfrRsvPersonPastSums.TMainItem>();
            List<PfrRsvPersonPastSums.TAddItem> l_add = new List<PfrRsvPersonPastSums.TAddItem>();

            Boolean l_has_not_actual = false;
            Boolean l_act_is_empty = false;

            // Year corrections are loaded only when the caller passes none; the flags passed are
            // false, false.
            if (aCachedCorrectionsInfo == null)
            {
                aCachedCorrectionsInfo = DocQueries.GetYearCorrections(aCtx,
                    aAccStreamID,aPeriodID,
                    Domain.Enums.B2DocForms.Rsv.Type_Guid, false, false);
            }

            // A specific code is pre-seeded with a zero item so the result holds that code even
            // when no row matches it.
            if (aCalcMain && !aMainAllCodes)
            {
                l_Main.Add(new PfrRsvPersonPastSums.TMainItem() { Code = aMainCode });
            }

            if (aCalcAdd && !aAddAllCodes)
            {
                l_add.Add(new PfrRsvPersonPastSums.TAddItem() { Code = aAddCode });
            }

            using (IOiDbManager DbManager = aCtx.GetDbManager())
            {
                // Periods are all walked. The break further down only leaves the document loop of
                // the current period.
                foreach (PeriodDocCorrections PeriodCorrInfo in aCachedCorrectionsInfo.Periods)
                {
                    foreach (DocCorrectionInfo CorrInfo in PeriodCorrInfo.BackwardDocs)
                    {
                        Int32 VolumeID = PfrDocQueries.SrvFindVolume(DbManager, CorrInfo.DocID, CorrInfo.DbNo, cStdPfrMainVolumeCode);
                        if (VolumeID != 0)
                        {
                            // Both flags are reset per document, so the decision to stop looking
                            // in this period depends only on the current document's subdocs.
                            l_has_not_actual = false;
                            l_act_is_empty = false;

                            // Only subdocs of the given person and subdoc type in this document's
                            // main volume are considered.
                            List<Int64> l_subdocIds = PfrDocQueries.SrvGetSubdocsWithPersonAndType(DbManager, CorrInfo.DbNo, VolumeID,
                                                                                                   aPfrPersonID, aDataSubDocType);
                            foreach (Int64 SubDocID in l_subdocIds)
                            {
                                // A zero ID is skipped without loading content.
                                if (SubDocID != 0)
                                {
                                    SubDocContent l_SubDoc = SubDocContent.LoadSubDoc(DbManager, CorrInfo.DbNo, SubDocID, true, true);

                                    Boolean l_isCanceling = false;

                                    // Only correction documents can cancel; in a primary document
                                    // every subdoc is summed.
                                    if (CorrInfo.IsCorrection())
                                    {
                                        l_isCanceling = (l_SubDoc.ExFields.CorrType == 3);
                                    }

                                    // A cancelling subdoc adds nothing, but the loop continues, so
                                    // an ordinary subdoc later in the same document is still
                                    // summed.
                                    if (l_isCanceling)
                                    {
                                        l_has_not_actual = true;
                                    }
                                    else
                                    {
                                        // The flag is set once an ordinary subdoc has been summed,
                                        // which ends the search in this period.
                                        l_act_is_empty = true;
                                        
                                        // начисленные взносы
                                        if (aCalcMain)
                                        {
                                            CalcPersonPastSums_ProcessSubDocForMain(l_SubDoc, aMainAllCodes, aMainCode, l_Main);
                                        }
                                        // After the main part, the additional part is processed
                                        // only if requested. In either case the subdoc loop ends
                                        // after the first ordinary subdoc, so each document
                                        // contributes at most one subdoc.
                                        if (!aCalcAdd)
                                        {
                                            // мы загружаем только одну запись, последнюю актуальную - все так..
                                            break;
                                        }
                                        // удержанные взносы
                                        CalcPersonPastSums_ProcessSubDocForAdd(l_SubDoc, aAddAllCodes, aAddCode, l_add);
                                        // выход
                                        break;
                                    }
                                }
                            }//by subdocs

                            // Stop at the first document that had either a summed or a cancelling
                            // subdoc. Older documents of this period are then not read, so a
                            // cancelling correction leaves the period with zero contribution.
                            if (l_act_is_empty || l_has_not_actual)
                            {
                                break;//for
                            }
                        }
                    }
                }
            }

            // Arrays are assigned only for requested parts; skipped parts keep whatever
            // PfrRsvPersonPastSums sets by default.
            if (aCalcMain)
            {
                rslt.MainItems = l_Main.ToArray();
            }
            if (aCalcAdd)
            {
                rslt.AddItems = l_add.ToArray();
            }

            return rslt;
        }

        /// <summary>
        /// Linear search by exact Code equality. A new item is appended at the end, so the result
        /// keeps the order in which codes first appear.
        /// </summary>
        private static PfrRsvPersonPastSums.TMainItem CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TMainItem> aItems, String aCode)
        {
            PfrRsvPersonPastSums.TMainItem l_found = aItems.Find(x => (x.Code == aCode));
            if (l_found == null)
            {
                l_found = new PfrRsvPersonPastSums.TMainItem() { Code = aCode };
                aItems.Add(l_found);
            }
            return l_found;
        }

        private static PfrRsvPersonPastSums.TAddItem CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TAddItem> aItems, String aCode)
        {
            PfrRsvPersonPastSums.TAddItem l_found = aItems.Find(x => (x.Code == aCode));
            if (l_found == null)
            {
                l_found = new PfrRsvPersonPastSums.TAddItem() { Code = aCode };
                aItems.Add(l_found);
            }
            return l_found;
        }

        /// <summary>
        /// Adds one subdoc's main grid rows into aResult. Each of the five totals gets three cells
        /// per row, and each cell is skipped when its row flag is set.
        /// </summary>
        private static void CalcPersonPastSums_ProcessSubDocForMain(SubDocContent aSubDoc, Boolean aAllCodes, String aSpecificCode, List<PfrRsvPersonPastSums.TMainItem> aResult)
        {
            // sums

            Boolean l_CodeMatched;
            String l_CurrentCode;

            Boolean l_FlagCalcFees = false;
            Boolean l_FlagCalcBase = false;
            Boolean l_FlagCalcTax = false;

            PfrCellsStorage c = aSubDoc.Cells;
            // Row count of the grid as stored in the cell NDPISVMQ. A count of zero leaves aResult
            // unchanged.
            Int32 l_GridRowCount = c.GetInt(Domain.Enums.PfrKey.NDPISVMQ);

            for (Int32 i = 0; i < l_GridRowCount; i++)
            {
                l_CurrentCode = c.GetString(Domain.Enums.PfrKey.NDPISVMW, i);
                // With "*" every row matches, and each distinct code gets its own item via
                // FindOrCreate.
                if (aAllCodes)
                {
                    l_CodeMatched = true;
                }
                else
                {
                    l_CodeMatched = (l_CurrentCode == aSpecificCode);
                }

                if (l_CodeMatched)
                {
                    PfrRsvPersonPastSums.TMainItem l_CurItem = CalcPersonPastSums_FindOrCreate(aResult, l_CurrentCode);

                    // Each flag blanks the same position in all five totals: the first flag drops
                    // the first cell of every sum, the second the second and the third the third.
                    // Example: flags false, true, false and cells R=100, S=50, T=20 give Fees +=
                    // 100 + 0 + 20 = 120.
                    l_FlagCalcFees = c.GetBool(Domain.Enums.PfrKey.NDPISVMAB, i);
                    l_FlagCalcBase = c.GetBool(Domain.Enums.PfrKey.NDPISVMAC, i);
                    l_FlagCalcTax = c.GetBool(Domain.Enums.PfrKey.NDPISVMAD, i);

                    // начисленные взносы

                    l_CurItem.Fees += (l_FlagCalcFees ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMR, i)) +
                                      (l_FlagCalcBase ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMS, i)) +
                                      (l_FlagCalcTax  ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMT, i));

                    l_CurItem.CivilFees += (l_FlagCalcFees ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMK, i)) +
                                           (l_FlagCalcBase ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVML, i)) +
                                           (l_FlagCalcTax  ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMM, i));

                    l_CurItem.Base += (l_FlagCalcFees ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMV, i)) +
                                      (l_FlagCalcBase ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMX, i)) +
                                      (l_FlagCalcTax  ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMY, i));

                    l_CurItem.CivilBase += (l_FlagCalcFees ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMN, i)) +
                                           (l_FlagCalcBase ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMO, i)) +
                                           (l_FlagCalcTax  ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMP, i));

                    l_CurItem.Tax += (l_FlagCalcFees ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMA, i)) +
                                     (l_FlagCalcBase ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMB, i)) +
                                     (l_FlagCalcTax  ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVMC, i));
                }
            }
        }

        /// <summary>
        /// Same pattern as the main grid, for a second grid with its own row count and code cells,
        /// filling only Fees and Tax of the additional items.
        /// </summary>
        private static void CalcPersonPastSums_ProcessSubDocForAdd(SubDocContent aSubDoc, Boolean aAllCodes, String aSpecificCode, List<PfrRsvPersonPastSums.TAddItem> aResult)
        {
            Boolean l_CodeMatched;
            String l_CurrentCode;
            Boolean l_FlagCalcFees = false;
            Boolean l_FlagCalcBase = false;
            Boolean l_FlagCalcTax = false;

            // Таб. 6

            PfrCellsStorage c = aSubDoc.Cells;
            // Row count for this grid; zero rows add nothing.
            Int32 l_GridRowCount = c.GetInt(Domain.Enums.PfrKey.NDPISVZQ);

            for (Int32 i = 0; i < l_GridRowCount; i++)
            {
                l_CurrentCode = c.GetString(Domain.Enums.PfrKey.NDPISVZW, i);
                if (aAllCodes)
                {
                    l_CodeMatched = true;
                }
                else
                {
                    l_CodeMatched = (l_CurrentCode == aSpecificCode);
                }

                if (l_CodeMatched)
                {
                    PfrRsvPersonPastSums.TAddItem l_CurItem = CalcPersonPastSums_FindOrCreate(aResult, l_CurrentCode);

                    // The flags are read with a default of false, so a missing flag cell keeps
                    // that amount in the sum.
                    l_FlagCalcFees = c.GetBool(Domain.Enums.PfrKey.NDPISVZBB, i, 0, 0, 0, 0, false);
                    l_FlagCalcBase = c.GetBool(Domain.Enums.PfrKey.NDPISVZBC, i, 0, 0, 0, 0, false);
                    l_FlagCalcTax = c.GetBool(Domain.Enums.PfrKey.NDPISVZBD, i, 0, 0, 0, 0, false);

                    l_CurItem.Fees += (l_FlagCalcFees ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVZB, i, 0, 0, 0, 0)) +
                                      (l_FlagCalcBase ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVZC, i, 0, 0, 0, 0)) +
                                      (l_FlagCalcTax ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVZD, i, 0, 0, 0, 0));

                    l_CurItem.Tax += (l_FlagCalcFees ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVZE, i, 0, 0, 0, 0)) +
                                     (l_FlagCalcBase ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVZF, i, 0, 0, 0, 0)) +
                                     (l_FlagCalcTax ? 0 : c.GetMoney(Domain.Enums.PfrKey.NDPISVZG, i, 0, 0, 0, 0));
                }
            }
        }

        /// <summary>
        /// Finds the subdoc that precedes the given act for one person: the first document in
        /// BackwardDocs whose main volume has an ordinary (CorrType 1) subdoc of the requested type
        /// for that person. Returns null when none is found.
        /// </summary>
        internal static PreceededSubDocInfo GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx,
            PfrSubDocType aDataSubDocType, Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID,
            PeriodDocCorrections aCachedCorrectionsInfo)
        {
            PreceededSubDocInfo rslt = null;

            // Loads corrections in mode ToAct anchored at aDocID only when none are cached. The
            // cached object must therefore come from the same document and mode.
            if (aCachedCorrectionsInfo == null)
            {
                aCachedCorrectionsInfo = DocQueries.GetPeriodCorrections(aCtx, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.ToAct, aDocID);
            }

            Int32 l_CorrType;

            using (IOiDbManager DbManager = aCtx.GetDbManager())
            {
                foreach (DocCorrectionInfo CorrInfo in aCachedCorrectionsInfo.BackwardDocs)
                {
                    Int32 VolumeID = PfrDocQueries.SrvFindVolume(DbManager, CorrInfo.DocID, CorrInfo.DbNo, cStdPfrMainVolumeCode);
                    if (VolumeID != 0)
                    {
                        // CORRTYPE is column 1 here, and the ID is read from column 0 only when a
                        // match is found.
                        String Sql = @"select [ID], [CORRTYPE] from " + SqlUtils.SqlDbPrefix(CorrInfo.DbNo) + @"[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID and [PFR_PERSON_ID] = @PfrPersonID and [SUBDOC_TYPE] = @SubDocType;";
                        using (SqlCommand Cmd = ServerUtils.CreateTextSqlCommand(DbManager, Sql))
                        {
                            ServerUtils.AddInputParam(Cmd, "@VolumeID", VolumeID, SqlDbType.Int);
                            ServerUtils.AddInputParam(Cmd, "@PfrPersonID", aPfrPersonID, SqlDbType.UniqueIdentifier);
                            ServerUtils.AddInputParam(Cmd, "@SubDocType", (Int32)aDataSubDocType, SqlDbType.Int);

                            using (SqlDataReader Reader = Cmd.ExecuteReader(CommandBehavior.SingleResult))
                            {
                                while (Reader.Read())
                                {
                                    // Rows from non-correction documents always count as ordinary
                                    // and match at once.
                                    if (CorrInfo.IsCorrection())
                                    {
                                        l_CorrType = ServerUtils.XGetByteOrNull(Reader, 1).Denull();
                                    }
                                    else
                                    {
                                        l_CorrType = 1;
                                    }
                                    // Rows of any other type, cancelling included, are passed
                                    // over, and the search goes on to the next row and then to
                                    // older documents.
                                    if (l_CorrType == 1)
                                    {
                                        rslt = new PreceededSubDocInfo()
                                        {
                                            DocID = CorrInfo.DocID,
                                            DbNo = CorrInfo.DbNo,
                                            SubDocID = ServerUtils.XGetInt64(Reader, 0)
                                        };
                                        // Leaves the reader loop on the first match; the check
                                        // below also ends the document loop, so the first match in
                                        // BackwardDocs order is kept.
                                        break;
                                    }
                                }
                            }
                        }
                        if (rslt != null)
                        {
                            break;//--foreach
                        }
                    }
                }
            }

            // Null means no document in the chain held an ordinary subdoc for this person and
            // type.
            return rslt;
        }

        #endregion
    }
}
