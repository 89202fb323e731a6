/*
 * Creates, fills and upgrades a SQL Server database by running SQL scripts embedded as manifest
 * resources in the executing assembly. The constructor reads command-line switches into
 * properties. CreateConnect must run first: it opens the single shared _connection against master,
 * possibly prompting for admin credentials, and every script method then runs on that connection.
 * Each script method prepends a USE of the target database and sends the text batch by batch,
 * splitting on GO lines. UpdateDb compares the assembly version with the version stored in the
 * database, chains update scripts from one to the other, and runs them together with a rebuild of
 * the stored procedures in one transaction; failures are logged to the supplied writer and
 * rethrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;

namespace DrasaVex.SqlServerManagement
{
    /// <summary>
    /// Holds at most one open connection at a time in _connection; CreateConnect and
    /// ReconnectAsUser replace it, and Dispose closes it.
    /// </summary>
    public class SqlDbManager : IDisposable
    {
        #region properties

        /// <summary>
        /// Shared by every script method and by IsDbExists and UpdateDb, so they all see the
        /// current database and any SET options left by earlier batches on this connection.
        /// </summary>
        private SqlConnection _connection = null;
        /// <summary>
        /// Passed to LogHelper on every error; Dispose closes only the connection and leaves this
        /// writer to its owner.
        /// </summary>
        private StreamWriter _logWriter = null;

        public string ServerName { get; set; }

        public string AdminUser { get; set; }

        public string AdminPassword { get; set; }

        public string UserName { get; set; }

        public string UserPassword { get; set; }

        public string DatabaseName { get; set; }

        public bool NeedCreateDbObjects { get; set; }

        public string DatabasePath { get; set; }

        /// <summary>
        /// True whenever the -AU switch is present, even with no value after it; CreateConnect then
        /// shows the login form if both admin fields are empty.
        /// </summary>
        public bool NeedAdmin { get; set; }

        /// <summary>
        /// Chooses the BigDataWorkMode value written by InitAppParameters: '2' when set, '1'
        /// otherwise.
        /// </summary>
        public bool DbCreator { get; set; }

        /// <summary>
        /// Not assigned by the constructor, so it stays false unless set elsewhere; when true,
        /// SqlClient uses Windows authentication instead of the user ID and password in the
        /// connection string.
        /// </summary>
        public bool IntergatedSecurity { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// A missing switch gives an empty string, never null. Example: args
        /// {"-S","srv","-AU","-DB","x"} gives ServerName "srv", AdminUser empty (the next token
        /// starts with '-'), NeedAdmin true and DatabaseName "x".
        /// </summary>
        public SqlDbManager(string[] args, StreamWriter logWriter)
        {
            ServerName = GetArgValue(args, "-S");
            AdminUser = GetArgValue(args, "-AU");
            AdminPassword = GetArgValue(args, "-AP");
            UserName = GetArgValue(args, "-U");
            UserPassword = GetArgValue(args, "-P");
            DatabaseName = GetArgValue(args, "-DB");
            NeedAdmin = IsExistKey(args, "-AU");
            NeedCreateDbObjects = IsExistKey(args, "-CRTOBJ");
            DbCreator = IsExistKey(args, "-DBCREATOR");
            DatabasePath = GetArgValue(args, "-DBPATH");
            this._logWriter = logWriter;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Finds the first token equal to key, ignoring case, and returns the token after it.
        /// Returns empty when the key is absent, is the last token, or is followed by another
        /// dash-prefixed token. Example: {"-P","-abc"} returns empty for "-P", so a value cannot
        /// begin with '-'.
        /// </summary>
        private string GetArgValue(string[] args, string key)
        {
            int keyIndex = -1;

            for (int i = 0; i < args.Length; i++)
            {
                if (String.Equals(args[i], key, StringComparison.CurrentCultureIgnoreCase))
                {
                    keyIndex = i;
                    break;
                }
            }
            // Guards the read of the following token so a key at the end of args returns empty
            // instead of indexing past the array.
            if (keyIndex != -1 && args.Length > keyIndex + 1)
            {
                string temp = args[keyIndex + 1];

                // A whitespace-only token does not start with '-', so it passes this test and is
                // returned as it is.
                if (!string.IsNullOrWhiteSpace(temp) && temp.StartsWith("-"))
                {
                    return String.Empty;
                }
                return args[keyIndex + 1];
            }
            return String.Empty;
        }

        /// <summary>
        /// Checks presence only and ignores any value after the key; it drives the boolean
        /// switches.
        /// </summary>
        private bool IsExistKey(string[] args, string key)
        {
            return args.Any(a => String.Equals(a, key, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Escapes an identifier for T-SQL by wrapping it in brackets and doubling each closing
        /// bracket; for example, a]b becomes [a]]b]. Null becomes [].
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Doubles single quotes but adds no surrounding quotes, so callers must place the result
        /// inside '...'. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns true only when the new connection is open. An open failure is logged and
        /// rethrown rather than returned as false.
        /// </summary>
        public bool CreateConnect()
        {
            try
            {
                // Closes any earlier connection before the field is overwritten, so repeated calls
                // do not leave connections open.
                if (_connection != null && _connection.State != ConnectionState.Closed)
                    _connection.Close();

                SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder();
                connectionString.DataSource = ServerName;
                connectionString.InitialCatalog = "master";
                // Chooses credentials. If either admin field has a value, the admin pair is used.
                // If both are empty, the login form is shown when -AU was given; otherwise the
                // plain user pair is used. Example: "-AU sa" without "-AP" sets AdminUser, so the
                // else branch uses sa with an empty password.
                if (String.IsNullOrWhiteSpace(AdminUser) && String.IsNullOrWhiteSpace(AdminPassword))
                {
                    if (NeedAdmin)
                    {
                        // The form is given this instance. After the dialog closes, the
                        // credentials are read back from AdminUser and AdminPassword. Cancel ends
                        // the whole process with exit code 1.
                        LoginForm loginForm = new LoginForm(this);
                        DialogResult dr = loginForm.ShowDialog();
                        if (dr == DialogResult.Cancel)
                            Environment.Exit(1);
                        connectionString.UserID = AdminUser;
                        connectionString.Password = AdminPassword;
                    }
                    else
                    {
                        connectionString.UserID = UserName;
                        connectionString.Password = UserPassword;
                    }
                }
                else
                {
                    connectionString.UserID = AdminUser;
                    connectionString.Password = AdminPassword;
                }

                connectionString.IntegratedSecurity = IntergatedSecurity;

                _connection = new SqlConnection(connectionString.ToString());
                _connection.Open();
            }
            catch (Exception ex)
            {
                // The return below is reached only when Open succeeded; every failure reaches the
                // caller as an exception after it is logged.
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
            return _connection.State == ConnectionState.Open;
        }

        /// <summary>
        /// Needs the open connection from CreateConnect. DB_ID yields NULL for an unknown database
        /// name, so a DBNull output means the database does not exist and any other value means it
        /// does.
        /// </summary>
        public bool IsDbExists()
        {
            SqlCommand command = _connection.CreateCommand();
            command.CommandType = CommandType.Text;

            // The name is sent as a parameter declared as varchar with size 50, not spliced into
            // the SQL text.
            command.Parameters.Add("@db_name", SqlDbType.VarChar, 50).Value = DatabaseName;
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

        /// <summary>
        /// GO is a separator used by client tools, not T-SQL, so the script is cut at each line
        /// that holds only GO and each piece is sent as its own command. There is no transaction:
        /// batches that ran before a failure stay applied, and the first error stops the loop and
        /// propagates.
        /// </summary>
        private void ExecuteBatchNonQuery(string sql, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand(string.Empty, conn);
            sql += "\nGO";   // make sure last batch is executed.
            // Multiline makes ^ and $ match at each line, so only lines holding just GO, with
            // optional whitespace and in any case, split the script; GOTO or "GO 5" do not.
            // Example: "A\nGO\nB" plus "\nGO" yields "A\n", "\nB\n" and a blank piece, which is
            // skipped.
            IEnumerable<string> commands = Regex.Split(sql, "^\\s*GO\\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

            foreach (string command in commands)
            {
                if (command.Trim() != "")
                {
                    cmd.CommandText = command;
                    // Zero means no command timeout, so long-running DDL or data scripts are never
                    // cut off by the client.
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Works like ExecuteBatchNonQuery, but each command is enlisted in tran, which SqlClient
        /// requires while a local transaction is pending on the connection. On an error this method
        /// only throws; the caller decides whether to roll back.
        /// </summary>
        private void ExecuteBatchNonQueryTrans(string sql, SqlTransaction tran)
        {
            SqlCommand cmd = new SqlCommand(string.Empty, tran.Connection, tran);
            sql += "\nGO";   // make sure last batch is executed.
            IEnumerable<string> commands = Regex.Split(sql, "^\\s*GO\\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

            foreach (string command in commands)
            {
                if (command.Trim() != "")
                {
                    cmd.CommandText = command;
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Reads the database creation script, fills its name and path placeholders, and runs it on
        /// the master connection.
        /// </summary>
        public void CreateDb()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string resourseName = "DrasaVex.SqlServerManagement.Scripts.Database.Database.sql";

            string sqlScript = null;
            // GetManifestResourceStream returns null for an unknown resource name, which makes the
            // StreamReader constructor throw before any SQL runs.
            using (Stream stream = asm.GetManifestResourceStream(resourseName))
            using (StreamReader reader = new StreamReader(stream))
            {
                sqlScript = reader.ReadToEnd();
            }
            // The database name replaces the placeholder as it is, with no quoting here; any
            // quoting comes from the script around the placeholder.
            sqlScript = sqlScript.Replace("@@@db_name@@@", this.DatabaseName);
            if (!String.IsNullOrWhiteSpace(this.DatabasePath))
            {
                string dbPath = this.DatabasePath;
                // Handles a command-line path that arrives ending in a quote. Windows argument
                // parsing turns "C:\Data\" into C:\Data", and this step changes it to C:\Data\.
                if (dbPath.EndsWith("\""))
                {
                    dbPath = dbPath.Substring(0, dbPath.Length - 1) + "\\";
                }
                // Makes sure the folder ends with a backslash, so the script can append file
                // names. The path cannot be empty here, because whitespace-only paths take the
                // else branch.
                if (dbPath[dbPath.Length - 1] != '\\')
                {
                    dbPath += "\\";
                }
                // With a path the placeholder becomes a quoted string literal; without one it
                // becomes the SQL keyword null.
                sqlScript = sqlScript.Replace("@@@db_path@@@", "'" + QuoteLiteral(dbPath) + "'");
            }
            else
            {
                sqlScript = sqlScript.Replace("@@@db_path@@@", "null");
            }

            try
            {
                ExecuteBatchNonQuery(sqlScript, _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// CREATE LOGIN runs in the connection's current database (master after CreateConnect). USE
        /// then switches to the target database, which persists for the following batch that
        /// creates the user. Afterwards the connection stays in DatabaseName.
        /// </summary>
        public void CreateLoginAndUser()
        {
            var sqlScript = string.Format(
@"CREATE LOGIN {0} WITH PASSWORD = '{1}';
USE {2};
GO
CREATE USER {0} FOR LOGIN {0};
GO", QuoteName(UserName), QuoteLiteral(UserPassword), QuoteName(DatabaseName));

            try
            {
                ExecuteBatchNonQuery(sqlScript, _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// The USE and SET QUOTED_IDENTIFIER ON batches run first and are session settings, so they
        /// stay in force for every batch of the embedded table script on this connection.
        /// </summary>
        public void CreateTables()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string resourseName = "DrasaVex.SqlServerManagement.Scripts.Tables.CreateDb.sql";

            string sqlScript = null;
            using (Stream stream = asm.GetManifestResourceStream(resourseName))
            using (StreamReader reader = new StreamReader(stream))
            {
                sqlScript = reader.ReadToEnd();
            }

            string resultScript = "USE " + QuoteName(DatabaseName) + ";\nGO\n" +
                "SET QUOTED_IDENTIFIER ON;" + "\nGO\n" +
                sqlScript;

            try
            {
                ExecuteBatchNonQuery(resultScript, _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        public void GrantPermissions()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string resourseName = "DrasaVex.SqlServerManagement.Scripts.Security.Permissions.sql";

            string sqlScript = null;
            using (Stream stream = asm.GetManifestResourceStream(resourseName))
            using (StreamReader reader = new StreamReader(stream))
            {
                sqlScript = reader.ReadToEnd();
            }

            #region StringBuilder

            StringBuilder sbResult = new StringBuilder();
            sbResult
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO")
                .AppendLine("DECLARE @UserName varchar(100);")
                .AppendLine(string.Format("SET @UserName = '{0}';", QuoteLiteral(UserName)))
                .AppendLine()
                .Append(sqlScript);

            #endregion

            try
            {
                ExecuteBatchNonQuery(sbResult.ToString(), _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, "Permissions: " + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Same assembly as GrantPermissions but with the database-creator permission script; its
        /// log entries are marked with a different prefix.
        /// </summary>
        public void GrantDbCreatorPermission()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string resourseName = "DrasaVex.SqlServerManagement.Scripts.Security.DbCreatorPermission.sql";

            string sqlScript = null;
            using (Stream stream = asm.GetManifestResourceStream(resourseName))
            using (StreamReader reader = new StreamReader(stream))
            {
                sqlScript = reader.ReadToEnd();
            }

            #region StringBuilder

            StringBuilder sbResult = new StringBuilder();
            sbResult
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO")
                .AppendLine("DECLARE @UserName varchar(100);")
                .AppendLine(string.Format("SET @UserName = '{0}';", QuoteLiteral(UserName)))
                .AppendLine()
                .Append(sqlScript);

            #endregion

            try
            {
                ExecuteBatchNonQuery(sbResult.ToString(), _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, "DbCreatorPermission: " + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Joins every resource under the Types prefix in the order GetManifestResourceNames
        /// returns them, with no sorting. A newline follows each script; a script that does not end
        /// with a GO line shares a batch with the start of the next one.
        /// </summary>
        public void CreateTypes()
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string sqlScript = null;

            StringBuilder sbResult = new StringBuilder();
            sbResult
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO");

            // With no matching resources, only the USE batch runs.
            foreach (var resourceName in asm.GetManifestResourceNames().Where(r =>
                r.StartsWith("DrasaVex.SqlServerManagement.Scripts.Types.")))
            {
                using (Stream stream = asm.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    sqlScript = reader.ReadToEnd();
                    sbResult.Append(sqlScript).AppendLine();
                }
            }

            try
            {
                ExecuteBatchNonQuery(sbResult.ToString(), _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Same pattern as CreateTypes for the Sequences prefix, unsorted and without SET
        /// QUOTED_IDENTIFIER.
        /// </summary>
        public void CreateSequences()
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string sqlScript = null;

            StringBuilder sbResult = new StringBuilder();
            sbResult
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO");

            foreach (var resourceName in asm.GetManifestResourceNames().Where(r =>
                r.StartsWith("DrasaVex.SqlServerManagement.Scripts.Sequences.")))
            {
                using (Stream stream = asm.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    sqlScript = reader.ReadToEnd();
                    sbResult.Append(sqlScript).AppendLine();
                }
            }

            try
            {
                ExecuteBatchNonQuery(sbResult.ToString(), _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// QUOTED_IDENTIFIER is set before the functions are created because SQL Server stores that
        /// setting with each module at creation time.
        /// </summary>
        public void CreateFunctions()
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string sqlScript = null;

            StringBuilder sbResult = new StringBuilder();
            sbResult
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO")
                .AppendLine("SET QUOTED_IDENTIFIER ON;")
                .AppendLine("GO");

            foreach (var resourceName in asm.GetManifestResourceNames().Where(r =>
                r.StartsWith("DrasaVex.SqlServerManagement.Scripts.Functions.")))
            {
                using (Stream stream = asm.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    sqlScript = reader.ReadToEnd();
                    sbResult.Append(sqlScript).AppendLine();
                }
            }

            try
            {
                ExecuteBatchNonQuery(sbResult.ToString(), _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Same as CreateFunctions, but for resources under the singular View. prefix.
        /// </summary>
        public void CreateViews()
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string sqlScript = null;

            StringBuilder sbResult = new StringBuilder();
            sbResult
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO")
                .AppendLine("SET QUOTED_IDENTIFIER ON;")
                .AppendLine("GO");

            foreach (var resourceName in asm.GetManifestResourceNames().Where(r =>
                r.StartsWith("DrasaVex.SqlServerManagement.Scripts.View.")))
            {
                using (Stream stream = asm.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    sqlScript = reader.ReadToEnd();
                    sbResult.Append(sqlScript).AppendLine();
                }
            }

            try
            {
                ExecuteBatchNonQuery(sbResult.ToString(), _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// With no transaction the batches run in autocommit mode. UpdateDb passes its own
        /// transaction so that rebuilding the procedures commits or rolls back with the update
        /// scripts.
        /// </summary>
        public void CreateStoredProcedures(SqlTransaction tran = null)
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string sqlScript = null;

            StringBuilder sbResult = new StringBuilder();
            sbResult
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO")
                .AppendLine("SET QUOTED_IDENTIFIER ON;")
                .AppendLine("GO");

            // Sorted by resource name with the default string comparer, so scripts that depend on
            // each other run in a fixed order.
            foreach (var resourceName
                in asm.GetManifestResourceNames()
                    .Where(r => r.StartsWith("DrasaVex.SqlServerManagement.Scripts.Procedures."))
                    .OrderBy(r => r))
            {
                using (Stream stream = asm.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    sqlScript = reader.ReadToEnd();
                    sbResult.Append(sqlScript).AppendLine();
                }
            }

            try
            {
                if (tran == null)
                {
                    ExecuteBatchNonQuery(sbResult.ToString(), _connection);
                }
                else
                {
                    this.ExecuteBatchNonQueryTrans(sbResult.ToString(), tran);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Runs every script under the RefsUpdate prefix inside one local transaction, so a failing
        /// batch undoes all earlier batches of this run. SqlConnection allows only one pending
        /// local transaction, so no other transaction may be open on _connection.
        /// </summary>
        public void UpdateRefs()
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string sqlScript = null;

            StringBuilder sbResult = new StringBuilder();
            sbResult
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO");

            foreach (var resourceName in asm.GetManifestResourceNames().Where(r =>
                r.StartsWith("DrasaVex.SqlServerManagement.Scripts.RefsUpdate.")))
            {
                using (Stream stream = asm.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    sqlScript = reader.ReadToEnd();
                    sbResult.Append(sqlScript).AppendLine();
                }
            }

            LogHelper.LogInfo(_logWriter, "Начало транзакции обновления справочников.");
            // Commit must succeed before the using block ends; after a commit, disposing the
            // transaction does nothing more.
            using (SqlTransaction tran = _connection.BeginTransaction())
            {
                try
                {
                    LogHelper.LogInfo(_logWriter, "Выполнение скрипта обновления справочников.");
                    this.ExecuteBatchNonQueryTrans(sbResult.ToString(), tran);

                    LogHelper.LogInfo(_logWriter, "Фиксация транзакции.");
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(_logWriter, "Откат транзакции.");
                    // Rolls back before the error details are logged and the exception is rethrown
                    // to the caller.
                    tran.Rollback();
                    LogHelper.LogError(_logWriter, ex.ToString());
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs the Init scripts sorted by name, then writes the application parameter.
        /// InitAppParameters is reached only if every Init batch succeeded, because any failure is
        /// rethrown first.
        /// </summary>
        public void InitTables()
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string sqlScript = null;

            StringBuilder sbResult = new StringBuilder();
            sbResult
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO");

            foreach (var resourceName
                in asm.GetManifestResourceNames()
                    .Where(r => r.StartsWith("DrasaVex.SqlServerManagement.Scripts.Init."))
                    .OrderBy(r => r))
            {
                using (Stream stream = asm.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    sqlScript = reader.ReadToEnd();
                    sbResult.Append(sqlScript).AppendLine();
                }
            }

            try
            {
                ExecuteBatchNonQuery(sbResult.ToString(), _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }

            InitAppParameters();
        }

        /// <summary>
        /// Inserts or updates the single BigDataWorkMode row in one batch, so running it again only
        /// overwrites the value. Example: with DbCreator true, {0} becomes '2' and the insert reads
        /// VALUES ('BigDataWorkMode', '2').
        /// </summary>
        public void InitAppParameters()
        {
            // The value already carries its own quotes, because it is spliced directly into both
            // the INSERT and the UPDATE text.
            var bigDataWorkMode = DbCreator ? "'2'" : "'1'";

            StringBuilder sbAppParameters = new StringBuilder();
            sbAppParameters
                .AppendLine("USE " + QuoteName(DatabaseName) + ";")
                .AppendLine("GO")
                .AppendLine()
                .AppendLine(
                    string.Format(
                                @"IF NOT EXISTS(SELECT 1 FROM [dbo].[B2N_VALUES] WHERE [DATA_KEY] = 'BigDataWorkMode')
					INSERT INTO [dbo].[B2N_VALUES] ([DATA_KEY],[DATA_VALUE]) VALUES ('BigDataWorkMode', {0});
				else
					UPDATE [dbo].[B2N_VALUES] SET [DATA_VALUE] = {0} WHERE [DATA_KEY] = 'BigDataWorkMode'"
                            , bigDataWorkMode)
                )
                .AppendLine("GO");

            try
            {
                ExecuteBatchNonQuery(sbAppParameters.ToString(), _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, "AppParameters: " + ex.ToString());
                // Logs the full generated script next to the error, so the failing statement can
                // be inspected.
                LogHelper.LogError(_logWriter, "AppParameters: " + sbAppParameters.ToString());
                throw;
            }
        }

        /// <summary>
        /// Pairs a resource name, used only for logging, with its full script text including the
        /// USE header.
        /// </summary>
        private class UpdateScript
        {
            public string Name { get; set; }

            public StringBuilder Script { get; set; }

            public UpdateScript()
            {
                this.Script = new StringBuilder();
            }
        }

        public class VersionComparer
        {
            /// <summary>
            /// Сравнивает две версии в формате 2.141.1024.1960
            /// </summary>
            /// <param name="ver1"></param>
            /// <param name="ver2"></param>
            /// <returns>
            /// Если версии одинаковые - возвращает 0.
            /// ver1 > ver2 - возвращает 1.
            /// ver1 < ver2 - возвращает -1.
            /// В случае возникновения ошибки при сравнении возвращает -2.
            /// </returns>
            public static int Compare(string ver1, string ver2)
            {
                int result = -2;

                if (string.IsNullOrWhiteSpace(ver1)
                    || string.IsNullOrWhiteSpace(ver2))
                {
                    return result;
                }

                try
                {
                    var ver1Nums = ver1.Split(new[] { '.' });
                    var ver2Nums = ver2.Split(new[] { '.' });

                    // Only four-part versions are accepted; "1.2.3" or "1.2.3.4.5" returns -2
                    // without parsing.
                    if (ver1Nums.Length != 4 || ver2Nums.Length != 4)
                        return result;

                    var ver1a = int.Parse(ver1Nums[0]);
                    var ver1b = int.Parse(ver1Nums[1]);
                    var ver1c = int.Parse(ver1Nums[2]);
                    var ver1d = int.Parse(ver1Nums[3]);

                    var ver2a = int.Parse(ver2Nums[0]);
                    var ver2b = int.Parse(ver2Nums[1]);
                    var ver2c = int.Parse(ver2Nums[2]);
                    var ver2d = int.Parse(ver2Nums[3]);

                    // The first part that differs decides the result. Example: 2.141.1024.1960
                    // against 2.141.999.5000 ties on the first two parts, then 1024 > 999 gives 1.
                    if (ver1a > ver2a)
                        result = 1;
                    else if (ver1a < ver2a)
                        result = -1;
                    else if (ver1b > ver2b)
                        result = 1;
                    else if (ver1b < ver2b)
                        result = -1;
                    else if (ver1c > ver2c)
                        result = 1;
                    else if (ver1c < ver2c)
                        result = -1;
                    else if (ver1d > ver2d)
                        result = 1;
                    else if (ver1d < ver2d)
                        result = -1;
                    else
                        result = 0;
                }
                catch (Exception)
                {
                    result = -2;
                }

                return result;
            }
        }

        /// <summary>
        /// Brings the database from the version recorded in it up to the assembly version. If the
        /// assembly is older, it only logs; if either version cannot be compared, it throws.
        /// </summary>
        public void UpdateDb()
        {
            #region Получение текущей версии установленного дистрибутива
            string versionSetup
                = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            LogHelper.LogInfo(_logWriter, "Текущая версия установки " + versionSetup);
            #endregion

            #region Получение текущей версии базы данных
            string versionDb = string.Empty;
            // The three-part table name makes the query independent of the connection's current
            // database. If no row has ACTUAL = 1, the output stays NULL, versionDb stays empty,
            // Compare returns -2 and the method throws below.
            SqlCommand command = _connection.CreateCommand();
            command.CommandType = CommandType.Text;

            // The output parameter is declared as varchar(50) to receive the version text.
            command.Parameters.Add("@result", SqlDbType.VarChar, 50).Direction = ParameterDirection.Output;
            command.CommandText = string.Format("SELECT @result = [VERSION_NUMBER] FROM {0}.[dbo].[B2N_VERSION] WHERE [ACTUAL] = 1", QuoteName(DatabaseName));

            try
            {
                command.ExecuteNonQuery();

                if (command.Parameters["@result"].Value != DBNull.Value)
                {
                    versionDb = Convert.ToString(
                        command.Parameters["@result"].Value);
                    LogHelper.LogInfo(_logWriter, "Текущая версия БД " + versionDb);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, "Произошла ошибка при получении версии БД.");
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
            #endregion

            // Zero (equal versions) also enters this branch. The chain below is then empty, but
            // the transaction still rebuilds all stored procedures.
            int compareResult = VersionComparer.Compare(versionSetup, versionDb);
            if (compareResult >= 0)
            {
                Assembly asm = Assembly.GetExecutingAssembly();

                var updates = asm.GetManifestResourceNames()
                    .Where(r => r.StartsWith("DrasaVex.SqlServerManagement.Scripts.Update.")
                        && !r.StartsWith("DrasaVex.SqlServerManagement.Scripts.Update.Old."))
                    .Select(r => new
                    {
                        ResourceName = r,
                        VersionFrom
                            = r.Replace("DrasaVex.SqlServerManagement.Scripts.Update.", string.Empty).Split(new[] { '-' })[0],
                        VersionTo
                            = Path.GetFileNameWithoutExtension(
                                r.Replace("DrasaVex.SqlServerManagement.Scripts.Update.", string.Empty).Split(new[] { '-' })[1])
                    })
                    .ToList()

                    .Concat(asm.GetManifestResourceNames()
                        .Where(r => r.StartsWith("DrasaVex.SqlServerManagement.Scripts.Update.Old."))
                        .Select(r => new
                        {
                            ResourceName = r,
                            VersionFrom
                                = r.Replace("DrasaVex.SqlServerManagement.Scripts.Update.Old.", string.Empty).Split(new[] { '-' })[0],
                            VersionTo
                                = Path.GetFileNameWithoutExtension(
                                    r.Replace("DrasaVex.SqlServerManagement.Scripts.Update.Old.", string.Empty).Split(new[] { '-' })[1])
                        })
                        .ToList()

                    )
                    ;

                #region Поиск последовательности скриптов для последовательного обновления базы данных
                // Walks the chain from the database version. Each step takes the first script
                // whose VersionFrom equals the current version exactly as a string and moves to
                // its VersionTo, until the assembly version is reached. Every script is read
                // before any SQL runs, so a gap throws with the database untouched.
                string currentVersion = versionDb;
                List<UpdateScript> updateScripts = new List<UpdateScript>();
                StringBuilder sbScripts = new StringBuilder();

                // This header is copied in front of each script, so every update script starts in
                // the target database.
                sbScripts.AppendLine("USE " + QuoteName(DatabaseName) + ";")
                    .AppendLine("GO");

                while (currentVersion != versionSetup)
                {
                    var el = updates
                        .FirstOrDefault(s => s.VersionFrom == currentVersion);
                    if (el != null)
                    {
                        using (Stream stream = asm.GetManifestResourceStream(el.ResourceName))
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            string sqlScript = reader.ReadToEnd();
                            UpdateScript updSript = new UpdateScript();
                            updSript.Name = el.ResourceName;
                            updSript.Script
                                .Append(sbScripts)
                                .Append(sqlScript)
                                .AppendLine();
                            updateScripts.Add(updSript);
                        }
                    }
                    else
                    {
                        string errorStr
                            = string.Format(
                                "Обновление с версии {0} до версии {1} невозможно: не найдены все необходимые скрипты.",
                                versionDb, versionSetup);
                        LogHelper.LogError(_logWriter, errorStr);
                        throw new Exception(errorStr);
                    }

                    // el is never null here, because the else branch above throws.
                    currentVersion = el.VersionTo;
                }
                #endregion

                #region Выполнение обновления
                // One transaction covers every update script and the rebuild of the stored
                // procedures. A failure anywhere rolls back all of it, and the exception is
                // rethrown after logging.
                using (SqlTransaction tran = _connection.BeginTransaction())
                {
                    try
                    {
                        LogHelper.LogInfo(_logWriter, "Начало транзакции обновления БД.");

                        LogHelper.LogInfo(_logWriter, "Выполнение скриптов обновления БД.");
                        foreach (var updateScript in updateScripts)
                        {
                            LogHelper.LogInfo(_logWriter, "Выполняется скрипт: " + updateScript.Name);
                            this.ExecuteBatchNonQueryTrans(updateScript.Script.ToString(), tran);
                        }

                        LogHelper.LogInfo(_logWriter, "Пересоздание хранимых процедур.");
                        this.CreateStoredProcedures(tran);
                        LogHelper.LogInfo(_logWriter, "Фиксация транзакции.");
                        tran.Commit();
                    }
                    catch (SqlException sqlException)
                    {
                        LogHelper.LogError(_logWriter, "Откат транзакции.");
                        tran.Rollback();
                        StringBuilder builder = new StringBuilder();
                        for (int i = 0; i < sqlException.Errors.Count; i++)
                        {
                            builder.Append("Index #" + i + "\n" +
                                "Message: " + sqlException.Errors[i].Message + "\n" +
                                "LineNumber: " + sqlException.Errors[i].LineNumber + "\n" +
                                "Source: " + sqlException.Errors[i].Source + "\n" +
                                "Procedure: " + sqlException.Errors[i].Procedure + "\n");
                        }
                        LogHelper.LogError(_logWriter, builder.ToString());
                        throw;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(_logWriter, "Откат транзакции.");
                        tran.Rollback();
                        LogHelper.LogError(_logWriter, ex.ToString());
                        throw;
                    }
                }
                #endregion
            }
            else if (compareResult == -1) // Версия установленного дистрибутива ниже версии БД
            {
                // The database is newer than the assembly; nothing is run.
                LogHelper.LogInfo(_logWriter, "Обновление версии БД не требуется.");
            }
            else if (compareResult == -2) // Ошибка при сравнении версий
            {
                // Reached when either version is empty, is not in four-part form or is not
                // numeric, including when no current version was found in the database.
                string errorStr
                    = string.Format(
                        "Ошибка при попытке сравнить номера версий дистрибутива ({0}) и БД ({1}) Баланс-2Н",
                        versionSetup, versionDb);
                LogHelper.LogError(_logWriter, errorStr);
                throw new Exception(errorStr);
            }
        }

        /// <summary>
        /// Closes only the connection; the log writer belongs to the caller and stays open.
        /// </summary>
        public void Dispose()
        {
            if (_connection != null && _connection.State != ConnectionState.Closed)
                _connection.Close();
        }

        /// <summary>
        /// Replaces the shared connection with one that opens DatabaseName directly, using UserName
        /// and UserPassword. IntegratedSecurity is not set, so SQL Server authentication is used,
        /// and any later script method runs with this user's rights.
        /// </summary>
        public bool ReconnectAsUser()
        {
            try
            {
                if (_connection != null && _connection.State != ConnectionState.Closed)
                    _connection.Close();

                SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder();
                connectionString.DataSource = ServerName;
                connectionString.InitialCatalog = DatabaseName;
                connectionString.UserID = UserName;
                connectionString.Password = UserPassword;

                _connection = new SqlConnection(connectionString.ToString());
                _connection.Open();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
            return _connection.State == ConnectionState.Open;
        }

        /// <summary>
        /// Opens and closes a separate, short-lived connection to master with the admin
        /// credentials, leaving _connection untouched. Every exception becomes false and nothing is
        /// logged.
        /// </summary>
        public bool TestAdminConnection()
        {
            try
            {
                SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder();
                connectionString.DataSource = ServerName;
                connectionString.InitialCatalog = "master";
                connectionString.UserID = AdminUser;
                connectionString.Password = AdminPassword;
                connectionString.IntegratedSecurity = IntergatedSecurity;

                using (SqlConnection conn = new SqlConnection(connectionString.ToString()))
                {
                    conn.Open();
                    return conn.State == ConnectionState.Open;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

    }
}
