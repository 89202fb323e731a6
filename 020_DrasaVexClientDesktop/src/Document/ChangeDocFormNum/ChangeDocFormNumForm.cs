using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Desktop.Document.ChangeDocFormNum
{
    /// <summary>
    /// Изменение версии бланка документов: перевод на версию бланка, действующую в их отчетном периоде.
    /// </summary>
    public static class ChangeDocFormNumForm
    {
        /// <summary>
        /// Asks for confirmation, then converts each document (under an exclusive lock) to the current form of its period.
        /// Returns false when the user declined or there was nothing to convert; countDocChanged counts the documents whose form changed.
        /// </summary>
        public static bool DoChangeDocFormNum(List<Guid> docIds, int firstYearInTree, out int countDocChanged)
        {
            countDocChanged = 0;
            if (docIds == null || docIds.Count == 0)
                return false;

            if (XtraMessageBox.Show(string.Format("Перевести выбранные документы ({0}) на версию бланка, действующую в их отчетном периоде?", docIds.Count),
                    "Изменение версии бланка документа(ов)", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;

            var notLocked = new List<string>();
            foreach (var docId in docIds)
            {
                var before = NavigatorReportSlotInfo.GetObject(docId);
                var tryLock = LockDocumentCommand.Execute(docId, LockDocumentCommand.LockDocumentType.ExclusiveWrite);
                if (tryLock.LockResult != LockDocumentCommand.LockDocumentResult.Success)
                {
                    notLocked.Add(before.ReportSlotName);
                    continue;
                }
                try
                {
                    UpdateDocFormCommand.Execute(docId, ObsoleteDocFormActions.Update);
                    if (NavigatorReportSlotInfo.GetObject(docId).DocFormId != before.DocFormId)
                        countDocChanged++;
                }
                finally
                {
                    UnlockDocumentCommand.Execute(docId, Environment.UserName, Environment.MachineName, tryLock.Id);
                }
            }

            if (notLocked.Count > 0)
                XtraMessageBox.Show("Документы открыты другим пользователем или удалены, версия бланка не изменена:" + Environment.NewLine + string.Join(Environment.NewLine, notLocked),
                    "Изменение версии бланка документа(ов)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }
    }
}
