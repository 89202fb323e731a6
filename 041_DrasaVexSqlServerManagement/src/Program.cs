/*
 * Starts a WinForms program that needs at least one command-line argument, hooks three global
 * exception handlers, and builds the main form from the arguments. It then starts the form's
 * asynchronous work and enters the message loop. A "-verysilent" argument keeps the form hidden
 * and suppresses error dialogs. Any exception that reaches HandleException is logged to the temp
 * folder and ends the process with exit code 20000.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DrasaVex.SqlServerManagement
{
    internal static class Program
    {
        private static bool _isSilentMode;

        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // With no arguments the process exits at once with 20000, the same code used for
            // failures.
            if (!args.Any())
            {
                Environment.Exit(20000);
            }

            // The match ignores case, so "-VerySilent" also counts; HandleException reads this
            // flag later.
            _isSilentMode = args.Any(a => a.ToLower() == "-verysilent");

            Application.ThreadException += ApplicationOnThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var mainForm = new MainForm(args);
            // Do is async void, so Main does not wait for form.Do and reaches Show and Run right
            // away.
            Do(mainForm);

            if (!_isSilentMode)
            {
                mainForm.Show();
            }

            // Run is called without a form, so closing the window alone does not end the message
            // loop.
            Application.Run();
        }

        private static async void Do(MainForm form)
        {
            await form.Do();
        }

        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Exceptions that were already observed are ignored; the others are logged without a
            // dialog, but still end the process.
            if (e.Observed)
            {
                return;
            }
            HandleException(e.Exception, false);
        }

        private static void ApplicationOnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // A thrown object that is not an Exception is wrapped, so HandleException always
            // receives an Exception.
            var ex = e.ExceptionObject as Exception ??
                     new Exception("Необработанное исключение не унаследованное от System.Exception: " +
                                   e.ExceptionObject.ToString());
            HandleException(ex);
        }

        private static void HandleException(Exception ex, bool showDialog = true)
        {
            // The log is overwritten each time, so only the latest error is kept; "hh" is a
            // 12-hour clock with no AM/PM marker.
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "B2N_Database_Setup_Error.txt"), DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss") + "\n" + ex);

            if (!_isSilentMode)
            {
                if (showDialog)
                {
                    MessageBox.Show($"К сожалению, произошла непредвиденная ошибка (подробная информация доступна в журнале).\n\nОписание ошибки:\n{ex.Message}", "Непредвиденная ошибка",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The process exits whether or not a dialog was shown.
            Environment.Exit(20000);
        }
    }
}
