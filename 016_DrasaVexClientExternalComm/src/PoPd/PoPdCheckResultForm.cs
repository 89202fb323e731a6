/*
 * Shows a check protocol produced by the external checker and lets the user take it out of the
 * app. On load, the HTML log is shown in the embedded browser. One button passes the HTML log to
 * the system shell to open, and another copies either log to a file the user picks. Both paths are
 * fixed at construction and either may be null or empty, so each handler checks them on its own.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.ExternalComm.PoPd
{
    public partial class PoPdCheckResultForm : Form
    {
        private readonly string _htmlLogFile;
        private readonly string _xmlLogFile;

        /// <summary>
        /// InitializeComponent creates webBrowser and wires the Load handler. The paths are only
        /// read later, on Load or on a click, so storing them after it is enough.
        /// </summary>
        public PoPdCheckResultForm(string htmlLogFile, string xmlLogFile)
        {
            InitializeComponent();
            _htmlLogFile = htmlLogFile;
            _xmlLogFile = xmlLogFile;
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PoPdCheckResultForm_Load(object sender, EventArgs e)
        {
            // Navigates only to an existing file. A missing or empty path leaves the control on a
            // blank page instead.
            if (!string.IsNullOrEmpty(_htmlLogFile) && File.Exists(_htmlLogFile))
            {
                webBrowser.Navigate(_htmlLogFile);
                webBrowser.Focus();
            }
            else
                // сброс браузера на пустую страницу
                webBrowser.Navigate("about:blank");
        }

        private void btnOpenInBrowser_Click(object sender, EventArgs e)
        {
            try
            {
                // With a plain file path, Process.Start hands it to the shell's default handler
                // for .html. Any failure, including a null or missing path, is swallowed with no
                // message.
                Process.Start(_htmlLogFile);
            }
            catch
            {
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var filter = string.Empty;
            var defFileName = string.Empty;

            var selFileName = string.Empty;

            try
            {
                // Builds the dialog filter from whichever logs exist. With both, the filter is
                // "html|…|xml|…" and the default name comes from the HTML log. With only XML, the
                // XML entry stands alone and names the file. With neither, the filter stays empty.
                if(!string.IsNullOrEmpty(_htmlLogFile))
                {
                    filter = "html-файл (*.html)|*.html";
                    defFileName = Path.GetFileName(_htmlLogFile);
                }

                if(!string.IsNullOrEmpty(_xmlLogFile))
                {
                    filter = filter + (string.IsNullOrEmpty(filter) ? "" : "|") + "xml-файл (*.xml)|*.xml";
                    if (string.IsNullOrEmpty(defFileName))
                        defFileName = Path.GetFileName(_xmlLogFile);
                }

                var dialog = new SaveFileDialog
                {
                    Filter = filter,
                    Title = "Укажите имя файла для сохранения",
                    FileName = defFileName
                };
                
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                var selExt = Path.GetExtension(dialog.FileName);
                // GetExtension returns null only for a null path. A name with no extension gives
                // "" and falls to the default branch.
                if (selExt == null)
                    return;

                string sourceName;
                
                // исходя из выбранного формата определяем исходный файл
                switch (selExt.ToLower())
                {
                    case ".html":
                    case ".htm":
                        sourceName = !string.IsNullOrEmpty(_htmlLogFile) ? _htmlLogFile : _xmlLogFile;
                        break;
                    case ".xml":
                        sourceName = !string.IsNullOrEmpty(_xmlLogFile) ? _xmlLogFile : _htmlLogFile;
                        break;
                    default:
                        sourceName = string.IsNullOrEmpty(_htmlLogFile) ? _xmlLogFile : _htmlLogFile;
                        break;
                }

                if (string.IsNullOrEmpty(sourceName))
                    return;

                // selFileName is set just before the copy, so the error message names the target
                // only when File.Copy itself fails. Earlier failures show an empty name.
                selFileName = dialog.FileName;
                // The third argument makes File.Copy overwrite an existing file. SaveFileDialog
                // has already asked about overwriting by default.
                File.Copy(sourceName, selFileName, true);
            }
            catch (Exception exception)
            {
                var msg = $"Ошибка при сохранении файла {selFileName}.";
                XtraMessageBox.Show(msg + "\n\n" + exception.Message, "Ошибка", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }
    }
}
