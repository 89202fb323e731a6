/*
 * Lets the user pick one existing XML file for the named document. Pressing the import button
 * checks that the file exists, stores its path in LocalSettings and closes with OK. Cancel, or Esc
 * through CancelButton, closes without touching the setting. The form exposes no property with the
 * chosen path, so the saved setting is the only way the choice leaves the dialog.
 */
namespace DrasaVex.Client.Desktop.ConvertExcelXml.Forms
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

    /// <summary>
    /// Выбор XML-файла отчета CRS, из которого заполняются две первые вкладки документа; по OK
    /// путь запоминается в LocalSettings.ConverterXmlFirstTwoSheetDirIn, откуда его берет Fill.
    /// </summary>
    public class CrsImportTwoFirstSheet : XtraForm
    {
        private readonly ButtonEdit _file;

        public CrsImportTwoFirstSheet(string docName)
        {
            Text = "Импорт первых двух вкладок отчёта с уведомлениями по CRS";
            ClientSize = new Size(560, 150);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            // With auto-size off the label keeps a fixed 536 by 32 size, so a long document name
            // cannot widen it past the form.
            var doc = new LabelControl { Location = new Point(12, 12), AutoSizeMode = LabelAutoSizeMode.None, Size = new Size(536, 32), Text = "Документ: " + docName };
            var label = new LabelControl { Location = new Point(12, 52), Text = "XML-файл отчета:" };
            // Despite the setting's name, the value is a full file path, prefilled from the last
            // accepted import.
            _file = new ButtonEdit { Location = new Point(12, 70), Size = new Size(536, 20), Text = LocalSettings.Instance.ConverterXmlFirstTwoSheetDirIn };
            _file.ButtonClick += (s, e) =>
            {
                // The dialog starts from the path currently in the box.
                using (var dialog = new OpenFileDialog { Filter = "XML-файлы|*.xml", FileName = _file.Text })
                    if (dialog.ShowDialog(this) == DialogResult.OK) _file.Text = dialog.FileName;
            };
            var ok = new SimpleButton { Location = new Point(362, 110), Size = new Size(90, 26), Text = "Импорт" };
            ok.Click += (s, e) =>
            {
                // Only existence is checked; the file's content is not validated here.
                if (!File.Exists(_file.Text))
                {
                    XtraMessageBox.Show("Выберите существующий XML-файл.", Text);
                    return;
                }
                // Saved only after the check passes, so an invalid path never replaces the
                // remembered one.
                LocalSettings.Instance.ConverterXmlFirstTwoSheetDirIn = _file.Text;
                DialogResult = DialogResult.OK;
            };
            var cancel = new SimpleButton { Location = new Point(458, 110), Size = new Size(90, 26), Text = "Отмена", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { doc, label, _file, ok, cancel });
            CancelButton = cancel;
        }
    }
}
