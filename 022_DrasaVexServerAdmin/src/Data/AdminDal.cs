/*
 * Reads and writes the admin tool's settings and its per-user connection permission list through
 * B2NAdminDbContext, and appends audit rows to an event log table. Settings are key/value string
 * rows in B2NSettings. Each getter finds its key ignoring letter case and falls back to a default
 * when the row is missing. Each setter updates the row or inserts it with a display name, then
 * calls SaveChanges once. Every data method opens and disposes its own context from the stored
 * connection string, so calls share nothing but that string. Changes to permissions, connect mode,
 * password and database name are followed by RegEventLog, which writes the audit row through a
 * separate context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Core.Utils;
using DrasaVex.Server.Admin.Security;

namespace DrasaVex.Server.Admin.Data
{
    #region AdminDal class implements accessing to admin dataaccess layer

    internal class AdminDal : IAdminD

    #endregion

    {
        #region Key constants

        /// <summary>
        /// Settings keys stored in B2NSettings.Key; lookups upper-case both sides, so a stored
        /// "permconnectmode" still matches KeyName.
        /// </summary>
        public const string KeyName = "PermConnectMode";
        public const string NeedLogEvent = "NeedLogEvent";
        public const string ClearPeriodLog = "ClearPeriodLog";
        public const string DbLinkExternalLink = "DbLinkExternalLink";
        public const string DbLinkExternalDataHeaderImp = "DbLinkExternalDataHeaderImp";
        public const string DbLinkExternalDataCellsImp = "DbLinkExternalDataCellsImp";
        public const string DbLinkExternalDataHeaderExp = "DbLinkExternalDataHeaderExp";
        public const string DbLinkExternalDataCellsExp = "DbLinkExternalDataCellsExp";
        public const string DbLinkRefTemplate = "DbLinkRefTemplate";
        public const string DbLinkRefCell = "DbLinkRefCell";
        public const string B2AdminPasswordKey = "B2AdminPassword";
        public const string B2DbName= "DbName";

        #endregion

        /// <summary>
        /// The only instance state; no context outlives a single method call.
        /// </summary>
        private readonly string _connectionString;

        #region IAdminD Members

        /// <summary>
        /// ToList runs the query while the context is open, and each row is copied into a
        /// PermConnectInfo, so no entity escapes the disposed context. Rows come sorted by domain,
        /// then by user within a domain.
        /// </summary>
        public List<PermConnectInfo> GetPermConnects()
        {
            List<PermConnectInfo> result = new List<PermConnectInfo>();
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var list = db.B2NPermConnect.OrderBy(rec => rec.DomainName).ThenBy(rec => rec.UserName).ToList();
                result.AddRange(list.Select(item => new PermConnectInfo
                {
                    Id = item.Id,
                    UserName = item.UserName,
                    DomainName = item.DomainName,
                    GrantConnect = item.GrantConnect
                }));
            }
            return result;
        }

        /// <summary>
        /// Returns the raw stored string, or "0" when no PermConnectMode row exists;
        /// UpdatePermConnectMode stores only "1" or "0".
        /// </summary>
        public string GetPermConnectMode()
        {
            var result = "0";
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                // If several rows differ only in letter case, FirstOrDefault returns just one of
                // them.
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == KeyName.ToUpper());
                if (record != null)
                {
                    result = record.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// The Id comes from the caller and is not generated here.
        /// </summary>
        public void Insert(PermConnectInfo obj)
        {
            using (B2NAdminDbContext db = new B2NAdminDbContext(_connectionString))
            {
                db.B2NPermConnect.Add(new B2NPermConnect
                {
                    Id = obj.Id,
                    UserName = obj.UserName,
                    DomainName = obj.DomainName,
                    GrantConnect = obj.GrantConnect
                });
                // The row is committed before the audit entry is written; if SaveChanges throws,
                // no event is logged.
                db.SaveChanges();
            }
            // The audit text joins user, domain and the grant state, separated by " / ".
            RegEventLog(EventType.LogAdminControlConnectUserAdd,
                        obj.UserName + @" / " + obj.DomainName + @" / " + (obj.GrantConnect ? @"доступ разрешен" : @"доступ заблокирован") + @" : учетная запись пользователя добавлена в список");
        }

        /// <summary>
        /// Matches the row by Id and overwrites domain, user and grant flag; an unknown Id changes
        /// nothing in the table. The try/finally disposes the context in the same way as a using
        /// block.
        /// </summary>
        public void Update(PermConnectInfo obj)
        {
            var db = new B2NAdminDbContext(_connectionString);
            try
            {
                // FirstOrDefault returns a tracked entity, so setting its properties is enough for
                // SaveChanges to issue the update.
                var record = db.B2NPermConnect.FirstOrDefault(rec => rec.Id == obj.Id);
                if (record != null)
                {
                    record.DomainName = obj.DomainName;
                    record.UserName = obj.UserName;
                    record.GrantConnect = obj.GrantConnect;
                    db.SaveChanges();
                }
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
            RegEventLog(EventType.LogAdminControlConnectUserEdit,
                        obj.UserName + @" / " + obj.DomainName + @" / " + (obj.GrantConnect ? @"доступ разрешен" : @"доступ заблокирован") + @" : учетная запись пользователя сохранена");
        }

        /// <summary>
        /// Removes the row with the same Id, if there is one; only the Id of obj is used for
        /// matching.
        /// </summary>
        public void Delete(PermConnectInfo obj)
        {
            var db = new B2NAdminDbContext(_connectionString);
            try
            {
                var record = db.B2NPermConnect.FirstOrDefault(rec => rec.Id == obj.Id);
                if (record != null)
                {
                    db.B2NPermConnect.Remove(record);
                    db.SaveChanges();
                }
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
            // The user and domain in the audit text come from the argument, not from the deleted
            // row.
            RegEventLog(EventType.LogAdminControlConnectUserDelete,
                        obj.UserName + @" / " + obj.DomainName + @" : учетная запись пользователя из списка контроля удалена");
        }

        /// <summary>
        /// Upserts the PermConnectMode row as "1" for true or "0" for false, then logs whether
        /// control was switched on or off.
        /// </summary>
        public void UpdatePermConnectMode(bool value)
        {
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == KeyName.ToUpper());
                if (record != null)
                {
                    record.Value = value ? "1" : "0";
                }
                else
                {
                    // The first save of this key creates the row together with its display name;
                    // later calls change only Value.
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Контроль подключений к серверу приложений",
                        Key = KeyName,
                        Value = value ? "1" : "0"
                    });
                }
                db.SaveChanges();
            }
            RegEventLog(EventType.LogAdminControlConnectOnff, value ? @"Контроль подключений включен" : @"Контроль подключений выключен");
        }

        #endregion

        #region Constructor

        public AdminDal(string connectionString)
        {
            _connectionString = connectionString;
        }

        #endregion

        /// <summary>
        /// True only when the stored value is exactly "1"; a missing row or any other text, such as
        /// "true", gives false.
        /// </summary>
        public bool GetNeedLogEvent()
        {
            var result = false;
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == NeedLogEvent.ToUpper());
                if (record != null)
                {
                    result = record.Value == "1";
                }
            }
            return result;
        }


        /// <summary>
        /// Returns 0 when the ClearPeriodLog row is missing.
        /// </summary>
        public short  GetClearPeriodLog()
        {
            short result=0;
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == ClearPeriodLog.ToUpper());
                if (record != null)
                {
                    // Convert.ToInt16 turns "30" into 30 and a null value into 0. It throws
                    // FormatException for non-numeric text and OverflowException outside
                    // -32768..32767.
                    result = Convert.ToInt16(record.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Same upsert pattern as UpdatePermConnectMode, but no audit event is written.
        /// </summary>
        public void UpdateNeedLogEvent(bool value)
        {
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == NeedLogEvent.ToUpper());
                if (record != null)
                {
                    record.Value = value ? "1" : "0";
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Состояние протоколирования",
                        Key = NeedLogEvent,
                        Value = value ? "1" : "0"
                    });
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Stores the number as decimal text, so GetClearPeriodLog reads back the same value; no
        /// audit event is written.
        /// </summary>
        public void UpdateClearPeriodLog(short value)
        {
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == ClearPeriodLog.ToUpper());
                if (record != null)
                {
                    record.Value = value.ToString();
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Период очистки событий протокола",
                        Key = ClearPeriodLog,
                        Value = value.ToString()
                    });
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Reads seven settings into fixed tuple positions. Item1 is DbLinkExternalLink, Item2 and
        /// Item3 are the import header and cells tables, Item4 and Item5 the export header and
        /// cells, Item6 the template reference and Item7 the cell reference.
        /// </summary>
        public Tuple<string, string, string, string,string,string,string> GetExternalDataSource()
        {
            // Every slot starts as an empty string, so a missing key yields "" rather than null in
            // the tuple.
            string[] result = new string[7] {"","","","","","",""};
            var db = new B2NAdminDbContext(_connectionString);
            try
            {
                // Each key is a separate query, so a full read makes seven round trips on one
                // context.
                var rec0 = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == DbLinkExternalLink.ToUpper());
                if (rec0 != null)
                {
                    result[0] = rec0.Value;
                }
                var rec1 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkExternalDataHeaderImp.ToUpper());
                if (rec1 != null)
                {
                    result[1] = rec1.Value;
                }
                var rec2 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkExternalDataCellsImp.ToUpper());
                if (rec2 != null)
                {
                    result[2] = rec2.Value;
                }
                var rec3 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkExternalDataHeaderExp.ToUpper());
                if (rec3 != null)
                {
                    result[3] = rec3.Value;
                }
                var rec4 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkExternalDataCellsExp.ToUpper());
                if (rec4 != null)
                {
                    result[4] = rec4.Value;
                }
                var rec5 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkRefTemplate.ToUpper());
                if (rec5 != null)
                {
                    result[5] = rec5.Value;
                }
                var rec6 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkRefCell.ToUpper());
                if (rec6 != null)
                {
                    result[6] = rec6.Value;
                }
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
            // Position in the array decides the tuple item; UpdateExternalDataSource relies on the
            // same order.
            return new Tuple<string, string, string, string, string, string, string>(result[0],result[1],result[2],result[3],result[4],result[5],result[6]);
        }
        /// <summary>
        /// Upserts the same seven keys in the same order as GetExternalDataSource. All changes go
        /// to the database in the single SaveChanges at the end, so an exception before it leaves
        /// every key unchanged.
        /// </summary>
        public void UpdateExternalDataSource(Tuple<string, string, string, string,string,string,string> value)
        {
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                // The keys are distinct, so a row added earlier in this method and not yet saved
                // can never be the one a later lookup needs.
                var rec0 = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == DbLinkExternalLink.ToUpper());
                if (rec0 != null)
                {
                    rec0.Value = value.Item1;
                }
                else
                {
                    // When the row is created, Item1 must be non-null because ToString is called
                    // on it; an existing row accepts null. The same holds for each item below.
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Dblink внешнего источника",
                        Key = DbLinkExternalLink,
                        Value = value.Item1.ToString()
                    });
                }
                var rec1 = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == DbLinkExternalDataHeaderImp.ToUpper());
                if (rec1 != null)
                {
                    rec1.Value = value.Item2;
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Заголовочная таблица внешнего источника (импорт)",
                        Key = DbLinkExternalDataHeaderImp,
                        Value = value.Item2.ToString()
                    });
                }
                var rec2 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkExternalDataCellsImp.ToUpper());
                if (rec2 != null)
                {
                    rec2.Value = value.Item3;
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Таблица ячеек внешнего источника (импорт)",
                        Key = DbLinkExternalDataCellsImp,
                        Value = value.Item3.ToString()
                    });
                }
                var rec3 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkExternalDataHeaderExp.ToUpper());
                if (rec3 != null)
                {
                    rec3.Value = value.Item4;
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Заголовочная таблица внешнего источника (экспорт)",
                        Key = DbLinkExternalDataHeaderExp,
                        Value = value.Item4.ToString()
                    });
                }
                var rec4 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkExternalDataCellsExp.ToUpper());
                if (rec4 != null)
                {
                    rec4.Value = value.Item5;
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Таблица ячеек внешнего источника (экспорт)",
                        Key = DbLinkExternalDataCellsExp,
                        Value = value.Item5.ToString()
                    });
                }
                var rec5 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkRefTemplate.ToUpper());
                if (rec5 != null)
                {
                    rec5.Value = value.Item6;
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Справочная таблица шаблонов",
                        Key = DbLinkRefTemplate,
                        Value = value.Item6.ToString()
                    });
                }
                var rec6 =
                    db.B2NSettings.FirstOrDefault(
                        rec => rec.Key.ToUpper() == DbLinkRefCell.ToUpper());
                if (rec6 != null)
                {
                    rec6.Value = value.Item7;
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Справочная таблица ячеек",
                        Key = DbLinkRefCell,
                        Value = value.Item7.ToString()
                    });
                }
                // One SaveChanges commits every update and insert collected above; no audit event
                // follows.
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Returns an empty string when no password row exists; otherwise the stored value is
        /// passed through CryptoUtils.UnshufflePassword, which reverses SetAdminPassword's
        /// ShufflePassword.
        /// </summary>
        public string GetAdminPassword()
        {
            string result = String.Empty;
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == B2AdminPasswordKey.ToUpper());
                if (record != null)
                {
                    var crypto = new CryptoUtils();
                    result = crypto.UnshufflePassword(record.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// The password is transformed before the context opens, and only the transformed text is
        /// stored.
        /// </summary>
        public void SetAdminPassword(string password)
        {
            var crypto = new CryptoUtils();
            var passwordShuffle = crypto.ShufflePassword(password);

            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == B2AdminPasswordKey.ToUpper());
                if (record != null)
                {
                    record.Value = passwordShuffle;
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Пароль панели администратора",
                        Key = B2AdminPasswordKey,
                        Value = passwordShuffle
                    });
                }
                db.SaveChanges();
            }
            // The audit text says that the password changed and does not include it.
            RegEventLog(EventType.LogAdminControlPasswordChange, @"Изменен пароль для входа в утилиту администирования");
        }

        /// <summary>
        /// Builds the event first, then opens its own context, so it works whether or not the
        /// caller still holds one. A failure here surfaces after the caller's change is already
        /// saved.
        /// </summary>
        public void RegEventLog(EventType et, string info)
        {
            // A new Guid gives each event a unique key; the enum is stored as its short value.
            var t = new B2NEventLog
                {
                    Id = Guid.NewGuid(),
                    EventType = (short)(et),
                    OthersInfo = info,
                    HostInfo = Environment.MachineName + @"\" + Environment.UserName,
                    EventTime = DateTime.Now
                };
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                db.B2NEventLog.Add(t);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Upserts the "DbName" setting with the name shown to users, then logs the new value.
        /// </summary>
        public void SetDbName(string dbname)
        {
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == B2DbName.ToUpper());
                if (record != null)
                {
                    record.Value = dbname;
                }
                else
                {
                    db.B2NSettings.Add(new B2NSettings
                    {
                        DisplayName = "Имя БД",
                        Key = B2DbName,
                        Value = dbname
                    });
                }
                db.SaveChanges();
            }
            RegEventLog(EventType.LogUserDbName, "Изменено отображаемое имя БД. Новое значение: "+dbname);
        }

        /// <summary>
        /// Returns "" when no DbName row exists.
        /// </summary>
        public string GetUserDbName()
        {
            string result = "";
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var record = db.B2NSettings.FirstOrDefault(rec => rec.Key.ToUpper() == B2DbName.ToUpper());
                if (record != null)
                {
                    result = record.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Takes the first B2NVersion row with no ordering, so with several rows the one returned
        /// is up to the database; returns "" when the table is empty.
        /// </summary>
        public string GetVersion()
        {
            string result = "";
            using (var db = new B2NAdminDbContext(_connectionString))
            {
                var rec = db.B2NVersion.FirstOrDefault();
                if(rec != null)
                {
                    result = rec.VersionNumber;
                }
            }
            return result;
        }
    }
}
