/*
 * Reads and writes the volumes, subdocuments and cells of a document in SQL Server, and lists
 * candidate documents to copy from. Most methods open their own connection or transaction manager
 * through ServerUtils, run one command or a short batch, and return plain values or OiDataTable
 * rows. The Srv-prefixed methods instead run on an OiDbManager the caller supplies. A volume ID
 * obtained from FindOrCreateVolume or SrvFindVolume is what the subdocument methods filter by, and
 * a subdocument ID from the listing or insert methods is what the cell read, update and delete
 * methods take. Database names become a bracketed three-part prefix, so the same tables can be
 * read in another database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla.Data;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
    public static class PfrDocQueries
    {
        #region ---------- Volumes ----------

        /// <summary>
        /// Calls Pfr_FindPfrVolume with the document ID and volume code, passing aCreateIfNotExists
        /// through, and returns the database name (varchar 50) and volume ID from its two output
        /// parameters. Both outs are preset to null and 0 before the call. The outputs are read
        /// only after ExecuteNonQuery, and Commit follows them, so an exception in the call skips
        /// the commit.
        /// </summary>
        public static void FindOrCreateVolume(Guid aDocID, string aVolumeCode, bool aCreateIfNotExists, out string rDbName, out int rVolumeID)
        {
            rDbName = null; rVolumeID = 0; 
            using (var tr = ServerUtils.GetTranManager())
            using (var cmd = ServerUtils.OpenStoredProcedure(tr, "Pfr_FindPfrVolume"))
            {
                ServerUtils.AddParam(cmd, "@DOC_ID", aDocID);
                ServerUtils.AddParam(cmd, "@VOLUME_CODE", aVolumeCode);
                ServerUtils.AddParam(cmd, "@CREATE_IF_NOT_EXISTS", aCreateIfNotExists);
                var p_r_dbName = ServerUtils.AddOutputParam(cmd, "@R_DBNAME", System.Data.SqlDbType.VarChar, 50);
                var p_r_volumeId = ServerUtils.AddOutputParam(cmd, "@R_VOLUME_ID", System.Data.SqlDbType.Int, 0);

                cmd.ExecuteNonQuery();

                ServerUtils.ConvertTo(p_r_dbName, out rDbName);
                ServerUtils.ConvertTo(p_r_volumeId, out rVolumeID);

                tr.Commit();
            }
        }

        /// <summary>
        /// Looks up a volume ID by document ID and code in the given database, using the caller's
        /// manager so it can share that manager's connection. Returns 0 when no row matches, since
        /// rVolumeID starts at 0. With "top 1" and no order, a duplicate code would yield whichever
        /// matching row SQL Server returns first.
        /// </summary>
        public static int SrvFindVolume(OiDbManager aMan, Guid aDocID, string aDbName, string aVolumeCode)
        {
            int rVolumeID = 0; 
            string sql = "select top 1 ID from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_VOLUME] where [DOC_ID] = @DocID and [CODE] = @VolumeCode; ";
            using (var cmd = ServerUtils.CreateTextSqlCommand(aMan, sql))
            {
                ServerUtils.AddInputParam(cmd, "@DocID", aDocID, SqlDbType.UniqueIdentifier);
                ServerUtils.AddInputParam(cmd, "@VolumeCode", aVolumeCode, SqlDbType.VarChar, 50);
                ServerUtils.QueryFirstOrDefault(cmd, out rVolumeID);
            }

            return rVolumeID;
        }

        #endregion

        #region ---------- Subdocs ----------

        /// <summary>
        /// Lists the subdocuments of a volume as ID, PersonID, SubdocType rows. A null aSubDocTypes
        /// means no type filter, while an empty list returns the empty table without querying,
        /// because no type can match. With aSortByFio the rows are ordered case-insensitively by
        /// the linked person's surname, name and patronymic.
        /// </summary>
        public static OiDataTable GetSubdocsList(string aDbName, int aVolumeID, List<PfrSubDocType> aSubDocTypes, bool aSortByFio)
        {
            var table = new OiDataTable(new object[] { "ID", typeof(long), 
                                                       "PersonID", typeof(Guid?), 
                                                       "SubdocType", typeof(short) });
            if (aSubDocTypes != null && aSubDocTypes.Count == 0)
                return table;

            // Builds "[db]." with each "]" doubled, the T-SQL escape inside bracketed names, so
            // "A]B" becomes "[A]]B].". When the name test fails the prefix is empty and the tables
            // resolve in the connection's current database. The same expression is repeated in the
            // other methods below.
            string dbPrefix = aDbName.NotNullOrEmpty() ? "[" + aDbName.Replace("]", "]]") + "]." : "";

            string sql;
            // The type filter is the enum values cast to int, appended with " and " after the
            // volume condition.
            if (! aSortByFio)
                sql = "select [ID], [PFR_PERSON_ID] as PersonID, [SUBDOC_TYPE] as SubdocType " +
                      "from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID " +
                      (aSubDocTypes != null ? SqlUtils.BelongsToListCondition("[SUBDOC_TYPE]", aSubDocTypes.Select(x => (int)x).ToList(), " and ") : "");
            else
                sql = "select s.[ID] as ID, s.[PFR_PERSON_ID] as PersonID, s.[SUBDOC_TYPE] as SubdocType " +
                      "from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] s left join  " + dbPrefix + "[dbo].[B2N_PFR_PERSONS] p ON p.[ID] = s.[PFR_PERSON_ID]" +
                      " where s.[VOLUME_ID] = @VolumeID " +
                      (aSubDocTypes != null ? SqlUtils.BelongsToListCondition("s.[SUBDOC_TYPE]", aSubDocTypes.Select(x => (int)x).ToList(), " and ") + " " : "") +
                      "order by UPPER(p.[SURNAME]), UPPER (p.[NAME]), UPPER (p.[PATRONYMIC]) ";

            using (ConnectionManager<SqlConnection> con = ServerUtils.GetConnManager())
            using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(con, sql))
            {
                ServerUtils.AddInputParam(cmd, "@VolumeID", aVolumeID, SqlDbType.Int);

                using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleResult))
                {
                    // Columns are copied by position, so the select list order must match the
                    // three columns declared for the table.
                    while (reader.Read())
                        table.AddRow(reader[0], reader[1], reader[2]);
                }
            }

            return table;
        }

        /// <summary>
        /// Returns every subdocument of a volume with the fields an editor shows: identity, person,
        /// type, the stored name parts, report year and month, correction type, number and three
        /// extra data strings. Thirteen reader columns are copied by position into the thirteen
        /// declared table columns, so the select list and the column declaration must stay in the
        /// same order.
        /// </summary>
        public static OiDataTable GetSubdocsListForEditor(string aDbName, int aVolumeID)
        {
            var table = new OiDataTable(new object[] { "ID", typeof(long), "PersonID", typeof(Guid?), "SubdocType", typeof(short), 
                                                       "Surname", typeof(string), "Name", typeof(string), "Patronymic", typeof(string), 
                                                       "RepYear", typeof(short), "RepMonth", typeof(sbyte), "CorrType", typeof(sbyte), 
                                                       "Num", typeof(int?),
                                                       "ExData1", typeof(string), "ExData2", typeof(string), "ExData3", typeof(string) });
            string dbPrefix = aDbName.NotNullOrEmpty() ? "[" + aDbName.Replace("]", "]]") + "]." : "";
            string sql = "select [ID], [PFR_PERSON_ID] as PersonID, [SUBDOC_TYPE] as SubdocType, [SURNAME], [NAME], [PATRONYMIC], " +
                         "[REPYEAR], [REPMONTH], [CORRTYPE], [NUM], [DATA1], [DATA2], [DATA3] from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID ";

            using (ConnectionManager<SqlConnection> con = ServerUtils.GetConnManager())
            using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(con, sql))
            {
                ServerUtils.AddInputParam(cmd, "@VolumeID", aVolumeID, SqlDbType.Int);

                using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleResult))
                {
                    while (reader.Read())
                        table.AddRow(reader[0], reader[1], reader[2], reader[3], reader[4], reader[5], reader[6],
                                     reader[7], reader[8], reader[9], reader[10], reader[11], reader[12]);
                }
            }

            return table;
        }

        /// <summary>
        /// Reads one subdocument in a single batch of two selects: first all its cells as Key,
        /// Table_Num, Line_Num, Mini_Num and Value rows, then its own row for the express fields,
        /// type and person ID. When the subdocument row is missing, rCells holds whatever cells
        /// were found, rExpressFields stays as newly constructed, rSubDocType is 0 and rPfrPersonID
        /// is Guid.Empty. Every out parameter is assigned on both branches, as C# requires.
        /// </summary>
        public static void GetSubdocCells(string aDbName, long aSubDocID, out OiDataTable rCells,
                                          out PfrSubDocExpressFields rExpressFields, out PfrSubDocType rSubDocType, out Guid rPfrPersonID)
        {
            rCells = new OiDataTable(new object[] { "Key", typeof(int), "Table_Num", typeof(int), "Line_Num", typeof(int), "Mini_Num", typeof(int), "Value", typeof(string) });
            rExpressFields = new PfrSubDocExpressFields();

            string dbPrefix = aDbName.NotNullOrEmpty() ? "[" + aDbName.Replace("]", "]]") + "]." : "";

            string sql = "select [KEY], [TABLE_NUM] as TableNum, [LINE_NUM] as LineNum, [MINI_NUM] as MiniNum, [VALUE] " +
                         "from " + dbPrefix + "[dbo].[B2N_PFR_CELL] where [SUBDOC_ID] = @SubDocID; " +
                         "select [SURNAME], [NAME], [PATRONYMIC], [REPYEAR], [REPMONTH], [CORRTYPE], [NUM], [DATA1], [DATA2], [DATA3], " +
                         "  [SUBDOC_TYPE], [PFR_PERSON_ID] " +
                         "from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [ID] = @SubDocID; ";

            using (var con = ServerUtils.GetConnManager())
            using (var cmd = ServerUtils.CreateTextSqlCommand(con, sql))
            {
                ServerUtils.AddInputParam(cmd, "@SubDocID", aSubDocID, SqlDbType.BigInt);

                // No SingleResult behaviour here, because the batch returns two result sets that
                // are read in turn.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    #region определим Cells
                    while (reader.Read())
                        rCells.AddRow(reader[0], reader[1], reader[2], reader[3], reader[4]);
                    #endregion

                    #region определим ExpressFields
                    // Moves from the cell result set to the subdocument result set. Only the first
                    // row is read, since the select filters on the subdocument ID.
                    reader.NextResult();
                    if (reader.Read())
                    {
                        rExpressFields.Surname = ServerUtils.XGetString(reader, 0);
                        rExpressFields.Name = ServerUtils.XGetString(reader, 1);
                        rExpressFields.Patronymic = ServerUtils.XGetString(reader, 2);
                        rExpressFields.RepYear = ServerUtils.XGetInt16(reader, 3);
                        rExpressFields.RepMonth = ServerUtils.XGetByte(reader, 4);
                        rExpressFields.CorrType = ServerUtils.XGetByte(reader, 5);
                        rExpressFields.Num = ServerUtils.XGetInt32OrNull(reader, 6);
                        rExpressFields.ExData1 = ServerUtils.XGetString(reader, 7);
                        rExpressFields.ExData2 = ServerUtils.XGetString(reader, 8);
                        rExpressFields.ExData3 = ServerUtils.XGetString(reader, 9);

                        // The type is read as a 16-bit value and cast to the enum.
                        rSubDocType = (PfrSubDocType)ServerUtils.XGetInt16(reader, 10);
                        rPfrPersonID = ServerUtils.XGetGuid(reader, 11);
                    }
                    else
                    {
                        rSubDocType = 0;
                        rPfrPersonID = Guid.Empty;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Calls Pfr_UpdateSubDoc to overwrite one subdocument's express fields and cells in one
        /// call. The year, month and correction type are passed as int parameters. The cells go as
        /// a table-valued parameter of the database type dbo.PfrCellType, so aCells must have the
        /// columns that type declares.
        /// </summary>
        public static void SetSubdocCells(string aDbName, long aSubDocID, OiDataTable aCells, PfrSubDocExpressFields aExpressFields)
        {
            using (var tr = ServerUtils.GetTranManager())
            using (var cmd = ServerUtils.OpenStoredProcedure(tr, "Pfr_UpdateSubDoc"))
            {
                ServerUtils.AddParam(cmd, "@DbName", aDbName);
                ServerUtils.AddParam(cmd, "@SubDocId", aSubDocID);

                ServerUtils.AddParam(cmd, "@Surname", aExpressFields.Surname);
                ServerUtils.AddParam(cmd, "@Name", aExpressFields.Name);
                ServerUtils.AddParam(cmd, "@Patronymic", aExpressFields.Patronymic);

                ServerUtils.AddParam<int>(cmd, "@RepYear", aExpressFields.RepYear);
                ServerUtils.AddParam<int>(cmd, "@RepMonth", aExpressFields.RepMonth);
                ServerUtils.AddParam<int>(cmd, "@CorrType", aExpressFields.CorrType);
                ServerUtils.AddParam(cmd, "@Num", aExpressFields.Num);

                ServerUtils.AddParam(cmd, "@ExData1", aExpressFields.ExData1, true);
                ServerUtils.AddParam(cmd, "@ExData2", aExpressFields.ExData2, true);
                ServerUtils.AddParam(cmd, "@ExData3", aExpressFields.ExData3, true);

                // The three extra data strings above pass an extra true argument to AddParam,
                // unlike the other string fields.
                ServerUtils.AddTableParam(cmd, "@Cells", aCells, "dbo.PfrCellType");

                cmd.ExecuteNonQuery();
                tr.Commit();
            }
        }

        public static void InsertSubDoc(string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType, 
                                        OiDataTable aCells, PfrSubDocExpressFields aExpressFields, out long rSubDocID)
        {
            rSubDocID = 0; 

            using (var tr = ServerUtils.GetTranManager())
            using (var cmd = ServerUtils.OpenStoredProcedure(tr, "Pfr_InsertSubDoc"))
            {
                ServerUtils.AddParam(cmd, "@DbName", aDbName);
                ServerUtils.AddParam(cmd, "@VolumeId", aVolumeID);
                ServerUtils.AddParam(cmd, "@PfrPersonId", aPfrPersonID);
                ServerUtils.AddParam(cmd, "@SubDocType", (int)aSubDocType);

                ServerUtils.AddParam(cmd, "@Surname", aExpressFields.Surname);
                ServerUtils.AddParam(cmd, "@Name", aExpressFields.Name);
                ServerUtils.AddParam(cmd, "@Patronymic", aExpressFields.Patronymic);

                ServerUtils.AddParam<int>(cmd, "@RepYear", aExpressFields.RepYear);
                ServerUtils.AddParam<int>(cmd, "@RepMonth", aExpressFields.RepMonth);
                ServerUtils.AddParam<int>(cmd, "@CorrType", aExpressFields.CorrType);
                ServerUtils.AddParam(cmd, "@Num", aExpressFields.Num);

                ServerUtils.AddParam(cmd, "@ExData1", aExpressFields.ExData1, true);
                ServerUtils.AddParam(cmd, "@ExData2", aExpressFields.ExData2, true);
                ServerUtils.AddParam(cmd, "@ExData3", aExpressFields.ExData3, true);

                ServerUtils.AddTableParam(cmd, "@Cells", aCells, "dbo.PfrCellType");
                var p_subDocID = ServerUtils.AddOutputParam(cmd, "@R_SubDocId", System.Data.SqlDbType.BigInt, 0);

                cmd.ExecuteNonQuery();

                ServerUtils.ConvertTo(p_subDocID, out rSubDocID);
                tr.Commit();
            }
        }

        /// <summary>
        /// Calls Pfr_DeleteSubDoc for one subdocument ID in the named database and commits once the
        /// call returns.
        /// </summary>
        public static void DeleteSubDoc(string aDbName, long aSubDocID)
        {
            using (var tr = ServerUtils.GetTranManager())
            using (var cmd = ServerUtils.OpenStoredProcedure(tr, "Pfr_DeleteSubDoc"))
            {
                ServerUtils.AddParam(cmd, "@DbName", aDbName);
                ServerUtils.AddParam(cmd, "@SubDocId", aSubDocID);
                cmd.ExecuteNonQuery();
                tr.Commit();
            }
        }

        /// <summary>
        /// Deletes the subdocuments of a volume whose type is in aTypes, together with their cells.
        /// A null or empty list returns before any SQL runs. The cell delete must run first,
        /// because it finds its rows through a subquery on the subdocument table; after the
        /// subdocuments were gone it would match nothing and leave their cells behind. Both
        /// commands run on the same transaction manager and Commit follows both.
        /// </summary>
        public static void DeleteSubDocsWithTypes(string aDbName, int aVolumeID, List<PfrSubDocType> aTypes)
        {
            string dbPrefix = aDbName.NotNullOrEmpty() ? "[" + aDbName.Replace("]", "]]") + "]." : "";

            if (aTypes == null || aTypes.Count == 0)
                return;

            #region собираем условие по типам подокументов
            string cond = "";
            // Type values are written into the SQL as integers rather than parameters: one type
            // gives " and [SUBDOC_TYPE] = 3 ", and types 1 and 4 give " and [SUBDOC_TYPE] in (1,
            // 4) ". The same cond string is used in both deletes, so they select the same
            // subdocuments.
            if (aTypes.Count == 1)
                cond = " and [SUBDOC_TYPE] = " + (int)aTypes[0] + " ";
            else
                cond = " and [SUBDOC_TYPE] in (" + string.Join(", ", aTypes.Select(x => ((int)x).ToString())) + ") ";
            #endregion

            string sql1 = "delete from " + dbPrefix + "[dbo].[B2N_PFR_CELL] where [SUBDOC_ID] in ( " +
                         "select [ID] from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId " + cond + ");";
            string sql2 = "delete from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId " + cond + ";";

            using (var tr = ServerUtils.GetTranManager())
            {
                using (var cmd = ServerUtils.CreateTextSqlCommand(tr, sql1))
                {
                    ServerUtils.AddParam(cmd, "@VolumeId", aVolumeID);
                    cmd.ExecuteNonQuery();
                }

                using (var cmd = ServerUtils.CreateTextSqlCommand(tr, sql2))
                {
                    ServerUtils.AddParam(cmd, "@VolumeId", aVolumeID);
                    cmd.ExecuteNonQuery();
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Deletes every subdocument of a volume and all their cells, cells first for the same
        /// reason as in DeleteSubDocsWithTypes, both on one transaction manager with Commit after
        /// the second command.
        /// </summary>
        public static void DeleteAllSubDocs(string aDbName, int aVolumeID)
        {
            string dbPrefix = aDbName.NotNullOrEmpty() ? "[" + aDbName.Replace("]", "]]") + "]." : "";

            string sql1 = "delete from " + dbPrefix + "[dbo].[B2N_PFR_CELL] where [SUBDOC_ID] in ( " +
                         "select [ID] from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId );";
            string sql2 = "delete from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId; ";

            using (var tr = ServerUtils.GetTranManager())
            {
                using (var cmd = ServerUtils.CreateTextSqlCommand(tr, sql1))
                {
                    ServerUtils.AddParam(cmd, "@VolumeId", aVolumeID);
                    cmd.ExecuteNonQuery();
                }

                using (var cmd = ServerUtils.CreateTextSqlCommand(tr, sql2))
                {
                    ServerUtils.AddParam(cmd, "@VolumeId", aVolumeID);
                    cmd.ExecuteNonQuery();
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Checks whether the volume has at least one subdocument of the given type. The query
        /// returns 1 or 0 through CASE WHEN EXISTS, so it can stop at the first match instead of
        /// counting, and the result is compared with 0.
        /// </summary>
        public static bool IsSubdocWithTypeExist(string aDbName, int aVolumeID, PfrSubDocType aSubDocType)
        {
            string dbPrefix = aDbName.NotNullOrEmpty() ? "[" + aDbName.Replace("]", "]]") + "]." : "";

            string sql = "select case when exists (select ID from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] " +
                         "where [VOLUME_ID] = @VolumeId and [SUBDOC_TYPE] = @SubDocType ) then 1 else 0 end AS x;";
            int cnt = 0;

            using (var con = ServerUtils.GetConnManager())
            using (var cmd = ServerUtils.CreateTextSqlCommand(con, sql))
            {
                ServerUtils.AddInputParam(cmd, "@VolumeID", aVolumeID, SqlDbType.Int);
                ServerUtils.AddInputParam(cmd, "@SubDocType", (int)aSubDocType, SqlDbType.Int);

                ServerUtils.QueryFirstOrDefault(cmd, out cnt);
            }

            return cnt != 0;
        }

        /// <summary>
        /// Returns the ID of one subdocument of the given type in the volume, or 0 when none
        /// exists. With no ORDER BY, "first" is whichever row SQL Server returns first.
        /// </summary>
        public static long GetFirstSubdocWithType(string aDbName, int aVolumeID, PfrSubDocType aSubDocType)
        {
            string dbPrefix = aDbName.NotNullOrEmpty() ? "[" + aDbName.Replace("]", "]]") + "]." : "";

            string sql = "select top 1 ID from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId and [SUBDOC_TYPE] = @SubDocType; ";

            long rSubDocID = 0;

            using (var con = ServerUtils.GetConnManager())
            using (var cmd = ServerUtils.CreateTextSqlCommand(con, sql))
            {
                ServerUtils.AddInputParam(cmd, "@VolumeID", aVolumeID, SqlDbType.Int);
                ServerUtils.AddInputParam(cmd, "@SubDocType", (int)aSubDocType, SqlDbType.Int);

                ServerUtils.QueryFirstOrDefault(cmd, out rSubDocID);
            }

            return rSubDocID;
        }

        /// <summary>
        /// Opens its own OiDbManager, delegates to SrvGetFirstSubdocWithPersonAndType, and disposes
        /// the manager when the query returns.
        /// </summary>
        public static long GetFirstSubdocWithPersonAndType(string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
        {
            using (var man = new OiDbManager())
                return SrvGetFirstSubdocWithPersonAndType(man, aDbName, aVolumeID, aPfrPersonID, aSubDocType);
        }

        /// <summary>
        /// Returns the ID of one subdocument in the volume that matches both the person and the
        /// type, or 0 when none matches. It runs on the caller's manager and builds the database
        /// prefix through SqlUtils.SqlDbPrefix.
        /// </summary>
        public static long SrvGetFirstSubdocWithPersonAndType(OiDbManager aMan, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
        {
            string sql = "select top 1 ID from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId and [PFR_PERSON_ID] = @PfrPersonID and [SUBDOC_TYPE] = @SubDocType; ";

            long rSubDocID = 0;

            using (var cmd = ServerUtils.CreateTextSqlCommand(aMan, sql))
            {
                ServerUtils.AddInputParam(cmd, "@VolumeID", aVolumeID, SqlDbType.Int);
                ServerUtils.AddInputParam(cmd, "@PfrPersonID", aPfrPersonID, SqlDbType.UniqueIdentifier);
                ServerUtils.AddInputParam(cmd, "@SubDocType", (int)aSubDocType, SqlDbType.Int);

                ServerUtils.QueryFirstOrDefault(cmd, out rSubDocID);
            }

            return rSubDocID;
        }

        /// <summary>
        /// Returns one row per subdocument of the volume holding the linked person's ID and
        /// dismissal date. A person appearing in several subdocuments appears once per subdocument.
        /// Because of the left join, a subdocument with no person record still yields a row whose
        /// ID and date are both null.
        /// </summary>
        public static OiDataTable GetPersonsDismissInfo(string aDbName, int aVolumeID)
        {
            var rPersonsDismissInfo = new OiDataTable(new object[] { "ID", typeof(Guid?), "DismissDate", typeof(DateTime?) });
            string dbPrefix = aDbName.NotNullOrEmpty() ? "[" + aDbName.Replace("]", "]]") + "]." : "";

            string sql = "select p.[ID], p.[DISMISS_DATE] from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] s " +
                         "left join " + dbPrefix + "[dbo].[B2N_PFR_PERSONS] p on p.[ID] = s.[PFR_PERSON_ID] " +
                         "where s.[VOLUME_ID] = @VolumeID ";

            using (var con = ServerUtils.GetConnManager())
            using (var cmd = ServerUtils.CreateTextSqlCommand(con, sql))
            {
                ServerUtils.AddInputParam(cmd, "@VolumeID", aVolumeID, SqlDbType.Int);

                using (var dr = cmd.ExecuteReader(CommandBehavior.SingleResult))
                    while (dr.Read())
                        rPersonsDismissInfo.AddRow(dr[0], dr[1]);
            }

            return rPersonsDismissInfo;
        }
        #endregion

        #region ---------- Document copy ----------

        /// <summary>
        /// Lists IDs of documents in the given stream built on the given template, ordered by the
        /// start date of their report period, for use as copy sources. Each optional argument adds
        /// both its condition and its parameter only when it has a value, so the SQL text and the
        /// parameter list stay in step. A begin date keeps periods starting on or after it and an
        /// end date keeps periods ending on or before it; together they keep periods lying wholly
        /// inside the range. aExcludeDocID drops that one document, such as the one being filled.
        /// </summary>
        public static List<Guid> GetDocsToCopyFrom(Guid aAccStreamID, Guid aTemplateID,
                                                   DateTime? aBegPeriodDate, DateTime? aEndPeriodDate, Guid? aExcludeDocID)
        {
            var rDocIDs = new List<Guid>();

            // These tables carry no database prefix, so they are read from the connection's
            // current database.
            string sql = "select d.ID from B2N_DOCUMENT as d left join B2N_REPORT_PERIOD as t ON t.ID = d.REPORT_PERIOD_ID " +
                         "where d.REPORT_STREAM_ID = @AccStreamID and d.DOC_FORM_ID = @TemplateID " +
                         (aBegPeriodDate.HasValue ? " and t.BEGIN_DATE >= @BegDate " : "") +
                         (aEndPeriodDate.HasValue ? " and t.END_DATE <= @EndDate " : "") +
                         (aExcludeDocID.HasValue ? " and d.ID <> @ExcludeDocID " : "") +
                         "order by t.BEGIN_DATE ";

            using (var con = ServerUtils.GetConnManager())
            using (var cmd = ServerUtils.CreateTextSqlCommand(con, sql))
            {
                ServerUtils.AddInputParam(cmd, "@AccStreamID", aAccStreamID, SqlDbType.UniqueIdentifier);
                ServerUtils.AddInputParam(cmd, "@TemplateID", aTemplateID, SqlDbType.UniqueIdentifier);

                if (aBegPeriodDate.HasValue)
                    ServerUtils.AddInputParam(cmd, "@BegDate", aBegPeriodDate.Value, SqlDbType.Date);

                if (aEndPeriodDate.HasValue)
                    ServerUtils.AddInputParam(cmd, "@EndDate", aEndPeriodDate.Value, SqlDbType.Date);

                if (aExcludeDocID.HasValue)
                    ServerUtils.AddInputParam(cmd, "@ExcludeDocID", aExcludeDocID.Value, SqlDbType.UniqueIdentifier);

                // The cast to Guid assumes d.ID is never NULL, which holds for rows reached
                // through the non-null filters on d.
                using (var reader = cmd.ExecuteReader(CommandBehavior.SingleResult))
                    while (reader.Read())
                        rDocIDs.Add((Guid)reader[0]);
            }

            return rDocIDs;
        }

        #endregion
    }
}
