/*
 * Downloads an installer file with a progress dialog, checks its SHA-256 against an expected value
 * taken from the command line, and then either starts it or leaves it in the folder. The
 * constructor reads positional arguments into readonly fields and wires the WebClient events.
 * Showing the form starts the download, the same button then cancels it, and the completion
 * handler validates the file and exits. Button text, control visibility and the picture box are
 * the state shared between handlers, and ClearLayout restores the idle look before each outcome is
 * drawn.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace DrasaVex.Setup
{
    public class UpdateDownloaderForm : Form
    {
        private readonly string _project;
        private readonly string _downloadUrl;
        private readonly string[] _args;
        private readonly string _downloadFolder;
        private readonly string _fileName;
        private readonly string _version;
        /// <summary>
        /// Starts empty so that, when no third argument is given, ValidateFileHash accepts the file
        /// without hashing it.
        /// </summary>
        private readonly string _hash = string.Empty;
        private readonly string _msgCaption;
        private readonly string _msgErrCaption;
        /// <summary>
        /// One client is used for both starting and cancelling, so CancelAsync reaches the download
        /// that is running.
        /// </summary>
        private readonly WebClient _webClient = new WebClient();
        /// <summary>
        /// Stays 0, which launches the downloaded file, unless a sixth argument parses as an
        /// integer.
        /// </summary>
        private int _mode;

        private IContainer components;
        private Label titleLabel;
        private ProgressBar progressBar;
        private PictureBox pictureBox;
        private FolderBrowserDialog folderBrowserDialog;
        private Button DoButton;
        private BindingSource updaterFormBindingSource;
        private Label progressLabel;
        private Button CloseButton;

        /// <summary>
        /// Any normal close sets this to 1; a successful download ends the process through
        /// Environment.Exit(0) instead.
        /// </summary>
        public int ExitCode { get; set; }

        #region ctor

        public UpdateDownloaderForm(string[] args)
        {
            _args = args;
            InitializeComponent();

            updaterFormBindingSource.DataSource = this;


            try
            {
                // Arguments are positional: file name, version, expected hash, target folder, URL
                // and mode, and each one past the first is optional.
                if (_args.Any() && !string.IsNullOrEmpty(_args[0]))
                {
                    _fileName = _args[0];
                }
                else
                {
                    _fileName = "Setup_B2N.exe";
                }

                if (_args.Count() > 1)
                {
                    _version = _args[1];
                }

                if (_args.Count() > 2)
                {
                    _hash = _args[2];
                }

                // A folder argument is used only if it already exists; otherwise the file goes to
                // the user's temp path.
                if (_args.Count() > 3 && Directory.Exists(_args[3]))
                {
                    _downloadFolder = _args[3];
                }
                else
                {
                    _downloadFolder = Path.GetTempPath();
                }

                if (_args.Count() > 4)
                {
                    _downloadUrl = _args[4];
                }

                int mode;
                if (_args.Count() > 5 && int.TryParse(_args[5], out mode))
                {
                    _mode = mode; // 0 - запустить установку скачанного дистрибутива, 1 - не запускать (для подготовки дистр. на флешку)
                }

                // The check is case-sensitive, so a URL containing "PG" selects the PostgreSQL
                // caption and one containing only "pg" does not.
                _project = _downloadUrl.Contains("PG") ? "Баланс-2Н для PostgreSQL" : "Баланс-2Н";
                _msgCaption = "Загрузка обновления " + _project;
                _msgErrCaption = "Ошибка при загрузке обновления " + _project;
                Text = _msgCaption;

                // The system proxy is given the current user's default credentials as well, so
                // downloads can pass an authenticating proxy.
                _webClient.Credentials = CredentialCache.DefaultCredentials;
                _webClient.Proxy = WebRequest.GetSystemWebProxy();
                if (_webClient.Proxy != null)
                {
                    _webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }

                // DownloadFileAsync is started from the UI thread, so these events come back on it
                // and the handlers touch controls directly.
                _webClient.DownloadProgressChanged += WcOnDownloadProgressChanged;
                _webClient.DownloadFileCompleted += WcOnDownloadFileCompleted;
            }
            catch (Exception ex)
            {
                ClearLayout();
                ShowError(ex);
                Close();
            }
        }

        #endregion

        private void DoButton_Click(object sender, EventArgs e)
        {
            StartOrCancelDownload();
        }

        private void StartOrCancelDownload()
        {
            // The button text doubles as the running flag: "Прервать" means a download is in
            // progress, and any other text starts a new one.
            if (DoButton.Text == "Прервать")
            {
                CancelDownload();
                return;
            }

            if (string.IsNullOrEmpty(_downloadFolder))
            {
                MessageBox.Show("Не указана папка для загрузки.", _msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!Directory.Exists(_downloadFolder))
            {
                MessageBox.Show("Указанная папка для загрузки не существует.", _msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                MessageBox.Show("Отсутствует подключение к интернету. Загрузка невозможна.", _msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            try
            {
                DoButton.Text = "Прервать";
                CloseButton.Visible = false;
                titleLabel.Text = _msgCaption + " версии " + _version;
                progressBar.Visible = true;
                progressLabel.Visible = true;

                // Returns at once; the outcome, including failures during transfer, arrives later
                // in WcOnDownloadFileCompleted.
                _webClient.DownloadFileAsync(new Uri(_downloadUrl), Path.Combine(_downloadFolder, _fileName));

            }
            catch (Exception ex)
            {
                ClearLayout();
                ShowError(ex);
            }
        }

        /// <summary>
        /// Puts the controls back into the idle state; the caller then overwrites the title or
        /// image to show the specific result.
        /// </summary>
        private void ClearLayout()
        {
            DoButton.Text = "Загрузить";
            progressBar.Value = 0;
            progressBar.Visible = false;
            progressLabel.Visible = false;
            titleLabel.Text = _msgCaption;
            pictureBox.Image = Properties.Resources.Download_32x32;
            CloseButton.Visible = false;
        }

        private void WcOnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ClearLayout();

            // CancelAsync ends up here with Cancelled set, and the button is left as "Загрузить"
            // so a new click restarts the download.
            if (e.Cancelled)
            {
                titleLabel.Text = "Загрузка была прервана пользователем.";
                CloseButton.Visible = true;
                return;
            }

            if (e.Error != null)
            {
                ShowError(e.Error);
                return;
            }

            DoButton.Visible = false;

            titleLabel.Text = _msgCaption + " завершена.";
            pictureBox.Image = Properties.Resources.Technology_32x32;

            if (ValidateFileHash(Path.Combine(_downloadFolder, _fileName)))
            {
                pictureBox.Image = Properties.Resources.CheckBox_32x32;
                titleLabel.Text = "Проверка загруженного дистрибутива " + _project + " успешно завершена.";

                // Repaints the success message before Process.Start and Environment.Exit, which
                // would otherwise end the process before the label is drawn.
                Application.DoEvents();

                if (_mode == 0)
                {
                    Process.Start(Path.Combine(_downloadFolder, _fileName));
                }
                // Ends the whole process with code 0 whether or not the installer was started, so
                // ExitCode and the closing handlers are bypassed.
                Environment.Exit(0);
            }
            else
            {
                pictureBox.Image = Properties.Resources.Error_32x32;
                titleLabel.Text = "Дистрибутив " + _project + " поврежден или загружен не полностью. Установка невозможна.";
                CloseButton.Visible = true;
                // Both buttons are shown again so the user can retry the download or close with
                // exit code 1.
                DoButton.Visible = true;
            }
        }

        private void WcOnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Integer division truncates, for example 1,536,500 bytes shows as 1500 Кб; an unknown
            // total of -1 shows as 0.
            long totalByteLoaded = e.BytesReceived / 1024;
            long totalBytes = e.TotalBytesToReceive / 1024;

            progressLabel.Text = string.Format("Загружено {0} Кб из {1} Кб", totalByteLoaded, totalBytes);

            // ProgressPercentage runs from 0 to 100, which matches the ProgressBar's default
            // range.
            progressBar.Value = e.ProgressPercentage;
        }

        private void CancelDownload()
        {
            _webClient.CancelAsync();
        }

        /// <summary>
        /// Returns true when no expected hash was given or the file's SHA-256 matches it; any error
        /// while reading the file is reported and yields false.
        /// </summary>
        private bool ValidateFileHash(string filePath)
        {
            bool result = false;

            titleLabel.Text = "Проверка загруженного дистрибутива " + _project + " ...";
            Application.DoEvents();

            try
            {
                if (string.IsNullOrEmpty(_hash))
                {
                    result = true;
                }
                else
                {
                    SHA256 sha256 = SHA256.Create();

                    string testHash = string.Empty;
                    using (var fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
                    {
                        fs.Position = 0;
                        var hashValue = sha256.ComputeHash(fs);
                        var sb = new StringBuilder();
                        foreach (var b in hashValue)
                        {
                            // "x2" produces two lowercase hex digits per byte, so a 32-byte digest
                            // becomes a 64-character string.
                            sb.Append(b.ToString("x2"));
                        }

                        testHash = sb.ToString();
                        // The comparison ignores case, so an expected hash written in uppercase
                        // hex still matches the lowercase string built above.
                        result = string.Equals(_hash, testHash, StringComparison.CurrentCultureIgnoreCase);
                    }
                }
            }
            catch (Exception ex)
            {
                // After this returns false, the caller replaces the error title with the
                // damaged-file message but keeps the dialog's details.
                ClearLayout();
                ShowError(ex);
                result = false;
            }
            return result;
        }

        private void ShowError(Exception ex)
        {
            // The stack trace is included so the message box shows where the failure happened, not
            // only its text.
            string errorText = ex.Message + "\n\n" + ex.StackTrace;

            titleLabel.Text = _msgErrCaption;
            pictureBox.Image = Properties.Resources.Error_32x32;
            CloseButton.Visible = true;
            MessageBox.Show(errorText, _msgErrCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void UpdaterForm_Shown(object sender, EventArgs e)
        {
            // Starts the download automatically once the window first appears, with no click
            // needed.
            StartOrCancelDownload();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            ExitCode = 1;
            Close();
        }

        private void UpdaterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void UpdaterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, so closing the form by any route other than the process exit
            // reports 1.
            ExitCode = 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the fixed dialog layout and attaches the Click, Shown and closing handlers that
        /// drive the flow above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateDownloaderForm));
            this.titleLabel = new Label();
            this.progressBar = new ProgressBar();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.DoButton = new Button();
            this.progressLabel = new Label();
            this.pictureBox = new PictureBox();
            this.CloseButton = new Button();
            this.updaterFormBindingSource = new BindingSource();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            ((ISupportInitialize)(this.updaterFormBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.titleLabel.Location = new Point(51, 16);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(174, 13);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Загрузка обновления Баланс-2Н";
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(51, 34);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(466, 11);
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // DoButton
            // 
            this.DoButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.DoButton.Location = new Point(417, 57);
            this.DoButton.Name = "DoButton";
            this.DoButton.Size = new Size(100, 23);
            this.DoButton.TabIndex = 6;
            this.DoButton.Text = "Загрузить обновление";
            this.DoButton.UseVisualStyleBackColor = true;
            this.DoButton.Click += new EventHandler(this.DoButton_Click);
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.ForeColor = SystemColors.ControlText;
            this.progressLabel.Location = new Point(51, 57);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new Size(46, 13);
            this.progressLabel.TabIndex = 7;
            this.progressLabel.Text = "             ";
            this.progressLabel.Visible = false;
            // 
            // pictureBox
            // 
            this.pictureBox.Image = Properties.Resources.Download_32x32;
            this.pictureBox.Location = new Point(11, 13);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(32, 32);
            this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 2;
            this.pictureBox.TabStop = false;
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(311, 57);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(100, 23);
            this.CloseButton.TabIndex = 8;
            this.CloseButton.Text = "Закрыть";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Visible = false;
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
            // 
            // updaterFormBindingSource
            // 
            this.updaterFormBindingSource.DataSource = typeof(UpdateDownloaderForm);
            // 
            // UpdaterForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(529, 90);
            this.ControlBox = false;
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.DoButton);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UpdaterForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Загрузка обновления Баланс-2Н";
            this.FormClosing += new FormClosingEventHandler(this.UpdaterForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.UpdaterForm_FormClosed);
            this.Shown += new EventHandler(this.UpdaterForm_Shown);
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            ((ISupportInitialize)(this.updaterFormBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
