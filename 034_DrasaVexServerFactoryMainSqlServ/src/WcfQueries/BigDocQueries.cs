/*
 * Clears or inspects one part of a big-data document, which is picked out by document id and part
 * code. Each public method first resolves the database name unless one is given. It then reads the
 * document's table number and the numeric part id. Its queries go to the shared row and cell
 * tables, or to the document's own tables when a table number is set. All clearing runs through
 * SrvClearPart, which repeats the part-clearing operation and commits after each pass until that
 * operation returns false.
 */
using Csla.Data.EF6;
using DrasaVex.CoreLib;
using DrasaVex.Server.Factory.Main.SqlServer;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
    internal static class BigDocQueries
    {
        public static void ClearPart(IWcfQueryContext aCtx, Guid aDocID, String aPartCode, String aDbName = "?")
        {
            // Only the default "?" placeholder makes the method read the database name from the
            // document record; any other value, empty included, is used as given.
            if (Stuff.NotNullOrEmpty(aDbName) && (aDbName == "?"))
            {
                aDbName = GetDbName(aCtx, aDocID);
            }

            String tbName = GetTbName(aDocID);
            // The part id comes from this document's part list for the resolved database and table
            // number, found by matching the code against each entry's value.
            Int32 partId = GetPartIDByPartCode(aDocID, aPartCode, aDbName, tbName);

            SrvClearPart(aCtx, aDocID, partId, aDbName, tbName);
        }

        #region Service Proc

        /// <summary>
        /// Clears in passes on a single transaction manager. Each pass is committed, and the loop
        /// goes on while the pass returns true. After every pass, the log file named from the
        /// database name plus "_log" is shrunk with a 1 MB target. Any exception from the shrink is
        /// swallowed, so a failed shrink never stops the clearing.
        /// </summary>
        private static void SrvClearPart(IWcfQueryContext aCtx, Guid aDocID, Int32 aPartID, String aDbName, String aTbName)
        {
            using (var tranManager = aCtx.GetTranManager())
            {
                Boolean limitReached = true;

                while (limitReached)
                {
                    limitReached = PartOperationFactory.ClearPart(aDocID, aDbName, aPartID, tranManager, aTbName);
                    tranManager.Commit();

                    try
                    {
                        DataBaseOperationFactory.CommandDatabaseForName(aDbName, "DBCC SHRINKFILE  (" + aDbName + "_log, 1);", false);
                    }
                    catch (Exception)
                    {
                        // nothing
                    }
                }
            }
        }

        #endregion // Service Proc


        #region Clean Alone Rows Part

        /// <summary>
        /// Clears the part only when it holds exactly one row and that row has no cells. For
        /// example, one row with zero joined cells is cleared. Zero rows, two rows, or one row with
        /// any cell leave the part untouched.
        /// </summary>
        public static void ClearAloneEmptyRowInPart(IWcfQueryContext aCtx, Guid aDocID, String aPartCode, String aDbName = "?")
        {
            if (Stuff.NotNullOrEmpty(aDbName) && (aDbName == "?"))
            {
                aDbName = GetDbName(aCtx, aDocID);
            }

            String tbName = GetTbName(aDocID);
            Int32 partId = GetPartIDByPartCode(aDocID, aPartCode, aDbName, tbName);

            using (var dbManager = aCtx.GetDbManager())
            {
                Int32 cntRows = 0;
                // A document with a table number keeps its rows and cells in its own tables.
                String rowTable = String.IsNullOrWhiteSpace(tbName) ? aDbName.SqlDbPrefix() + "[dbo].[B2N_BIG_DATA_ROW]" : BigData.BigDataControlClass.GetTableRowName(aDbName, tbName);
                String cellTable = String.IsNullOrWhiteSpace(tbName) ? aDbName.SqlDbPrefix() + "[dbo].[B2N_BIG_DATA_CELL]" : BigData.BigDataControlClass.GetTableCellName(aDbName, tbName);
                String qtext1 = @"select count(*) a from " + rowTable + @" where [PART_ID] = @PartId; ";

                using (SqlCommand cmd = dbManager.CreateTextSqlCommand(qtext1))
                {
                    ServerUtils.AddInputParam(cmd, "@PartId", partId);

                    cmd.QueryFirstOrDefault(out cntRows);
                }

                if (cntRows != 1)
                {
                    return;
                }

                // Because exactly one row was found, this joined count is the cell count of that
                // single row.
                qtext1 = @"select count(*) a from " + rowTable + @" r ";
                qtext1 += @"INNER JOIN " + cellTable + @" c ON c.[ROW_ID] = r.[ID] where r.[PART_ID] = @PartId; ";

                using (SqlCommand cmd = dbManager.CreateTextSqlCommand(qtext1))
                {
                    ServerUtils.AddInputParam(cmd, "@PartId", partId);

                    cmd.QueryFirstOrDefault(out cntRows);
                }

                if (cntRows == 0)
                {
                    // The count queries used dbManager, but the clear opens its own transaction
                    // manager from the context.
                    SrvClearPart(aCtx, aDocID, partId, aDbName, tbName);
                }
            }
        }

        #endregion // Clean Alone Rows Part


        #region IsPartEmpty

        /// <summary>
        /// The result is true when the part has no rows and false when it has at least one.
        /// </summary>
        public static Boolean IsPartEmpty(IWcfQueryContext aCtx, Guid aDocID, String aPartCode, String aDbName = "?")
        {
            if (Stuff.NotNullOrEmpty(aDbName) && (aDbName == "?"))
            {
                aDbName = GetDbName(aCtx, aDocID);
            }

            String tbName = GetTbName(aDocID);
            Int32 partId = GetPartIDByPartCode(aDocID, aPartCode, aDbName, tbName);

            String qtext = "select case when exists ";
            // A document with a table number keeps its rows in its own table, the one its part ids
            // come from.
            qtext += "(select top 1 1 from " + (String.IsNullOrWhiteSpace(tbName) ? aDbName.SqlDbPrefix() + "[dbo].[B2N_BIG_DATA_ROW]" : BigData.BigDataControlClass.GetTableRowName(aDbName, tbName)) + " where [PART_ID] = @PartId ) ";
            qtext += "then 1 else 0 end AS x;";

            Int32 intEmpty = 0;

            using (var dbManager = aCtx.GetDbManager())
            {
                using (SqlCommand cmd = dbManager.CreateTextSqlCommand(qtext))
                {
                    ServerUtils.AddInputParam(cmd, "@PartId", partId);
                    cmd.QueryFirstOrDefault(out intEmpty);
                }
            }

            return (intEmpty == 0);
        }

        #endregion // IsPartEmpty


        /// <summary>
        /// Reads DbNo from the document record through the context's database manager.
        /// </summary>
        private static String GetDbName(IWcfQueryContext aCtx, Guid aDocID)
        {
            B2NDocument docInfo;

            using (var dbManager = aCtx.GetDbManager())
            {
                docInfo = dbManager.DbContext.B2NDocument.FirstOrDefault(x => x.Id == aDocID);
            }

            return docInfo.DbNo;
        }

        /// <summary>
        /// Reads TableNo through a manager from ServerUtils rather than from the context; callers
        /// treat an empty or blank result as meaning the shared big-data tables.
        /// </summary>
        private static String GetTbName(Guid aDocID)
        {
            B2NDocument docInfo;

            using (var dbManager = ServerUtils.GetDbManager())
            {
                docInfo = dbManager.DbContext.B2NDocument.FirstOrDefault(x => x.Id == aDocID);
            }

            return docInfo.TableNo;
        }


        /// <summary>
        /// Fetches the part list again on every call, so each public method reloads it from the
        /// database.
        /// </summary>
        private static Int32 GetPartIDByPartCode(Guid aDocID, String aPartCode, String aDbName, String aTbName)
        {
            var parts = PartOperationFactory.GetPartList(aDocID, aDbName, aTbName);

            return parts.FirstOrDefault(x => x.Value == aPartCode).Key;
        }
    }

}
