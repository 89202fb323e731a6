/*
 * Shows the result of checking generated XML files in a read-only text box. The text lists the
 * checked file names, then the count and lines of control-ratio errors, then the count and lines
 * of format-logic errors. When control-ratio errors exist, a button opens CrsErrorAccount over the
 * dict passed in. If that dialog ends with Retry, its result replaces the contents of dict in
 * place and this form closes with Retry. Closing any other way gives Cancel.
 */
namespace DrasaVex.Client.Desktop.ConvertExcelXml.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Протоколы проверок сформированных XML-файлов. "Исправить ошибки в счетах" открывает правку
    /// счетов (CrsErrorAccount); принятые правки заменяют данные счетов, и окно закрывается с Retry,
    /// чтобы вызывающий сформировал XML заново.
    /// </summary>
    public class CrsListError : XtraForm
    {
        public CrsListError(string caption, List<string> mess, List<string> schemaErrors, Dictionary<int, Dictionary<string, string>> dict,
            Guid docId, string[] files, int messCount, int schemaCount)
        {
            Text = caption;
            ClientSize = new Size(760, 520);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = ShowInTaskbar = false;
            string nl = Environment.NewLine;
            var text = new MemoEdit
            {
                Dock = DockStyle.Fill,
                Text = "Проверенные файлы: " + string.Join(", ", files.Select(Path.GetFileName)) + nl + nl +
                       "Ошибок по контрольным соотношениям: " + messCount + nl + string.Join(nl, mess) + nl + nl +
                       "Ошибок форматно-логического контроля: " + schemaCount + nl + string.Join(nl, schemaErrors)
            };
            text.Properties.ReadOnly = true;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new SimpleButton { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            // The button is enabled only when messCount is above zero, so schema errors alone
            // leave it disabled.
            var edit = new SimpleButton { Text = "Исправить ошибки в счетах", AutoSize = true, Enabled = messCount > 0 };
            edit.Click += (s, e) =>
            {
                using (var form = new CrsErrorAccount(docId.ToString(), dict))
                {
                    if (form.ShowDialog(this) != DialogResult.Retry) return;
                    var result = form.GetRezult();
                    // dict is cleared and refilled rather than reassigned, so a caller that still
                    // holds the same dictionary sees the corrected sheets.
                    dict.Clear();
                    foreach (var sheet in result) dict[sheet.Key] = sheet.Value;
                }
                // This line is reached only after the edit dialog returned Retry, and setting
                // DialogResult closes this modal form.
                DialogResult = DialogResult.Retry;
            };
            buttons.Controls.Add(close);
            buttons.Controls.Add(edit);
            Controls.Add(text);
            Controls.Add(buttons);
            // Esc acts like Закрыть and gives Cancel.
            CancelButton = close;
        }
    }
}
