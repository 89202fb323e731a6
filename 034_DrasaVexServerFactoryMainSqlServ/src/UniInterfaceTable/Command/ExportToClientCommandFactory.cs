/*
 * Copies one unload document and its cells from local tables into tables on a linked server, then
 * marks the local document as exported. Everything runs as a single SQL batch inside one
 * transaction. The linked server name and the remote table names come from application settings.
 * Remote rows with the same id are deleted before the insert, so a rerun replaces them rather than
 * duplicating them.
 */
using NLog;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.UniInterfaceTable.Command;
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;

namespace DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command
{
    public class ExportToClientCommandFactory : ObjectFactory
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        [RunLocal]
        public ExportToClientCommand Execute(ExportToClientCommand obj)
        {

            // Settings are read first because the link name and the remote table names are built
            // into the SQL text.
            var appSettings = DataPortal.Fetch<AppSettingsEdit>();

            using (var cmgr = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {

                using (var command = cmgr.Connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.Transaction = cmgr.Transaction;
                    // The parameter reaches only the local SELECT and UPDATE parts. Text inside
                    // OPENQUERY is a literal sent to the linked server, so the id is written into
                    // it as text.
                    command.Parameters.AddWithValue("@UnloadId", obj.UnloadId);

                    // With XACT_ABORT ON, any runtime error aborts the batch and rolls back the
                    // transaction. SQL Server requires this for data modifications against a
                    // linked server inside a transaction.
                    command.CommandText = " SET XACT_ABORT ON; " + Environment.NewLine;
                    command.CommandText += " begin " + Environment.NewLine;
                    // Deleting through OPENQUERY removes the rows the remote query selects. The
                    // cells are cleared before their header.
                    command.CommandText += " delete OPENQUERY (" + appSettings.DbLinkName + ", 'SELECT * FROM "+ appSettings.ExportCellsTable +" where EXT_DOC_ID = " + obj.UnloadId +"')" + Environment.NewLine;
                    command.CommandText += " delete OPENQUERY (" + appSettings.DbLinkName + ", 'SELECT * FROM " + appSettings.ExportHeaderTable +" where ID = " + obj.UnloadId +"')" + Environment.NewLine;

                    // Inserting through OPENQUERY writes the local rows into the columns the
                    // remote query lists, matched by position. The header goes in before its
                    // cells.
                    command.CommandText += " insert OPENQUERY (" + appSettings.DbLinkName + ", 'SELECT id, ext_template_id, status, inn, kpp, period_type, period_no, period_year, doc_comment, correction_number FROM " + appSettings.ExportHeaderTable + "') select id, ext_template_id, status, inn, kpp, period_type, period_no, period_year, doc_comment, correction_number from [dbo].B2N_EXTERNAL_UNLOAD_DOC where [ID] = @UnloadId" + Environment.NewLine;
                    command.CommandText += " insert OPENQUERY (" + appSettings.DbLinkName + ", 'SELECT ID, EXT_DOC_ID, EXT_ATTR_ID, CELL_SHEET, CELL_ROW, CELL_VALUE from  " + appSettings.ExportCellsTable + "') select ID, EXT_DOC_ID, EXT_ATTR_ID, CELL_SHEET, CELL_ROW, CELL_VALUE from [dbo].B2N_EXTERNAL_UNLOAD_CELL where [EXT_DOC_ID] = @UnloadId" + Environment.NewLine;
                    // The local status changes only after both inserts, so a failed insert leaves
                    // it unchanged.
                    command.CommandText += " update [dbo].B2N_EXTERNAL_UNLOAD_DOC  set status = 3  where [ID] = @UnloadId" + Environment.NewLine;
                    command.CommandText += " end; " + Environment.NewLine;
                    command.CommandText += " SET XACT_ABORT OFF; " + Environment.NewLine;
                    command.ExecuteNonQuery();


                    // Only the commit is guarded. On failure the exception and the full batch text
                    // are logged, then rethrown.
                    try
                    {

                        cmgr.Commit();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        _logger.Info(command.CommandText);
                        throw;
                    }

                }

            }


            return obj;
        }

    }
}
