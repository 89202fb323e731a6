/*
 * Shows the saved calculation log for one cell of a document in a read-only memo. The constructor
 * sets the title and calls LoadData, which reads matching text files from the user's application
 * data log folder and joins them into the memo text.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraExport.Xls;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class CalcCell : XtraForm
    {
        public CalcCell(Guid docId, string cell)
        {
            InitializeComponent();

            Text = "Расчёт значения ячейки " + cell;
            LoadData(docId, cell);
        }

        private void LoadData(Guid docId, string cell)
        {
            string path = "";
            var exportPath = System.Windows.Forms.Application.UserAppDataPath + @"\B2H\logs";

            // If the log folder does not exist, the memo shows the "no data found" message.
            if (Directory.Exists(exportPath))
            {
                var directory = new DirectoryInfo(exportPath);
                var directories = directory.GetDirectories("*.*", SearchOption.TopDirectoryOnly);
                // Only the newest folder whose name contains the document id and ends with " -
                // Расчёт" is read. The break after the inner loop stops there even when none of
                // its files match.
                foreach (var dir in directories.Where(d => d.Name.Contains(docId.ToString()) && d.Name.EndsWith(" - Расчёт")).OrderByDescending(d => d.CreationTime))
                {
                    var exportPathIn = new DirectoryInfo(dir.FullName);
                    var filesIn = exportPathIn.GetFiles("*.*", SearchOption.TopDirectoryOnly);
                    // Matching is a substring test, so cell "A1" also picks up files named for
                    // "A10". Matching files are appended oldest first, each wrapped in newlines.
                    foreach (var f in filesIn.Where(f => f.Name.Contains(cell)).OrderBy(fff => fff.CreationTime))
                    {
                        path += Environment.NewLine;
                        path += File.ReadAllText(f.FullName);
                        path += Environment.NewLine;
                    }
                    break;
                }                
            }

            // Text that is empty or only whitespace counts as no data.
            me.Text = string.IsNullOrWhiteSpace(path) ? "Данных не найдено." : path;
        }
    }
}
