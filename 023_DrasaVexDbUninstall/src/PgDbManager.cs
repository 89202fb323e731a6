/*
 * Removes a PostgreSQL database and role described by command-line arguments. The constructor
 * reads the settings, and CreateAdminConnect opens a kept connection to the postgres maintenance
 * database, prompting for credentials when none were given. IsDbExists, DropB2NextDb and
 * DropB2NextLogin all run on that connection, so CreateAdminConnect must be called first.
 * TestAdminConnection checks the settings on a separate short-lived connection, and Dispose closes
 * the kept connection.
 */
using System;
using System.Data;
using System.IO;
using Npgsql;

namespace DrasaVex.DbUninstall
{
    class PgDbManager : DbManager
    {
        private NpgsqlConnection _saConnection;
        private readonly StreamWriter _logWriter;

        public int PortNumber { get; set; }

        public PgDbManager(string[] args, StreamWriter logWriter)
        {
            _logWriter = logWriter;
            // Server, database and user names are lowercased here, and QuoteIdentifier later keeps
            // that case, so a database given as MyDb is looked up and dropped as mydb. Passwords
            // keep their case.
            ServerName = GetArgValue(args, "-s", true);
            DatabaseName = GetArgValue(args, "-db", true);
            UserName = GetArgValue(args, "-u", true);
            UserPassword = GetArgValue(args, "-w");
            AdminUser = GetArgValue(args, "-AU", true);
            AdminPassword = GetArgValue(args, "-AP");
            var portNumber = GetArgValue(args, "-p");
            if (!string.IsNullOrEmpty(portNumber))
            {
                // PortNumber stays 0 when -p is absent, and both connection methods then leave the
                // driver's default port in place. A non-numeric value makes int.Parse throw, so
                // construction fails.
                PortNumber = int.Parse(portNumber);
            }
        }

        /// <summary>
        /// Identifiers cannot be passed as parameters, so names go into DDL wrapped in double
        /// quotes with any inner quotes doubled: a"b becomes "a""b", and null becomes "".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        public override bool CreateAdminConnect()
        {
            try
            {
                // Any earlier open connection is closed before the field is replaced, so calling
                // this method again does not leave the old connection open.
                if (_saConnection != null && _saConnection.State != ConnectionState.Closed)
                {
                    _saConnection.Close();
                }
                // Connects to the postgres maintenance database rather than the target, because
                // PostgreSQL refuses to drop the database that the session is connected to.
                var connBuilder = new NpgsqlConnectionStringBuilder
                {
                    Host = ServerName,
                    Database = "postgres",
                    SslMode = SslMode.Prefer,
                    TrustServerCertificate = true
                };
                if (PortNumber > 0)
                {
                    connBuilder.Port = PortNumber;
                }
                // The login dialog appears only when both admin user and password are blank. It is
                // owned by the first open form, and Cancel ends the process with exit code 2.
                if (string.IsNullOrWhiteSpace(AdminUser) && string.IsNullOrWhiteSpace(AdminPassword))
                {
                    var frmLogin = new LoginForm(this);
                    var result = frmLogin.ShowDialog(System.Windows.Forms.Application.OpenForms[0]);
                    if (result == System.Windows.Forms.DialogResult.Cancel)
                    {
                        // login cancelled, abort
                        Environment.Exit(2);
                    }
                }

                connBuilder.Username = AdminUser;
                connBuilder.Password = AdminPassword;
                connBuilder.IntegratedSecurity = IntergatedSecurity;
                _saConnection = new NpgsqlConnection(connBuilder.ToString());
                _saConnection.Open();
            }
            catch (Exception ex)
            {
                // Open failures are logged with the full exception text and then rethrown to the
                // caller.
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
            return _saConnection.State == ConnectionState.Open;
        }

        /// <summary>
        /// Opens and closes a throwaway connection with the current settings and leaves
        /// _saConnection untouched. Any exception, such as bad credentials, gives false and is not
        /// logged.
        /// </summary>
        public override bool TestAdminConnection()
        {
            try
            {
                var connBuilder = new NpgsqlConnectionStringBuilder
                {
                    Host = ServerName,
                    Database = "postgres",
                    Username = AdminUser,
                    Password = AdminPassword,
                    IntegratedSecurity = IntergatedSecurity,
                    SslMode = SslMode.Prefer,
                    TrustServerCertificate = true
                };
                if (PortNumber > 0)
                {
                    connBuilder.Port = PortNumber;
                }
                var testConn = new NpgsqlConnection(connBuilder.ToString());
                try
                {
                    testConn.Open();
                    return testConn.State == ConnectionState.Open;
                }
                finally
                {
                    if (testConn.State == ConnectionState.Open)
                    {
                        testConn.Close();
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Counts the pg_database rows whose name equals the parameter. A count above zero means
        /// the database exists.
        /// </summary>
        public override bool IsDbExists()
        {
            var command = _saConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "select count(datname) from pg_catalog.pg_database where datname = @db_name;";
            command.Parameters.AddWithValue("db_name", DatabaseName ?? string.Empty);
            try
            {
                var val = command.ExecuteScalar();
                return Convert.ToInt32(val) > 0;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        public override void DropB2NextDb()
        {
            var command = _saConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            // IF EXISTS makes dropping an absent database a no-op rather than an error.
            command.CommandText = string.Format("DROP DATABASE IF EXISTS {0};", QuoteIdentifier(DatabaseName));
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        public override void DropB2NextLogin()
        {
            var command = _saConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            // As with the database, IF EXISTS means an absent role raises no error.
            command.CommandText = string.Format("DROP ROLE IF EXISTS {0};", QuoteIdentifier(UserName));
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Closes the kept connection only when it is not already closed, so a second call does
        /// nothing.
        /// </summary>
        public override void Dispose()
        {
            if (_saConnection != null && _saConnection.State != ConnectionState.Closed)
            {
                _saConnection.Close();
            }
        }
    }
}
