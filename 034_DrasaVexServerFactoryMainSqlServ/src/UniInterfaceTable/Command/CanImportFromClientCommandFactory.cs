/*
 * Checks whether the remote import header table, reached through the configured linked server, has
 * any status 2 row matching the command's template, INN, KPP, period and correction number. It
 * runs one counting query in the shared B2SqlDbContext transaction and stores the answer in Rez.
 */
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.UniInterfaceTable.Command;


namespace DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command
{
    public class CanImportFromClientCommandFactory : ObjectFactory
    {
        [RunLocal]
        public CanImportFromClientCommand Execute(CanImportFromClientCommand obj)
        {
            var setting = DataPortal.Fetch<AppSettingsEdit>();

            using (var cmd = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand command = cmd.Connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.Transaction = cmd.Transaction;
                    // OPENQUERY pulls the whole header table and the where clause filters it
                    // locally, which is why it can use local isnull and the @INN/@KPP parameters.
                    command.CommandText +=
                           " select @CNT = count(*) from OPENQUERY (" + setting.DbLinkName + ", 'SELECT * FROM " + setting.ImportHeaderTable + "' ) " +
                           " where status = 2 " +
                           " and ext_template_id = " + obj.Template +
                           " and inn = @INN" +
                           " and isnull(kpp, '') = @KPP" +
                           " and period_type= " + obj.PeriodType +
                           " and period_no=" + obj.PeriodNo +
                           " and period_year=" + obj.PeriodYear +
                           " and correction_number = " + obj.CorrectionNo +
                           "; " +
                           System.Environment.NewLine;

                    command.Parameters.AddWithValue("@INN", (object)obj.Inn ?? string.Empty);
                    // A null Kpp is sent as an empty string, and isnull(kpp, '') then matches
                    // remote rows whose kpp is null or empty.
                    command.Parameters.AddWithValue("@KPP", (object)obj.Kpp ?? string.Empty);
                    command.Parameters.Add("@CNT", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                    command.ExecuteNonQuery();

                    // count(*) always returns a value, so the output is set. A count of 1 gives
                    // Rez = true and 0 gives false.
                    obj.Rez = (int) command.Parameters["@CNT"].Value > 0;

                    cmd.Commit();
                }
            }
            return obj;
        }
    }
}
