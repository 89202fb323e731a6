/*
 * Shows a dialog with one date picker, prefilled with the document's signing date or with today.
 * In read-only mode the picker and OK are disabled, so only Отмена is left. OK sends the document
 * id, the target status and the picked date, together with the warrant and signer ids read
 * unchanged from the document, in one DocumentChangeStatusAndSigning call, then closes with OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.DocumentLight.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Signers.Command;

namespace DrasaVex.Client.Desktop.DocumentSigning
{
    /// <summary>
    /// Puts a document into "Ready" with a signing date; the signers and warrants the document holds are kept.
    /// With subscribeOnly the status stays and only the signing is recorded.
    /// </summary>
    public class DocumentSigningForm : XtraForm
    {
        private readonly DocumentLightEdit _doc;
        private readonly bool _subscribeOnly;
        private readonly DateTimePicker _date = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Top };

        public DocumentSigningForm(DocumentLightEdit doc, bool readOnly, bool subscribeOnly)
        {
            _doc = doc;
            _subscribeOnly = subscribeOnly;
            Text = subscribeOnly ? "Подписание документа" : "Перевод в состояние \"Готов к сдаче\"";
            ClientSize = new System.Drawing.Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            _date.Value = doc.SigningDate ?? DateTime.Today;
            _date.Enabled = !readOnly;
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, Enabled = !readOnly };
            var cancel = new Button { Text = "Отмена", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            ok.Click += OkClick;
            // Docking takes the last added control first. The label therefore sits at the very top
            // above the picker, and OK sits at the very bottom below Отмена.
            Controls.Add(_date);
            Controls.Add(new Label { Text = "Дата подписания:", Dock = DockStyle.Top, Height = 24 });
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void OkClick(object sender, EventArgs e)
        {
            // The status is the document's current one when _subscribeOnly is set, otherwise
            // Ready. Date drops the time of day, for example 12.03 14:25 becomes 12.03 00:00.
            DocumentChangeStatusAndSigning.Execute(_doc.Id, _subscribeOnly ? _doc.Status : DocumentStatus.Ready, _date.Value.Date,
                _doc.EnvoyWarrantId, _doc.AccGeneralWarrantId, _doc.HeadSignId, _doc.AccGeneralSignId, _doc.EnvoySignId, _doc.ExecutorSignId);
            // DialogResult is set only after Execute returns, so a call that throws does not close
            // the dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
