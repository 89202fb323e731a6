using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DrasaVex.Backup_Restore
{
    // Start: [-S server] [-DB name] [-U user] [-P password] [-state file.xml]
    //   [-backup folder | -restore file.bak [folder] | -mapping]; without an action it tests the connection.
    // Defaults come from the registry (RegistryReader), then from the first database of a saved state file (Settings).
    internal static partial class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var reg = new RegistryReader();
            string server = reg.DbServer, db = reg.DbName, user = reg.DbUser, password = reg.DbPassword;
            var statePath = Arg(args, "-state");
            if (statePath != null && File.Exists(statePath))
            {
                var state = new Settings(statePath);
                if (state.hasServer() && state.servers[0].hasService() && state.servers[0].services[0].hasDataBase())
                {
                    var service = state.servers[0].services[0];
                    server = string.IsNullOrEmpty(service.name) ? state.servers[0].name : state.servers[0].name + "\\" + service.name;
                    db = service.dataBase[0].name ?? db;
                    user = service.dataBase[0].user ?? user;
                    password = service.dataBase[0].password ?? password;
                }
            }
            server = Arg(args, "-S") ?? server;
            db = Arg(args, "-DB") ?? db;
            user = Arg(args, "-U") ?? user;
            password = Arg(args, "-P") ?? password;

            if (args.Contains("-mapping"))
            {
                ShowMapping(server, db, user);
                return 0;
            }
            var task = new DbTask(server, db, user, password);
            bool ok;
            string backupDir = Arg(args, "-backup"), backupFile = Arg(args, "-restore");
            if (backupDir != null)
            {
                ok = task.ExecBackup(backupDir);
                Console.WriteLine(ok ? "Резервная копия: " + DbTask.LastBackup : DbTask.LastError);
                if (ok)
                {
                    reg.BackupDir = backupDir;
                    reg.Write();
                }
            }
            else if (backupFile != null)
            {
                var folder = Arg(args, backupFile); // the optional folder after the backup file
                ok = task.ExecRestore(backupFile, db, folder ?? reg.DbDirectory);
                Console.WriteLine(ok ? "База данных " + db + " восстановлена." : DbTask.LastError);
                if (ok)
                {
                    reg.BackupFile = backupFile;
                    reg.Write();
                }
            }
            else
            {
                var result = task.ExecTestConnection();
                ok = DbTask.LastError.Length == 0;
                Console.WriteLine(result);
                if (!ok)
                    Console.WriteLine(DbTask.LastError);
            }
            return ok ? 0 : 1;
        }

        // AdditionallyForm (Program.Mapping.cs) needs the DevExpress tree list.
        static partial void ShowMapping(string server, string db, string user);

        // The value after a key; null when the key is missing or last.
        private static string Arg(string[] args, string key)
        {
            var i = Array.FindIndex(args, a => string.Equals(a, key, StringComparison.OrdinalIgnoreCase));
            return i >= 0 && i + 1 < args.Length && !args[i + 1].StartsWith("-") ? args[i + 1] : null;
        }
    }
}
