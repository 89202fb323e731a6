/*
 * Runs an external checking program on exported documents. Each public call first finds the
 * program's install folder in the registry and stores it in _appPath, then removes working folders
 * left in the temp directory by earlier runs. Each document is exported into a fresh temp folder,
 * and tester.exe is started once per exported file. The started processes are not waited for, so
 * their folders remain until the next call's cleanup. Wait forms cover the export and the
 * launching; message boxes report a missing program or an empty export.
 */
namespace DrasaVex.Client.ExternalComm.GnivcTester
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    using global::Unity;
    using Microsoft.Win32;

    using DrasaVex.Client.ExternalComm.Module.Interface.GnivcTester;
    using DrasaVex.Client.Main.Export;
    using DrasaVex.Client.UserInterface;
    using DrasaVex.Client.UserInterface.WaitFormInternal;
    using DrasaVex.Core;

    public class GnivcTesterService : IGnivcTester
    {
        #region Var

        /// <summary>
        /// Caption for the message box shown when an export produces no files.
        /// </summary>
        private const string Title = "Проверка с помощью ГНИВЦ Tester";

        /// <summary>
        /// Install folder of the tester; VerifyPath sets it on every public call before
        /// ExecCheckCommand uses it to locate tester.exe.
        /// </summary>
        private string _appPath;

        #endregion

        /// <summary>
        /// Reads the Inno Setup uninstall entry from the 32-bit registry view (WOW6432Node) of the
        /// local machine hive. A missing key, a missing or empty value, or any registry exception
        /// all give an empty string, which VerifyPath treats as "not installed".
        /// </summary>
        public string GetTesterPath()
        {
            try
            {
                var osKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Tester_is1");
                if (osKey == null)
                {
                    return string.Empty;
                }

                var path = osKey.GetValue("Inno Setup: App Path");
                return path == null ? string.Empty : (string.IsNullOrEmpty(path.ToString()) ? string.Empty : path.ToString());
            }
            catch (Exception)
            {
                // ignored
            }

            return string.Empty;
        }

        public void CallTester(Guid docId)
        {
            if (!VerifyPath())
            {
                return;
            }

            // Leftover folders are removed before the new export; tester processes from the last
            // run were never waited for, so their files were kept until this point.
            DeleteOldFolders();

            VerifyFiles(docId);
        }

        public void CallsTester(List<Guid> docIds)
        {
            if (!VerifyPath())
            {
                return;
            }

            // Cleanup runs once per batch, so folders created for earlier documents in the same
            // list survive while their tester processes read them.
            DeleteOldFolders();

            foreach (var docId in docIds)
            {
                VerifyFiles(docId);
            }
        }

        private void VerifyFiles(Guid docId)
        {
            string path = PrepareWorkingFolder();

            List<string> files;
            // The wait form is disposed when the using block ends, which closes it before the
            // empty-result check can show a message box.
            using (WaitFormManager.Show("Подождите", "Идет выгрузка документа ...", EnWait.None))
            {
                files = ExportFiles(docId, path);
            }

            if (files == null || files.Count == 0)
            {
                XtraMessageBox.Show("Не было выгружено ни одного файла. Нет данных для проверки.", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            using (WaitFormManager.Show("Подождите", "Идет проверка ...", EnWait.None))
            {
                foreach (var f in files)
                {
                    ExecCheckCommand(f);
                }
            }
        }

        private bool VerifyPath()
        {
            var testerPath = GetTesterPath();
            if (string.IsNullOrEmpty(testerPath))
            {
                const string Err = "Программа ГНИВЦ Tester не найдена на Вашем компьютере. "
                                   + "Возможно, она не установлена или установлена некорректно.";
                XtraMessageBox.Show(Err, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            _appPath = testerPath;
            return true;
        }

        /// <summary>
        /// Creates a folder such as "b2_x4k2p9qa.Tester" in the temp directory; the b2_ prefix and
        /// .Tester suffix must keep matching the pattern in DeleteOldFolders.
        /// Directory.CreateDirectory does not fail on an existing folder, so ClearDir empties it in
        /// case the random name already exists.
        /// </summary>
        private string PrepareWorkingFolder()
        {
            var folderBase = Path.GetTempPath();
            var s = string.Format("b2_{0}.Tester",
                                  Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
            var path = Path.Combine(folderBase, s);
            Directory.CreateDirectory(path);
            ClearDir(new DirectoryInfo(path));
            return path;
        }

        private static void ClearDir(DirectoryInfo directory)
        {
            foreach (var fi in directory.GetFiles())
            {
                fi.Delete();
            }
            foreach (var di in directory.GetDirectories())
            {
                di.Delete(true);
            }
        }

        /// <summary>
        /// The export imitates missing signatures and skips attached files; only the names of files
        /// the exporter reports as completed are returned for checking.
        /// </summary>
        private static List<string> ExportFiles(Guid docId, string path)
        {
            var exp = new Exporter
                          {
                              ImitateSignaturesIfAbsent = EnImitateSign.Yes,
                              DontExportAttachedFiles = true
                          };
            exp.ExportDocument(docId, path);
            return exp.ExportResult.AllCompletedFileNames();
        }

        private void ExecCheckCommand(string filePath)
        {
            // The path is quoted so a temp path with spaces stays one argument; Process.Start
            // returns without waiting, so several tester instances can run at once.
            Process.Start(Path.Combine(_appPath, "tester.exe"), "\"" + filePath + "\"");
        }

        private void DeleteOldFolders()
        {
            try
            {
                var folderBase = Path.GetTempPath();
                // Matches only folders named by PrepareWorkingFolder. If a deletion throws, e.g.
                // because a tester still holds a file open, the catch ends the whole loop and the
                // remaining folders wait for the next call.
                var dirs = Directory.GetDirectories(folderBase, "b2_*.Tester");
                foreach (var dir in dirs)
                {
                    Directory.Delete(dir, true);
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
