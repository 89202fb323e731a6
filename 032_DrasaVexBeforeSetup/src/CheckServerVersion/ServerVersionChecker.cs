/*
 * Checks that the setup package version matches the application server's version. When a server
 * URL is given, the constructor writes the remote data-portal settings into appSettings before any
 * server call. CompareSetupAndServerVersion then fetches the server and database versions through
 * GetAppServerVersion and compares them part by part with the setup version. It logs the outcome
 * to the shared writer. On a mismatch it either returns false in very-silent mode or lets the user
 * decide whether to continue.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using Environment = System.Environment;

namespace DrasaVex.BeforeSetup.CheckServerVersion
{
    public class ServerVersionChecker
    {
        /// <summary>
        /// Writer supplied by the caller; every log line goes through LogHelper, which flushes
        /// after each write.
        /// </summary>
        private readonly StreamWriter _log;

        public class VersionComparer
        {
            /// <summary> Сравнивает два номера версии </summary>
            /// <remarks>Возвращает: 0 - если номера версий равны, 1 - если первый номер больше второго, -1 - если второй номер больше первого, -2 - в случае ошибки при сравнении номеров версий.</remarks>
            public static int Compare(String ver1, String ver2)
            {
                int ret = -2;
                // Exactly four dot-separated parts are required, so "1.2.3" gives -2 without any
                // parsing. A null argument throws from Split and a non-numeric part throws from
                // int.Parse; the caller turns both into -2.
                string[] v1 = ver1.Split('.'), v2 = ver2.Split('.');
                if (v1.Length != 4 || v2.Length != 4)
                {
                    return ret;
                }
                int n1 = int.Parse(v1[0]), n2 = int.Parse(v1[1]), n3 = int.Parse(v1[2]), n4 = int.Parse(v1[3]);
                int nn1 = int.Parse(v2[0]), nn2 = int.Parse(v2[1]), nn3 = int.Parse(v2[2]), nn4 = int.Parse(v2[3]);
                if (n1 > nn1)
                {
                    ret = 1;
                }
                else if (n1 < nn1)
                {
                    ret = -1;
                }
                else if (n2 > nn2)
                {
                    ret = 1;
                }
                else if (n2 < nn2)
                {
                    ret = -1;
                }
                else if (n3 > nn3)
                {
                    ret = 1;
                }
                else if (n3 < nn3)
                {
                    ret = -1;
                }
                else if (n4 > nn4)
                {
                    ret = 1;
                }
                else if (n4 < nn4)
                {
                    ret = -1;
                }
                else
                {
                    ret = 0;
                }
                return ret;
            }
        }

        public ServerVersionChecker(StreamWriter log)
        {
            if (!string.IsNullOrWhiteSpace(CmdLineArgs.ServerUrl))
            { //если ссылка не задана, значит испольузется локальный/встроенный сервер приложений
                // Names the proxy type to load and passes the URL, thirty-minute timeouts, the
                // buffer and message size limits, and the security mode taken from the command
                // line.
                SetAppSetting("CslaDataPortalProxy", "DrasaVex.BeforeSetup.SmartProxy, B2NBeforeSetup");
                SetAppSetting("ServerUrl", CmdLineArgs.ServerUrl);
                SetAppSetting("CloseTimeout", "00:30:00");
                SetAppSetting("MaxBufferPoolSize", "16777216");
                SetAppSetting("MaxBufferSize", "2147483647");
                SetAppSetting("MaxReceivedMessageSize", "2147483647");
                SetAppSetting("ReceiveTimeout", "00:30:00");
                SetAppSetting("SendTimeout", "00:30:00");
                SetAppSetting("WcfSecMode", CmdLineArgs.WcfSecMode);
            }

            _log = log;
        }

        // .NET keeps run-time appSettings writes in memory; Mono hands out a read-only copy, so there
        // the value goes into the cached appSettings section the copies are made from.
        private static void SetAppSetting(string key, string value)
        {
            try { ConfigurationManager.AppSettings[key] = value; }
            catch (NotSupportedException)
            {
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
                var cs = typeof(ConfigurationManager).GetField("configSystem", flags).GetValue(null);
                var s = ((Configuration)cs.GetType().GetProperty("Configuration", flags).GetValue(cs)).AppSettings.Settings;
                // Removing first leaves the key with just the new value rather than depending on
                // how Add treats an existing key.
                s.Remove(key);
                s.Add(key, value);
            }
        }

        public void GetAppServerVersion()
        {
            // Cleared first so that a failed fetch leaves null rather than a value from an earlier
            // call; a null server version later makes the comparison end as -2.
            AppServerVersion = null;
            DbVersion = null;

            var cmd = Domain.Version.Command.GetAppServerVersionCommand.Execute();

            if (string.IsNullOrEmpty(cmd.DbVersion))
            {
                LogHelper.LogError(_log, "Не удалось получить номер версии БД. Возможно, нет связи с БД.");
            }
            else
            {
                LogHelper.LogInfo(_log, string.Format("Версия БД \"{0}\".", cmd.DbVersion));
                DbVersion = cmd.DbVersion;
            }

            if (string.IsNullOrEmpty(cmd.AppServerVersion))
            {
                LogHelper.LogError(_log, "Не удалось получить номер версии сервера приложений.");
            }
            else
            {
                LogHelper.LogInfo(_log, string.Format("Версия сервера приложения \"{0}\".", cmd.AppServerVersion));
                AppServerVersion = cmd.AppServerVersion;
            }

            // Copied whether or not the version fetch succeeded.
            HostName = cmd.НоstAssemblyName;
            DbName = cmd.DbName;
        }

        public string DbName { get; set; }
        public string HostName { get; set; }
        public string DbVersion { get; set; }
        public string AppServerVersion { get; set; }

        public bool CompareSetupAndServerVersion()
        {
            // Fetches again on every call, so each comparison uses the server's current answer.
            GetAppServerVersion();
            int comp = -2;
            try
            {
                // A null or malformed setup or server version ends here as -2, either returned by
                // Compare or set in the catch.
                comp = VersionComparer.Compare(CmdLineArgs.SetupVersion, this.AppServerVersion);
            }
            catch (Exception ex)
            {
                comp = -2;
                LogHelper.LogError(_log, string.Format("Ошибка при попытке сравнить номера версий дистрибутива ({0}) и серверной ({1}) части Баланс-2Н", CmdLineArgs.SetupVersion, this.AppServerVersion));
                LogHelper.LogError(_log, ex.Message);
            }

            if (comp == 0)
            {
                return true;
            }

            string endOfMess = null;
            string action = string.Empty;

            endOfMess = String.Format("Не совпадают версии дистрибутива ({0}) и серверной части ({1}) Баланс-2Н.", CmdLineArgs.SetupVersion, this.AppServerVersion);
            // Only 1 (setup newer, so update the server) and -1 (server newer, so install the
            // matching client) get advice. A result of -2 leaves action empty, so the message only
            // reports the mismatch.
            switch (comp)
            {
                case 1:
                    {
                        action = string.Format("Обновите серверную часть Баланс-2Н до версии {0}.", CmdLineArgs.SetupVersion);
                        break;
                    }
                case -1:
                    {
                        action = string.Format("Установите на данном компьютере клиентскую часть Баланс-2Н версии {0}.", this.AppServerVersion);
                        break;
                    }
            }

            // The line break is added only when there is advice to put on its own line.
            if (!string.IsNullOrEmpty(action))
            {
                action = Environment.NewLine + action;
            }
            LogHelper.LogError(_log, endOfMess + action);

            // In very-silent mode the mismatch ends the check with no prompt; otherwise a Yes from
            // the user lets setup continue anyway.
            if (CmdLineArgs.VerySilent)
            {
                return false;
            }
            else
            {
                return MessageBox.Show(endOfMess + action + Environment.NewLine + Environment.NewLine + string.Format("Продолжить установку Баланс-2Н версии {0}?", CmdLineArgs.SetupVersion), 
                                                    "Установка Баланс-2Н", 
                                                    MessageBoxButtons.YesNo, 
                                                    MessageBoxIcon.Warning) == DialogResult.Yes;
            }
        }
    }
}
