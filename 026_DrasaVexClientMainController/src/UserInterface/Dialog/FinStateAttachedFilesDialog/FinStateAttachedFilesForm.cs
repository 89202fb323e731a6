/*
 * Lists a document's attached files of one attachment set. On Open or a double-click, it writes
 * the chosen file's bytes to the temp folder and starts it with the shell's default program.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.File.Info;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.FinStateAttachedFilesDialog
{
    /// <summary>Lists the files stored with a financial statement (those of the given attachment set) and opens one for viewing.</summary>
    public class FinStateAttachedFilesForm : XtraForm
    {
        private readonly ListBoxControl _files = new ListBoxControl { Dock = DockStyle.Fill };

        public FinStateAttachedFilesForm(Guid docId, bool isReadonly, int attachmentSet)
        {
            // isReadonly changes only the caption.
            Text = isReadonly ? "Приложенные файлы (просмотр)" : "Приложенные файлы";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 320);
            _files.DisplayMember = "FileName";
            // The AttachmentType enum is compared as an int with attachmentSet, and the list is
            // built once, at construction.
            _files.DataSource = AttachedFilesList.GetDocumentAttachedFilesList(docId)
                .Where(f => (int)f.AttachmentType == attachmentSet).ToList();
            var open = new SimpleButton { Text = "Открыть", Dock = DockStyle.Bottom };
            open.Click += (s, e) => OpenSelected();
            _files.DoubleClick += (s, e) => OpenSelected();
            var close = new SimpleButton { Text = "Закрыть", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_files);
            Controls.Add(open);
            Controls.Add(close);
            CancelButton = close;
        }

        private void OpenSelected()
        {
            var info = _files.SelectedItem as AttachedFileInfo;
            if (info == null) return;
            // Uses the FileData already loaded with the list entry, and loads the full record by
            // Id only when that is null.
            var data = info.FileData ?? AttachedFileInfo.LoadRecord(info.Id).FileData;
            // Only the last segment of FileName is kept, and a null name falls back to the Id. A
            // later file with the same name overwrites the earlier one.
            var path = Path.Combine(Path.GetTempPath(), Path.GetFileName(info.FileName ?? info.Id.ToString()));
            // Missing data writes an empty file.
            File.WriteAllBytes(path, data ?? new byte[0]);
            Process.Start(path);
        }
    }
}
