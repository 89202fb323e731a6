/*
 * Runs a Windows Forms program that needs at least one command-line argument. It starts MainForm's
 * asynchronous work without waiting for it and keeps a message loop running with no main form.
 * Unhandled exceptions reach HandleException, which logs them to a temp file and exits with code
 * 20000, the same code used when no arguments are given.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DrasaVex.PgSqlManagement;

namespace DrasaVex.PgSqlManagement
{
    static class Program
    {
        /// <summary>
        /// Set once in Main before any handler can run; when true, the form is not shown and error
        /// dialogs are suppressed.
        /// </summary>
        private static bool _isSilentMode = false;

        [STAThread]
        static void Main(string[] args)
        {
            if (!args.Any())
                Environment.Exit(20000);

            // The match ignores case, so "-VerySilent" also counts.
            _isSilentMode = args.Any(a => a.ToLower() == "-verysilent");

            Application.ThreadException += ApplicationOnThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MainForm form = new MainForm(args);

            // Do returns at its first incomplete await, so the form can be shown while the work
            // continues.
            Do(form);

            if (!_isSilentMode)
            {
                form.Show();
            }

            // Without a form, Run does not end when a window closes; the process keeps running
            // until Application.Exit or Environment.Exit is called.
            Application.Run();
        }

        /// <summary>
        /// Because this is async void, an exception from form.Do() does not return to Main and goes
        /// to the registered handlers instead.
        /// </summary>
        private static async void Do(MainForm form)
        {
            await form.Do();
        }

        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            if (e.Observed)
                return;

            // Unobserved task exceptions are only logged; the false argument means no dialog is
            // shown.
            HandleException(e.Exception, false);
        }

        private static void ApplicationOnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception ?? new Exception("Необработанное исключение не унаследованное от System.Exception: " + e.ExceptionObject.ToString());
            HandleException(ex);
        }

        private static void HandleException(Exception ex, bool showDialog = true)
        {
            // WriteAllText overwrites the file each time, so it holds only the latest error.
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "MIVEBEX_Database_Setup_Error.txt"), DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss") + "\n" + ex.ToString());

            if (showDialog && !_isSilentMode)
            {
                MessageBox.Show($"К сожалению, произошла непредвиденная ошибка (подробная информация доступна в журнале).\n\nОписание ошибки:\n{ex.Message}", @"Непредвиденная ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Environment.Exit(20000);
        }
    }
}
