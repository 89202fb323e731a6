using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DrasaVex.DbUninstall
{
    static class Program
    {
        /// <summary>
        /// Removes the database and its role: /b2_rdbms=pgsql picks PostgreSQL (-s host -p port -db -u), else SQL Server
        /// (-S -DB -U); admin login -AU/-AP, or a login dialog without them. Exit 0 on success, 20000 on failure.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (!args.Any())
                return 20000;
            string logPath = Path.Combine(Path.GetTempPath(), "B2N_Database_Uninstall_Log.txt");
            using (var log = new StreamWriter(logPath, false, new UTF8Encoding(true)))
            {
                try
                {
                    using (DbManager manager = args.Any(a => a.ToLower() == "/b2_rdbms=pgsql") ? (DbManager)new PgDbManager(args, log) : new SqlDbManager(args, log))
                    {
                        // The login dialog needs an open owner form.
                        if (string.IsNullOrWhiteSpace(manager.AdminUser) && string.IsNullOrWhiteSpace(manager.AdminPassword))
                            new Form { Opacity = 0, ShowInTaskbar = false }.Show();
                        manager.CreateAdminConnect();
                        if (manager.IsDbExists())
                        {
                            LogHelper.LogInfo(log, "Удаление БД " + manager.DatabaseName);
                            manager.DropB2NextDb();
                        }
                        LogHelper.LogInfo(log, "Удаление роли " + manager.UserName);
                        manager.DropB2NextLogin();
                    }
                    return 0;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(log, ex.Message);
                    return 20000;
                }
            }
        }
    }
}
