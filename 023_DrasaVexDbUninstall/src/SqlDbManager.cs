/*
 * Removes a SQL Server database family and SQL login described by command-line arguments. The
 * constructor reads the settings, and CreateAdminConnect opens a kept connection to master.
 * IsDbExists, DropB2NextDb and DropB2NextLogin run on that connection, so CreateAdminConnect must
 * be called first. Drop scripts go through ExecuteBatchNonQuery, which splits them on GO lines and
 * runs them batch by batch. Failures are logged and rethrown, except in TestAdminConnection, which
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DrasaVex.DbUninstall
{
    class SqlDbManager : DbManager
    {
        private readonly StreamWriter _logWriter;
        private SqlConnection _saConnection;

        /// <summary>
        /// Unlike the PostgreSQL manager, names keep the case given and there is no port argument.
        /// Key lookup ignores case, so "-s" on the command line still fills ServerName.
        /// </summary>
        public SqlDbManager(string[] args, StreamWriter logWriter)
        {
            _logWriter = logWriter;
            ServerName = GetArgValue(args, "-S");
            AdminUser = GetArgValue(args, "-AU");
            AdminPassword = GetArgValue(args, "-AP");
            UserName = GetArgValue(args, "-U");
            UserPassword = GetArgValue(args, "-W");
            DatabaseName = GetArgValue(args, "-DB");
        }

        /// <summary>
        /// Brackets a name for DDL and doubles any inner closing brackets: a]b becomes [a]]b], and
        /// null becomes [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        public override bool CreateAdminConnect()
        {
            try
            {
                // Closes any earlier open connection before the field is replaced, so repeated
                // calls do not leave it open.
                if (_saConnection != null && _saConnection.State != ConnectionState.Closed)
                {
                    _saConnection.Close();
                }
                // Uses master, because SQL Server will not drop a database that this connection is
                // using.
                var connBuilder = new SqlConnectionStringBuilder()
                {
                    DataSource = ServerName,
                    InitialCatalog = "master"
                };
                // The dialog is shown only when both admin user and password are blank. Cancel
                // ends the process with exit code 2.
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

                connBuilder.UserID = AdminUser;
                connBuilder.Password = AdminPassword;
                connBuilder.IntegratedSecurity = IntergatedSecurity;
                _saConnection = new SqlConnection(connBuilder.ToString());
                _saConnection.Open();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
            return (_saConnection.State == ConnectionState.Open);
        }

        /// <summary>
        /// Tests the current settings on a separate connection that is closed straight away. Any
        /// exception gives false without logging.
        /// </summary>
        public override bool TestAdminConnection()
        {
            try
            {
                var connBuilder = new SqlConnectionStringBuilder
                {
                    DataSource = ServerName,
                    InitialCatalog = "master",
                    UserID = AdminUser,
                    Password = AdminPassword,
                    IntegratedSecurity = IntergatedSecurity
                };
                var testConn = new SqlConnection(connBuilder.ToString());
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

        public override bool IsDbExists()
        {
            var command = _saConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            // Set the SqlCommand object CommandText property to the Transact-SQL SELECT statement.
            command.Parameters.Add("@db_name", SqlDbType.VarChar, 50).Value = DatabaseName;
            // DB_ID returns NULL for an unknown name, and that arrives here as DBNull. A real id
            // converts to a non-null bit, so a non-DBNull result means the database exists.
            command.Parameters.Add("@result", SqlDbType.Bit).Direction = ParameterDirection.Output;
            command.CommandText = "SELECT @result = DB_ID(@db_name)";
            try
            {
                command.ExecuteNonQuery();
                return command.Parameters["@result"].Value != DBNull.Value;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        private void ExecuteBatchNonQuery(string sql, SqlConnection conn)
        {
            var cmd = new SqlCommand(string.Empty, conn);
            // The appended GO makes the text after the last separator a batch too. The split cuts
            // on lines holding only GO, in any case, with optional whitespace around it, so "drop
            // login [x];\n go" yields one real batch plus blank pieces.
            sql += "\nGO";   // make sure last batch is executed.
            var sqlBatches = Regex.Split(sql, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            foreach (string sqlBatch in sqlBatches)
            {
                // Blank pieces left by the split, such as those from consecutive or trailing GO
                // lines, are skipped rather than sent.
                if (sqlBatch.Trim() != "")
                {
                    cmd.CommandText = sqlBatch;
                    // Set the command timeout to zero rather then the 30 second default
                    cmd.CommandTimeout = 0;

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Looks up a SQL-authentication login (type 'S') with that name and drops it only when one
        /// is found. A missing login, or a Windows login with the same name, is left alone and
        /// raises no error.
        /// </summary>
        public override void DropB2NextLogin()
        {
            var command = _saConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.Parameters.Add("@result", SqlDbType.NVarChar, 500).Direction = ParameterDirection.Output;
            command.Parameters.AddWithValue("@login_name", UserName ?? string.Empty);
            command.CommandText = "SELECT @result = name from sys.server_principals where type = 'S' and name = @login_name";

            var sqlDropLogin = string.Format("drop login {0};\n go", QuoteIdentifier(UserName));
            try
            {
                command.ExecuteNonQuery();
                if (command.Parameters["@result"].Value != DBNull.Value)
                {
                    ExecuteBatchNonQuery(sqlDropLogin, _saConnection);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        public override void DropB2NextDb()
        {
            // Matches the exact name or the name followed by an underscore and any suffix: for
            // shop it finds shop and shop_log but not shopx. The ! character is the LIKE escape
            // character.
            var sql = "select name from sys.databases where name = @db_name or name like @db_pattern + '!_%' escape '!'";
            try
            {
                var command = new SqlCommand(sql, _saConnection);
                command.Parameters.AddWithValue("@db_name", DatabaseName ?? string.Empty);
                // Escapes !, _, % and [ in the name so they match literally. For a_b the pattern
                // becomes a!_b!_%, which matches a_b_x but not aXb_x.
                command.Parameters.AddWithValue("@db_pattern", (DatabaseName ?? string.Empty).Replace("!", "!!").Replace("_", "!_").Replace("%", "!%").Replace("[", "!["));
                var result = command.ExecuteReader();
                var listDBs = new List<string>();
                while (result.Read())
                {
                    listDBs.Add(result[0].ToString());
                }
                // Names are collected and the reader closed before any drop, because a connection
                // cannot run other commands while a reader is open on it.
                result.Close();
                foreach (var db in listDBs)
                {
                    var sqlDropDb = new StringBuilder();
                    // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects other sessions and rolls
                    // back their work, so DROP is not blocked. Each database is handled in its own
                    // call, and a failure stops the loop before later databases.
                    sqlDropDb.AppendLine(string.Format("ALTER DATABASE {0} SET SINGLE_USER WITH ROLLBACK IMMEDIATE;", QuoteIdentifier(db)));
                    sqlDropDb.AppendLine("GO");
                    sqlDropDb.AppendLine(string.Format("DROP DATABASE {0};", QuoteIdentifier(db)));
                    sqlDropDb.AppendLine("GO");
                    ExecuteBatchNonQuery(sqlDropDb.ToString(), _saConnection);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Closes the kept connection only if it is not already closed, so repeated calls are
        /// harmless.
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
