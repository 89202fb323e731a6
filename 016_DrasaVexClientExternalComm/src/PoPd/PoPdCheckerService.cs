/*
 * Runs a document through an external command-line checker and shows its protocol.
 * ValidateDocAndShowResult drives the flow. First, ValidateDocument checks that the script exists
 * and creates a fresh pair of temp folders. It then exports the document into the work folder,
 * runs the script with the work folder as source and the result folder as output, and takes the
 * first HTML and XML files found in the result folder. ShowResult then opens those logs in
 * PoPdCheckResultForm. The folder and log paths are instance fields shared by these steps and
 * overwritten on each call. Both folders are deleted at the end, however the check ended.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using DrasaVex.Client.ExternalComm.Module.Interface.PoPd;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.UserInterface;
using System;
using System.Windows.Forms;

namespace DrasaVex.Client.ExternalComm.PoPd
{
    /// <summary>
    /// Проверка документа в программе "ПО ПД"
    /// </summary>
    public class PoPdCheckerService : IPoPdChecker
    {
        private const string Title = "Проверка ПО ПД";
        /// <summary>
        /// The installation is looked for only at this fixed location. IsCheckPoPdInstalled and
        /// ExecCheckCommand both build the script path from it.
        /// </summary>
        private const string CheckPoPdPath = @"C:\Program Files\PFR_PO-PD";
        private const string PfrPoPdFileName = "run.cmd";

        private string _workDir;
        private string _resultDir;

        private string _htmlLog;
        private string _xmlLog;

        /// <summary>
        /// Проверить документ и показать результаты
        /// </summary>
        /// <param name="docId">StreamLine-идентификатор документа</param>
        public void ValidateDocAndShowResult(Guid docId)
        {
            try
            {
                // ShowResult runs only on true. Every false return in ValidateDocument has already
                // shown the user its own message.
                if (ValidateDocument(docId))
                    ShowResult();
            }
            finally
            {
                // Each deletion has its own try, so a failure to remove one folder does not stop
                // the other and does not replace an exception coming from the check. The folders
                // are deleted only after the modal result form has closed, because the logs it
                // shows live in _resultDir.
                try
                {
                    if (!string.IsNullOrEmpty(_workDir) && Directory.Exists(_workDir))
                        Directory.Delete(_workDir, true);
                }
                catch {}

                try
                {
                    if (!string.IsNullOrEmpty(_resultDir) && Directory.Exists(_resultDir))
                        Directory.Delete(_resultDir, true);
                }
                catch { }
            }
        }

        /// <summary>
        /// Установлена ли в системе программа проверки ПО ПД
        /// </summary>
        /// <returns></returns>
        public bool IsCheckPoPdInstalled()
        {
            return File.Exists(GetCheckPoPdFileName());
        }

        /// <summary>
        /// Проверить документ в ПО ПД
        /// </summary>
        /// <param name="docId">StreamLine-идентификатор документа</param>
        public bool ValidateDocument(Guid docId)
        {
            if (!IsCheckPoPdInstalled())
            {
                var s = "Программа ПО ПД не найдена на Вашем компьютере. Возможно, она не установлена или установлена некорректно.";
                XtraMessageBox.Show(s, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Must run before the export and the command, because both read _workDir and
            // _resultDir set here.
            PrepareWorkingFolder();

            #region Выгрузка файлов
            List<string> files;
            // Disposing the handle returned by WaitFormManager.Show ends the wait display once the
            // export returns.
            using (WaitFormManager.Show("Подождите", "Идет выгрузка документа ...", EnWait.None))
                files = ExportFiles(docId, _workDir);

            if(files == null || files.Count == 0)
            {
                XtraMessageBox.Show("Не было выгружено ни одного файла. Нет данных для проверки.", Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            #endregion
            
            #region Вызов команды проверки
            using (WaitFormManager.Show("Подождите", "Идет проверка ...", EnWait.None))
                ExecCheckCommand();

            #endregion

            #region Получение результатов проверки

            // Extensions are compared in lower case, so ".HTML" matches but ".htm" does not. If
            // several files match, the first one in Directory.GetFiles order is taken.
            _htmlLog = Directory
                .GetFiles(_resultDir)
                .FirstOrDefault(f => System.IO.Path.GetExtension(f).ToLower() == ".html");

            _xmlLog = Directory
                .GetFiles(_resultDir)
                .FirstOrDefault(f => System.IO.Path.GetExtension(f).ToLower() == ".xml");


            // The check counts as successful if either log exists. ShowResult, however, still
            // requires the HTML log.
            if(_htmlLog == null && _xmlLog == null)
            {
                XtraMessageBox.Show("Не удалось получить протокол проверки документа.", Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            #endregion

            return true;
        }

        #region Приватные методы

        private static string GetCheckPoPdFileName() => Path.Combine(CheckPoPdPath, PfrPoPdFileName);

        /// <summary>
        /// Подготовка рабочей папки для выгрузки документов и выполнения проверки
        /// </summary>
        private void PrepareWorkingFolder()
        {
            var tempDir = Path.GetTempPath();
            // The name is "b2_" plus the random name without its extension plus ".POPD", e.g.
            // "b2_abcd1234.POPD". The result folder adds ".Result" to that name.
            var folderName = $"b2_{Path.GetFileNameWithoutExtension(Path.GetRandomFileName())}.POPD";
            var dirForCheck = Path.Combine(tempDir, folderName);
            Directory.CreateDirectory(dirForCheck);
            _workDir = dirForCheck;

            folderName = folderName + ".Result";
            var dirForResult = Path.Combine(tempDir, folderName);
            Directory.CreateDirectory(dirForResult);
            _resultDir = dirForResult;

            // CreateDirectory does not fail when the folder already exists, so both folders are
            // emptied here to make sure the checker sees only this export.
            ClearDir(new DirectoryInfo(dirForCheck));
            ClearDir(new DirectoryInfo(dirForResult));
        }

        public static void ClearDir(DirectoryInfo directory)
        {
            foreach (var file in directory.GetFiles())
                file.Delete();

            foreach (var dir in directory.GetDirectories())
                dir.Delete(true);
        }

        /// <summary>
        /// Выгрузка документа в отчетные файлы
        /// </summary>
        /// <param name="docId">StreamLine-идентификатор документа</param>
        /// <param name="path">Путь для выгрузки</param>
        /// <returns></returns>
        private static List<string> ExportFiles(Guid docId, string path)
        {
            var exporter = new Exporter { ImitateSignaturesIfAbsent = EnImitateSign.Yes };
            exporter.ExportDocument(docId, path);
            // The caller treats a null or empty list as nothing to check.
            return exporter.ExportResult.AllCompletedFileNames();
        }
        
        /// <summary>
        /// Выполнить команду проверки
        /// </summary>
        private void ExecCheckCommand()
        {
            var fileName = GetCheckPoPdFileName();
            // The paths are quoted so that spaces in the temp path survive as single arguments.
            var args = $" -s \"{_workDir}\" -o \"{_resultDir}\"";
            
            // UseShellExecute must be false for CreateNoWindow to take effect. The script runs
            // with its install folder as the working directory.
            var process = new ProcessStartInfo(fileName, args)
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                WorkingDirectory = CheckPoPdPath
            };
            
            // The exit code is never read. Success is judged only by which files appear in the
            // result folder. If Start returns null, the method returns without waiting.
            var proc = Process.Start(process);
            if (proc == null)
                return;

            // Blocks the calling thread with no timeout until the script exits.
            proc.WaitForExit();
            proc.Close();
        }

        /// <summary>
        /// Показать протокол проверки
        /// </summary>
        private void ShowResult()
        {
            if (string.IsNullOrEmpty(_htmlLog) || !File.Exists(_htmlLog))
            {
                XtraMessageBox.Show("Отсутствует html-протокол проверки.");
                return;
            }
            // показ в браузере
            var form = new PoPdCheckResultForm(_htmlLog, _xmlLog);
            // ShowDialog is modal, so control returns to the cleanup in ValidateDocAndShowResult
            // only after the user closes the form.
            form.ShowDialog();
        }
        #endregion
    }
}
