/*
 * Gathers XML report files and turns them into one Excel file in an existing folder. In document
 * mode, when a document id is given, the input files come instead from exporting that document.
 * Both path boxes start from LocalSettings and are saved back only after a successful conversion,
 * so a failed run keeps the remembered paths. The form closes with OK only when the converter's
 * return value ends in ".xlsx"; any other return value is shown to the user as the error text.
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
    using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
    using DrasaVex.Client.Main.Export;

    /// <summary>
    /// Конвертер в Excel-файл: XML-файлы отчета CRS (или, для документа docId, его выгрузка) 
    /// переводятся в Excel-файл конвертера в выбранной папке.
    /// </summary>
    public class ConvertXmlToExcelForm : XtraForm
    {
        /// <summary>
        /// When set, the file picker is hidden and Convert replaces whatever is in _files with the
        /// exported files.
        /// </summary>
        private readonly Guid? _docId;
        /// <summary>
        /// Passed through unchanged to ConvertXmlToExcelBackground.
        /// </summary>
        private readonly string _correctionNumber;
        private readonly ButtonEdit _files;
        private readonly ButtonEdit _dir;

        public ConvertXmlToExcelForm(Guid? docId, string correctionNumber)
        {
            _docId = docId;
            _correctionNumber = correctionNumber;
            Text = "Конвертер в Excel-файл сведений Отчета по ОЭСР из XML-файла";
            ClientSize = new Size(560, 170);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var label1 = new LabelControl { Location = new Point(12, 12), Text = docId.HasValue ? "XML-файл: выгрузка выбранного документа" : "XML-файлы отчета:" };
            _files = new ButtonEdit { Location = new Point(12, 30), Size = new Size(536, 20), Visible = !docId.HasValue, Text = LocalSettings.Instance.ConverterExcelXmlFileIn };
            _files.ButtonClick += (s, e) =>
            {
                // A multiple selection is kept as one semicolon-joined string, for example
                // "a.xml;b.xml", which Convert splits back into paths.
                using (var dialog = new OpenFileDialog { Filter = "XML-файлы|*.xml", Multiselect = true })
                    if (dialog.ShowDialog(this) == DialogResult.OK) _files.Text = string.Join(";", dialog.FileNames);
            };
            var label2 = new LabelControl { Location = new Point(12, 64), Text = "Папка для Excel-файла:" };
            _dir = new ButtonEdit { Location = new Point(12, 82), Size = new Size(536, 20), Text = LocalSettings.Instance.ConverterExcelXmlDirOut };
            _dir.ButtonClick += (s, e) =>
            {
                // The browser opens at the folder currently typed in the box.
                using (var dialog = new FolderBrowserDialog { SelectedPath = _dir.Text })
                    if (dialog.ShowDialog(this) == DialogResult.OK) _dir.Text = dialog.SelectedPath;
            };
            var ok = new SimpleButton { Location = new Point(332, 130), Size = new Size(120, 26), Text = "Конвертировать" };
            ok.Click += (s, e) => Convert();
            var cancel = new SimpleButton { Location = new Point(458, 130), Size = new Size(90, 26), Text = "Закрыть", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { label1, _files, label2, _dir, ok, cancel });
            CancelButton = cancel;
        }

        private void Convert()
        {
            // Paths that no longer exist are dropped silently, so "a.xml;gone.xml" gives only
            // a.xml. An empty box gives an empty list.
            List<string> files = _files.Text.Split(';').Where(File.Exists).ToList();
            Exporter exporter = null;
            if (_docId.HasValue)
            {
                // The document is exported in full to the temp folder; those files are removed after.
                exporter = new Exporter { IsCrsFullExport = true };
                // A failed export gives an empty list, which the check below reports as an export
                // failure.
                files = exporter.ExportDocument(_docId.Value, Path.GetTempPath()) ? exporter.ExportResult.AllFileNames() : new List<string>();
            }
            if (files.Count == 0 || !Directory.Exists(_dir.Text))
            {
                // In document mode an empty list can only mean the export failed; otherwise the
                // user is asked to pick files and an existing folder.
                XtraMessageBox.Show(_docId.HasValue && files.Count == 0 ? "Не удалось выгрузить документ в XML-файл." : "Выберите XML-файлы отчета и существующую папку.", Text);
                return;
            }
            string result = new ConvertXmlToExcelBackground(files.ToArray(), _dir.Text, _correctionNumber).Proccess();
            // Exported temp files are deleted before the result is checked, so they are removed
            // even when the conversion fails.
            if (exporter != null) files.ForEach(File.Delete);
            // The converter returns either the name of the produced file or an error message, and
            // the extension tells them apart.
            if (!result.EndsWith(".xlsx"))
            {
                XtraMessageBox.Show(result, Text);
                return;
            }
            // In document mode the input box was hidden, so the remembered file list is left as it
            // was.
            if (!_docId.HasValue) LocalSettings.Instance.ConverterExcelXmlFileIn = _files.Text;
            LocalSettings.Instance.ConverterExcelXmlDirOut = _dir.Text;
            // The result is joined to the output folder, so it is treated as a bare file name.
            LocalSettings.Instance.ConverterLastMakeExcel = Path.Combine(_dir.Text, result);
            XtraMessageBox.Show("Сформирован Excel-файл: " + result, Text);
            DialogResult = DialogResult.OK;
        }
    }
}
