/*
 * Reads and writes the Pfr volume, subdocument, cell and person tables on SQL Server for one
 * document at a time. A caller usually starts with FindOrCreateVolume, which returns a database
 * name and a volume ID; the list, read, save and delete methods then take that pair as aDbName and
 * aVolumeID. Read-only methods take a plain manager from IWcfQueryContext.GetDbManager, and writes
 * run on GetTranManager and commit before the manager is disposed. The Srv-prefixed methods take
 * an already open IOiDbManager, so GetSubdocsListForEditor and GetPersonPresenceInAdjustmentsChain
 * can run several lookups on the same manager. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
    using System.Data;
    using System.Data.SqlClient;
    using DrasaVex.Domain.QueryRecords.Pfr;
    using DrasaVex.Server.Factory.Main.SqlServer.Util;

    /// <summary>
    /// Stateless static query holder with no fields. Methods without the Srv prefix get their
    /// managers from the IWcfQueryContext themselves, directly or through the methods they call,
    /// and dispose them before returning, so no connection or transaction outlives a call.
    /// </summary>
    internal static class PfrDocQueries
    {
        
        #region FindOrCreateVolume
        /// <summary>
        /// Поиск раздела с заданным кодом для заданного документа. 
        /// При заданном aCreateIfNotExists=true при отсутствии раздела создает новую запись в таблице разделов.
        /// </summary>
        public static void FindOrCreateVolume(IWcfQueryContext aCtx, Guid aDocID, string aVolumeCode, bool aCreateIfNotExists, out string rDbName, out int rVolumeID)
        {
            // The out values get defaults before any database work, so the compiler sees them as
            // assigned on every path.
            rDbName = null;
            rVolumeID = 0;

            // A transaction manager is used even though this can be a pure lookup, because with
            // aCreateIfNotExists true the stored procedure may insert a volume row, and that
            // insert must be committed.
            using (var man = aCtx.GetTranManager())
            {
                using (SqlCommand cmd = man.OpenStoredProcedure("Pfr_FindPfrVolume"))
                {
                    cmd.AddParam("@DOC_ID", aDocID);
                    cmd.AddParam("@VOLUME_CODE", aVolumeCode);
                    cmd.AddParam("@CREATE_IF_NOT_EXISTS", aCreateIfNotExists);
                    // The database name comes back as VarChar(50), so a longer name would not fit
                    // in this output parameter.
                    SqlParameter prmDbName = cmd.AddOutputParam("@R_DBNAME", SqlDbType.VarChar, 50);
                    // Together with @R_DBNAME this output gives the (database name, volume ID)
                    // pair that the other methods in this class take as aDbName and aVolumeID.
                    SqlParameter prmVolumeID = cmd.AddOutputParam("@R_VOLUME_ID", SqlDbType.Int, 0);
                    cmd.ExecuteNonQuery();
                    // The values are read only after ExecuteNonQuery has returned, because output
                    // parameters are filled only after the procedure has finished; null and 0 are
                    // the fallbacks passed to ConvertTo.
                    prmDbName.ConvertTo(out rDbName, null);
                    prmVolumeID.ConvertTo(out rVolumeID, 0);
                    // The commit comes after the outputs are read and inside both using blocks, so
                    // a created volume is kept only if the whole call succeeds.
                    man.Commit();
                }
            }
        }
        #endregion


        #region SrvFindVolume
        /// <summary>
        /// Returns the ID of one volume with the given document and code, or 0 when there is none.
        /// It runs on the caller's manager and opens no transaction, so it sees whatever the
        /// caller's connection can see; the chain methods below call it with a null database name
        /// and the code "main".
        /// </summary>
        public static int SrvFindVolume(IOiDbManager aMan, Guid aDocID, string aDbName, string aVolumeCode)
        {
            int rc = 0;
            // "top 1" with no ORDER BY means that if several volumes share a document and code,
            // the row returned is not fixed by this query.
            string sqlText = "select top 1 ID " + 
                             "from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_VOLUME] " + 
                             "where [DOC_ID] = @DocID and [CODE] = @VolumeCode; ";
            using (SqlCommand cmd = aMan.CreateTextSqlCommand(sqlText))
            {
                cmd.AddInputParam("@DocID", aDocID, SqlDbType.UniqueIdentifier);
                cmd.AddInputParam("@VolumeCode", aVolumeCode, SqlDbType.VarChar, 50);
                // 0 is the default for rc, so a missing volume is reported as 0 and not as an
                // exception.
                cmd.QueryFirstOrDefault(out rc, 0);
            }
            return rc;
        }
        #endregion


        #region GetSubdocsList
        /// <summary>
        /// Получить список содержимого субдокументов, указанного раздела, опционально - с выбором заданных типов субдокументов
        /// </summary>
        public static OiDataTable GetSubdocsList(IWcfQueryContext aCtx, string aDbName, int aVolumeID, 
                                                 List<PfrSubDocType> aSubDocTypes, bool aSortByFio)
        {
            // The result always has three columns, ID, PersonID and SubdocType, in the order the
            // readers below fill them, whatever filter or sort is chosen.
            OiDataTable rList = new OiDataTable("ID", typeof(long), "PersonID", typeof(Guid?), "SubdocType", typeof(short));

            // An empty type list and a null one mean different things: empty returns the empty
            // table without touching the database, while null leaves out the type filter so every
            // subdocument in the volume is returned.
            if ((aSubDocTypes != null) && (aSubDocTypes.Count == 0))
            {
                return rList;
            }

            // The database name is wrapped in brackets, with any ']' doubled, to form a three-part
            // prefix; for example "Arch]1" becomes "[Arch]]1].", and a null or empty name gives ""
            // so the current database is used.
            string pre = (aDbName.NotNullOrEmpty()) ? ("[" + aDbName.Replace("]", "]]") + "].") : "";            
            string sqlText = "";
            // Unsorted branch: a single-table select; rows come back in whatever order the server
            // returns them.
            if (!aSortByFio)
            {
                sqlText = "select [ID], " +
                                "[PFR_PERSON_ID] as PersonID, " + 
                                "[SUBDOC_TYPE] as SubdocType " +
                          "from " + pre + "[dbo].[B2N_PFR_SUBDOC] " +
                          "where [VOLUME_ID] = @VolumeID " + (aSubDocTypes != null ? SqlUtils.BelongsToListCondition("[SUBDOC_TYPE]", aSubDocTypes.Select(x => (int)x).ToList(), " and ") : "");
            }
            else
            {
                // Sorted branch: the left join to the persons table keeps subdocuments that have
                // no matching person, and their NULL names sort ahead of the others under SQL
                // Server's ascending order. The upper-case sort keys make the name order ignore
                // case.
                sqlText = "select s.[ID] as ID, " + 
                                "s.[PFR_PERSON_ID] as PersonID, " + 
                                "s.[SUBDOC_TYPE] as SubdocType " +
                          "from " + pre + "[dbo].[B2N_PFR_SUBDOC] s " +
                          "left join  " + pre + "[dbo].[B2N_PFR_PERSONS] p ON p.[ID] = s.[PFR_PERSON_ID] " +
                          "where s.[VOLUME_ID] = @VolumeID " + 
                          (aSubDocTypes != null ? (SqlUtils.BelongsToListCondition("s.[SUBDOC_TYPE]", aSubDocTypes.Select(x => (int)x).ToList(), " and ") + " ") : "") + 
                          "order by UPPER(p.[SURNAME]), UPPER (p.[NAME]), UPPER (p.[PATRONYMIC]) ";
            }

            // The SQL text is fixed before the manager is opened; only @VolumeID is passed as a
            // parameter, and the type filter is already part of the text.
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    cmd.AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int);
                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleResult))
                    {
                        while (dr.Read())
                        {
                            // The reader's column positions 0–2 must stay in the same order as the
                            // table's ID, PersonID and SubdocType columns, because AddRow fills
                            // them by position.
                            rList.AddRow(dr[0], dr[1], dr[2]);
                        }
                    }
                }
            }
            return rList;
        }
        #endregion

        #region GetSubdocsListForEditor
        /// <summary>
        /// Получить список содержимого субдокументов, указанного раздела. Функция для отображения в редакторе субдокументов.
        /// Дополнительно для Ndfl6_Year загружает также маркер "сквозной" / "неСквозной".
        /// </summary>
        public static OiDataTable GetSubdocsListForEditor(IWcfQueryContext aCtx, string aDbName, int aVolumeID, bool aNeedAdjustedInfo)
        {
            // Twenty columns, the last of which is IsAdjusted. The SELECT built below must yield
            // exactly these columns in this order, since each row is copied by position.
            OiDataTable rList = new OiDataTable("ID", typeof(long), "PersonID", typeof(Guid?), "SubdocType", typeof(short),
                                                "Surname", typeof(string), "Name", typeof(string), "Patronymic", typeof(string),
                                                "RepYear", typeof(short), "RepMonth", typeof(sbyte), "CorrType", typeof(sbyte), "Num", typeof(int?),
                                                "ExData1", typeof(string), "ExData2", typeof(string), "ExData3", typeof(string),
                                                "Snils", typeof(string), "Inn", typeof(string), "BirthDate", typeof(DateTime?),
                                                "PaspType", typeof(int?), "PaspSeries", typeof(string), "PaspNumber", typeof(string), "IsAdjusted", typeof(bool));

            string pre = (aDbName.NotNullOrEmpty()) ? ("[" + aDbName.Replace("]", "]]") + "].") : "";
            // These locals stay at Guid.Empty and 0 when aNeedAdjustedInfo is false, and in that
            // case the Ndfl6_Year branch below is never entered.
            Guid v_doc_id = Guid.Empty;
            Guid v_in_form_id = Guid.Empty;
            Guid v_acc_stream_id = Guid.Empty;
            Guid v_period_id = Guid.Empty;
            Guid v_year_period_guid = Guid.Empty;
            int v_corr_num = 0;

            Guid v_type_guid = Guid.Empty;
            bool is_ndfl6_year = false;
            string adj_info_cond = null;

            // The extra lookups run only on request, because finding the adjustment chain costs
            // several additional queries per call.
            if (aNeedAdjustedInfo)
            {
                // Reads the owning document's form, type, stream, period and correction number
                // through the volume. This query has no database prefix, so it runs against the
                // manager's current database, not against aDbName.
                string vol_Info_sql_text = "select v.DOC_ID as DOC_ID, " +
                                               "d.DOC_FORM_ID as FORM_ID, " + 
                                               "d.DOC_TYPE_ID as DOC_TYPE_ID, " + 
                                               "d.REPORT_STREAM_ID as ACC_STREAM_ID, " + 
                                               "d.REPORT_PERIOD_ID as PERIOD_ID, " + 
                                               "d.[CORRECTION_NUMBER] as [CORR_NUM] " + 
                                           "from [dbo].[B2N_PFR_VOLUME] as v " + 
                                           "left join [dbo].[B2N_DOCUMENT] as d ON d.ID = v.DOC_ID " +
                                           "where v.ID = @VolumeID ";
                using (IOiDbManager man = aCtx.GetDbManager())
                {
                    using (SqlCommand cmd = man.CreateTextSqlCommand(vol_Info_sql_text))
                    {
                        cmd.AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int);
                        // The out values are filled by position: document ID, form ID, type GUID,
                        // stream ID, period ID, then correction number, with Guid.Empty and 0 as
                        // the defaults.
                        cmd.QueryFirstOrDefault(out v_doc_id, out v_in_form_id, out v_type_guid, out v_acc_stream_id, out v_period_id, out v_corr_num, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, 0);
                    }
                }
                // Only a document whose type GUID equals the Ndfl6_Year form type gets real
                // IsAdjusted values; every other type falls through to the constant 0 column.
                if (v_type_guid == B2DocForms.Ndfl6_Year.Type_Guid)
                {
                    is_ndfl6_year = true;
                }
            }

            // One manager is shared by the correction lookup and every SrvFindVolume call inside
            // this block.
            if (is_ndfl6_year)
            {
                using (IOiDbManager man = aCtx.GetDbManager())
                {
                    // Asks for all corrections of the same stream, period and type relative to
                    // this document; only ForwardDocs is used below.
                    PeriodDocCorrections corrInfo = DocQueries.SrvGetPeriodCorrections(man, v_acc_stream_id, v_period_id, v_type_guid, PeriodCorrectiosType.All, v_doc_id);
                    List<int> vol_IDs = new List<int>();
                    if (corrInfo.ForwardDocs.NotNullOrEmpty())
                    {
                        foreach (DocCorrectionInfo corrDoc in corrInfo.ForwardDocs)
                        {
                            // Each later correction document is mapped to its "main" volume;
                            // documents without one return 0 and are skipped, so vol_IDs holds
                            // only existing volume IDs.
                            int tmp_vol_ID = SrvFindVolume(man, corrDoc.DocID, null, "main");
                            if (tmp_vol_ID != 0)
                            {
                                vol_IDs.Add(tmp_vol_ID);
                            }
                        }
                    }
                    // If no later correction has a main volume, adj_info_cond stays null and the
                    // query below falls back to IsAdjusted = 0 for every row.
                    if (vol_IDs.NotNullOrEmpty())
                    {
                        // The condition is written against alias n, the inner subquery's
                        // subdocument table, so it limits the EXISTS search to the collected later
                        // volumes.
                        adj_info_cond = SqlUtils.BelongsToListCondition("n.[VOLUME_ID]", vol_IDs);
                    }
                }
            }

            // The first nineteen selected columns match the result table up to PaspNumber; the
            // IsAdjusted expression appended next is the twentieth.
            string sqlText = "select p.[ID], " + 
                                "p.[PFR_PERSON_ID] as PersonID, " + 
                                "p.[SUBDOC_TYPE] as SubdocType, " + 
                                "p.[SURNAME], p.[NAME], p.[PATRONYMIC], p.[REPYEAR], p.[REPMONTH], p.[CORRTYPE], p.[NUM], p.[DATA1], p.[DATA2], p.[DATA3], " + 
                                "p.[SNILS], p.[INN], p.[BIRTHDATE], p.[PASP_TYPE], p.[PASP_SERIES], p.[PASP_NUMBER], ";
            if (adj_info_cond.NotNullOrEmpty())
            {
                // A row counts as adjusted when it is linked to a person (not NULL and not the
                // empty GUID) and the same person has at least one subdocument in any of the later
                // correction volumes. For example, with later volumes 40 and 41, a person who
                // appears in volume 41 gets 1.
                sqlText += "(case " +
                                "when (p.[PFR_PERSON_ID] is not null) AND (p.[PFR_PERSON_ID] != '00000000-0000-0000-0000-000000000000') " +
                                        "AND exists (select top 1 n.ID from [dbo].[B2N_PFR_SUBDOC] AS n " +
                                        "where (" + adj_info_cond + ") and n.[PFR_PERSON_ID] = p.[PFR_PERSON_ID] ) then 1 " +
                                "else 0 " +
                            "end) AS IsAdjusted ";
            }
            else 
            {
                // Without a condition the column is a constant 0, so the result shape stays the
                // same in both cases.
                sqlText += "0 AS IsAdjusted ";
            }
            // Only the outer table uses the aDbName prefix; the subdocument table inside the
            // IsAdjusted subquery has no prefix.
            sqlText +=      "from " + pre + "[dbo].[B2N_PFR_SUBDOC] AS p " +
                            "where p.[VOLUME_ID] = @VolumeID ";

            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    cmd.AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int);
                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleResult))
                    {
                        while (dr.Read())
                        {
                            // Positions 0–19 are copied directly into the twenty columns declared
                            // above.
                            rList.AddRow(dr[0], 
                                         dr[1], dr[2], dr[3], dr[4], dr[5], dr[6], dr[7], dr[8], dr[9], dr[10], dr[11], dr[12],
                                         dr[13], dr[14], dr[15], dr[16], dr[17], dr[18], dr[19]
                                        );
                        }
                    }
                }
            }
            return rList;
        }
        #endregion

        #region GetSubdocCells
        /// <summary>
        /// Получить содержимое субдокумента указанного субдокумента (значение ячеек таблицы)
        /// </summary>
        public static PfrSubDocContent GetSubdocCells(IWcfQueryContext aCtx, string aDbName, long aSubDocID)
        {
            // The result always carries the requested ID, an empty cell table and empty express
            // fields, even when nothing matches.
            PfrSubDocContent rc = new PfrSubDocContent() { SubDocID = aSubDocID };
            rc.Cells = new OiDataTable("Key", typeof(int), "Table_Num", typeof(int), "Line_Num", typeof(int), "Mini_Num", typeof(int), "Micro_Num", typeof(int), "Nano_Num", typeof(int), "Value", typeof(string));
            rc.ExFields = new PfrSubDocExpressFields();
            // Two statements are sent in one batch: first every cell of the subdocument, then the
            // subdocument's own header row. Both use the same @SubDocID parameter.
            string sqlText = "select [KEY], [TABLE_NUM] as TableNum, [LINE_NUM] as LineNum, [MINI_NUM] as MiniNum, [MICRO_NUM] as MicroNum, [NANO_NUM] as NanoNum, [VALUE] " +
                             "from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_CELL] " +
                             "where [SUBDOC_ID] = @SubDocID; " + 
                             "select [SURNAME], [NAME], [PATRONYMIC], [REPYEAR], [REPMONTH], [CORRTYPE], [NUM], [DATA1], [DATA2], [DATA3], [SNILS], [INN], [BIRTHDATE], " +
                                         "[PASP_TYPE], [PASP_SERIES], [PASP_NUMBER], [SUBDOC_TYPE], [PFR_PERSON_ID] from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_SUBDOC] where [ID] = @SubDocID; ";
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    cmd.AddInputParam("@SubDocID", aSubDocID, SqlDbType.BigInt);
                    // No CommandBehavior.SingleResult here, because the second result set is
                    // needed.
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            rc.Cells.AddRow(dr[0], dr[1], dr[2], dr[3], dr[4], dr[5], dr[6]);                            
                        }
                        // NextResult moves from the cell rows to the header row; the cell loop
                        // must finish first, since a data reader only moves forward.
                        dr.NextResult();
                        // Header columns are read by position in SELECT order: 0–15 fill the
                        // express fields, 16 is SUBDOC_TYPE and 17 is PFR_PERSON_ID.
                        if (dr.Read())
                        {
                            rc.ExFields.Surname = ServerUtils.XGetString(dr, 0);
                            rc.ExFields.Name = ServerUtils.XGetString(dr, 1);
                            rc.ExFields.Patronymic = ServerUtils.XGetString(dr, 2);
                            rc.ExFields.RepYear = ServerUtils.XGetInt16(dr, 3, 0);
                            rc.ExFields.RepMonth = ServerUtils.XGetByte(dr, 4, 0);
                            rc.ExFields.CorrType = ServerUtils.XGetByte(dr, 5, 0);
                            rc.ExFields.Num = ServerUtils.XGetInt32OrNull(dr, 6);
                            rc.ExFields.ExData1 = ServerUtils.XGetString(dr, 7);
                            rc.ExFields.ExData2 = ServerUtils.XGetString(dr, 8);
                            rc.ExFields.ExData3 = ServerUtils.XGetString(dr, 9);
                            rc.ExFields.Snils = ServerUtils.XGetString(dr, 10);
                            rc.ExFields.Inn = ServerUtils.XGetString(dr, 11);
                            rc.ExFields.BirthDate = ServerUtils.XGetDateOrNull(dr, 12);
                            rc.ExFields.PaspType = ServerUtils.XGetInt32OrNull(dr, 13);
                            rc.ExFields.PaspSeries = ServerUtils.XGetString(dr, 14);
                            rc.ExFields.PaspNumber = ServerUtils.XGetString(dr, 15);                            
                            rc.SubDocType = (PfrSubDocType)ServerUtils.XGetInt16(dr, 16, 0);
                            rc.PfrPersonID = ServerUtils.XGetGuid(dr, 17);
                        }
                        else
                        {
                            // A missing subdocument is not an error: the result then has type 0,
                            // the empty GUID as person, and whatever cells matched, which is none
                            // when no cell row refers to that ID.
                            rc.SubDocType = (PfrSubDocType)0;
                            rc.PfrPersonID = Guid.Empty;
                        }
                    }
                }
            }
            return rc;
        }
        #endregion 


        #region GetSubdocCellsBuffered
        /// <summary>
        /// Получить содержимое субдокументов по списку идентификаторов (значения ячеек таблиц)
        /// </summary>
        public static List<PfrSubDocContent> GetSubdocCellsBuffered(IWcfQueryContext aCtx, string aDbName, List<long> aSubDocIDs)
        {
            // Same two-statement batch as GetSubdocCells, run once per requested ID.
            List<PfrSubDocContent> rc = new List<PfrSubDocContent>();
            string sqlText = "select [KEY], [TABLE_NUM] as TableNum, [LINE_NUM] as LineNum, [MINI_NUM] as MiniNum, [MICRO_NUM] as MicroNum, [NANO_NUM] as NanoNum, [VALUE] " +
                             "from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_CELL] " +
                             "where [SUBDOC_ID] = @SubDocID; " +
                             "select [SURNAME], [NAME], [PATRONYMIC], [REPYEAR], [REPMONTH], [CORRTYPE], [NUM], [DATA1], [DATA2], [DATA3], [SNILS], [INN], [BIRTHDATE], " +
                                         "[PASP_TYPE], [PASP_SERIES], [PASP_NUMBER], [SUBDOC_TYPE], [PFR_PERSON_ID] from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_SUBDOC] where [ID] = @SubDocID; ";

            // One manager serves the whole loop, but each ID still costs its own round trip and
            // its own command.
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                // aSubDocIDs must not be null, because foreach dereferences it; an empty list
                // returns an empty result without any query.
                foreach (long subDocID in aSubDocIDs)
                {
                    var item = new PfrSubDocContent() { SubDocID = subDocID };
                    item.Cells = new OiDataTable("Key", typeof(int), "Table_Num", typeof(int), "Line_Num", typeof(int), "Mini_Num", typeof(int), "Micro_Num", typeof(int), "Nano_Num", typeof(int), "Value", typeof(string));
                    item.ExFields = new PfrSubDocExpressFields();
                    // A fresh command is created for every ID because its @SubDocID parameter is
                    // added anew each time.
                    using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                    {
                        cmd.AddInputParam("@SubDocID", subDocID, SqlDbType.BigInt);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                item.Cells.AddRow(dr[0], dr[1], dr[2], dr[3], dr[4], dr[5], dr[6]);
                            }
                            dr.NextResult();
                            if (dr.Read())
                            {
                                item.ExFields.Surname = ServerUtils.XGetString(dr, 0);
                                item.ExFields.Name = ServerUtils.XGetString(dr, 1);
                                item.ExFields.Patronymic = ServerUtils.XGetString(dr, 2);
                                item.ExFields.RepYear = ServerUtils.XGetInt16(dr, 3, 0);
                                item.ExFields.RepMonth = ServerUtils.XGetByte(dr, 4, 0);
                                item.ExFields.CorrType = ServerUtils.XGetByte(dr, 5, 0);
                                item.ExFields.Num = ServerUtils.XGetInt32OrNull(dr, 6);
                                item.ExFields.ExData1 = ServerUtils.XGetString(dr, 7);
                                item.ExFields.ExData2 = ServerUtils.XGetString(dr, 8);
                                item.ExFields.ExData3 = ServerUtils.XGetString(dr, 9);
                                item.ExFields.Snils = ServerUtils.XGetString(dr, 10);
                                item.ExFields.Inn = ServerUtils.XGetString(dr, 11);
                                item.ExFields.BirthDate = ServerUtils.XGetDateOrNull(dr, 12);
                                item.ExFields.PaspType = ServerUtils.XGetInt32OrNull(dr, 13);
                                item.ExFields.PaspSeries = ServerUtils.XGetString(dr, 14);
                                item.ExFields.PaspNumber = ServerUtils.XGetString(dr, 15);
                                item.SubDocType = (PfrSubDocType)ServerUtils.XGetInt16(dr, 16, 0);
                                item.PfrPersonID = ServerUtils.XGetGuid(dr, 17);
                            }
                            else
                            {
                                item.SubDocType = (PfrSubDocType)0;
                                item.PfrPersonID = Guid.Empty;
                            }
                        }
                    }
                    // Each ID adds exactly one item, in input order, whether or not it was found;
                    // duplicate IDs produce duplicate items.
                    rc.Add(item);
                }
            }
            return rc;
        }
        #endregion

        #region GetSubdocsLightContentBuffered
        /// <summary>
        /// Reads selected cells and the header fields of many subdocuments in one batch. The IDs
        /// and keys are written into the SQL text, not passed as parameters, so a single command
        /// covers any number of subdocuments.
        /// </summary>
        public static PfrSubDocsLightContent GetSubdocsLightContentBuffered(IWcfQueryContext aCtx, string aDbName, List<long> aSubDocIDs, List<PfrKey> aCellKeys)
        {
            PfrSubDocsLightContent rc = new PfrSubDocsLightContent();

            string cell_key_list = null;
            // Requested keys are joined as integers with StableToString; for example, keys with
            // values 5 and 12 give "5, 12".
            if ((aCellKeys != null) && (aCellKeys.Count > 0))
            {
                cell_key_list = string.Join(", ", aCellKeys.Select(x => ((int)x).StableToString()));
            }
            else 
            {
                // When no keys are given, a single fixed key replaces the list, so the IN clause
                // is never written with an empty list.
                cell_key_list = "19991";
            }
            // aSubDocIDs is expected to be non-null and non-empty, because its values are joined
            // straight into both IN lists.
            string doc_ids = String.Join(", ", aSubDocIDs.Select(x => x.StableToString()));

            // Cells come back in long form, one row per (SubDocID, Key, Value), so the caller
            // groups them by SubDocID.
            rc.Cells = new OiDataTable("SubDocID", typeof(long), "Key", typeof(int), "Value", typeof(string));
            // Nineteen header columns matching the second SELECT by position; unlike
            // GetSubdocsListForEditor there is no IsAdjusted column.
            rc.ExFields = new OiDataTable("ID", typeof(long), "PersonID", typeof(Guid?), "SubdocType", typeof(short),
                                          "Surname", typeof(string), "Name", typeof(string), "Patronymic", typeof(string),
                                          "RepYear", typeof(short), "RepMonth", typeof(sbyte), "CorrType", typeof(sbyte), "Num", typeof(int?),
                                          "ExData1", typeof(string), "ExData2", typeof(string), "ExData3", typeof(string),
                                          "Snils", typeof(string), "Inn", typeof(string), "BirthDate", typeof(DateTime?),
                                          "PaspType", typeof(int?), "PaspSeries", typeof(string), "PaspNumber", typeof(string));

            // Two statements in one batch: cells filtered by subdocument and key, then the header
            // rows of the same subdocuments.
            string sqlText = "select [SUBDOC_ID], [KEY], [VALUE] " +
                             "from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_CELL] " +
                             "where [SUBDOC_ID] in (" + doc_ids + ") and [KEY] in (" + cell_key_list + "); " +
                             "select [ID], [PFR_PERSON_ID], [SUBDOC_TYPE], [SURNAME], [NAME], [PATRONYMIC], [REPYEAR], [REPMONTH], [CORRTYPE], [NUM], [DATA1], [DATA2], [DATA3], " +
                                    "[SNILS], [INN], [BIRTHDATE], [PASP_TYPE], [PASP_SERIES], [PASP_NUMBER] " +                                
                            "from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_SUBDOC] " +
                            "where [ID] in (" + doc_ids + "); ";

            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    // The command has no parameters, since every value is already in the text.
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            rc.Cells.AddRow(dr[0], dr[1], dr[2]);
                        }
                        // After the cell rows, NextResult moves to the header rows, where several
                        // rows are expected, one per existing subdocument.
                        dr.NextResult();
                        while (dr.Read())
                        {
                            rc.ExFields.AddRow(dr[0], dr[1], dr[2], dr[3], dr[4], dr[5], dr[6], dr[7], dr[8], dr[9], dr[10], dr[11], dr[12],
                                               dr[13], dr[14], dr[15], dr[16], dr[17], dr[18]);
                        }
                    }
                }
            }
            return rc;
        }
        #endregion

        #region SetSubdocCells
        /// <summary>
        /// Установить содержимое указанного субдокумента 
        /// (модифицировать значение ячеек с удалением неиспользуемых, но с сохранением идентификаторов записей для существующих ячеек)
        /// </summary>
        public static void SetSubdocCells(IWcfQueryContext aCtx, string aDbName, long aSubDocID, OiDataTable aCells, PfrSubDocExpressFields aExpressFields)
        {
            // The update runs inside a transaction so the header fields and the cell table are
            // changed together by the stored procedure.
            using (var man = aCtx.GetTranManager())
            {
                using (SqlCommand cmd = man.OpenStoredProcedure("Pfr_UpdateSubDoc"))
                {
                    cmd.AddParam("@DbName", aDbName);
                    cmd.AddParam("@SubDocId", aSubDocID);
                    cmd.AddParam("@Surname", aExpressFields.Surname);
                    cmd.AddParam("@Name", aExpressFields.Name);
                    cmd.AddParam("@Patronymic", aExpressFields.Patronymic);
                    cmd.AddParam("@RepYear", aExpressFields.RepYear);
                    cmd.AddParam("@RepMonth", aExpressFields.RepMonth);
                    cmd.AddParam("@CorrType", aExpressFields.CorrType);
                    cmd.AddParam("@Num", aExpressFields.Num);
                    cmd.AddParam("@ExData1", aExpressFields.ExData1, true);
                    cmd.AddParam("@ExData2", aExpressFields.ExData2, true);
                    cmd.AddParam("@ExData3", aExpressFields.ExData3, true);
                    cmd.AddParam("@Snils", aExpressFields.Snils, true);
                    cmd.AddParam("@Inn", aExpressFields.Inn, true);
                    cmd.AddParam("@BirthDate", aExpressFields.BirthDate);
                    cmd.AddParam("@PaspType", aExpressFields.PaspType);
                    cmd.AddParam("@PaspSeries", aExpressFields.PaspSeries, true);
                    cmd.AddParam("@PaspNumber", aExpressFields.PaspNumber, true);
                    // The cells go over as one table-valued parameter of type dbo.PfrCellType, so
                    // aCells must have the column layout of that type. aExpressFields must not be
                    // null, because its members are read above.
                    cmd.AddTableParam("@Cells", aCells, "dbo.PfrCellType");
                    cmd.ExecuteNonQuery();
                }
                // The commit comes after the command is disposed but still inside the manager's
                // using block, so nothing is committed if ExecuteNonQuery throws.
                man.Commit();
            }
        }
        #endregion

        #region InsertSubDoc
        /// <summary>
        /// Вставить новый субдокумент с заданным содержимым в указанный раздел
        /// </summary>
        public static void InsertSubDoc(IWcfQueryContext aCtx, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType, 
                                        OiDataTable aCells, PfrSubDocExpressFields aExpressFields, out long rSubDocID)
        {
            // 0 stays the reported ID unless the procedure returns one through @R_SubDocId.
            rSubDocID = 0;
            using (var man = aCtx.GetTranManager())
            {
                using (SqlCommand cmd = man.OpenStoredProcedure("Pfr_InsertSubDoc"))
                {
                    cmd.AddParam("@DbName", aDbName);
                    cmd.AddParam("@VolumeId", aVolumeID);
                    cmd.AddParam("@PfrPersonId", aPfrPersonID);
                    cmd.AddParam("@SubDocType", (int)aSubDocType);
                    cmd.AddParam("@Surname", aExpressFields.Surname);
                    cmd.AddParam("@Name", aExpressFields.Name);
                    cmd.AddParam("@Patronymic", aExpressFields.Patronymic);
                    cmd.AddParam("@RepYear", aExpressFields.RepYear);
                    cmd.AddParam("@RepMonth", aExpressFields.RepMonth);
                    cmd.AddParam("@CorrType", aExpressFields.CorrType);
                    cmd.AddParam("@Num", aExpressFields.Num);
                    cmd.AddParam("@ExData1", aExpressFields.ExData1, true);
                    cmd.AddParam("@ExData2", aExpressFields.ExData2, true);
                    cmd.AddParam("@ExData3", aExpressFields.ExData3, true);
                    cmd.AddParam("@Snils", aExpressFields.Snils, true);
                    cmd.AddParam("@Inn", aExpressFields.Inn, true);
                    cmd.AddParam("@BirthDate", aExpressFields.BirthDate);
                    cmd.AddParam("@PaspType", aExpressFields.PaspType);
                    cmd.AddParam("@PaspSeries", aExpressFields.PaspSeries, true);
                    cmd.AddParam("@PaspNumber", aExpressFields.PaspNumber, true);

                    cmd.AddTableParam("@Cells", aCells, "dbo.PfrCellType");
                    // The new subdocument's ID comes back as a BigInt output parameter.
                    SqlParameter prmSubDocID = cmd.AddOutputParam("@R_SubDocId", SqlDbType.BigInt, 0);
                    cmd.ExecuteNonQuery();
                    // The output is read right after execution and before the commit, with 0 as
                    // the fallback.
                    prmSubDocID.ConvertTo(out rSubDocID, 0);
                }
                // Insert and commit share one transaction, so an exception during the call leaves
                // no new row.
                man.Commit();
            }
        }
        #endregion

        #region DeleteSubDoc
        /// <summary>
        /// Удалить указанный субдокумент
        /// </summary>
        public static void DeleteSubDoc(IWcfQueryContext aCtx, string aDbName, long aSubDocID)
        {
            // Only the ID and database name are sent; any removal of the subdocument's cells
            // happens inside Pfr_DeleteSubDoc.
            using (var man = aCtx.GetTranManager())
            {
                using (SqlCommand cmd = man.OpenStoredProcedure("Pfr_DeleteSubDoc"))
                {
                    cmd.AddParam("@DbName", aDbName);
                    cmd.AddParam("@SubDocId", aSubDocID);
                    cmd.ExecuteNonQuery();
                }
                man.Commit();
            }
        }
        #endregion

        #region SaveSubDocCellsBuffered
        /// <summary>
        /// Сохранение субдокументов "пакетно", возвращается список результатов создания новых субдокументов
        /// </summary>
        public static List<PfrBufferedSaveSubDocItem> SaveSubDocCellsBuffered(IWcfQueryContext aCtx, List<PfrBufferedSaveSubDocItem> aSubDocItems)
        {
            // Only new items are echoed back, each pairing the caller's InternalID with the
            // database ID just created; updated items add nothing to the result.
            var rc = new List<PfrBufferedSaveSubDocItem>();
            foreach(var item in aSubDocItems)
            {
                // Each item is saved through InsertSubDoc or SetSubdocCells, each with its own
                // transaction and commit, so an exception on one item leaves the earlier items
                // already saved.
                if (item.IsNew)
                {
                    long v_sub_doc_id = 0L;
                    // item.DbName and item.VolumeID come from each item, so a single batch may
                    // write to several volumes.
                    InsertSubDoc(aCtx, item.DbName, item.VolumeID, item.PfrPersonID, item.SubDocType, item.Cells, item.ExpressFields, out v_sub_doc_id);
                    rc.Add(new PfrBufferedSaveSubDocItem()
                    {
                        IsNew = true,
                        InternalID = item.InternalID,
                        SubDocID = v_sub_doc_id
                    });
                }
                else
                {
                    // Existing items are rewritten in place by their SubDocID, and their header
                    // fields are replaced along with the cells.
                    SetSubdocCells(aCtx, item.DbName, item.SubDocID, item.Cells, item.ExpressFields);
                }
            }                        
            // For an input with two new items and one existing item, the list holds two entries,
            // in the order the new items were met.
            return rc;
        }
        #endregion

        #region DeleteSubDocsWithTypes
        /// <summary>
        /// Удалить субдокументы с заданными типами из указанного раздела.
        /// </summary>
        public static void DeleteSubDocsWithTypes(IWcfQueryContext aCtx, string aDbName, int aVolumeID, List<PfrSubDocType> aTypes)
        {
            // Same bracketed prefix as above. It is computed before the type check, but it is not
            // used when that check returns early.
            string pre = (aDbName.NotNullOrEmpty()) ? ("[" + aDbName.Replace("]", "]]") + "].") : "";
            // Unlike GetSubdocsList, a null type list here means delete nothing, not delete
            // everything.
            if( (aTypes == null) || (aTypes.Count == 0) )
            {
                return;
            }
            string condition = "";
            // One type becomes an equality test and several become an IN list; for example, types
            // with values 3 and 5 give " and [SUBDOC_TYPE] in (3, 5) ".
            if (aTypes.Count == 1)
            {
                condition = " and [SUBDOC_TYPE] = " + ((int)aTypes[0]).ToString() + " ";
            }
            else 
            {
                condition = " and [SUBDOC_TYPE] in (" + string.Join(", ", aTypes.Select(x => ((int)x).ToString())) + ") ";
            }

            // Cells are found through a subquery on the subdocument table, so they must be deleted
            // while their subdocuments still exist; deleting subdocuments first would leave this
            // subquery matching nothing.
            string sqlText_delCells = "delete from " + pre + "[dbo].[B2N_PFR_CELL] " +
                               "where [SUBDOC_ID] in ( select [ID] from " + pre + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId " + condition + ");";
            // Second statement with the same volume and type filter, run only after the cells are
            // gone.
            string sqlText_delSubdocs = "delete from " + pre + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId " + condition + ";";
            // Both deletes run on one transaction manager and are committed together, so a failure
            // in the second one also undoes the cell delete.
            using (var man = aCtx.GetTranManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText_delCells))
                {
                    cmd.AddParam("@VolumeId", aVolumeID);
                    cmd.ExecuteNonQuery();
                }
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText_delSubdocs))
                {
                    cmd.AddParam("@VolumeId", aVolumeID);
                    cmd.ExecuteNonQuery();
                }
                man.Commit();
            }            
        }
        #endregion

        #region DeleteAllSubDocs
        /// <summary>
        /// Удалить все субдокументы из указанного раздела. Проверку на доступно для редактирования делает вызывающий код.
        /// </summary>
        public static void DeleteAllSubDocs(IWcfQueryContext aCtx, string aDbName, int aVolumeID)
        {
            // Bracketed database prefix, the same as in the other methods; empty when no name is
            // given.
            string pre = (aDbName.NotNullOrEmpty()) ? ("[" + aDbName.Replace("]", "]]") + "].") : "";
            // Same two-step order as DeleteSubDocsWithTypes, without a type filter: cells of every
            // subdocument in the volume first, then the subdocuments themselves, committed as one
            // transaction.
            string sqlText_delCells = "delete from " + pre + "[dbo].[B2N_PFR_CELL] " +
                               "where [SUBDOC_ID] in ( select [ID] from " + pre + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId );";
            string sqlText_delSubdocs = "delete from " + pre + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId; ";

            using (var man = aCtx.GetTranManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText_delCells))
                {
                    cmd.AddParam("@VolumeId", aVolumeID);
                    cmd.ExecuteNonQuery();
                }
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText_delSubdocs))
                {
                    cmd.AddParam("@VolumeId", aVolumeID);
                    cmd.ExecuteNonQuery();
                }
                man.Commit();
            }

        }
        #endregion

        #region IsSubdocWithTypeExist
        /// <summary>
        /// Проверить наличие субдокумента с указанным типом в указанном разделе
        /// </summary>
        public static bool IsSubdocWithTypeExist(IWcfQueryContext aCtx, string aDbName, int aVolumeID, PfrSubDocType aSubDocType)
        {
            // The EXISTS check stops at the first match, so the cost does not grow with the number
            // of matching subdocuments.
            string pre = (aDbName.NotNullOrEmpty()) ? ("[" + aDbName.Replace("]", "]]") + "].") : "";
            string sqlText = "select case when exists (select ID from " + pre + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId and [SUBDOC_TYPE] = @SubDocType ) then 1 else 0 end AS x;";
            int rc = 0;
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    cmd.AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int);
                    cmd.AddInputParam("@SubDocType", (int)aSubDocType, SqlDbType.Int);
                    cmd.QueryFirstOrDefault(out rc, 0);
                }
            }
            // The query yields 1 or 0; a missing row also falls back to 0, so the answer is false.
            return (rc != 0);
        }
        #endregion

        #region GetFirstSubdocWithType
        /// <summary>
        /// Вернуть ID первого субдокумента с указанный типом, если таких документов несколько, то - первый попавшийся.
        /// </summary>
        public static long GetFirstSubdocWithType(IWcfQueryContext aCtx, string aDbName, int aVolumeID, PfrSubDocType aSubDocType)
        {
            // "top 1" without ORDER BY picks an arbitrary matching row, which is why the summary
            // speaks of the first one found.
            string pre = (aDbName.NotNullOrEmpty()) ? ("[" + aDbName.Replace("]", "]]") + "].") : "";
            string sqlText = "select top 1 ID from " + pre + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId and [SUBDOC_TYPE] = @SubDocType; ";
            long rc = 0;
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    cmd.AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int);
                    cmd.AddInputParam("@SubDocType", (int)aSubDocType, SqlDbType.Int);
                    cmd.QueryFirstOrDefault(out rc, 0);
                }
            }
            // 0 means no subdocument of that type exists in the volume.
            return rc;
        }
        #endregion

        #region GetFirstSubdocWithPersonAndType
        /// <summary>
        /// Поиск первого субдокумента с указанным PfrPersonID и SubDocType для указанного раздела
        /// </summary>
        public static long GetFirstSubdocWithPersonAndType(IWcfQueryContext aCtx, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
        {
            // Wrapper that opens and disposes a plain manager around the Srv variant.
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                return SrvGetFirstSubdocWithPersonAndType(man, aDbName, aVolumeID, aPfrPersonID, aSubDocType);
            }
        }

        /// <summary>
        /// Same lookup on a caller-supplied manager, so it can share that manager's connection and
        /// transaction with other queries.
        /// </summary>
        public static long SrvGetFirstSubdocWithPersonAndType(IOiDbManager aMan, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
        {
            string sqlText = "select top 1 ID " +
                             "from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_SUBDOC] " +
                             "where [VOLUME_ID] = @VolumeId and [PFR_PERSON_ID] = @PfrPersonID and [SUBDOC_TYPE] = @SubDocType; ";
            // Returns 0 when no subdocument matches all three of volume, person and type.
            long rc = 0;
            using (SqlCommand cmd = aMan.CreateTextSqlCommand(sqlText))
            {
                cmd.AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int);
                cmd.AddInputParam("@PfrPersonID", aPfrPersonID, SqlDbType.UniqueIdentifier);
                cmd.AddInputParam("@SubDocType", (int)aSubDocType, SqlDbType.Int);
                cmd.QueryFirstOrDefault(out rc, 0);
            }
            return rc;
        }
        #endregion

        #region GetGetSubdocsWithPersonAndType
        /// <summary>
        /// Поиск всех субдокументов с указанным PfrPersonID и SubDocType для указанного раздела
        /// </summary>
        public static List<long> GetGetSubdocsWithPersonAndType(IWcfQueryContext aCtx, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
        {
            // Wrapper that opens a manager for the Srv variant, like
            // GetFirstSubdocWithPersonAndType.
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                return SrvGetSubdocsWithPersonAndType(man, aDbName, aVolumeID, aPfrPersonID, aSubDocType);
            }
        }

        /// <summary>
        /// Returns every matching ID, in no guaranteed order, and an empty list when there is none.
        /// </summary>
        public static List<long> SrvGetSubdocsWithPersonAndType(IOiDbManager aMan, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
        {
            string sqlText = "select ID " +
                             "from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_SUBDOC] " +
                             "where [VOLUME_ID] = @VolumeId and [PFR_PERSON_ID] = @PfrPersonID and [SUBDOC_TYPE] = @SubDocType; ";
            var rc = new List<long>();
            using (SqlCommand cmd = aMan.CreateTextSqlCommand(sqlText))
            {
                cmd.AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int);
                cmd.AddInputParam("@PfrPersonID", aPfrPersonID, SqlDbType.UniqueIdentifier);
                cmd.AddInputParam("@SubDocType", (int)aSubDocType, SqlDbType.Int);
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // The direct cast to long requires the ID column to come back as a 64-bit
                        // integer; a NULL would not convert.
                        rc.Add((long)dr[0]);
                    }
                }
            }
            return rc;
        }
        #endregion

        #region GetPersonsDismissInfo
        /// <summary>
        /// Получение информации по датам увольнения для  
        /// """
        /// -- Правило д) если физлицо имеет дату увольнения, а в корректируемом документе ее нет, 
        /// -- то проверяет срок корректировки: если прошло не более 3-х месяцев с даты увольнения, то ошибка ошибка "Расчет с работником, уволившимся до ", иначе ошибка отменяется
        /// -- Правило е) "Расчет с работником, уволившимся до ", если физлицо имеет дату увольнения и срок корректировки более 3-х месяцев
        /// """
        /// </summary>
        public static OiDataTable GetPersonsDismissInfo(IWcfQueryContext aCtx, string aDbName, int aVolumeID)
        {
            // Both columns are nullable because the left join below can leave the person side
            // empty.
            OiDataTable rc = new OiDataTable("ID", typeof(Guid?), "DismissDate", typeof(DateTime?));

            string pre = (aDbName.NotNullOrEmpty()) ? ("[" + aDbName.Replace("]", "]]") + "].") : "";

            // One row per subdocument in the volume: a person with several subdocuments appears
            // several times, and a subdocument with no matching person gives a row of two nulls.
            string sqlText = "select p.[ID], p.[DISMISS_DATE] from " + pre + "[dbo].[B2N_PFR_SUBDOC] s " +
                             "left join " + pre +  "[dbo].[B2N_PFR_PERSONS] p on p.[ID] = s.[PFR_PERSON_ID] " +
                             "where s.[VOLUME_ID] = @VolumeID ";
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    cmd.AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int);
                    // The reader is closed explicitly after the loop, not through a using block.
                    SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                    while (dr.Read())
                    {
                        rc.AddRow(dr[0], dr[1]);
                    }
                    dr.Close();
                }
            }
            return rc;
        }
        #endregion


        #region GetDocsToCopyFrom
        /// <summary>
        /// Returns the IDs of documents in the same stream built from the same template, ordered by
        /// report period start. The date limits and the excluded document are applied only when
        /// given.
        /// </summary>
        public static List<Guid> GetDocsToCopyFrom(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aTemplateID, DateTime? aBegPeriodDate, DateTime? aEndPeriodDate, Guid? aExcludeDocID)
        {
            List<Guid> rc = new List<Guid>();
            // Each optional clause is added to the text under the same HasValue test that adds its
            // parameter below; the two must stay paired, or the query would name a parameter that
            // was never supplied.
            string sqlText = "select d.ID from B2N_DOCUMENT as d " +
                             "left join B2N_REPORT_PERIOD as t ON t.ID = d.REPORT_PERIOD_ID " +
                             "where d.REPORT_STREAM_ID = @AccStreamID and d.DOC_FORM_ID = @TemplateID " + 
                                   (aBegPeriodDate.HasValue ? " and t.BEGIN_DATE >= @BegDate " : "") +
                                   (aEndPeriodDate.HasValue ? " and t.END_DATE <= @EndDate " : "") + 
                                   (aExcludeDocID.HasValue ? " and d.ID <> @ExcludeDocID " : "") + 
                             "order by t.BEGIN_DATE ";
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    cmd.AddInputParam("@AccStreamID", aAccStreamID, SqlDbType.UniqueIdentifier);
                    cmd.AddInputParam("@TemplateID", aTemplateID, SqlDbType.UniqueIdentifier);
                    // A start limit applies to the period's BEGIN_DATE and an end limit to
                    // END_DATE, so with both set only periods lying wholly inside the range
                    // qualify.
                    if (aBegPeriodDate.HasValue)
                    {
                        cmd.AddInputParam("@BegDate", aBegPeriodDate.Value, SqlDbType.Date);
                    }
                    if (aEndPeriodDate.HasValue)
                    {
                        cmd.AddInputParam("@EndDate", aEndPeriodDate.Value, SqlDbType.Date);
                    }
                    if (aExcludeDocID.HasValue)
                    {
                        cmd.AddInputParam("@ExcludeDocID", aExcludeDocID.Value, SqlDbType.UniqueIdentifier);
                    }
                    // Documents without a matching period have a NULL BEGIN_DATE, so a date filter
                    // drops them; without filters they stay in the result.
                    SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                    while (dr.Read())
                    {
                        // The direct cast to Guid requires the document ID to be non-null, which
                        // holds for the rows selected here.
                        rc.Add((Guid)dr[0]);
                    }
                    dr.Close();
                }
            }
            return rc;
        }
        #endregion

        #region GetNonLinkedSubdocsStatistics
        /// <summary>
        /// Получение статистики по отсутствию связок для ндфл формы 6 годовой
        /// </summary>
        public static void GetNonLinkedSubdocsStatistics(IWcfQueryContext aCtx, string aDbName, int aVolumeID, List<PfrSubDocType> aSubDocTypes, out int rTotalCount, out int rLinkedCount, out int rNonLinkedCount)
        {
            // A single row with three counts. A person link equal to the empty GUID counts as
            // non-linked, any other value as linked, and a NULL link counts in the total only; for
            // example, 10 rows with 6 real IDs, 3 empty GUIDs and 1 NULL give 10, 6 and 3.
            string sqlText = "select count(*) AS TotalCount, " +
                                    "sum (case when [PFR_PERSON_ID] != @EmptyGuid then 1 else 0 end) AS LinkedCount, " +
                                    "sum (case when [PFR_PERSON_ID] = @EmptyGuid then 1 else 0 end) AS NonLinkedCount " +
                             "from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_SUBDOC] " +
                             "where [VOLUME_ID] = @VolumeID " + (aSubDocTypes != null ? SqlUtils.BelongsToListCondition("[SUBDOC_TYPE]", aSubDocTypes.Select(x => (int)x).ToList(), " and ") : "");

            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    cmd.AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int);
                    // The empty GUID is passed as a parameter rather than written into the text,
                    // and it serves both CASE tests.
                    cmd.AddInputParam("@EmptyGuid", Guid.Empty, SqlDbType.UniqueIdentifier);
                    // All three out values default to 0 when no row can be read.
                    cmd.QueryFirstOrDefault(out rTotalCount, out rLinkedCount, out rNonLinkedCount, 0, 0, 0);
                }
            }
        }
        #endregion


        #region GetPfrPersonsBySubdocsBuffered
        /// <summary>
        /// Returns one person record per requested subdocument, joined with the person, the
        /// registration and actual addresses, and the passport certificate.
        /// </summary>
        public static OiDataList<PfrBufferedPerson> GetPfrPersonsBySubdocsBuffered(IWcfQueryContext aCtx, string aDbName, List<long> aSubDocIDs)
        {
            OiDataList<PfrBufferedPerson> rc = new OiDataList<PfrBufferedPerson>();
            // The reads below use column positions, so this SELECT list and the index numbers must
            // be changed together: 0–1 are subdocument data, 2–30 are person and passport data,
            // 31–49 are the registration address and 50–68 are the actual address.
            string sqlText = 
            "SELECT s.ID AS SUBDOC_ID, " +
                   "s.PFR_PERSON_ID, " +
                   "p.SURNAME, " +
                   "p.NAME, " +
                   "p.PATRONYMIC, " +
                   "p.TAB_NUMBER, " +
                   "p.SNILS, " +
                   "p.INN, " +
                   "p.DISMISS_DATE, " +
                   "p.BIRTH_DATE, " +
                   "p.BIRTH_PLACE_TYPE, " +
                   "p.BIRTH_COUNTRY, " +
                   "p.BIRTH_REGION, " +
                   "p.BIRTH_DISTRICT, " +
                   "p.BIRTH_CITY, " +
                   "p.GENDER, " +
                   "p.CITIZENSHIP_ID, " +
                   "p.PASSPORT_ID, " +
                   "c.TYPE_ID AS Pasp_Type_ID, " +
                   "c.SERIES AS PASP_SERIES, " +
                   "c.NUMBER AS PASP_NUMBER, " +
                   "c.ISSUE_DATE AS Pasp_Issue_Data, " +
                   "c.ISSUE_ORG AS Pasp_Issue_Org, " +
                   "c.ISSUE_ORG_CODE AS Pasp_Issue_Org_Code, " +
                   "p.IS_ACTUAL_ADDRESS, " +
                   "p.HOME_PHONE, " +
                   "p.WORK_PHONE, " +
                   "p.RESIDENT_STATUS, " +
                   "p.FOREIGN_COUNTRY_ID, " +
                   "p.FOREIGN_ADDRESS, " +
                   "p.INN_FOREIGN, " +
                   "p.REG_ADDRESS_ID, " +
                   "a1.ADDRESS_TYPE AS RA_ADDRESS_TYPE, " +
                   "a1.KLADR_CODE AS RA_KLADR_CODE, " +
                   "a1.COUNTRY_ID AS RA_COUNTRY_ID, " +
                   "a1.ZIP_CODE AS RA_ZIP_CODE, " +
                   "a1.REGION_ID AS RA_REGION_ID, " +
                   "a1.AREA AS RA_AREA, " +
                   "a1.CITY AS RA_CITY, " +
                   "a1.LOCALITY AS RA_LOCALITY, " +
                   "a1.STREET AS RA_STREET, " +
                   "a1.BUILD AS RA_BUILD, " +
                   "a1.APARTMENT AS RA_APARTMENT, " +
                   "a1.AB_AREA AS RA_AB_AREA, " +
                   "a1.AB_CITY AS RA_AB_CITY, " +
                   "a1.AB_LOCALITY AS RA_AB_LOCALITY, " +
                   "a1.AB_STREET AS RA_AB_STREET, " +
                   "a1.AB_BUILD AS RA_AB_BUILD, " +
                   "a1.AB_APARTMENT AS RA_AB_APARTMENT, " +
                   "a1.NON_STRUCT AS RA_NON_STRUCT, " +
                   "p.ACTUAL_ADDRESS_ID, " +
                   "a2.ADDRESS_TYPE AS AA_ADDRESS_TYPE, " +
                   "a2.KLADR_CODE AS AA_KLADR_CODE, " +
                   "a2.COUNTRY_ID AS AA_COUNTRY_ID, " +
                   "a2.ZIP_CODE AS AA_ZIP_CODE, " +
                   "a2.REGION_ID AS AA_REGION_ID, " +
                   "a2.AREA AS AA_AREA, " +
                   "a2.CITY AS AA_CITY, " +
                   "a2.LOCALITY AS AA_LOCALITY, " +
                   "a2.STREET AS AA_STREET, " +
                   "a2.BUILD AS AA_BUILD, " +
                   "a2.APARTMENT AS AA_APARTMENT, " +
                   "a2.AB_AREA AS AA_AB_AREA, " +
                   "a2.AB_CITY AS AA_AB_CITY, " +
                   "a2.AB_LOCALITY AS AA_AB_LOCALITY, " +
                   "a2.AB_STREET AS AA_AB_STREET, " +
                   "a2.AB_BUILD AS AA_AB_BUILD, " +
                   "a2.AB_APARTMENT AS AA_AB_APARTMENT, " +
                   "a2.NON_STRUCT AS AA_NON_STRUCT " +
            "from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].B2N_PFR_SUBDOC AS s " +
            "left join B2N_PFR_PERSONS AS p ON p.ID = s.PFR_PERSON_ID " +
            "left join B2N_PFR_ADDRESS AS a1 ON a1.ID = p.REG_ADDRESS_ID " +
            "left join B2N_PFR_ADDRESS AS a2 ON a2.ID = p.ACTUAL_ADDRESS_ID " +
            "left join B2N_CERTIFICATE AS c ON c.ID = p.PASSPORT_ID " +
            "where " + (aSubDocIDs != null ? SqlUtils.BelongsToListCondition("s.ID", aSubDocIDs) : "");

            // The database prefix is applied only to the subdocument table; the joined person,
            // address and certificate tables have no prefix.
            using (IOiDbManager man = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                {
                    // Every row becomes one PfrBufferedPerson; left joins mean a subdocument
                    // without a person still yields a record filled with the helpers' defaults.
                    SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                    while (dr.Read())
                    {
                        PfrBufferedPerson buff = new PfrBufferedPerson();
                        // A NULL subdocument ID would read as 0 through this default; the person
                        // ID at position 1 goes through XGetGuid.
                        buff.SubDocID = ServerUtils.XGetInt64(dr, 0, 0);
                        buff.PfrPersonID = ServerUtils.XGetGuid(dr, 1);
                        buff.Surname = ServerUtils.XGetString(dr, 2);
                        buff.Name = ServerUtils.XGetString(dr, 3);
                        buff.Patrobymic = ServerUtils.XGetString(dr, 4);
                        buff.TabNumber = ServerUtils.XGetString(dr, 5);
                        buff.Snils = ServerUtils.XGetString(dr, 6);
                        buff.Inn = ServerUtils.XGetString(dr, 7);
                        buff.DismissDate = ServerUtils.XGetDateOrNull(dr, 8);
                        buff.BirthDate = ServerUtils.XGetDateOrNull(dr, 9);
                        buff.BirthPlaceType = (PfrBirthPlaceType)ServerUtils.XGetByte(dr, 10, 0);
                        buff.BirthCountry = ServerUtils.XGetString(dr, 11);
                        buff.BirthRegion = ServerUtils.XGetString(dr, 12);
                        buff.BirthDistrict = ServerUtils.XGetString(dr, 13);
                        buff.BirthCity = ServerUtils.XGetString(dr, 14);
                        buff.Gender = (BioGender)ServerUtils.XGetByte(dr, 15, 0);
                        buff.CitizenshipCountryId = ServerUtils.XGetInt32OrNull(dr, 16);

                        buff.PaspId = ServerUtils.XGetGuidOrNull(dr, 17);
                        // Passport columns 18–23 are read only when a passport ID is present;
                        // otherwise these fields keep their initial values on the new object.
                        if (buff.PaspId.NotNullOrEmpty())
                        {
                            buff.PaspTypeId = ServerUtils.XGetInt32OrNull(dr, 18);
                            buff.PaspSeries = ServerUtils.XGetString(dr, 19);
                            buff.PaspNumber = ServerUtils.XGetString(dr, 20);
                            buff.PaspIssueDate = ServerUtils.XGetDateOrNull(dr, 21);
                            buff.PaspIssueOrg = ServerUtils.XGetString(dr, 22);
                            buff.PaspIssueOrgCode = ServerUtils.XGetString(dr, 23);
                        }

                        // The actual-address flag is read as a byte, and any non-zero value means
                        // true.
                        buff.IsActualAddress = (ServerUtils.XGetByte(dr, 24, 0) != 0);
                        buff.HomePhone = ServerUtils.XGetString(dr, 25);
                        buff.WorkPhone = ServerUtils.XGetString(dr, 26);
                        buff.ResidentStatus = (PfrResidentStatus)ServerUtils.XGetByte(dr, 27, 0);
                        buff.ForeignCountryId = ServerUtils.XGetInt32OrNull(dr, 28);
                        buff.ForeignAddress = ServerUtils.XGetString(dr, 29);
                        buff.ForeignInn = ServerUtils.XGetString(dr, 30);



                        // The registration-address block at positions 32–49 is read only when
                        // position 31 holds an address ID, the same rule as the passport.
                        buff.RaId = ServerUtils.XGetGuidOrNull(dr, 31);
                        if (buff.RaId.NotNullOrEmpty())
                        {
                            buff.RaAddressType = (PfrAddressType)ServerUtils.XGetByte(dr, 32, 0);
                            buff.RaKladrCode = ServerUtils.XGetString(dr, 33);
                            buff.RaCountryId = ServerUtils.XGetInt32OrNull(dr, 34);
                            buff.RaZipCode = ServerUtils.XGetString(dr, 35);
                            buff.RaRegionId = ServerUtils.XGetInt32OrNull(dr, 36);
                            buff.RaArea = ServerUtils.XGetString(dr, 37);
                            buff.RaCity = ServerUtils.XGetString(dr, 38);
                            buff.RaLocality = ServerUtils.XGetString(dr, 39);
                            buff.RaStreet = ServerUtils.XGetString(dr, 40);
                            buff.RaBuild = ServerUtils.XGetString(dr, 41);
                            buff.RaApartment = ServerUtils.XGetString(dr, 42);
                            buff.RaAbArea = ServerUtils.XGetString(dr, 43);
                            buff.RaAbCity = ServerUtils.XGetString(dr, 44);
                            buff.RaAbLocality = ServerUtils.XGetString(dr, 45);
                            buff.RaAbStreet = ServerUtils.XGetString(dr, 46);
                            buff.RaAbBuild = ServerUtils.XGetString(dr, 47);
                            buff.RaAbApartment = ServerUtils.XGetString(dr, 48);
                            buff.RaNonStruct = ServerUtils.XGetString(dr, 49);
                        }


                        // When an actual-address ID is present, columns 51 to 68 fill the Aa fields,
                        // next to the registration-address values read above.
                        buff.AaId = ServerUtils.XGetGuidOrNull(dr, 50);
                        if (buff.AaId.NotNullOrEmpty())
                        {
                            buff.AaAddressType = (PfrAddressType)ServerUtils.XGetByte(dr, 51, 0);
                            buff.AaKladrCode = ServerUtils.XGetString(dr, 52);
                            buff.AaCountryId = ServerUtils.XGetInt32OrNull(dr, 53);
                            buff.AaZipCode = ServerUtils.XGetString(dr, 54);
                            buff.AaRegionId = ServerUtils.XGetInt32OrNull(dr, 55);
                            buff.AaArea = ServerUtils.XGetString(dr, 56);
                            buff.AaCity = ServerUtils.XGetString(dr, 57);
                            buff.AaLocality = ServerUtils.XGetString(dr, 58);
                            buff.AaStreet = ServerUtils.XGetString(dr, 59);
                            buff.AaBuild = ServerUtils.XGetString(dr, 60);
                            buff.AaApartment = ServerUtils.XGetString(dr, 61);
                            buff.AaAbArea = ServerUtils.XGetString(dr, 62);
                            buff.AaAbCity = ServerUtils.XGetString(dr, 63);
                            buff.AaAbLocality = ServerUtils.XGetString(dr, 64);
                            buff.AaAbStreet = ServerUtils.XGetString(dr, 65);
                            buff.AaAbBuild = ServerUtils.XGetString(dr, 66);
                            buff.AaAbApartment = ServerUtils.XGetString(dr, 67);
                            buff.AaNonStruct = ServerUtils.XGetString(dr, 68);
                        }

                        // Records are added in reader order, which this query does not fix, so
                        // callers should match them by SubDocID.
                        rc.Add(buff);
                    }
                    dr.Close();
                }
            }
            return rc;
        }
        #endregion

        #region GetPersonPresenceInAdjustmentsChain
        /// <summary>
        /// Lists the earlier correction documents of the same period in whose main volume the given
        /// person has at least one subdocument.
        /// </summary>
        public static OiDataTable GetPersonPresenceInAdjustmentsChain(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID)
        {
            OiDataTable rc = new OiDataTable("DocID", typeof(Guid), "DocCorrNum", typeof(int), "PeriodID", typeof(Guid?));

            using (IOiDbManager man = aCtx.GetDbManager())
            {
                // The document's stream, period and template type are read first, because the
                // correction lookup needs all three.
                DocQueries.DocShortInfo doc_info = DocQueries.SrvGetShortDocInfo(man, aDocID);
                // BackwardOnce asks for the earlier corrections only; ForwardDocs is not used
                // here.
                PeriodDocCorrections corrInfo = DocQueries.SrvGetPeriodCorrections(man, doc_info.AccStreamID, doc_info.PeriodID, doc_info.TemplateTypeID, PeriodCorrectiosType.BackwardOnce, aDocID);
                if (corrInfo.BackwardDocs.NotNullOrEmpty())
                {
                    // The text is built once and reused for every earlier document; only @VolID
                    // and @PfrPersonID change between runs.
                    string sqlText = "select case when exists ( " +
                                            "select n.ID from dbo.B2N_PFR_SUBDOC AS n " +
                                            "where n.VOLUME_ID = @VolID and n.PFR_PERSON_ID = @PfrPersonID " +
                                     ") then 1 else 0 end AS x;";
                    foreach (DocCorrectionInfo corrInfoElem in corrInfo.BackwardDocs)
                    {
                        // Earlier documents without a "main" volume return 0 and are skipped
                        // without a row.
                        int vol_id = SrvFindVolume(man, corrInfoElem.DocID, null, "main");
                        if (vol_id != 0)
                        {
                            int cond = 0;
                            using (SqlCommand cmd = man.CreateTextSqlCommand(sqlText))
                            {
                                cmd.AddParam("@VolID", vol_id);
                                cmd.AddParam("@PfrPersonID", aPfrPersonID);
                                cmd.QueryFirstOrDefault(out cond, 0);
                            }
                            if (cond != 0)
                            {
                                // The period added is that of the requested document, not one
                                // looked up for the earlier document; for example, two earlier
                                // corrections that both contain the person give two rows with the
                                // same PeriodID.
                                rc.AddRow(corrInfoElem.DocID, corrInfoElem.CorrectionNum, doc_info.PeriodID);
                            }
                        }
                    }
                }
            }
            return rc;
        }
        #endregion

        public static void CheckAndCorrectSequences(IWcfQueryContext aCtx, int aDummy)
        {
        }

    }
}
