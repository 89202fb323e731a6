/*
 * Reads SQL Server connection settings from command-line style arguments and owns one
 * SqlConnection used for both admin and user work. CreateConnect opens a non-pooled connection to
 * master using admin or user credentials, and shows LoginForm when -AU was given without admin
 * values. ReconnectAsUser replaces that connection with one to the target database under user
 * credentials. The batch methods split scripts on GO lines and run each piece on that connection,
 * with or without one transaction. Static helpers switch every database matching a name prefix
 * between single-user and multi-user mode and write log lines to an optional writer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DrasaVex.SqlServerManager
{
    public class SqlServerEngine : IDisposable
    {
        public string ServerName { get; set; }

        public string AdminUser { get; set; }

        public string AdminPassword { get; set; }

        public string UserName { get; set; }

        public string UserPassword { get; set; }

        public string DatabaseName { get; set; }

        /// <summary>
        /// Set true whenever the -AU key appears, even with no value after it; CreateConnect then
        /// prompts if both admin values are blank.
        /// </summary>
        public bool NeedAdmin { get; set; }

        /// <summary>
        /// The constructor never sets this, so it stays false unless a caller sets it;
        /// CreateConnect and TestAdminConnection read it, ReconnectAsUser does not.
        /// </summary>
        public bool IntergatedSecurity { get; set; }

        /// <summary>
        /// Null until the first connect; CreateConnect and ReconnectAsUser close and replace it,
        /// and the instance batch methods run on it.
        /// </summary>
        private SqlConnection _connection = null;
        /// <summary>
        /// May be null, in which case LogError and LogInfo write nothing.
        /// </summary>
        private StreamWriter _logWriter;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="args"></param>
        public SqlServerEngine(string[] args, StreamWriter logWriter)
        {
            // Absent keys yield empty strings, not null, so later blank checks treat missing and
            // empty options alike.
            ServerName = GetArgValue(args, "-S");
            AdminUser = GetArgValue(args, "-AU");
            AdminPassword = GetArgValue(args, "-AP");
            UserName = GetArgValue(args, "-U");
            UserPassword = GetArgValue(args, "-P");
            DatabaseName = GetArgValue(args, "-DB");
            NeedAdmin = IsExistKey(args, "-AU");

            _logWriter = logWriter;
        }

        /// <summary>
        /// Matches the first occurrence of the key, ignoring case, and returns the following
        /// argument. For {"-S","srv","-AU","-U","bob"}, -S gives "srv", -AU gives "" because the
        /// next item starts with a dash, and -U gives "bob". A key in the last position also gives
        /// "".
        /// </summary>
        private static string GetArgValue(string[] args, string key)
        {
            int keyIndex = -1;
            for (int i = 0; i < args.Length; i++)
            {
                if (string.Equals(args[i], key, StringComparison.CurrentCultureIgnoreCase))
                {
                    keyIndex = i;
                    break;
                }
            }

            if (keyIndex != -1 && args.Length > keyIndex + 1)
            {
                var val = args[keyIndex + 1];

                // keyIndex 뒤에 key를 뜻하는 것인지 구분
                if (!string.IsNullOrWhiteSpace(val) && val.StartsWith("-"))
                    return string.Empty;

                return args[keyIndex + 1];
            }
            else
            {
                return string.Empty;
            }
        }

        private static bool IsExistKey(string[] args, string key)
        {
            return args.Any(a => string.Equals(a, key, StringComparison.CurrentCultureIgnoreCase));
        }

        public static void LogError(StreamWriter stream, string msg)
        {
            if (stream == null)
                return;

            // Flushing after every line keeps each entry in the file even if the process stops
            // right after logging.
            stream.WriteLine("[ERROR] " + DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss") + " " + msg);
            stream.Flush();
        }

        public static void LogInfo(StreamWriter stream, string msg)
        {
            if (stream == null)
                return;

            stream.WriteLine("[INFO] " + DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss") + " " + msg);
            stream.Flush();
        }

        /// <summary>
        /// SQL Server에 접속합니다. (큰 단위)
        /// </summary>
        public bool CreateConnect()
        {
            var sb = new SqlConnectionStringBuilder();
            try
            {
                // Close existing connection
                if (_connection != null && _connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                }

                sb.DataSource = ServerName;
                // Always master rather than DatabaseName, so the target database does not have to
                // exist yet.
                sb.InitialCatalog = "master";

                // !!! 이것을 하지 않으면 Database Create/Drop/Detach/Attach가 안됨
                sb.Pooling = false;

                // Only when both admin values are blank does NeedAdmin decide between the prompt
                // and the user login. If either admin value is set, both admin values are used as
                // they stand, even if one is blank.
                if (string.IsNullOrWhiteSpace(AdminUser) && string.IsNullOrWhiteSpace(AdminPassword))
                {
                    if (NeedAdmin)
                    {
                        // 별도의 관리자 로그인 입력 창을 띄움
                        var loginForm = new LoginForm(this);
                        // AdminUser and AdminPassword are read after the dialog returns, and the
                        // form receives this instance. Application.OpenForms[0] needs at least one
                        // open form; otherwise the indexer throws, and the catch below logs the
                        // exception and rethrows it.
                        var dResult = loginForm.ShowDialog(Application.OpenForms[0]);

                        // 로그인 창을 강제로 닫았을 경우 무한루프 빠짐
                        if (dResult == DialogResult.Cancel)
                            return false;

                        sb.UserID = AdminUser;
                        sb.Password = AdminPassword;
                    }
                    else
                    {
                        sb.UserID = UserName;
                        sb.Password = UserPassword;
                    }
                }
                else
                {
                    sb.UserID = AdminUser;
                    sb.Password = AdminPassword;
                }

                // Applied after either credential branch, so the flag holds for admin, prompted
                // and user logins alike.
                sb.IntegratedSecurity = IntergatedSecurity;

                _connection = new SqlConnection(sb.ToString());
                _connection.Open();
            }
            catch (Exception ex)
            {
                // The full exception text is logged and the exception is rethrown. A false result
                // therefore comes only from the login cancel or from a connection that is not Open
                // after Open().
                LogError(_logWriter, ex.ToString());

                throw;
            }

            return (_connection.State == ConnectionState.Open);
        }

        /// <summary>
        /// SQL 문장을 실행합니다. (트랜젝션을 걸지 않는 버전)
        /// </summary>
        public static void DoExecuteBatchNonQuery(string sql, SqlConnection conn)
        {
            // One command is reused for every piece, and a CommandTimeout of 0 lets each piece run
            // without a time limit.
            var cmd = new SqlCommand(string.Empty, conn);

            sql += "\nGO";
            // Splits only on lines holding nothing but GO and optional whitespace, ignoring case.
            // "CREATE DATABASE X\nGO\nUSE X" runs as two commands, while "SELECT 1 GO" on one line
            // is not split. Blank pieces are skipped below.
            var arrSql = Regex.Split(sql, "^\\s*GO\\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

            foreach (var query in arrSql)
            {
                if (query.Trim() == "")
                    continue;

                cmd.CommandText = query;
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
            }
        }

        public void ExecuteBatchNonQuery(string sql)
        {
            // Runs on _connection, so CreateConnect or ReconnectAsUser must have succeeded first.
            DoExecuteBatchNonQuery(sql, this._connection);
        }

        /// <summary>
        /// Uses the same GO splitting as DoExecuteBatchNonQuery, but every command is enlisted in
        /// tran.
        /// </summary>
        private static void DoExecuteBatchNonQueryTrans(string sql, SqlTransaction tran)
        {
            var cmd = new SqlCommand(string.Empty, tran.Connection, tran);

            sql += "\nGO";
            var arrSql = Regex.Split(sql, "^\\s*GO\\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

            foreach (var query in arrSql)
            {
                if (query.Trim() != "")
                {
                    cmd.CommandText = query;
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// SQL 문장을 실행합니다. (트랜젝션이 선언된 버전)
        /// </summary>
        /// <param name="sql">SQL 문장</param>
        public void ExecuteBatchNonQueryTrans(string sql)
        {
            // Every piece commits together; on any failure the whole batch is rolled back and the
            // original exception is rethrown.
            var tran = this._connection.BeginTransaction();

            try
            {
                DoExecuteBatchNonQueryTrans(sql, tran);
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }

        public void Dispose()
        {
            // The connection is closed but the reference is kept, and a later CreateConnect or
            // ReconnectAsUser replaces it.
            if (_connection != null && _connection.State != ConnectionState.Closed)
                _connection.Close();
        }

        /// <summary>
        /// Always uses UserName and UserPassword against DatabaseName. Neither the admin values nor
        /// IntergatedSecurity are applied here.
        /// </summary>
        public bool ReconnectAsUser()
        {
            try
            {
                // Close existing connection
                if (_connection != null && _connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                }

                var sb = new SqlConnectionStringBuilder()
                {
                    DataSource = ServerName,
                    InitialCatalog = DatabaseName,
                    UserID = UserName,
                    Password = UserPassword,

                    // !!! 이것을 하지 않으면 Database Create/Drop/Detach/Attach가 안됨
                    Pooling = false
                };
                
                _connection = new SqlConnection(sb.ToString());
                _connection.Open();
            }
            catch (Exception ex)
            {
                LogError(_logWriter, ex.ToString());

                throw;
            }

            return (_connection.State == ConnectionState.Open);
        }

        /// <summary>
        /// Opens a separate connection that the using block disposes, so _connection is untouched.
        /// Any exception, including a failed login, yields false and is not logged.
        /// </summary>
        public bool TestAdminConnection()
        {
            try
            {
                var sb = new SqlConnectionStringBuilder()
                {
                    DataSource = ServerName,
                    InitialCatalog = "master",

                    UserID = AdminUser,
                    Password = AdminPassword,
                    IntegratedSecurity = IntergatedSecurity,

                    // !!! 이것을 하지 않으면 Database Create/Drop/Detach/Attach가 안됨
                    Pooling = false
                };

                using (var innerConn = new SqlConnection(sb.ToString()))
                {
                    innerConn.Open();

                    return (innerConn.State == ConnectionState.Open);
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Database Single 모드로 전환
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="databaseName"></param>
        public static void SetSingleUser(SqlConnection conn, string databaseName)
        {
            // The blank check matters because an empty prefix would become the pattern '%' and
            // match every database on the server.
            if (string.IsNullOrWhiteSpace(databaseName))
                return;

            // Doubling single quotes keeps the name inside the T-SQL string literal; [, _ and % are
            // bracketed so that LIKE takes them literally.
            var escapedName = databaseName.Replace("'", "''").Replace("[", "[[]").Replace("_", "[_]").Replace("%", "[%]");
            // Every database whose name starts with the given text is switched. "Shop" matches
            // Shop and Shop_Test. The prefix is cut to 64 characters. ROLLBACK IMMEDIATE rolls back
            // other sessions' open transactions.
            var sql = $" DECLARE \t@DB_NAME varchar(64) = '{escapedName}' + '%' \t,@sql varchar(max) = '' ;  select @sql = @sql + ' alter DATABASE [' + name + '] set single_user with rollback immediate; ' from sys.databases where name like @DB_NAME;  EXEC(@sql);  ";

            // The script has no GO line, so it runs as a single command on the connection the
            // caller passes in.
            DoExecuteBatchNonQuery(sql, conn);
        }

        /// <summary>
        /// Database Multi 모드로 전환
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="databaseName"></param>
        public static void SetMultiUser(SqlConnection conn, string databaseName)
        {
            if (string.IsNullOrWhiteSpace(databaseName))
                return;

            // Uses the same escaping and prefix match as SetSingleUser and returns every matching
            // database to multi_user.
            var escapedName = databaseName.Replace("'", "''").Replace("[", "[[]").Replace("_", "[_]").Replace("%", "[%]");
            var sql = $" DECLARE \t @DB_NAME varchar(64) = '{escapedName}' + '%' \t,@sql varchar(max) = '';  select @sql = @sql + ' alter database [' + name + '] set multi_user;' from sys.databases where name like @DB_NAME;  EXEC(@sql); ";

            DoExecuteBatchNonQuery(sql, conn);
        }
    }
}
