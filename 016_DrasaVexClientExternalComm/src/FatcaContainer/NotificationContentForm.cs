/*
 * Turns a decoded FATCA notification into captioned text lines in a read-only memo. A load method
 * adds the header, the content text and, for a valid-file notice, each record with its error codes
 * explained from the dictionaries, then the requested action. Every piece passes through Add,
 * which skips empty values, so missing fields leave no line. Show then copies the collected lines
 * into the memo. Lines accumulate in _lines and are never cleared, so loading a second
 * notification into the same form shows both.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.ExternalComm.FatcaContainer.Dictionaries;
using DrasaVex.Client.ExternalComm.FatcaContainer.ErrorNotificationDefinition;
using DrasaVex.Client.ExternalComm.FatcaContainer.ValidNotificationDefinition;

namespace DrasaVex.Client.ExternalComm.FatcaContainer
{
    /// <summary>
    /// Shows a decrypted IRS notification as text: its header, the meaning of its code, the records
    /// with errors and their field errors explained from the dictionaries, and the action requested.
    /// </summary>
    public class NotificationContentForm : XtraForm
    {
        private readonly MemoEdit _text = new MemoEdit { Dock = DockStyle.Fill };
        private readonly List<string> _lines = new List<string>();

        /// <summary>
        /// Only the file name is used, for the caption; the content comes from the load methods.
        /// </summary>
        public NotificationContentForm(string notificationPath)
        {
            Text = "Уведомление IRS: " + Path.GetFileName(notificationPath);
            ClientSize = new System.Drawing.Size(760, 520);
            StartPosition = FormStartPosition.CenterParent;
            _text.Properties.ReadOnly = true;
            Controls.Add(_text);
        }

        /// <summary>
        /// Unlike LoadErrorNotification, this has no null check, so the notification must not be
        /// null.
        /// </summary>
        public void LoadValidFileNotification(FATCAValidFileNotificationType notification)
        {
            AddHeader(notification.FATCANotificationHeaderGrp);
            Add("Содержание", notification.NotificationContentTxt);
            // A missing record or field group is treated as empty.
            foreach (var record in notification.FATCARecordErrorGrp ?? new FATCARecordErrorGrpType[0])
            {
                // A blank line separates each record from the lines above it.
                _lines.Add("");
                Add("Запись", record.DocRefId);
                Add("Ошибка записи", record.RecordLevelErrorCd);
                // A null code is looked up as an empty string; only a non-null result adds the
                // description and the corrective action.
                var item = FatcaRecordLevelError.TryGetValue(record.RecordLevelErrorCd ?? "");
                if (item != null)
                {
                    Add("  Описание", item.BriefDescription + ". " + item.FullDescription);
                    Add("  Что сделать", item.CorrectiveAction);
                }
                foreach (var field in record.FieldErrorGrp ?? new FieldErrorGrpType[0])
                {
                    FieldErrorDictionary.Translate(field.FieldNm ?? "", field.FieldErrorTxt, out string part, out string ru);
                    // Shows "part: text" when a part is found, uses the translated text when there
                    // is one and otherwise falls back to the original field error text.
                    Add("  Поле " + field.FieldNm, (part != null ? part + ": " : "") + (ru ?? field.FieldErrorTxt));
                }
            }
            AddAction(notification.ActionRequestedGrp);
            Show();
        }

        public void LoadErrorNotification(FATCAFileErrorNotificationType notification)
        {
            if (notification == null)
                return;
            AddHeader(notification.FATCANotificationHeaderGrp);
            Add("Содержание", notification.NotificationContentTxt);
            AddAction(notification.ActionRequestedGrp);
            Show();
        }

        private void AddHeader(FATCANotificationHeaderGrpType header)
        {
            if (header == null)
                return;
            Add("Идентификатор", header.FATCANotificationRefId);
            Add("Дата", header.FATCANotificationCreateTs);
            Add("Код уведомления", header.FATCANotificationCd?.Value);
            // The lookup follows the same null-to-empty rule as the record codes.
            var item = FatcaNotifyCodeDictionary.TryGetValue(header.FATCANotificationCd?.Value ?? "");
            if (item != null)
            {
                Add("  Описание", item.BriefDescription + ". " + item.FullDescription);
                Add("  Что сделать", item.CorrectiveAction);
            }
            Add("Контакты", header.ContactInformationTxt);
        }

        private void AddAction(ActionRequestedGrpType action)
        {
            if (action == null)
                return;
            _lines.Add("");
            Add("Требуемые действия", action.ActionRequestedTxt);
            Add("Срок", action.ActionRequestedDueDateTxt);
        }

        private void Add(string caption, string value)
        {
            if (!string.IsNullOrEmpty(value))
                _lines.Add(caption + ": " + value);
        }

        /// <summary>
        /// Hides Form.Show inside this class, so the load methods only fill the memo and never
        /// display the form; the caller shows it.
        /// </summary>
        private new void Show()
        {
            _text.Lines = _lines.ToArray();
        }
    }
}
