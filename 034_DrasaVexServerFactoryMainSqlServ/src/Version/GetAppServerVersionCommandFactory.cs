/*
 * Fills a version command with four values: the entry assembly's version, the version number of
 * the database row marked actual, the machine name, and the catalog name from the B2SqlDbContext
 * connection string. GetDbVersion opens its own connection and reads the number through an output
 * parameter, logging and returning null when the connection or the query fails. GetDbName only
 * parses the configured connection string and never contacts the server.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text.RegularExpressions;
using Csla;
using Csla.Server;
using NLog;
using DrasaVex.Domain.Version.Command;
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.SqlServer.Version
{
    public class GetAppServerVersionCommandFactory : ObjectFactory
    {

        ///  <summary>
        /// Получить версии серверного приложения и сборки
        /// </summary>
        ///  <returns></returns> 
        public GetAppServerVersionCommand Execute(GetAppServerVersionCommand obj)
        {
            var appVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            LoadProperty(obj, GetAppServerVersionCommand.AppServerVersionProperty, appVersion);
            // A null here means the database was unreachable, had no actual row, or the query
            // failed; only the log tells these cases apart.
            LoadProperty(obj, GetAppServerVersionCommand.DbVersionProperty, GetDbVersion());
            var machineNeme = Environment.MachineName;
            LoadProperty(obj, GetAppServerVersionCommand.НоstAssemblyNameProperty, machineNeme);
            LoadProperty(obj, GetAppServerVersionCommand.DbNameProperty, GetDbName());
            return obj;
        }


        /// <summary>
        /// Получить номер версии актуальной базы данных
        /// </summary>
        private string GetDbVersion()
        {
            Logger logger = LogManager.GetCurrentClassLogger();
            var connectionString = ConfigurationManager.ConnectionStrings["B2SqlDbContext"].ConnectionString;
            using (var connection = new SqlConnection(connectionString))
            {
                try
                {
                    // A failed open is logged and swallowed; the State check below then skips the
                    // query, so the method falls through to return null.
                    connection.Open();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Ошибка при установлении соединения с БД.");
                }
                if (connection.State == ConnectionState.Open)
                {
                    logger.Info("Соединение с БД успешно установлено.");
                    var command = connection.CreateCommand();
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add("@res", SqlDbType.VarChar, 50);
                    command.Parameters["@res"].Direction = ParameterDirection.Output;
                    // The query assigns VERSION_NUMBER to the output parameter instead of
                    // returning rows, so ExecuteNonQuery is enough; with no matching row the
                    // parameter stays DBNull and null is returned.
                    command.CommandText = @"SELECT @res = [VERSION_NUMBER] FROM [dbo].[B2N_VERSION] where [ACTUAL] = 1";

                    try
                    {
                        command.ExecuteNonQuery();
                        if (command.Parameters["@res"].Value == DBNull.Value)
                        {
                            return null;
                        }
                        return command.Parameters["@res"].Value.ToString();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Ошибка при получении номера версии базы данных.");
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Получить имя текущей базы данных
        /// </summary>
        private string GetDbName()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["B2SqlDbContext"].ConnectionString;
            string pattern = @"Initial Catalog=(.*?);";
            // Group 1 captures the text between Initial Catalog= and the next semicolon,
            // case-insensitively; for "Data Source=x;Initial Catalog=Main;" it yields Main.
            // Without a match group 1 is empty, so an empty string is returned.
            var match = Regex.Match(connectionString, pattern, RegexOptions.IgnoreCase);
            string dbName = string.Empty;
            if (match.Groups.Count > 0)
            {
                dbName = match.Groups[1].Value;
            }
            return dbName;
        }
    }
}
