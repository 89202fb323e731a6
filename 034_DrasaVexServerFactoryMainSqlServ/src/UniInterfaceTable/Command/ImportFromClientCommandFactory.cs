/*
 * Copies, through a linked server, the header and cell rows of external document packages that are
 * in status 2 and match the command's template, INN, KPP, period and correction number into local
 * tables, then sets those remote headers to status 3. Execute reads the link name and the remote
 * table names from app settings and builds one T-SQL batch. All four statements in the batch
 * repeat the same filter. The batch runs in the transaction held under the "B2SqlDbContext" key
 * and is committed only after it succeeds.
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
    public class ImportFromClientCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Used only when the commit fails, to log the exception and the full batch text.
        /// </summary>
        readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// RunLocal keeps Execute in the calling process instead of routing it to a remote data
        /// portal server.
        /// </summary>
        [RunLocal]
        public ImportFromClientCommand Execute(ImportFromClientCommand obj)
        {
            // Supplies DbLinkName, ImportHeaderTable and ImportCellsTable, which are spliced into
            // the SQL text as they are.
            var setting = DataPortal.Fetch<AppSettingsEdit>();
            // Each quote becomes four because the value sits inside the OPENQUERY query string,
            // which is itself a literal in the local batch. The local parser halves four quotes to
            // two, and the remote parser halves two to one, so O'K is written as O''''K and
            // arrives remotely as O'K.
            var inn = Convert.ToString((object)obj.Inn).Replace("'", "''''");
            var kpp = Convert.ToString((object)obj.Kpp).Replace("'", "''''");
            // The using block disposes the manager and its connection when Execute exits, whether
            // or not the commit ran.
            using (var cmd = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand command = cmd.Connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // SqlClient refuses to execute a command on a connection with a pending local
                    // transaction unless the command is enlisted in that transaction.
                    command.Transaction = cmd.Transaction;
                    // With XACT_ABORT ON, any runtime error aborts the batch and rolls back the
                    // transaction, so local inserts do not survive a failed remote update. SQL
                    // Server also generally requires this setting for data changes against linked
                    // servers inside a transaction.
                    command.CommandText = " SET XACT_ABORT ON; " + System.Environment.NewLine;
                    command.CommandText += " begin " + System.Environment.NewLine;
                    //удаляем из кэша если есть пакеты в статусе загрузки для загружаемого
                    command.CommandText +=
                        " delete from [dbo].B2N_EXTERNAL_LOAD_DOC where [ID] in ";
                    // Deleting local headers with the ids about to be copied keeps a repeated
                    // import of packages still in status 2 from duplicating header rows; cell rows
                    // are not deleted. Inside the remote query, string literals are written with
                    // doubled quotes, and nvl is evaluated by the remote server. The numeric
                    // command fields are concatenated without quotes.
                    command.CommandText +=
                            " (select id from OPENQUERY ( " + setting.DbLinkName + " ,'select id from " + setting.ImportHeaderTable + " where status = 2 " +
                            " and ext_template_id = " + obj.Template +
                            " and inn = ''" + inn + "''" +
                            " and nvl(kpp, '''') = ''" + kpp + "''" +
                            " and period_type= " + obj.PeriodType +
                            " and period_no=" + obj.PeriodNo +
                            " and period_year=" + obj.PeriodYear +
                            " and correction_number = " + obj.CorrectionNo +
                            "')); " +
                            System.Environment.NewLine;

                    //вставляем из кэша инфо о пакетах в статусе загрузки
                    command.CommandText +=
                        " insert into [dbo].B2N_EXTERNAL_LOAD_DOC " +
                        " select id, ext_template_id, status, inn, kpp, period_type, period_no, period_year, doc_comment, correction_number from OPENQUERY ( " + setting.DbLinkName + " ,'select id, ext_template_id, status, inn, kpp, period_type, period_no, period_year, doc_comment, correction_number from " + setting.ImportHeaderTable + " where status = 2 " +
                            " and ext_template_id = " + obj.Template +
                            " and inn = ''" + inn + "''" +
                            " and nvl(kpp, '''') = ''" + kpp + "''" +
                            " and period_type= " + obj.PeriodType +
                            " and period_no=" + obj.PeriodNo +
                            " and period_year=" + obj.PeriodYear +
                            " and correction_number = " + obj.CorrectionNo +
                            "'); " +
                            System.Environment.NewLine;

                    //вставляем из кэша инфо о ячейках для загруженных документов
                    command.CommandText +=
                            " insert into [dbo].B2N_EXTERNAL_LOAD_CELL " +
                            " select EXT_DOC_ID, EXT_ATTR_ID, CELL_SHEET, CELL_ROW, CELL_VALUE from OPENQUERY ( " + setting.DbLinkName + " ,'select EXT_DOC_ID, EXT_ATTR_ID, CELL_SHEET, CELL_ROW, CELL_VALUE from " + setting.ImportCellsTable + " where EXT_DOC_ID in (select ID from " + setting.ImportHeaderTable + " where status = 2 " +
                            " and ext_template_id = " + obj.Template +
                            " and inn = ''" + inn + "''" +
                            " and nvl(kpp, '''') = ''" + kpp + "''" +
                            " and period_type= " + obj.PeriodType +
                            " and period_no=" + obj.PeriodNo +
                            " and period_year=" + obj.PeriodYear +
                            " and correction_number = " + obj.CorrectionNo +
                            ")'); " +
                            System.Environment.NewLine;

                    //меняем в кэш для пакетов статус загрузки
                    command.CommandText +=
                        " update OPENQUERY ( " + setting.DbLinkName + " ,'select status from " + setting.ImportHeaderTable + " where status = 2 " +
                            " and ext_template_id = " + obj.Template +
                            " and inn = ''" + inn + "''" +
                            " and nvl(kpp, '''') = ''" + kpp + "''" +
                            " and period_type= " + obj.PeriodType +
                            " and period_no=" + obj.PeriodNo +
                            " and period_year=" + obj.PeriodYear +
                            " and correction_number = " + obj.CorrectionNo +
                            "') " +    
                      " set status = 3;" +
                        System.Environment.NewLine;

                    // The update at the end writes status 3 through OPENQUERY to the remote rows
                    // matched by the same filter, so a later import with the same filter finds no
                    // packages in status 2.
                    command.CommandText += " end; " + System.Environment.NewLine;
                    command.CommandText += " SET XACT_ABORT OFF; " + System.Environment.NewLine;

                    // Errors raised by the batch itself propagate from here directly; only commit
                    // failures reach the logging below.
                    command.ExecuteNonQuery();
                    try
                    {
                        cmd.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The logged command text contains the substituted filter values, so the
                        // exact failing batch can be rerun by hand.
                        _logger.Error(ex);
                        _logger.Info(command.CommandText);
                        // Rethrowing with a bare throw keeps the original stack trace for the
                        // caller.
                        throw;
                    }
                }
            }
            // The command is returned unchanged; no row counts or results are set on it.
            return obj;
        }
    }
}
