/*
 * Fills a GetAppServerVersionCommand with four values: the entry assembly's version, the database
 * version read from the ACTUAL row of B2N_VERSION, the machine name, and the database name parsed
 * from the B2PgDbContext connection string. Execute writes each value into the command through
 * CSLA's LoadProperty and returns the same object. Database errors are logged and become a null
 * version rather than an exception.
 */
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Csla.Server;
using Npgsql;
using NLog;
using NpgsqlTypes;

namespace DrasaVex.Server.Factory.Main.PgSql.Version
{
    public class GetAppServerVersionCommandFactory : ObjectFactory
    {
        public DrasaVex.Domain.Version.Command.GetAppServerVersionCommand Execute(DrasaVex.Domain.Version.Command.GetAppServerVersionCommand obj)
        {
            // Version.ToString() gives all four parts, for example 1.2.0.5.
            var appVers = Assembly.GetEntryAssembly().GetName().Version.ToString();
            LoadProperty(obj, DrasaVex.Domain.Version.Command.GetAppServerVersionCommand.AppServerVersionProperty, appVers);
            LoadProperty(obj, DrasaVex.Domain.Version.Command.GetAppServerVersionCommand.DbVersionProperty, GetDbVersion());
            var hostName = Environment.MachineName;
            LoadProperty(obj, DrasaVex.Domain.Version.Command.GetAppServerVersionCommand.НоstAssemblyNameProperty, hostName);
            LoadProperty(obj, DrasaVex.Domain.Version.Command.GetAppServerVersionCommand.DbNameProperty, GetDbName());
            return obj;
        }
        /// <summary>
        /// Opens its own Npgsql connection from the B2PgDbContext connection string and returns the
        /// version text. It returns null when the connection cannot be opened, when the value is
        /// DBNull or when the query throws; each of these failures is logged and not rethrown.
        /// </summary>
        string GetDbVersion()
        {
            var logger = LogManager.GetCurrentClassLogger();
            // Create connection
            var connStr = ConfigurationManager.ConnectionStrings["B2PgDbContext"].ConnectionString;
            using (var conn = new NpgsqlConnection(connStr))
            {
                // Try to open connection
                try
                {
                    conn.Open();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"Ошибка при установлении соединения с БД.");
                }
                // Because the catch above does not return, a failed Open is caught by this state
                // check and falls through to the final return null.
                if (conn.State == ConnectionState.Open)
                {
                    logger.Info($"Соединение с БД успешно установлено.");

                    // Create NpgsqlCommand
                    var cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    // The result is read back from this varchar output parameter of size 50 after
                    // execution, not from a result set.
                    var outParam = cmd.Parameters.Add("p_out", NpgsqlDbType.Varchar, 50);
                    outParam.Direction = ParameterDirection.Output;
                    cmd.CommandText = "SELECT VERSION_NUMBER FROM B2N_VERSION where ACTUAL";
                    // Execute the query
                    try
                    {
                        cmd.ExecuteNonQuery();
                        // Process an output parameter
                        if (cmd.Parameters["p_out"].Value == DBNull.Value)
                            return null;
                        return cmd.Parameters["p_out"].Value.ToString();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, $"Ошибка при получении номера версии базы данных.");
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the database name from the connection string with a lazy capture that stops at the
        /// first semicolon, so Host=h;Database=app;Username=u gives app. If no semicolon follows
        /// the name, the pattern does not match and the result is an empty string.
        /// </summary>
        string GetDbName()
        {
            var conn = ConfigurationManager.ConnectionStrings["B2PgDbContext"].ConnectionString;
            var decript = "Database=(.*?);";
            Match m = Regex.Match(conn, decript, RegexOptions.IgnoreCase);
            var result = string.Empty;
            if (m.Groups.Count > 0)
            {
                result = Regex.Match(conn, decript).Groups[1].Value;
            }
            return result;
        }
    }
}
