/*
 * Works on the big-data parts of a document. ClearPart deletes a part's rows batch by batch, and
 * IsPartEmpty checks whether any row is left. Both first resolve the database name, when the "?"
 * default is passed, and the table number from the document's B2NDocument row. They then turn the
 * part code into a numeric part id through PartOperationFactory.GetPartList.
 */
using System;
using System.Linq;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using DrasaVex.CoreLib;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;
using NLog;


namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
    public static class BigDocQueries
    {
        public static void ClearPart(Guid aDocID, string aPartCode, string aDbName = "?")
        {
            // "?" means "look the database up". Null or empty is kept as given and skips the
            // lookup, and any other name is used as is.
            if (aDbName.NotNullOrEmpty() && aDbName == "?")
            {
                aDbName = GetDbName(aDocID);
            }

            string tbName = GetTbName(aDocID);

            int partID = GetPartIDByPartCode(aDocID, aPartCode, aDbName, tbName);
            bool deleted = true;

            // One transaction manager serves every batch; it is committed after each pass, so the
            // deleted batches stay deleted even if a later pass fails.
            using (TransactionManager<SqlConnection, SqlTransaction> tm = ServerUtils.GetTranManager())
            {
                // The loop runs until PartOperationFactory.ClearPart returns false, which ends the
                // clearing.
                while (deleted)
                {
                    deleted = PartOperationFactory.ClearPart(aDocID, aDbName, partID, tm, tbName);
                    tm.Commit();
                    try
                    {
                        // After each batch, the database's log file, named "<db>_log", is shrunk
                        // to a 1 MB target. Any error is ignored so that deleting continues.
                        DataBaseOperationFactory.CommandDatabaseForName(aDbName, "DBCC SHRINKFILE  (" + QuoteName(aDbName + "_log") + ", 1);", false);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when no data row exists for the part.
        /// </summary>
        public static bool IsPartEmpty(Guid aDocID, string aPartCode, string aDbName = "?")
        {
            if (aDbName.NotNullOrEmpty() && aDbName == "?")
            {
                aDbName = GetDbName(aDocID);
            }

            string tbName = GetTbName(aDocID);

            int partID = GetPartIDByPartCode(aDocID, aPartCode, aDbName, tbName);

            // With no database name, the table is named without a database prefix and resolves in
            // the connection's default database.
            string dbPrefix = aDbName.NotNullOrEmpty() ? QuoteName(aDbName) + "." : "";

            // A document with a table number keeps its rows in its own table, the one its part ids
            // come from (e.g. "7" gives B2N_BIG_DATA_ROW_7).
            string sql = "select case when exists (select top 1 1 from "
                                   + (string.IsNullOrWhiteSpace(tbName) ? dbPrefix + "[dbo].[B2N_BIG_DATA_ROW]" : BigData.BigDataControlClass.GetTableRowName(aDbName, tbName))
                                   + " where [PART_ID] = @PartId ) then 1 else 0 end AS x;";

            // If the query returns nothing, res stays 0 and the part is reported as empty.
            int res = 0;
            using (ConnectionManager<SqlConnection> cm = ServerUtils.GetConnManager())
            {
                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(cm, sql))
                {
                    ServerUtils.AddInputParam(cmd, "@PartId", partID, SqlDbType.Int);
                    ServerUtils.QueryFirstOrDefault(cmd, out res, default(int));
                }
            }
            return res == 0;
        }

        /// <summary>
        /// Brackets a SQL identifier and doubles each closing bracket, so "a]b" becomes "[a]]b]";
        /// null becomes "[]".
        /// </summary>
        private static string QuoteName(string aName)
        {
            return "[" + (aName ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Expects the document row to exist; if none matches, doc is null and reading DbNo throws.
        /// GetTbName runs the same lookup as a separate query.
        /// </summary>
        private static string GetDbName(Guid aDocID)
        {
            B2NDocument doc;
            using (var ctx = ServerUtils.GetDbManager())
            {
                doc = ctx.DbContext.B2NDocument.FirstOrDefault(x => x.Id == aDocID);
            }
            return doc.DbNo;
        }

        private static string GetTbName(Guid aDocID)
        {
            B2NDocument doc;
            using (var ctx = ServerUtils.GetDbManager())
            {
                doc = ctx.DbContext.B2NDocument.FirstOrDefault(x => x.Id == aDocID);
            }
            return doc.TableNo;
        }

        private static int GetPartIDByPartCode(Guid aDocID, string aPartCode, string aDbName, string aTbName)
        {
            // The part list is read from the resolved database and table, and the id paired with
            // the given code is returned.
            var parts = PartOperationFactory.GetPartList(aDocID, aDbName, aTbName);
            return parts.FirstOrDefault(x => x.Value == aPartCode).Key;
        }
    }
}
