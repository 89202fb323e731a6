/*
 * Runs one pre-installation check named on the command line and reports its outcome through the
 * process exit code. With no arguments it returns 0 before any log is made. Otherwise it writes
 * the arguments to a log in the temp folder, parses them with CmdLineArgs, and picks a check by
 * FuncName. CheckActiveUsers either shows a form whose Result becomes the exit code or, when
 * silent, exits with 20001. CheckServerVersion exits with 20001 when ServerVersionChecker reports
 * a mismatch. Exceptions inside a check exit with 20002, those outside them with 20000, and any
 * other path returns 0.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVex.BeforeSetup.CheckServerVersion;

namespace DrasaVex.BeforeSetup
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With no arguments nothing is checked, and success is reported without creating the
            // log file.
            if (!args.Any())
            {
                return 0;
            }

            string logFilePath = Path.Combine(Path.GetTempPath(), "B2N_Before_Setup_Log.txt");

            try
            {
                // The log is overwritten on each run (append is false) and written as UTF-8 with a
                // byte-order mark.
                using (StreamWriter sw = new StreamWriter(logFilePath, false, new UTF8Encoding(true)))
                {
                    LogHelper.LogInfo(sw, "Аргументы вызова: " + String.Join(" ", args));

                    CmdLineArgs.ParsCmdLine(args);

                    if (CmdLineArgs.FuncName == "CheckActiveUsers")
                    {
                        try
                        {
                            // With fewer than two arguments the check is skipped and the run falls
                            // through to return 0, just as it does when no active users are found.
                            if (args.Length >= 2)
                            {
                                var activeUsers = ActiveUser.GetActiveUsers();

                                if (activeUsers.Any())
                                {
                                    // The match is case-insensitive and may be any argument, so
                                    // "/VERYSILENT" also counts; in that mode no form can be
                                    // shown, and the presence of users alone decides the code.
                                    if (args.All(a => a.ToLower() != "/verysilent"))
                                    {
                                        var activeUserForm = new ActiveUserForm(activeUsers);
                                        Application.Run(activeUserForm);
                                        Environment.Exit(activeUserForm.Result);
                                    }
                                    else
                                    {
                                        Environment.Exit(20001);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(sw, "Ошибка при проверке наличия активных пользователей Баланс-2Н.");
                            LogHelper.LogError(sw, ex.ToString());
                            // 20002 separates a failed check from one that ran and found a
                            // blocking condition (20001).
                            Environment.Exit(20002);
                        }
                    }
                    else if (CmdLineArgs.FuncName == "CheckServerVersion")
                    {
                        try
                        {
                            // The version check needs at least three arguments; with fewer it is
                            // skipped and 0 is returned.
                            if (args.Length >= 3)
                            {
                                var serverVersionChecker = new ServerVersionChecker(sw);

                                if (!serverVersionChecker.CompareSetupAndServerVersion())
                                {
                                    Environment.Exit(20001);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(sw, "Ошибка при проверке номера версии серверной части Баланс-2Н.");
                            LogHelper.LogError(sw, ex.ToString());
                            Environment.Exit(20002);
                        }
                    }
                }
            }
            catch
            {
                // Reached when the log file cannot be opened or parsing throws, so nothing can be
                // logged here and only the exit code reports the failure.
                Environment.Exit(20000);
            }

            return 0;
        }
    }
}
