/*
 * Sets up and upgrades a PostgreSQL database from command-line settings by running SQL scripts
 * embedded in the assembly as resources. The constructor parses keys such as -h, -d and -U into
 * properties. The connect methods then open a single shared connection: as admin to the postgres
 * maintenance database, or as admin or ordinary user in the target database. Each create or update
 * method runs its statements on whatever that connection points to, so call order matters:
 * CreateRole must succeed before CreateDb names the role as owner, and schema-level work needs a
 * connection into the target database. UpdateDb reads the stored version, chains update scripts
 * from it to the assembly version, and runs them with procedure and function scripts in one
 * transaction. Errors go to the log writer and, in most methods, are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using System.Data.SqlClient;

namespace DrasaVex.PgSqlManagement
{
    /// <summary>
    /// Implements IDisposable only to close the shared connection; the log writer passed to the
    /// constructor is not closed by Dispose.
    /// </summary>
    public class PgDbManager : IDisposable
    {
        /// <summary>
        /// Shared connection used by every script-running method. CreateConnect, IsDbExists,
        /// ReconnectAsUser and ReconnectAsAdminInNewDb each close it and replace it, so the
        /// database and role that later statements run under depend on which of them was called
        /// last.
        /// </summary>
        private Npgsql.NpgsqlConnection _connection;

        /// <summary>
        /// True when the key -CRTOBJ appears anywhere in the arguments; no value is read for it.
        /// </summary>
        public bool NeedCreateDbObjects { get; set; }
        /// <summary>
        /// Путь к файлу БД
        /// </summary>
        public string DatabasePath { get; set; }
        /// <summary>
        /// True when -AU appears among the arguments, even with no value after it; CreateConnect
        /// then shows the login form if both admin credentials are still empty.
        /// </summary>
        public bool NeedAdmin { get; set; }

        /// <summary>
        /// Lowercased by the constructor.
        /// </summary>
        public string HostName { get; set; }
        /// <summary>
        /// Zero unless -p was given; every connection builder sets Port only when this is above
        /// zero, otherwise the driver's default port applies.
        /// </summary>
        public int PortNumber { get; set; }
        /// <summary>
        /// Lowercased by the constructor, so the name QuoteIdent produces matches the lowercase
        /// form PostgreSQL gives unquoted names.
        /// </summary>
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Keeps its original case, since the constructor reads -W without lowercasing.
        /// </summary>
        public string UserPassword { get; set; }

        public string AdminUser { get; set; }
        public string AdminPassword { get; set; }
        /// <summary>
        /// Never set by the constructor, so false unless a caller assigns it; applied only in
        /// CreateConnect and TestAdminConnection.
        /// </summary>
        public bool IntergatedSecurity { get; set; }

        /// <summary>
        /// Defaults to balance2n when -s is absent or has no value; the value public makes
        /// CreateSchema do nothing.
        /// </summary>
        public string Schema { get; set; }

        /// <summary>
        /// Inserted into CREATE DATABASE by CreateDb; this and LcCollate both default to ru_RU.utf8
        /// and keep their case.
        /// </summary>
        public string LcCtype { get; set; }
        public string LcCollate { get; set; }


        /// <summary>
        /// Passed to LogHelper for every info and error line; Dispose leaves it open.
        /// </summary>
        readonly StreamWriter _logWriter;

        /// <summary>
        /// Reads every setting from args. Key matching ignores case, so -u matches -U. Values of
        /// -h, -d, -U, -AU and -s are lowercased, while -W, -AP, -co, -ct and -p keep their case.
        /// For example {"-h","DBHost","-U","Admin","-W","Abc"} gives HostName dbhost, UserName
        /// admin and UserPassword Abc.
        /// </summary>
        public PgDbManager(string[] args, StreamWriter logWriter)
        {
            _logWriter = logWriter;
            HostName = GetArgValue(args, "-h", true);
            DatabaseName = GetArgValue(args, "-d", true);
            UserName = GetArgValue(args, "-U", true);
            UserPassword = GetArgValue(args, "-W", false);

            AdminUser = GetArgValue(args, "-AU", true);
            AdminPassword = GetArgValue(args, "-AP", false);
            // Presence alone decides NeedAdmin, so -AU followed directly by another key gives
            // NeedAdmin true with an empty AdminUser, which is the case that brings up the login
            // form in CreateConnect.
            NeedAdmin = IsExistKey(args, "-AU");
            NeedCreateDbObjects = IsExistKey(args, "-CRTOBJ");

            Schema = GetArgValue(args, "-s", true);
            if (string.IsNullOrEmpty(Schema))
                Schema = "balance2n";

            LcCollate = GetArgValue(args, "-co", false);
            if (string.IsNullOrEmpty(LcCollate))
                LcCollate = "ru_RU.utf8";

            LcCtype = GetArgValue(args, "-ct", false);
            if (string.IsNullOrEmpty(LcCtype))
                LcCtype = "ru_RU.utf8";

            // A non-numeric -p value makes int.Parse throw a FormatException out of the
            // constructor; an absent one leaves PortNumber at zero.
            string port = GetArgValue(args, "-p", false);
            if(!string.IsNullOrEmpty(port))
                PortNumber = int.Parse(port);
        }

        /// <summary>
        /// Получить значение аргумента
        /// </summary>
        private string GetArgValue(string[] args, string key, bool lowcase = false)
        {
            int key_ind = -1;
            // Only the first matching key counts; later repeats of the same key are ignored.
            for (int i = 0; i < args.Length; i++)
            {
                if (string.Equals(args[i], key, StringComparison.CurrentCultureIgnoreCase))
                {
                    key_ind = i;
                    break;
                }
            }
            // Returns empty when the key is missing or is the last argument. An argument starting
            // with a dash is taken as the next key, not a value. So for {"-s","-d","db"} the
            // schema lookup gives empty and the default schema applies, and any value beginning
            // with a dash reads as empty.
            if (key_ind != -1 && args.Length > key_ind + 1)
            {
                string next = args[key_ind + 1];
                // An empty or whitespace-only argument after the key is not treated as a key and
                // is returned as it stands.
                if (!string.IsNullOrWhiteSpace(next) && next.StartsWith("-"))
                    return string.Empty;
                else
                {
                    if (lowcase)
                        return args[key_ind + 1].ToLower();
                    else
                        return args[key_ind + 1];
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Проверить наличие ключа
        /// </summary>
        private bool IsExistKey(string[] args, string key)
        {
            // Unlike GetArgValue, this needs no value after the key; a bare flag is enough.
            return args.Any(a => string.Equals(a, key, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Wraps an identifier in double quotes and doubles any inner double quote, so my"db
        /// becomes "my""db"; null becomes a pair of quotes with nothing between. Quoted names keep
        /// their case, and since the constructor lowercases names, the results are lowercase.
        /// </summary>
        private static string QuoteIdent(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Only doubles single quotes and adds no surrounding quotes; callers place the result
        /// inside '{n}' in their format strings. For example O'Neil becomes O''Neil.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Copies the builder through its string form and drops the Password key, so a connection
        /// string can be logged without the password; the builder passed in is left unchanged.
        /// </summary>
        private static string GetSafeConnectionString(NpgsqlConnectionStringBuilder builder)
        {
            var safeBuilder = new NpgsqlConnectionStringBuilder(builder.ToString());
            safeBuilder.Remove("Password");
            return safeBuilder.ToString();
        }

        /// <summary>
        /// Opens the shared connection to the postgres maintenance database, which is present by
        /// default on a PostgreSQL server, so server-level statements such as CREATE ROLE and
        /// CREATE DATABASE can run before the target database exists. Returns whether the
        /// connection is open; failures are logged and rethrown.
        /// </summary>
        public bool CreateConnect()
        {
            try
            {
                // Any earlier connection is closed first so only one stays open.
                if (_connection != null && _connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                }

                var builder = new NpgsqlConnectionStringBuilder
                {
                    Host = HostName,
                    Database = "postgres",
                    SslMode = SslMode.Prefer, TrustServerCertificate = true
                };
                if(PortNumber > 0)
                    builder.Port = PortNumber;

                // Admin credentials are used if either one was given. Otherwise the login form is
                // shown when NeedAdmin is set. Otherwise the ordinary user is used, so -U app -W x
                // with no -AU connects as app.
                if (string.IsNullOrEmpty(AdminUser) && string.IsNullOrEmpty(AdminPassword))
                {
                    if (NeedAdmin)
                    {
                        LoginForm lf = new LoginForm(this);
                        DialogResult dr = lf.ShowDialog();
                        // Cancelling the dialog ends the whole process with exit code 1; otherwise
                        // the admin properties are read after the dialog closes, and whatever
                        // values they hold then are used.
                        if (dr == DialogResult.Cancel)
                            Environment.Exit(1);

                        builder.Username = AdminUser;
                        builder.Password = AdminPassword;
                    }
                    else
                    {
                        builder.Username = UserName;
                        builder.Password = UserPassword;
                    }
                }
                else
                {
                    builder.Username = AdminUser;
                    builder.Password = AdminPassword;
                }

                // Applied whichever credential branch was taken above.
                builder.IntegratedSecurity = IntergatedSecurity;

                _connection = new NpgsqlConnection(builder.ToString());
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
        /// Проверить существует ли Бд в Postgres
        /// </summary>
        /// <returns></returns>
        public DbStatus IsDbExists()
        {
            // Starts as NotExist so that any failure to connect, including a wrong password or an
            // unreachable host, is reported as NotExist rather than thrown.
            DbStatus result = DbStatus.NotExist;
            try
            {
                if (_connection != null && _connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                }

                // Connects straight to the target database as the ordinary user; on success the
                // shared connection stays open there, replacing any admin connection to postgres.
                var builder = new NpgsqlConnectionStringBuilder
                {
                    Host = HostName,
                    Database = DatabaseName,
                    Username = UserName,
                    Password = UserPassword,
                    SslMode = SslMode.Prefer, TrustServerCertificate = true
                };
                if(PortNumber > 0)
                    builder.Port = PortNumber;

                LogHelper.LogInfo(_logWriter,
                    string.Format("Проверка существования БД. Строка подключения: {0}", GetSafeConnectionString(builder)));


                _connection = new NpgsqlConnection(builder.ToString());
                _connection.Open();

                // Once the connection opens, the database counts as Empty; only a readable
                // b2n_version with at least one row raises it to Populated. A missing table makes
                // the query throw, which is logged and leaves Empty.
                if (_connection.State == ConnectionState.Open)
                {
                    result = DbStatus.Empty;
                    try{
                        NpgsqlCommand command = _connection.CreateCommand();
                        command.CommandType = CommandType.Text;
                        command.CommandText = string.Format(@"select count(*) from b2n_version;");
                        object count = command.ExecuteScalar();
                        if (Convert.ToInt32(count) > 0)
                            result = DbStatus.Populated;
                    }catch(Exception ex){
                        LogHelper.LogError(_logWriter, ex.ToString());
                    }
                    
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
            }

            LogHelper.LogInfo(_logWriter,
                "БД находится в состоянии " + Enum.GetName(typeof (DbStatus), result));

            return result;
        }


        /// <summary>
        /// Runs a whole script as one command outside any explicit transaction, so each statement
        /// commits on its own. CommandTimeout 0 tells Npgsql to wait without limit, which long
        /// scripts may need. The command is disposed even when execution throws.
        /// </summary>
        void ExecuteBatchNonQuery(string sql, NpgsqlConnection conn)
        {
            var cmd = new NpgsqlCommand(string.Empty, conn) { CommandText = sql, CommandTimeout = 0 };
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Same as ExecuteBatchNonQuery, but the command is enlisted in tran on tran's connection,
        /// so the script's effects commit or roll back with the rest of that transaction.
        /// </summary>
        void ExecuteBatchNonQueryTrans(string sql, NpgsqlTransaction tran)
        {
            var cmd = new NpgsqlCommand(string.Empty, tran.Connection, tran) { CommandText = sql, CommandTimeout = 0 };
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Создать БД
        /// </summary>
        public void CreateDb()
        {
            // Database and owner names go through QuoteIdent and locale names through
            // QuoteLiteral. TEMPLATE template0 lets LC_COLLATE and LC_CTYPE differ from the
            // template's, which PostgreSQL requires to match for ordinary templates. The owner
            // role must already exist, so CreateRole has to succeed first.
            string sqlCreateDb = string.Format(
                "CREATE DATABASE {0} " +
                "WITH OWNER = {1} " +
                "TEMPLATE template0 " +
                "ENCODING = 'UTF8' " +
                "LC_COLLATE = '{2}' " +
                "LC_CTYPE = '{3}' " +
                "CONNECTION LIMIT = -1 IS_TEMPLATE = False"
                , QuoteIdent(DatabaseName)
                , QuoteIdent(UserName)
                , QuoteLiteral(LcCollate)
                , QuoteLiteral(LcCtype));

            try
            {
                // Runs without a transaction, as PostgreSQL does not allow CREATE DATABASE inside
                // a transaction block; the shared connection's role must be allowed to create
                // databases.
                ExecuteBatchNonQuery(sqlCreateDb, _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Создать пользователя
        /// </summary>
        public void CreateRole()
        {
            // The role can log in but gets no superuser, inherit, createdb, createrole or
            // replication rights. Running this for a role name that already exists makes the
            // server raise an error, which is logged and rethrown.
            string sqlCreateLogin = string.Format(
                "CREATE ROLE {0} WITH " +
                "LOGIN " +
                "NOSUPERUSER NOINHERIT NOCREATEDB NOCREATEROLE NOREPLICATION " +
                "PASSWORD '{1}'", QuoteIdent(UserName), QuoteLiteral(UserPassword));

            try
            {
                ExecuteBatchNonQuery(sqlCreateLogin, _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Создать объекты БД
        /// </summary>
        public void CreateTables()
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();

            string sql;
            // The resource is read before the try block, so a missing resource surfaces as an
            // exception from the StreamReader constructor that this method does not log.
            using (Stream file = thisExe.GetManifestResourceStream("DrasaVex.PgSqlManagement.Scripts.Tables.CreateDb.sql"))
            using (StreamReader reader = new StreamReader(file))
            {
                sql = reader.ReadToEnd();
            }

            try
            {
                // The whole CreateDb.sql resource runs as one command on whatever database the
                // shared connection is open to at the time.
                ExecuteBatchNonQuery(sql, _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Создать схему
        /// </summary>
        public void CreateSchema()
        {
            // Case-insensitive check: with Schema equal to public nothing is created and the
            // user's search_path is left alone.
            if(string.Equals(Schema, "public", StringComparison.CurrentCultureIgnoreCase))
                return;

            string strQuery;

            try{
                // IF NOT EXISTS lets a rerun pass when the schema is already there; AUTHORIZATION
                // makes the ordinary user its owner.
                strQuery = string.Format(@"CREATE SCHEMA IF NOT EXISTS {0} AUTHORIZATION {1};", QuoteIdent(Schema), QuoteIdent(UserName));
                ExecuteBatchNonQuery(strQuery, _connection);
            }catch(Exception ex){
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }

            try
            {
                // Stored per role, so it affects only new sessions of UserName, which then resolve
                // unqualified names in Schema. The path lists only Schema, so public is not on it
                // for that user.
                strQuery = string.Format(@"ALTER ROLE {0} SET search_path TO {1};", QuoteIdent(UserName), QuoteIdent(Schema));
                ExecuteBatchNonQuery(strQuery, _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Предоставить права
        /// </summary>
        public void GrantPermissions()
        {
            // The two grants run as separate commands; if the second fails, the first stays in
            // effect.
            string strQuery;

            try{
                // Grants every schema privilege on Schema to the ordinary user; when Schema is
                // public, both statements target public.
                strQuery = string.Format(@"GRANT ALL ON SCHEMA {0} TO {1};", QuoteIdent(Schema), QuoteIdent(UserName));
                ExecuteBatchNonQuery(strQuery, _connection);
            }catch(Exception ex){
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }

            try
            {
                strQuery = string.Format(@"GRANT ALL ON SCHEMA public TO {0};", QuoteIdent(UserName));
                ExecuteBatchNonQuery(strQuery, _connection);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }

        }

        /// <summary>
        /// Создать последовательности в БД
        /// </summary>
        public void CreateSequences()
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();
            // Every resource under the Sequences prefix runs as its own autocommitted command. No
            // ordering is applied, so scripts run in the order GetManifestResourceNames returns
            // them. The first failure logs the resource name and stops the loop, leaving earlier
            // scripts applied.
            foreach (string resourceName in thisExe.GetManifestResourceNames().Where(r => r.StartsWith("DrasaVex.PgSqlManagement.Scripts.Sequences.")))
            {
                using (Stream file = thisExe.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(file))
                {
                    try
                    {
                        ExecuteBatchNonQuery(reader.ReadToEnd(), _connection);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(_logWriter, "Ошибка при выполнении скрипта: " + resourceName);
                        LogHelper.LogError(_logWriter, ex.ToString());
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Создать функции в БД
        /// </summary>
        public void CreateFunctions(NpgsqlTransaction tran = null)
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();

            // With tran null, each script commits on its own. With tran given, as UpdateDb does,
            // all scripts join that transaction and are undone together if any later step fails.
            foreach (string resourceName in thisExe.GetManifestResourceNames().Where(r => r.StartsWith("DrasaVex.PgSqlManagement.Scripts.Functions.")))
            {
                using (Stream file = thisExe.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(file))
                {
                    try
                    {
                        if (tran == null)
                            ExecuteBatchNonQuery(reader.ReadToEnd(), _connection);
                        else
                            ExecuteBatchNonQueryTrans(reader.ReadToEnd(), tran);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(_logWriter, "Ошибка при выполнении скрипта: " + resourceName);
                        LogHelper.LogError(_logWriter, ex.ToString());
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Создать представления в БД
        /// </summary>
        public void CreateViews()
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();

            // As with sequences, no ordering is applied and each script commits separately, so a
            // failure leaves earlier views in place.
            foreach (string resourceName in thisExe.GetManifestResourceNames().Where(r => r.StartsWith("DrasaVex.PgSqlManagement.Scripts.View.")))
            {
                using (Stream file = thisExe.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(file))
                {
                    try
                    {
                        ExecuteBatchNonQuery(reader.ReadToEnd(), _connection);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(_logWriter, "Ошибка при выполнении скрипта: " + resourceName);
                        LogHelper.LogError(_logWriter, ex.ToString());
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Создать хранимые процедуры в БД
        /// </summary>
        public void CreateStoredProcedures(NpgsqlTransaction tran = null)
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();

            // Sorted by resource name, so a name prefix decides the order in which procedure
            // scripts run, for instance when one depends on another.
            foreach (string resourceName in thisExe.GetManifestResourceNames().Where(r => r.StartsWith("DrasaVex.PgSqlManagement.Scripts.Procedures.")).OrderBy(r => r))
            {
                using (Stream file = thisExe.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(file))
                {
                    try
                    {
                        if (tran == null)
                            ExecuteBatchNonQuery(reader.ReadToEnd(), _connection);
                        else
                            ExecuteBatchNonQueryTrans(reader.ReadToEnd(), tran);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(_logWriter, "Ошибка при выполнении скрипта: " + resourceName);
                        LogHelper.LogError(_logWriter, ex.ToString());
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Обновление справочников
        /// </summary>
        public void UpdateRefs()
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();
            var sb = new StringBuilder();
            // Every RefsUpdate script is joined, each followed by a line break so one script's
            // last line does not run into the next, and the result is sent as a single command.
            foreach (string resourceName in thisExe.GetManifestResourceNames().Where(r => r.StartsWith("DrasaVex.PgSqlManagement.Scripts.RefsUpdate.")))
            {
                using (Stream file = thisExe.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(file))
                {
                    string text = reader.ReadToEnd();
                    sb.Append(text).AppendLine();
                }
            }
            LogHelper.LogInfo(_logWriter, "Начало транзакции обновления справочников.");
            // One transaction covers the joined script: an error in any part rolls back all
            // reference updates, and the error is rethrown after logging.
            NpgsqlTransaction tran = _connection.BeginTransaction();
            try
            {
                LogHelper.LogInfo(_logWriter, "Выполнение скрипта обновления справочников.");
                ExecuteBatchNonQueryTrans(sb.ToString(), tran);
                LogHelper.LogInfo(_logWriter, "Фиксация транзакции.");
                tran.Commit();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, "Откат транзакции.");
                tran.Rollback();
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Импорт таблиц
        /// </summary>
        public void InitTables()
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();

            // Sorted by name like the procedure scripts, but each script commits on its own, so a
            // failure halfway leaves earlier imports in place.
            foreach (string resourceName in thisExe.GetManifestResourceNames().Where(r => r.StartsWith("DrasaVex.PgSqlManagement.Scripts.Init.")).OrderBy(r => r))
            {
                using (Stream file = thisExe.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(file))
                {
                    try
                    {
                        ExecuteBatchNonQuery(reader.ReadToEnd(), _connection);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(_logWriter, "Ошибка при выполнении скрипта: " + resourceName);
                        LogHelper.LogError(_logWriter, ex.ToString());
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Обновление версии
        /// </summary>
        public void UpdateDb()
        {
            //получить текущую версию дистрибутива
            string distVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // VersionComparer accepts only four-part versions, so this assembly version string
            // must have all four parts for the comparison below to succeed.
            LogHelper.LogInfo(_logWriter, "Текущая версия установки " + distVersion);
            //получить версию БД

            string dbVersion = string.Empty;
            try
            {
                using (NpgsqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // If several rows are marked actual, the loop keeps the last one read; with
                    // none, dbVersion stays empty and the comparison below reports -2.
                    command.CommandText = @"SELECT VERSION_NUMBER FROM B2N_VERSION WHERE ACTUAL = true;";
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Console.WriteLine(reader.GetString(0));
                            dbVersion = reader.GetString(0);
                            LogHelper.LogInfo(_logWriter, "Текущая версия БД " + dbVersion);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, "Произошла ошибка при получении версии БД.");
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }

            // The distribution version is ver1, so -1 means the database is newer and nothing is
            // done, while 0 and 1 both reach default. With equal versions the chain below is
            // empty, yet procedures, functions and views are still recreated.
            switch (VersionComparer.Compare(distVersion, dbVersion))
            {
                case -2: //ошибка при сравнении
                    string errorCompVerMess =
                        string.Format(@"Ошибка при попытке сравнить номера версий дистрибутива ({0}) и БД ({1}) Баланс-2Н", distVersion, dbVersion);
                    LogHelper.LogError(_logWriter, errorCompVerMess);
                    throw new Exception(errorCompVerMess);
                case -1:
                    LogHelper.LogInfo(_logWriter, "Обновление версии БД не требуется.");
                    break;
                default:
                    //собрать скрипты с необходимыми версиями
                    Assembly thisExe = Assembly.GetExecutingAssembly();
                    var _avstoreScripts =
                        thisExe.GetManifestResourceNames().Where(r => r.StartsWith("DrasaVex.PgSqlManagement.Scripts.Update.") 
                            && !r.StartsWith("DrasaVex.PgSqlManagement.Scripts.Update.Old."))
                            .Select(r => new {
                                ResourceName = r,
                                VersionFrom = r.Replace("DrasaVex.PgSqlManagement.Scripts.Update.", string.Empty).Split('-')[0],
                                VersionTo = System.IO.Path.GetFileNameWithoutExtension( r.Replace("DrasaVex.PgSqlManagement.Scripts.Update.", string.Empty).Split('-')[1])
                            })
                            .ToList();

                    //Дополнительное добавление устаревших файлов
                    _avstoreScripts.AddRange(thisExe.GetManifestResourceNames().Where(r => r.StartsWith("DrasaVex.PgSqlManagement.Scripts.Update.Old."))
                            .Select(r => new
                            {
                                ResourceName = r,
                                VersionFrom = r.Replace("DrasaVex.PgSqlManagement.Scripts.Update.Old.", string.Empty).Split('-')[0],
                                VersionTo = System.IO.Path.GetFileNameWithoutExtension(r.Replace("DrasaVex.PgSqlManagement.Scripts.Update.Old.", string.Empty).Split('-')[1])
                            }).ToList());

                    string verFrom = dbVersion;
                    List<UpdateScript> neededScripts = new List<UpdateScript>();
                    StringBuilder sb = new StringBuilder();

                    while (verFrom != distVersion)
                    {
                        var mtch = _avstoreScripts.FirstOrDefault(s => s.VersionFrom == verFrom);
                        if (mtch != null)
                        {
                            using (Stream file = thisExe.GetManifestResourceStream(mtch.ResourceName))
                            using (StreamReader reader = new StreamReader(file))
                            {
                                string text = reader.ReadToEnd();
                                var upScr = new UpdateScript() { Name = mtch.ResourceName };
                                upScr.Script.Append(sb).Append(text).AppendLine();
                                neededScripts.Add(upScr);
                            }
                        }
                        else
                        {
                            string errorMess =
                                string.Format(@"Обновление с версии {0} до версии {1} невозможно: не найдены все необходимые скрипты.", dbVersion, distVersion);
                            LogHelper.LogError(_logWriter, errorMess);
                            throw new Exception(errorMess);
                        }

                        verFrom = mtch.VersionTo;
                    }

                    //выполнить скрипты
                    NpgsqlTransaction tran = _connection.BeginTransaction();
                    try
                    {
                        LogHelper.LogInfo(_logWriter, "Начало транзакции обновления БД.");
                        LogHelper.LogInfo(_logWriter, "Выполнение скриптов обновления БД.");
                        foreach (var updateScript in neededScripts)
                        {
                            LogHelper.LogInfo(_logWriter, "Выполняется скрипт: " + updateScript.Name);
                            ExecuteBatchNonQueryTrans(updateScript.Script.ToString(), tran);
                        }
                        LogHelper.LogInfo(_logWriter, "Пересоздание хранимых процедур.");
                        CreateStoredProcedures(tran);
                        LogHelper.LogInfo(_logWriter, "Пересоздание функций.");
                        CreateFunctions(tran);
                        LogHelper.LogInfo(_logWriter, "Фиксация транзакции.");
                        tran.Commit();
                    }
                    catch (SqlException ex)
                    {
                        LogHelper.LogError(_logWriter, "Откат транзакции.");
                        tran.Rollback();
                        StringBuilder stringError = new StringBuilder();
                            for (int i = 0; i < ex.Errors.Count; i++)
				            {
					            stringError.Append("Index #" + i + "\n" +
							            "Message: " + ex.Errors[i].Message + "\n" +
							            "LineNumber: " + ex.Errors[i].LineNumber + "\n" +
							            "Source: " + ex.Errors[i].Source + "\n" +
							            "Procedure: " + ex.Errors[i].Procedure + "\n");
				            }
                        LogHelper.LogError(_logWriter, stringError.ToString());
                        throw;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(_logWriter, "Откат транзакции.");
                        tran.Rollback();
                        LogHelper.LogError(_logWriter, ex.ToString());
                        throw;
                    }
                    // The views are "create or replace" scripts: recreated, so that an update brings their changes too.
                    LogHelper.LogInfo(_logWriter, "Пересоздание представлений.");
                    // Runs after the commit and outside the transaction, so a failing view script
                    // leaves the committed update in place and its exception propagates out of
                    // UpdateDb.
                    CreateViews();

                    break;
            }
        }

        /// <summary>
        /// Pairs a resource name, used for logging, with the script text to run; the constructor
        /// creates Script so callers can append to it straight away.
        /// </summary>
        private class UpdateScript
        {
            private string _name;
            private StringBuilder _script;

            public UpdateScript()
            {
                Script = new StringBuilder();
            }
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }
            public StringBuilder Script
            {
                get { return _script; }
                set { _script = value; }
            }
        }

        public class VersionComparer
        {
            /// <summary>
            /// Сравнить номера версий
            /// -2 Ошибка при разборе номера версии
            /// -1 ver1 &lt; ver2
            ///  0 ver1 = ver2
            ///  1 ver1 &gt; ver2
            /// </summary>
            public static int Compare(string ver1, string ver2)
            {
                int result = -2;

                if (string.IsNullOrWhiteSpace(ver1) || string.IsNullOrWhiteSpace(ver2))
                    return result;

                try
                {
                    string[] ed_v = ver1.Split(new[] { '.' });
                    string[] cr_v = ver2.Split(new[] { '.' });
                    // Exactly four parts are required: 1.2.3 or 1.2.3.4.5 gives -2.
                    if (ed_v.Length != 4 || cr_v.Length != 4)
                        return result;

                    // int.Parse throws on non-numeric or out-of-range parts; the catch below turns
                    // that into -2.
                    int ed_v1 = int.Parse(ed_v[0]);
                    int ed_v2 = int.Parse(ed_v[1]);
                    int ed_v3 = int.Parse(ed_v[2]);
                    int ed_v4 = int.Parse(ed_v[3]);

                    int cr_v1 = int.Parse(cr_v[0]);
                    int cr_v2 = int.Parse(cr_v[1]);
                    int cr_v3 = int.Parse(cr_v[2]);
                    int cr_v4 = int.Parse(cr_v[3]);

                    if (ed_v1 > cr_v1)
                        result = 1;
                    else if (ed_v1 < cr_v1)
                        result = -1;
                    else
                    {
                        if (ed_v2 > cr_v2)
                            result = 1;
                        else if (ed_v2 < cr_v2)
                            result = -1;
                        else
                        {
                            if (ed_v3 > cr_v3)
                                result = 1;
                            else if (ed_v3 < cr_v3)
                                result = -1;
                            else
                            {
                                if (ed_v4 > cr_v4)
                                    result = 1;
                                else if (ed_v4 < cr_v4)
                                    result = -1;
                                else
                                    result = 0;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    result = -2;
                }

                return result;
            }
        }

        #region IDisposable members

        /// <summary>
        /// Closes the shared connection if one is open; with none created yet it does nothing, and
        /// repeated calls find it closed and skip it.
        /// </summary>
        public void Dispose()
        {
            if (_connection != null && _connection.State != ConnectionState.Closed)
            {
                _connection.Close();
            }
        }

        #endregion

        /// <summary>
        /// Replaces the shared connection with one to the target database as the ordinary user, so
        /// later script methods run with that user's rights and, after CreateSchema, with its
        /// search_path. IntergatedSecurity is not applied here. Failures are logged and rethrown.
        /// </summary>
        public bool ReconnectAsUser()
        {
            try
            {
                if (_connection != null && _connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                }

                var builder = new NpgsqlConnectionStringBuilder();
                builder.Host = HostName;
                builder.Database = DatabaseName;
                builder.Username = UserName;
                builder.Password = UserPassword;
                builder.SslMode = SslMode.Prefer; builder.TrustServerCertificate = true;
                if(PortNumber > 0)
                    builder.Port = PortNumber;

                _connection = new NpgsqlConnection(builder.ToString());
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
        /// Tries the admin credentials against the postgres database on a separate temporary
        /// connection, leaving the shared connection untouched. Returns false instead of throwing
        /// on any error, after logging it; the finally block closes the temporary connection
        /// whenever it opened.
        /// </summary>
        public bool TestAdminConnection()
        {
            try
            {
                var builder = new NpgsqlConnectionStringBuilder();
                builder.Host = HostName;
                builder.Database = "postgres";
                builder.Username = AdminUser;
                builder.Password = AdminPassword;
                builder.IntegratedSecurity = IntergatedSecurity;
                builder.SslMode = SslMode.Prefer; builder.TrustServerCertificate = true;
                if(PortNumber > 0)
                    builder.Port = PortNumber;

                LogHelper.LogInfo(_logWriter, "Тест соединения. Строка подключения: " + GetSafeConnectionString(builder));

                var tmpConnection = new NpgsqlConnection(builder.ToString());
                try
                {
                    tmpConnection.Open();
                    return tmpConnection.State == ConnectionState.Open;
                }
                finally
                {
                    if (tmpConnection.State == ConnectionState.Open)
                        tmpConnection.Close();
                }
                
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, "Ошибка при тесте соединения.");
                LogHelper.LogError(_logWriter, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Opens the shared connection to the target database as the admin user. Statements such as
        /// CREATE SCHEMA and GRANT apply to the database the connection is open to, so they need a
        /// connection like this one rather than the postgres one from CreateConnect.
        /// IntergatedSecurity is not applied here.
        /// </summary>
        public bool ReconnectAsAdminInNewDb()
        {
            try
            {
                if (_connection != null && _connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                }

                var builder = new NpgsqlConnectionStringBuilder();
                builder.Host = HostName;
                builder.Database = DatabaseName;
                builder.Username = AdminUser;
                builder.Password = AdminPassword;
                builder.SslMode = SslMode.Prefer; builder.TrustServerCertificate = true;
                if(PortNumber > 0)
                    builder.Port = PortNumber;

                _connection = new NpgsqlConnection(builder.ToString());
                _connection.Open();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logWriter, ex.ToString());
                throw;
            }
            return _connection.State == ConnectionState.Open;
        }
    }
}
