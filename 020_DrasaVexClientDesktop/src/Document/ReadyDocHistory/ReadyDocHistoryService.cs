/*
 * Loads the ready-file history of one document and shows it in a two-column list, newest first.
 * Both the sort order and the displayed time use ModifiedLocal when present and fall back to
 * Modified. An entry with neither time shows an empty cell.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain.ReadyDocHistory.Info;

namespace DrasaVex.Client.Desktop.Document.ReadyDocHistory
{
    /// <summary>Lists the files a document was saved as when it went to "Ready" (name, time).</summary>
    public class ReadyDocHistoryService : IReadyDocHistoryService
    {
        public void ShowForm(Guid docId)
        {
            var list = ReadyDocHistoryInfoList.SelectByDocId(docId);
            using (var form = new XtraForm { Text = "История готовых документов", Width = 600, Height = 350, StartPosition = FormStartPosition.CenterParent })
            {
                var view = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
                view.Columns.Add("Файл", 400);
                view.Columns.Add("Изменен", 160);
                // The sort key matches the displayed time. Entries with no time compare lowest and
                // therefore come last in descending order.
                foreach (var i in list.OrderByDescending(i => i.ModifiedLocal ?? i.Modified))
                    view.Items.Add(new ListViewItem(new[] { i.FileName, (i.ModifiedLocal ?? i.Modified)?.ToString("dd.MM.yyyy HH:mm:ss") ?? "" }));
                form.Controls.Add(view);
                // Shown modally with no owner; the method returns when the user closes the window.
                form.ShowDialog();
            }
        }
    }
}
