/*
 * Imports, views, exports and loads in memory the saved workflow of a document given by its Guid.
 * Import lets the user pick a folder or a set of files, has WorkflowListFormer build a
 * WorkflowEditList from them and shows it in WorkflowForm; after OK it may change the document
 * status. View and load point a WorkflowListFormer at a fresh temp directory with an empty file
 * list, then dispose it, force a collection and delete that directory, ignoring failures to
 * delete. Export passes the chosen folder to SaveWorkflowToDisk and can open Explorer on the
 * result. LocalSettings.Instance.LastWorkflowPath seeds the folder dialogs and is updated after a
 * successful import or export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Workflow.Utils;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.SelectRadioGroup;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Workflow.Command;
using DrasaVex.Domain.Workflow.Edit;
using DrasaVex.Domain.DocumentLight.Command;

namespace DrasaVex.Client.Desktop.Workflow
{
    public static class WorkflowManager
    {
        // ReSharper disable once ConvertIfStatementToConditionalTernaryExpression
        // ReSharper disable once ConvertIfStatementToSwitchStatement
        public static bool ImporWorklflow(Guid docId, DocumentStatus ds, short tksStatus = 0)
        {


            // Выбрать файлы через SelectRadioGroup
            List<string> selectedGroup = new List<string>()
            {
                "Загрузка документооборота из папки на диске",
                "Загрузка документооборота из файлов на диске"
            };

            SelectRadioGroup selGroupDlg = new SelectRadioGroup("Выберите источник загружаемых файлов", selectedGroup);
            // Cancelling the choice of source returns true, while the later cancellations in this
            // method return false.
            if (selGroupDlg.ShowDialog() != DialogResult.OK) return true;

            string curDir;
            List<string> files;

            // A result of 0 is the first option, loading from a folder; any other result takes the
            // file-selection branch.
            if (selGroupDlg.GetResult() == 0)
            {
                using (FolderBrowserDialog bd = new FolderBrowserDialog
                {
                    ShowNewFolderButton = false,
                    SelectedPath = LocalSettings.Instance.LastWorkflowPath,
                    Description = @"Выберите директорию с документооборотом для загрузки"
                })
                {
                    if (bd.ShowDialog() != DialogResult.OK) return false;
                    curDir = bd.SelectedPath;
                    // AllDirectories collects files of every extension from nested subfolders as
                    // well.
                    files = Directory.GetFiles(curDir, "*.*", SearchOption.AllDirectories).ToList();
                }
            }
            else
            {
                var fileNames = OiDialogs.AskFileNamesForOpening("Выберите группу файлов", "All files(*.*)|*.*",
                    "GroupFilesWorkflow");
                // A null from the dialog becomes one empty name, so the check below shows the "no
                // files" message and returns false.
                if (fileNames == null) fileNames = new[] {""}; // для освежения интерфейса. ошибка существует и в AskFileNamesForOpening
                files = new List<string>(fileNames);
                if (files.Count == 0 || String.IsNullOrWhiteSpace(files.FirstOrDefault()))
                {
                    OiDialogs.InfoMsgBox("Не выбрано ни одного файла.", "Загрузка документооборота с диска");
                    return false;
                }
                // The working directory comes from the first selected file only.
                curDir = Path.GetDirectoryName(files.FirstOrDefault());
            }

            // The former stays alive until the form closes and is disposed when this block ends,
            // on every path out of it.
            using (WorkflowListFormer tmpList = new WorkflowListFormer(docId, files, curDir, false))
            {
                WorkflowEditList tmpbl;
                try
                {
                    // Any exception while building the list is shown with its message, and the
                    // import returns false without opening the form.
                    tmpbl = tmpList.GetList();
                }
                catch (Exception ex)
                {
                    OiDialogs.ErrorMsgBox(@" Ошибка при загрузке документооборота:" + Environment.NewLine + ex.Message, 
                        "Загрузка документооборота с диска");
                    return false;
                }

                var frm = new WorkflowForm(tmpbl, tmpList.GetCaption(), docId, tmpList, true, curDir);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string statusConvName = "";
                    // Only one status change can happen. If NeedSendStatus is true and the status
                    // is TKS or TKSRejected, the document becomes Passed with SendedByTGS.
                    // Otherwise, only from TKS with NeedReadyStatus, it becomes TKSRejected with
                    // ReadyForSend. For example, TKSRejected with NeedSendStatus false changes
                    // nothing.
                    if (tmpList.NeedSendStatus() && (ds == DocumentStatus.TKS || ds == DocumentStatus.TKSRejected))
                    {
                        var newDs = DocumentStatus.Passed;
                        var newTksStatus = (short)TKSStatus.SendedByTGS;
                        UpdateDocStatusCommand.Execute(docId, ds, newDs, newTksStatus);
                        statusConvName = "Сдан";
                    }
                    else
                        if (tmpList.NeedReadyStatus() && ds == DocumentStatus.TKS)
					{
                        var newTksStatus = (short)TKSStatus.ReadyForSend;
                        UpdateDocStatusCommand.Execute(docId, ds, DocumentStatus.TKSRejected, newTksStatus);
                        statusConvName = "Готов к сдаче";
                    }

				    // The reported count is the number of entries in the built list, and the
				    // status line appears only when a status was set.
				    OiDialogs.InfoMsgBox("Загрузка выполнена." + Environment.NewLine + 
                        "Загружено " + tmpbl.Count + " файлов. " +
                        (statusConvName != "" ? (Environment.NewLine + "Проставлен статус документа \"" + statusConvName + "\"") : ""), "Загрузка документооборота с диска");


                    // The folder is remembered only after the form was confirmed with OK.
                    LocalSettings.Instance.LastWorkflowPath = curDir;
                }
            }
            // Returns true whether or not the form was confirmed.
            return true;
        }

        public static bool ViewWorklflow(Guid docId)
        {
            // Stops before any temp directory or wait form is created when the document has no
            // saved workflow.
            if (IsEmptyWorkflowCommand.Execute(docId))
            {
                OiDialogs.ErrorMsgBox("Для данного документа нет сохраненного документооборота.", "Просмотр документооборота");
                return false;
            }
            string tmpdir;
            WorkflowForm frm = null;
            WorkflowListFormer tmpList = null;
            using (IWaitStateKeeper waitstate = WaitFormManager.Show(@"... Подождите, идет подготовка документооборота ",
                "", EnWait.TopMost))
            {
                
                try
                {
                    // A new Guid gives each viewing its own temp directory, so a second view does
                    // not share files with another.
                    tmpdir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                    if (!Directory.Exists(tmpdir))
                        Directory.CreateDirectory(tmpdir);

                    var files = new List<string>();
                    tmpList = new WorkflowListFormer(docId, files, tmpdir, true);
                    frm = new WorkflowForm(tmpList.GetList(), tmpList.GetCaption(), docId, tmpList, false, tmpdir);
                }
                catch (Exception ex)
                {
                    OiDialogs.ErrorMsgBox(@" Ошибка при просмотре документооборота:" + Environment.NewLine + ex.Message,
                        "Просмотр документооборота");
                    // Returning from inside the using block still disposes the wait state, which
                    // closes the wait form.
                    return false;
                }
            }
            // The form opens only after the wait state is disposed, so the wait form is gone
            // before the modal dialog appears.
            var result = frm.ShowDialog();
            // The former is disposed and a collection is forced before the temp directory is
            // deleted. Any deletion error is swallowed, so the dialog result is still returned.
            tmpList.Dispose();
            GC.Collect();
            try
            {
                if (Directory.Exists(tmpdir))
                    Directory.Delete(tmpdir, true);
            }catch{}
            return result == DialogResult.OK;
        }

        public static void ExportWorkflow(Guid docId)
        {
            if (IsEmptyWorkflowCommand.Execute(docId))
            {
                OiDialogs.InfoMsgBox("Для выбранного документа нет сохраненного документооборота.",
                    "Выгрузка документооборота на диск");
                return;
            }

            using (var bd = new FolderBrowserDialog
            {
                ShowNewFolderButton = false,
                SelectedPath = LocalSettings.Instance.LastWorkflowPath,
                Description = @"Выберите директорию для выгрузки в нее документооборота"
            })
            {
                if (bd.ShowDialog() == DialogResult.OK)
                {
                    string path = "";

                    using (WaitFormManager.Show(@"... Идет выгрузка документооборота", "", EnWait.TopMost))
                    {
                        // A null path means saving did not succeed, and the message blames the
                        // length of the folder name. In that case the method returns before the
                        // folder is remembered.
                        path = SaveWorkflowToDisk.SaveToDisk(bd.SelectedPath, null, docId);
                        if (path == null)
                        {
                            OiDialogs.ErrorMsgBox("Выберите папку для сохранения с более коротким именем.", "Выгрузка документооборота на диск");
                            return;
                        }
                    }


                    LocalSettings.Instance.LastWorkflowPath = bd.SelectedPath;

                    if (OiDialogs.YesNoMsgBox("Документооборот выгружен. Открыть папку с файлами?",
                        "Выгрузка документооборота на диск", MessageBoxDefaultButton.Button1))
                    {
                        // The /select switch opens Explorer with the saved item highlighted. The
                        // path is quoted, so spaces in it are kept.
                        System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + path + "\"");
                    }
                    
                }
            }
        }

        public static WorkflowEditList GetWorklflow(Guid docId)
        {
            var tmpdir = "";
            WorkflowListFormer tmpList = null;
            try
            {
                var basepath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                // Unlike ViewWorklflow, this method does not create the directory itself before
                // passing it to the former.
                tmpdir = Path.Combine(basepath, Guid.NewGuid().ToString());

                var files = new List<string>();
                tmpList = new WorkflowListFormer(docId, files, tmpdir, true);
                // A clone is returned because the former that owns the list is disposed in the
                // finally block before the caller uses the result.
                return tmpList.GetList().Clone();
            }
            catch (Exception)
            {
                // Any failure yields null, so callers must check for it.
                return null;
            }
            finally
            {
                // This runs on both the return and the null path. The null-conditional call covers
                // a constructor that threw before tmpList was assigned.
                tmpList?.Dispose();
                GC.Collect();
                try
                {
                    if (Directory.Exists(tmpdir))
                        Directory.Delete(tmpdir, true);
                }
                catch
                {
                }
            }
        }

    }
}
