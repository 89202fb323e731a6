/*
 * Reads the client's database connection settings from the registry once, in the static
 * constructor, and keeps them in static fields. ToLevel runs an external management tool with
 * those settings as quoted command-line arguments and waits for it to exit. CheckRegistryDb
 * compares a host and database name with the registry values. Problems are appended to Message
 * instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Core;

namespace DrasaVex.Client.Desktop.VersionLeveler
{
  /// <summary> Обновление баз клиента, если необходимо </summary>
  public class VersionLeveler
  {
    /// <summary>
    /// These are filled only when the registry subkey exists; otherwise they stay null.
    /// </summary>
    private static string _dbServerName;
    private static string _dbName;
    private static string _dbUserName;
    private static string _dbUserPassword;

    public static string Message { get; set; }

    /// <summary>
    /// This runs once, before the first use of the class; a registry failure leaves the fields null
    /// and adds text to Message.
    /// </summary>
    static VersionLeveler()
    {
      ReadRegistryDb();
    }

    public static bool ToLevel()
    {
      var res = false;

      var fileUpgrader = string.Empty;
      // Location is the executable's path, so Parent.Parent is the folder above its own; for
      // example, C:\App\Client\app.exe gives C:\App\Server\B2NextPgSqlManagement.exe.
      var dir = new DirectoryInfo(Assembly.GetEntryAssembly().Location);
      fileUpgrader = dir.Parent.Parent.FullName + @"\Server\B2NextPgSqlManagement.exe";

      // QuoteArgument turns null settings into empty quoted arguments.
      var arg = string.Format("-h {0} -d {1} -U {2} -W {3}", QuoteArgument(_dbServerName), QuoteArgument(_dbName), QuoteArgument(_dbUserName), QuoteArgument(_dbUserPassword));
      var fileProcess = new Process { StartInfo = { FileName = fileUpgrader, Arguments = arg } };
      var procStarted = fileProcess.Start();
      if (procStarted)
      {
        // The call blocks until the tool exits, and its exit code is not checked.
        fileProcess.WaitForExit();
        res = true;
      }
      else
        XtraMessageBox.Show("Ошибка при попытке запуска утилиты обновления базы данных", "Баланс-2Н", MessageBoxButtons.OK, MessageBoxIcon.Error);

      return res;
    }

    /// <summary> Заключает аргумент командной строки в кавычки </summary>
    private static string QuoteArgument(string value)
    {
      // Backslashes before a quote are doubled and the quote is escaped, so a"b becomes a\"b.
      var text = Regex.Replace(value ?? string.Empty, @"(\\*)""", @"$1$1\""");
      // Trailing backslashes are doubled so the closing quote is not escaped; dir\ becomes
      // "dir\\".
      text = Regex.Replace(text, @"(\\+)$", @"$1$1");
      return "\"" + text + "\"";
    }

    /// <summary> Совпадает ли хост и база данных в строке соединения и реестре </summary>
    public static bool CheckRegistryDb(string host, string db)
    {
      var res = false;

      // If any of the four registry values is blank, the result is false with no message.
      if (!string.IsNullOrWhiteSpace(_dbServerName) && !string.IsNullOrWhiteSpace(_dbName) && !string.IsNullOrWhiteSpace(_dbUserName) && !string.IsNullOrWhiteSpace(_dbUserPassword))
      {
        // The host must be a case-insensitive prefix of the registry server name (srv matches
        // SRV01), and the database names must be equal, ignoring case.
        var connectionIsSame = _dbServerName.ToUpper().StartsWith(host.ToUpper()) && db.ToUpper() == _dbName.ToUpper();

        if (connectionIsSame)
          res = true;
        else
          Message += string.Format("Расхождение в настройках строки ConnectionString и в узле реестра Db \nХост ({0}), параметр реестра \"DbSQLServerName\" ({1}), БД в строке соединения ({2}), параметр реестра \"DbUserName\" ({3})", host, _dbServerName, db, _dbName) + "\n";
      }

      return res;
    }

    private static void ReadRegistryDb()
    {
      try
      {
        var reg = new B2Registry(B2Registry.Mode.ClientPg, false);
        // A null subkey means the settings were not found, so the registry's error is both shown
        // and logged.
        if (reg.B2NDbSubKey != null)
        {
          _dbName = reg.DbName;
          _dbServerName = reg.SqlServerName;
          _dbUserName = reg.DbUserName;
          _dbUserPassword = reg.DbUserPassword;
        }
        else
        {
          XtraMessageBox.Show(reg.ErrorMsg, "Баланс-2Н", MessageBoxButtons.OK, MessageBoxIcon.Error);
          Message += reg.ErrorMsg + "\n";
        }
      }
      catch (Exception ex)
      {
        // Exceptions are only recorded in Message, with no dialog.
        Message += ex.Message + "\n";
      }
    }
  }
}
