/*
 * Pushes the local template and attribute reference rows from dbo.B2N_EXTERNAL_TEMPLATE and
 * dbo.B2N_EXTERNAL_ATTRIBUTE to remote tables over a linked server. Rows whose id is absent
 * remotely are inserted, and then every remote row with a matching local id is overwritten from
 * the local copy. Templates are synchronised before attributes. Link and table names come from app
 * settings, and one four-statement batch runs in the "B2SqlDbContext" transaction and is committed
 * afterwards. The code never deletes remote rows, so rows removed locally stay remote.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using NLog;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.UniInterfaceTable.Command;


namespace DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command
{
    public class SynchRefITCommandFactory : ObjectFactory
    {
        readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// RunLocal keeps Execute in the calling process instead of routing it to a remote data
        /// portal server.
        /// </summary>
        [RunLocal]
        public SynchRefITCommand Execute(SynchRefITCommand obj)
        {
            var setting = DataPortal.Fetch<AppSettingsEdit>();


            // Names of the remote template and attribute tables; they are concatenated into the
            // SQL text unquoted.
            var refTemplateTable = setting.RefTemplateTable;

            var refCellTable = setting.RefCellTable;

            // The using block disposes the manager and its connection when Execute exits.
            using (var cmd = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand command = cmd.Connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Enlisting the command in the manager's transaction is required by SqlClient
                    // when that connection has a pending local transaction.
                    command.Transaction = cmd.Transaction;
                    // XACT_ABORT ON rolls everything back on any runtime error, so templates and
                    // attributes are not left partly pushed.
                    command.CommandText = " SET XACT_ABORT ON; " + System.Environment.NewLine;
                    // Because the inserts run first, each subsequent update also rewrites the rows
                    // just inserted with identical values, which is harmless.
                    command.CommandText += " begin " + System.Environment.NewLine;
                    //insert new elements
                    command.CommandText +=
                        " insert OPENQUERY (" + setting.DbLinkName + ", 'SELECT ID, TEMPLATE_NAME, TEMPLATE_COMMENT, KND, TEMPLATE_VERSION, START_DATE, END_DATE FROM " + refTemplateTable + "') " +
                        " select ID,TEMPLATE_NAME,TEMPLATE_COMMENT,KND,TEMPLATE_VERSION,START_DATE,END_DATE from dbo.B2N_EXTERNAL_TEMPLATE " +
                        " where id not in (select id from OPENQUERY (" + setting.DbLinkName + ", 'SELECT id from " + refTemplateTable + "'));" + System.Environment.NewLine;

                    //update changed elements
                    command.CommandText +=
                        " update OPENQUERY (" + setting.DbLinkName + ", 'SELECT ID IDD, TEMPLATE_NAME, TEMPLATE_COMMENT, KND, TEMPLATE_VERSION, START_DATE, END_DATE FROM " + refTemplateTable + "') " + 
                        " set TEMPLATE_NAME = ts.TEMPLATE_NAME, TEMPLATE_COMMENT = ts.TEMPLATE_COMMENT, KND = ts.KND, TEMPLATE_VERSION = ts.TEMPLATE_VERSION, START_DATE = ts.START_DATE, END_DATE = ts.END_DATE " +
                        " from dbo.B2N_EXTERNAL_TEMPLATE ts where idd = ts.id; " + System.Environment.NewLine;

                    // Only the ID column of the remote subquery is used by NOT IN; each local
                    // attribute whose id is not found remotely is inserted.
                    command.CommandText +=
                      " insert OPENQUERY (" + setting.DbLinkName + ", 'SELECT ID,EXT_TEMPLATE_ID,ATTR_TYPE,XML_PATH,CELL_NUM,PART_NUM,COL_NUM,CHILD_COL_NUM,ATTR_DESCRIPTION,IS_DYNAMIC_SHEET,IS_DYNAMIC_ROW,IS_REQUIRED FROM " + refCellTable + "') " +
                      " select  ID,EXT_TEMPLATE_ID,ATTR_TYPE,XML_PATH,CELL_NUM,PART_NUM,COL_NUM,CHILD_COL_NUM,ATTR_DESCRIPTION,IS_DYNAMIC_SHEET,IS_DYNAMIC_ROW,IS_REQUIRED " +
                      " from dbo.B2N_EXTERNAL_ATTRIBUTE where id not in (select id from OPENQUERY (" + setting.DbLinkName + ", 'SELECT ID,EXT_TEMPLATE_ID,ATTR_TYPE,XML_PATH,CELL_NUM,PART_NUM,COL_NUM,CHILD_COL_NUM,ATTR_DESCRIPTION,IS_DYNAMIC_SHEET,IS_DYNAMIC_ROW,IS_REQUIRED FROM "+refCellTable+"') );" + System.Environment.NewLine;

                    // The remote ID is aliased IDD so that the join predicate idd = ts.id is not
                    // ambiguous with the local ts.id. This statement has no trailing semicolon and
                    // relies on the leading space of " end; ".
                    command.CommandText +=
                       " update OPENQUERY (" + setting.DbLinkName + ", 'SELECT ID IDD,EXT_TEMPLATE_ID,ATTR_TYPE,XML_PATH,CELL_NUM,PART_NUM,COL_NUM,CHILD_COL_NUM,ATTR_DESCRIPTION,IS_DYNAMIC_SHEET,IS_DYNAMIC_ROW,IS_REQUIRED FROM " + refCellTable + "') " +
                       " set EXT_TEMPLATE_ID = ts.EXT_TEMPLATE_ID, ATTR_TYPE = ts.ATTR_TYPE, XML_PATH = ts.XML_PATH, CELL_NUM = ts.CELL_NUM, PART_NUM = ts.PART_NUM, COL_NUM = ts.COL_NUM, CHILD_COL_NUM = ts.CHILD_COL_NUM, ATTR_DESCRIPTION = ts.ATTR_DESCRIPTION " + 
                       " , IS_DYNAMIC_SHEET = ts.IS_DYNAMIC_SHEET, IS_DYNAMIC_ROW = ts.IS_DYNAMIC_ROW, IS_REQUIRED = ts.IS_REQUIRED " +
                       " from dbo.B2N_EXTERNAL_ATTRIBUTE ts where idd = ts.id";



                    command.CommandText += " end; " + System.Environment.NewLine;
                    command.CommandText += " SET XACT_ABORT OFF; " + System.Environment.NewLine;

                    // Errors raised by the batch itself propagate from here without the logging
                    // below.
                    command.ExecuteNonQuery();

                    try
                    {
                        cmd.Commit();
                    }
                    catch (Exception ex)
                    {
                            // The exception and the full batch text are logged together so the
                            // failing SQL can be inspected.
                            _logger.Error(ex);
                            _logger.Info(command.CommandText);
                            throw;
                    }
                }
            }
            // The command is returned unchanged; the caller gets no counts of inserted or updated
            // rows.
            return obj;
        }
    }
}
