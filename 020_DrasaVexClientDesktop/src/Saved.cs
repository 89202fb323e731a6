/*
 * Shows a modal notice that an export finished, then lets the user close it, open the export
 * folder with the shell, or pass the folder's Files.b2t to an external viewer. Execute must run
 * first, since it stores the folder the buttons use.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop
{
    public partial class Saved : DevExpress.XtraEditors.XtraForm
    {
        private string path_ = "";

        public Saved()
        {
            InitializeComponent();
        }

        public void Execute(string path)
        {
            // The stored folder gets Files.b2t appended directly at launch, so it is kept in the
            // form B2Utils.slash returns.
            path_ = B2Utils.slash(path);
            path_lbl.Text = "Выгрузка завершена." + Environment.NewLine + "Папка выгрузки: " + path_;
            // Blocks until the dialog closes, owned by the open form named MainForm.
            this.ShowDialog(Application.OpenForms["MainForm"]);
        }

        // Кнопка закрытия
        private void Close_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // Кнопка открытия проводником
        private void open_btn_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(path_);
            this.Close();
        }

        // Кнопка открытия в ФАЭД
        private void faed_btn_Click(object sender, EventArgs e)
        {
            string path = B2Utils.B2W_Path();
            // An empty result is treated as the viewer not being installed.
            if (path == "")
            {
                MessageBox.Show("Программа \"Баланс-2: ФАЭД\" не установлена.", "ФАЭД");
                return;
            }
            string exe = path + "B2_EDViewer.exe";
            if (!System.IO.File.Exists(exe))
            {
                MessageBox.Show("Основной файл программы \"Баланс-2: ФАЭД\" не найден.", "ФАЭД");
                return;
            }
            try
            {
                // The quotes keep a folder path containing spaces as one argument.
                System.Diagnostics.Process.Start(exe, "\"" + path_ + "Files.b2t\"");
                this.Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open on failure, so the other buttons remain usable.
                MessageBox.Show("При запуске программы \"Баланс-2: ФАЭД\" произошла ошибка: " + ex.Message, "ФАЭД");
            }
        }
    }
}
