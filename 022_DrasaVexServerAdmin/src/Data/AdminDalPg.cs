using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Npgsql;
using DrasaVex.Server.Admin.Security;
using System.Data.Entity.Validation;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Core.Objects;
using System.Linq;
using DrasaVex.Core.Utils;

namespace DrasaVex.Server.Admin.Data
{
    /// <summary>
    /// класс доступа к данным ролевой модели (PostgreSQL)
    /// </summary>
    internal class AdminDalPg : IAdminD
    {
        /// <summary>
        /// Stored as the key of the connection-control setting, but GetPermConnectMode and
        /// UpdatePermConnectMode write the same key string inline in their SQL, so any change to
        /// the key has to be made in all three places.
        /// </summary>
        private const string KeyName = "PermConnectMode";
        private const string NeedLogEvent = "NeedLogEvent"; //предражение для ключа в настройках
        private const string ClearPeriodLog = "ClearPeriodLog"; //предражение для ключа в настройках
        /// <summary>
        /// The seven DbLink* keys are used by UpdateExternalDataSource, while GetExternalDataSource
        /// repeats the same strings as SQL literals; the two lists must stay identical and in the
        /// same order, or a saved value will never be read back.
        /// </summary>
        private const string DbLinkExternalLink = "DbLinkExternalLink";
        private const string DbLinkExternalDataHeaderImp = "DbLinkExternalDataHeaderImp";
        private const string DbLinkExternalDataCellsImp = "DbLinkExternalDataCellsImp";
        private const string DbLinkExternalDataHeaderExp = "DbLinkExternalDataHeaderExp";
        private const string DbLinkExternalDataCellsExp = "DbLinkExternalDataCellsExp";
        private const string DbLinkRefTemplate = "DbLinkRefTemplate";
        private const string DbLinkRefCell = "DbLinkRefCell";
        /// <summary>
        /// Opened once in the constructor and shared by every command in the class, including
        /// transactions, so only one reader may be open on it at a time.
        /// </summary>
        private readonly NpgsqlConnection _conn;

        /// <summary>
        /// чтение пользователей из таблицы b2n_perm_connect
        /// </summary>
        /// <returns>список пользователей (PermConnectInfo)</returns>
        public List<PermConnectInfo> GetPermConnects()
        {
            List<PermConnectInfo> listPermConnectInfo = new List<PermConnectInfo>();

            NpgsqlCommand cmd = _conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // A timeout of 0 makes Npgsql wait without limit, so a blocked query holds the caller
            // indefinitely.
            cmd.CommandTimeout = 0;
            cmd.CommandText = "select id, user_name, domain_name, grant_connect from b2n_perm_connect;";

            // The reader must be closed before any other command runs on the shared connection,
            // because Npgsql allows only one active reader per connection.
            NpgsqlDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                listPermConnectInfo.Add(new PermConnectInfo()
                {
                    Id = (Guid)reader["id"],
                    UserName = reader["user_name"].ToString(),
                    DomainName = reader["domain_name"].ToString(),
                    GrantConnect = Convert.ToBoolean(reader["grant_connect"])
                });
            }
            reader.Close();
            return listPermConnectInfo;
        }

        /// <summary>
        /// ?чтение состояния использования списка учетных записей пользователей из таблицы b2n_setings
        /// </summary>
        /// <returns>состояние (0/1)</returns>
        public string GetPermConnectMode()
        {
            // Defaults to "0" when no settings row exists (ExecuteScalar returns null). If the row
            // exists with a NULL value, ExecuteScalar returns DBNull and the result is "" rather
            // than "0".
            string val = "0";
            var itemRes = SelectScalar("select value from b2n_settings where key = 'PermConnectMode';");
            if (itemRes != null)
            {
                val = itemRes.ToString();

            }
            return val;
        }

        /// <summary>
        /// сохранение пользователя в таблице b2n_perm_connect
        /// </summary>
        /// <param name="obj">входные данные (PermConnectInfo)</param>
        public void Insert(PermConnectInfo obj)
        {
            // The insert runs in its own transaction. Null names are stored as empty strings, so a
            // later Update with nulls leaves the same values in place.
            ExecNonQuery(" INSERT INTO b2n_perm_connect (id, user_name, domain_name, grant_connect) VALUES(@id, @user_name, @domain_name, @grant_connect);", true,
                new NpgsqlParameter("@id", obj.Id),
                new NpgsqlParameter("@user_name", obj.UserName ?? ""),
                new NpgsqlParameter("@domain_name", obj.DomainName ?? ""),
                new NpgsqlParameter("@grant_connect", obj.GrantConnect));
            // Logged only after the insert has committed; if the insert throws, the exception
            // skips this line and no event is recorded. The log entry is written outside that
            // transaction.
            RegEventLog(EventType.LogAdminControlConnectUserAdd, obj.UserName + " / " + obj.DomainName + " / " + (obj.GrantConnect?"доступ разрешен":"доступ заблокирован") + " : учетная запись пользователя добавлена в список");
        }

        /// <summary>
        /// обновление пользователя в таблице b2n_perm_connect
        /// </summary>
        /// <param name="obj">входные данные (PermConnectInfo)</param>
        public void Update(PermConnectInfo obj)
        {
            // Parameters are bound by name, so their order here does not need to match the order
            // of the placeholders in the SQL.
            ExecNonQuery(" UPDATE b2n_perm_connect set user_name=@user_name,domain_name=@domain_name,grant_connect=@grant_connect where id = @id;", true,
                new NpgsqlParameter("@user_name", obj.UserName ?? ""),
                new NpgsqlParameter("@domain_name", obj.DomainName ?? ""),
                new NpgsqlParameter("@grant_connect", obj.GrantConnect),
                new NpgsqlParameter("@id", obj.Id));
            RegEventLog(EventType.LogAdminControlConnectUserEdit, obj.UserName + " / " + obj.DomainName + " / " + (obj.GrantConnect ? "доступ разрешен" : "доступ заблокирован") + " : учетная запись пользователя сохранена");
        }

        /// <summary>
        /// удаление пользователя в таблице b2n_perm_connect
        /// </summary>
        /// <param name="obj input">PermConnectInfo</param>
        /// <returns>-</returns>
        public void Delete(PermConnectInfo obj)
        {
            // String.Concat formats the Guid in its hyphenated form inside quotes, and the delete
            // commits in its own transaction before the event is logged.
            ExecNonQuery(String.Concat(" delete from b2n_perm_connect where id = '", obj.Id, "';"), true);
            RegEventLog(EventType.LogAdminControlConnectUserDelete, obj.UserName + " / " + obj.DomainName + " : учетная запись пользователя из списка контроля удалена");
        }

        /// <summary>
        /// обновление состояния использования списка учетных записей пользователей в таблице b2n_settings
        /// </summary>
        /// <param name="value">состояние</param>
        public void UpdatePermConnectMode(bool value)
        {
            // A check-then-write upsert. A missing row is inserted with its display name, and an
            // existing row only has its value changed. Both statements run without an explicit
            // transaction.
            var itemRes = SelectScalar("select value from b2n_settings where key = 'PermConnectMode';");
            if (itemRes == null)
            {
                // Writes "1" or "0", the form GetPermConnectMode returns to callers.
                ExecNonQuery("insert into b2n_settings (key, value, display_name) values ('PermConnectMode','" + (value ? "1" : "0") + "','Контроль подключений к серверу приложений');", false);
            }
            else
            {
                ExecNonQuery(" UPDATE b2n_settings set value='" + (value ? "1" : "0") + "' where key = 'PermConnectMode';", false);
            }
            RegEventLog(EventType.LogAdminControlConnectOnff, value ? "Контроль подключений включен" : "Контроль подключений выключен");
        }

        /// <summary>
        /// Opening the connection here means a bad connection string or an unreachable server fails
        /// at construction, before any method can be called.
        /// </summary>
        public AdminDalPg(string connectionString)
        {
            _conn = new NpgsqlConnection(connectionString);
            _conn.Open();
        }


        /// <summary>
        /// чтение признака: вести ли протоколирование
        /// </summary>
        /// <returns></returns>
        public bool GetNeedLogEvent()
        {
            var val = false;
            var itemRes = SelectScalar("select value from b2n_settings where key = 'NeedLogEvent';");
            if (itemRes != null)
            {
                // Only the exact text "1" counts as enabled. "true", "01", a NULL value and a
                // missing row all give false.
                val = itemRes.ToString() == "1";
            }
            return val;
        }

        /// <summary>
        /// чтение настройки: период очистки Event Log (в месяцах)
        /// </summary>
        /// <returns></returns>
        public Int16 GetClearPeriodLog()
        {
            Int16 val = 0;
            var itemRes = SelectScalar("select value from b2n_settings where key = 'ClearPeriodLog';");
            if (itemRes != null)
            {
                // For example, the stored text "6" gives 6. Non-numeric text throws
                // FormatException, a value outside the Int16 range such as "40000" throws
                // OverflowException, and a NULL value throws too.
                val = Convert.ToInt16(itemRes); 
            }
            return val;
        }

        /// <summary>
        /// Unlike UpdatePermConnectMode, neither this method nor UpdateClearPeriodLog records an
        /// event log entry.
        /// </summary>
        public void UpdateNeedLogEvent(bool value)
        {
            // Stored as "1"/"0", the same form GetNeedLogEvent compares against.
            UpdateB2NSetting(NeedLogEvent, value?"1":"0", "Состояние протоколирования");
        }

        public void UpdateClearPeriodLog(Int16 value)
        {
            // Stored as decimal text, which GetClearPeriodLog converts back with Convert.ToInt16.
            UpdateB2NSetting(ClearPeriodLog, value.ToString(), "Период очистки событий протокола");
        }

        /// <summary>
        /// чтение настроек внешнего источника
        /// </summary>
        /// <returns></returns>
        public Tuple<string, string, string, string, string, string, string> GetExternalDataSource()
        {
            // Each slot defaults to "", and a missing key or a NULL value also ends up as "", so
            // callers cannot tell an unset value from an empty one.
            string[] valAr = new string[7] { "", "", "", "", "", "", "" };
            
            valAr[0] = (SelectScalar("select value from b2n_settings where key = 'DbLinkExternalLink';") ?? "").ToString();
            valAr[1] = (SelectScalar("select value from b2n_settings where key = 'DbLinkExternalDataHeaderImp';") ?? "").ToString();
            valAr[2] = (SelectScalar("select value from b2n_settings where key = 'DbLinkExternalDataCellsImp';") ?? "").ToString();
            valAr[3] = (SelectScalar("select value from b2n_settings where key = 'DbLinkExternalDataHeaderExp';") ?? "").ToString();
            valAr[4] = (SelectScalar("select value from b2n_settings where key = 'DbLinkExternalDataCellsExp';") ?? "").ToString();
            valAr[5] = (SelectScalar("select value from b2n_settings where key = 'DbLinkRefTemplate';") ?? "").ToString();
            valAr[6] = (SelectScalar("select value from b2n_settings where key = 'DbLinkRefCell';") ?? "").ToString();

            // Item1 to Item7 follow the key order above, and UpdateExternalDataSource depends on
            // that same order.
            return new Tuple<string, string, string, string, string, string, string>(valAr[0], valAr[1], valAr[2], valAr[3], valAr[4], valAr[5], valAr[6]);
        }

        public void UpdateExternalDataSource(Tuple<string, string, string, string, string, string, string> value)
        {
            // Each call runs its own check and transaction. If a later key fails, the keys written
            // before it stay committed and the rest keep their old values.
            UpdateB2NSetting(DbLinkExternalLink, value.Item1, "Dblink внешнего источника");
            UpdateB2NSetting(DbLinkExternalDataHeaderImp, value.Item2, "Заголовочная таблица внешнего источника (импорт)");
            UpdateB2NSetting(DbLinkExternalDataCellsImp, value.Item3, "Таблица ячеек внешнего источника (импорт)");
            UpdateB2NSetting(DbLinkExternalDataHeaderExp, value.Item4, "Заголовочная таблица внешнего источника (экспорт)");
            UpdateB2NSetting(DbLinkExternalDataCellsExp, value.Item5, "Таблица ячеек внешнего источника (экспорт)");
            UpdateB2NSetting(DbLinkRefTemplate, value.Item6, "Справочная таблица шаблонов");
            UpdateB2NSetting(DbLinkRefCell, value.Item7, "Справочная таблица ячеек");
        }



                
        /// <summary>
        /// функция обработки запросов, выполняющих действия (INSERT UPDATE DELETE) без возвращения результата
        /// </summary>
        /// <param name="text">текст запроса</param>
        /// <param name="isCommit">признак необходимости использовать транзакцию</param>
        /// <param name="parameters">параметры запроса</param>
        private void ExecNonQuery(string text, bool isCommit = false, params NpgsqlParameter[] parameters)
        {
            // Builds a text command on the shared connection and optionally wraps it in a
            // transaction. The transaction is committed on success, rolled back on any exception,
            // and disposed in every case.
            NpgsqlCommand cmd = _conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandTimeout = 0;
            cmd.CommandText = text;
            // A call with no extra arguments passes an empty array, so this check only matters
            // when null is passed explicitly.
            if (parameters != null)
                cmd.Parameters.AddRange(parameters);
            NpgsqlTransaction tran = null;
            if (isCommit)
                cmd.Transaction = tran = _conn.BeginTransaction();
            try
            {
                cmd.ExecuteNonQuery();
                if (tran != null)
                    tran.Commit();
            }
            catch
            {
                if (tran != null)
                    tran.Rollback();
                // The bare throw rethrows the original exception with its stack trace after the
                // rollback, so callers such as Insert stop before logging.
                throw;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
            }
        }

        /// <summary>
        /// функция обработки запросов, выполняющих действия (SELECT) с возвращением результата
        /// </summary>
        /// <param name="text">текст запроса</param>
        /// <param name="parameters">параметры запроса</param>
        /// <returns>скалярное значение</returns>
        private object SelectScalar(string text, params NpgsqlParameter[] parameters)
        {
             // Returns the first column of the first row. Callers use the difference between null
             // (no row) and DBNull.Value (a row whose value is NULL) to decide between insert and
             // update.
             NpgsqlCommand cmd = _conn.CreateCommand();
             cmd.CommandType = CommandType.Text;
             cmd.CommandTimeout = 0;
             cmd.CommandText = text;
             if (parameters != null)
                 cmd.Parameters.AddRange(parameters);
             return cmd.ExecuteScalar();
        }

        /// <summary>
        /// обновление настроек в таблице настроек
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="val">значение</param>
        /// <param name="dName">отображаемое имя</param>
        private void UpdateB2NSetting(string key, string val, string dName = "")
        {
            // A null key is looked up and saved as the empty string, and the same substitution is
            // used in both branches so that the lookup and the write target the same row.
            var itemRes = SelectScalar("select value from b2n_settings where key = @key;", new NpgsqlParameter("@key", key ?? ""));
            if (itemRes == null)
            {
                // display_name is set only when the row is first created. Later calls with a
                // different dName do not change it.
                ExecNonQuery("insert into b2n_settings (key, value, display_name) values (@key, @value, @display_name);", true,
                    new NpgsqlParameter("@key", key ?? ""),
                    new NpgsqlParameter("@value", val ?? ""),
                    new NpgsqlParameter("@display_name", dName ?? "")); 
            }
            else
            {
                ExecNonQuery(" UPDATE b2n_settings set value=@value where key = @key;", true,
                    new NpgsqlParameter("@value", val ?? ""),
                    new NpgsqlParameter("@key", key ?? ""));
            }
        }


        /// <summary>
        /// Пароль администратора для входа в утилиту
        /// </summary>
        public const string B2AdminPasswordKey = "B2AdminPassword";
        public const string B2DbName = "DbName";
        /// <summary>
        /// Returns string.Empty when no password row exists. Otherwise the stored text is passed
        /// through CryptoUtils.UnshufflePassword, the counterpart of the ShufflePassword call in
        /// SetAdminPassword, so the two must stay paired.
        /// </summary>
        public string GetAdminPassword()
        {
            string pas = string.Empty;
            var itemRes = SelectScalar("select value from b2n_settings where key = '" + B2AdminPasswordKey + "';");
            if (itemRes != null)
            {
                var cs = new CryptoUtils();
                pas = cs.UnshufflePassword(itemRes.ToString());
            }
            return pas;
        }
        public void SetAdminPassword(string password)
        {
            var cs = new CryptoUtils();
            // What gets stored is the ShufflePassword output, not the password as passed in.
            string spass = cs.ShufflePassword(password);
            var itemRes = SelectScalar("select value from b2n_settings where key = '" + B2AdminPasswordKey + "';");
            if (itemRes == null)
            {
                // The key string is also used as the display name of this row.
                ExecNonQuery("insert into b2n_settings (key, value, display_name) values ('" + B2AdminPasswordKey + "',@value,'" + B2AdminPasswordKey + "');", false,
                    new NpgsqlParameter("@value", spass ?? ""));
            }
            else
            {
                ExecNonQuery(" UPDATE b2n_settings set value=@value where key = '" + B2AdminPasswordKey + "';", false,
                    new NpgsqlParameter("@value", spass ?? ""));
            }
            // The event text does not include the password.
            RegEventLog(EventType.LogAdminControlPasswordChange, "Изменен пароль для входа в утилиту администирования");
        }

        /// <summary>
        /// добавляет событие в журнал событий
        /// </summary>
        /// <param name="et">тип события</param>
        /// <param name="info">доп информация</param>
        public void RegEventLog(EventType et, string info)
        {
            ExecNonQuery("insert into b2n_event_log (id, event_time, host_info, event_type, others_info) values (gen_random_uuid (), NOW(), @host_info, @event_type, @others_info);", false,
                new NpgsqlParameter("@host_info", Environment.MachineName + "\\" + Environment.UserName),
                new NpgsqlParameter("@event_type", (Int16)et),
                new NpgsqlParameter("@others_info", info ?? ""));
        }
        /// <summary>
        /// сохранение отображаемого имени БД в настройках
        /// </summary>
        /// <param name="dbname"></param>
        public void SetDbName(string dbname)
        {
            // The same upsert pattern as the other settings, keyed by B2DbName. The event text
            // includes the new value, which may be null.
            var itemRes = SelectScalar("select value from b2n_settings where key = '" + B2DbName + "';");
            if (itemRes == null)
            {
                ExecNonQuery("insert into b2n_settings (key, value, display_name) values ('" + B2DbName + "',@value,'Имя БД');", false,
                    new NpgsqlParameter("@value", dbname ?? ""));
            }
            else
            {
                ExecNonQuery(" UPDATE b2n_settings set value=@value where key = '" + B2DbName + "';", false,
                    new NpgsqlParameter("@value", dbname ?? ""));
            }
            RegEventLog(EventType.LogUserDbName, "Изменено отображаемое имя БД. Новое значение: " + dbname);
        }
        /// <summary>
        /// чтение отображаемого имени БД из настроек
        /// </summary>
        public string GetUserDbName()
        {
            // Returns "" when the key is missing, and also when the value is NULL, because
            // DBNull.ToString gives "".
            string val = "";
            var itemRes = SelectScalar("select value from b2n_settings where key = '" + B2DbName + "';");
            if (itemRes != null)
            {
                val = itemRes.ToString();
            }
            return val;
        }
        /// <summary>
        /// Reads version_number from the b2n_version table and returns it as text.
        /// </summary>
        public string GetVersion()
        {
            string val = "";
            // LIMIT 1 without ORDER BY returns whichever row the server yields first, so only a
            // single-row table gives a predictable result.
            var itemRes = SelectScalar("select version_number from b2n_version limit 1;");
            if (itemRes != null)
            {
                val = itemRes.ToString();
            }
            return val;
        }
    }
}
