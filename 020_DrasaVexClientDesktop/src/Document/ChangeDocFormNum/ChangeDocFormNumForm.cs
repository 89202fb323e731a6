/*
 * Moves documents to a version of their report form chosen from its history. DoChangeDocFormNum
 * loads the documents and fetches the version history for the type of the first document. It then
 * builds a dialog with a checked document list and a version combo, copies the ticks back onto the
 * documents and passes them to ChangeDocForm. ChangeDocForm locks each ticked document
 * exclusively, sets its new form id and saves the whole list once. It releases every lock it took
 * in a finally block and then warns about the documents it could not lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.DocForm.Changer;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.DocumentLock.Command;

namespace DrasaVex.Client.Desktop.Document.ChangeDocFormNum
{
    /// <summary>
    /// Изменение версии бланка документов: перевод на версию бланка, выбранную из истории версий их отчетной формы.
    /// </summary>
    public static class ChangeDocFormNumForm
    {
        /// <summary>
        /// Shows the documents (DocFormChangerEditList) and the form versions of their type since the year before the tree's first
        /// year (DocFormInfoList.GetHistoryForDocType); the ticked documents, each under an exclusive lock, get the chosen version.
        /// Returns false when the user declined or there was nothing to convert; countDocChanged counts the documents whose form changed.
        /// </summary>
        public static bool DoChangeDocFormNum(List<Guid> docIds, int firstYearInTree, out int countDocChanged)
        {
            countDocChanged = 0;
            // A null or empty id list returns false, with countDocChanged already set to 0.
            if (docIds == null || docIds.Count == 0)
                return false;

            var docs = DocFormChangerEditList.GetDocuments(docIds);
            if (docs.Count == 0)
                return false;
            // Every document in the list is offered versions from the history of the type of
            // docs[0] only.
            var forms = DocFormInfoList.GetHistoryForDocType(docs[0].DocTypeId, firstYearInTree).ToList();

            using (var form = new XtraForm { Text = "Изменение версии бланка документа(ов)", Width = 560, Height = 330, StartPosition = FormStartPosition.CenterParent,
                FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false })
            {
                var docList = new CheckedListBox { Left = 10, Top = 30, Width = 525, Height = 150, CheckOnClick = true };
                foreach (var d in docs)
                    docList.Items.Add(string.Format("{0}: {1} (корр. {2}, экз. {3})", d.PeriodName, d.DocFormName, d.CorrectionNumber, d.InstanceNumber), d.Checked);
                var formCombo = new ComboBox { Left = 10, Top = 210, Width = 525, DropDownStyle = ComboBoxStyle.DropDownList };
                formCombo.Items.AddRange(forms.Select(f => (object)string.Format("{0} ({1}) с {2:dd.MM.yyyy}{3}", f.AltName, f.FormNum, f.BeginDate,
                    f.EndDate.HasValue ? string.Format(" по {0:dd.MM.yyyy}", f.EndDate) : string.Empty)).ToArray());
                // Preselects the current version of the first document. FindIndex returns -1 when
                // that version is not in the history, and Math.Max turns it into 0, the first
                // listed version.
                formCombo.SelectedIndex = Math.Max(0, forms.FindIndex(f => f.Id == docs[0].DocFormId));
                form.Controls.Add(new Label { Text = "Документы:", Left = 10, Top = 10, Width = 525 });
                form.Controls.Add(docList);
                form.Controls.Add(new Label { Text = "Версия бланка:", Left = 10, Top = 190, Width = 525 });
                form.Controls.Add(formCombo);
                var ok = new Button { Text = "Перевести", Left = 290, Top = 250, Width = 120, DialogResult = DialogResult.OK };
                form.Controls.Add(ok);
                form.Controls.Add(new Button { Text = "Отмена", Left = 415, Top = 250, Width = 120, DialogResult = DialogResult.Cancel });
                form.AcceptButton = ok;
                // Cancel, or no selected version, returns false before any document is touched.
                if (form.ShowDialog() != DialogResult.OK || formCombo.SelectedIndex < 0)
                    return false;
                // Ticks are copied back by index, so the documents the user unticked are skipped
                // by ChangeDocForm.
                for (int i = 0; i < docs.Count; i++)
                    docs[i].Checked = docList.GetItemChecked(i);
                countDocChanged = ChangeDocForm(docs, forms[formCombo.SelectedIndex].Id.Value);
            }
            // Returns true even when nothing was ticked or changed; the caller tells these cases
            // apart by countDocChanged.
            return true;
        }

        /// <summary>Gives the ticked documents not yet on the form the new form and saves them; returns how many changed.</summary>
        public static int ChangeDocForm(DocFormChangerEditList docs, Guid newDocFormId)
        {
            var notLocked = new List<string>();
            var locks = new List<Tuple<Guid, Guid?>>();
            try
            {
                // Documents already on the target form are skipped, so they are neither locked nor
                // counted.
                foreach (var d in docs.Where(d => d.Checked && d.DocFormId != newDocFormId))
                {
                    var tryLock = LockDocumentCommand.Execute(d.DocId, LockDocumentCommand.LockDocumentType.ExclusiveWrite);
                    // Any result other than Success puts the document on the warning list and
                    // leaves its NewDocFormId unset, so the save does not move it.
                    if (tryLock.LockResult != LockDocumentCommand.LockDocumentResult.Success)
                    {
                        notLocked.Add(d.PeriodName + ": " + d.DocFormName);
                        continue;
                    }
                    // The lock id is kept with the document id so the finally block releases
                    // exactly the locks that were taken.
                    locks.Add(Tuple.Create(d.DocId, (Guid?)tryLock.Id));
                    d.NewDocFormId = newDocFormId;
                }
                // Save runs once for the whole list, and only when at least one document was
                // locked. If it throws, the locks are still released and the exception propagates
                // without the warning.
                if (locks.Count > 0)
                    docs.Save();
            }
            finally
            {
                // Releases every lock taken, whether or not Save succeeded.
                foreach (var l in locks)
                    UnlockDocumentCommand.Execute(l.Item1, Environment.UserName, Environment.MachineName, l.Item2);
            }

            // The warning names the period and form of each document that could not be locked, and
            // it is shown only after all locks are released.
            if (notLocked.Count > 0)
                XtraMessageBox.Show("Документы открыты другим пользователем или удалены, версия бланка не изменена:" + Environment.NewLine + string.Join(Environment.NewLine, notLocked),
                    "Изменение версии бланка документа(ов)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Returns the number of documents locked, which is the number given the new form when
            // Save succeeded.
            return locks.Count;
        }
    }
}
