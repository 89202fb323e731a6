/*
 * Wraps WinForms message boxes and open-file dialogs for Excel import, and supplies adapters
 * implementing IExcelRunner and IMessageBox for code that works through those interfaces. The
 * message helpers turn the user's answer into a bool. The file helpers return the chosen paths
 * through a callback or an out array.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Interface.MessageBox;

namespace DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs
{
    public static class excelDialogs
    {
        public const string xlExt = "*.xlsx";

        public static bool MessageBox(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Question, DialogResult dresult = DialogResult.None)
        {
            // A null or empty caption falls back to the default title.
            caption = string.IsNullOrEmpty(caption) ? "Баланс-2Н" : caption;
            var d = System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
            // With dresult None, any answer counts as true; otherwise the result is true only when
            // the pressed button equals dresult, e.g. Yes for a YesNo prompt.
            return (dresult == DialogResult.None) || (d == dresult);
        }



        public static bool firstImportQuestion(string q = "")
        {
            // The default prompt warns that the document's data is deleted before import, and the
            // result is true only on Yes.
            return MessageBox(string.IsNullOrEmpty(q) ? "Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в документе будут удалены. Продолжить?" : q,
                "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, DialogResult.Yes);
        }

        public static bool setFileName(Action<string> setFileName)
        {
            var dlg = new OpenFileDialog
            {
                Multiselect = false,
                Filter = string.Format("Файлы MS Excel ({0})|{0}|Все файлы ({1})|{1}", xlExt, "*.*"),
                FilterIndex = 1
            };
            // The callback runs only when the user confirms and a callback was supplied; otherwise
            // nothing is set and the method returns false.
            if ((DialogResult.OK == dlg.ShowDialog()) && setFileName != null)
            {
                setFileName(dlg.FileName);
                return true;
            }
            return false;
        }

        public static bool SelectExcelFile(out string[] fileNames)
        {
            fileNames = SelectFilesDialog(strSelXlFiles);
            // An empty array means the user cancelled, so Any gives false.
            return fileNames.Any();
        }

        public static bool SelectExcelFiles(out string[] fileNames)
        {
            fileNames = SelectFilesDialog(strSelXlFiles, 1, true);
            return fileNames.Any();
        }

        #region formers strings

        /// <summary>
        /// Description|pattern pairs: FilterIndex is one-based, so index 1 is the .xlsx filter and
        /// index 2 is all files.
        /// </summary>
        static string strSelXlFiles { get { return String.Format("Файлы MS Excel ({0})|{0}|Все файлы ({1})|{1}", xlExt, "*.*"); } }

        #endregion

        #region generic customer open dialogs 

        static string[] SelectFilesDialog(string filter, int filterIndex = 1, bool multiselect = false)
        {
            // Starts empty so callers always get a non-null array, even on cancel.
            string[] fileNames = new string[0];

            using (var openFileDialog = new OpenFileDialog { Filter = filter, FilterIndex = filterIndex, Multiselect = multiselect })
                if (DialogResult.OK == openFileDialog.ShowDialog())
                {
                    // Falls back to the single FileName when FileNames is empty.
                    if (openFileDialog.FileNames.Any())
                        fileNames = openFileDialog.FileNames.ToArray();
                    else if (!string.IsNullOrEmpty(openFileDialog.FileName)) fileNames = new[] { openFileDialog.FileName };
                }

            return fileNames;
        }

        #endregion
        public class ExcelRunner : IExcelRunner
        {
            public void newExcel(string excelFile, string myDocsFolder)
            {
                ExcelAutomator.newExcel(excelFile, myDocsFolder);
            }
        }
        public class CMsgBox : IMessageBox
        {
            public HDialogResult MessageBox(string text, string caption, HMessageBoxButtons buttons, HMessageBoxIcon icon)
            {
                // The casts rely on the H enums sharing numeric values with the WinForms enums, in
                // both directions.
                System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon);
                return (HDialogResult)dr;
            }
        }
    }
}
