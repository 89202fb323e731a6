/*
 * Wires up the pages of the KLADR installation wizard: each Controller subclass attaches event
 * handlers to controls of the shared WizardInstallKladr form when Init is called. The archive path
 * passes through form.PathToArch, which the path-selection and download pages write and the
 * prepare page reads to open the 7z archive and check its entries against
 * WizardInstallKladr.KladrFiles. Each page reports its progress through PageStates.UpdateState
 * with FirstShow, Completed or Error. Init only subscribes handlers, so calling it again for a
 * page would subscribe them twice.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors;
using NLog;
using SevenZipExtractor;
using System.IO;


namespace DrasaVex.Client.Desktop.WizardInstallKladr.Internal
{
    /// <summary>
    /// Base for per-page controllers; Init receives the form and the page it drives, and all
    /// behavior is attached through event subscriptions.
    /// </summary>
    internal abstract class Controller
    {
        public abstract void Init(WizardInstallKladr form, BaseWizardPage page);
    }

    internal class ControllerPageChoice : Controller
    {
        public override void Init(WizardInstallKladr form, BaseWizardPage page)
        {
            // Any change of selection in the method radio group enables Next, set on
            // form.wpChoiceMethod rather than on the page argument.
            form.rgChoiceMethod.SelectedIndexChanged += (o, ev) => form.wpChoiceMethod.AllowNext = true;
        }
    }

    internal class ControllerPagePrepare : Controller
    {
        /// <summary>
        /// Backs gridControl1; it is created once in InitGridData and only cleared on each
        /// validation, so the grid keeps the same data source.
        /// </summary>
        private DataTable _data;

        public override void Init(WizardInstallKladr form, BaseWizardPage page)
        {
            InitGridData(form);
            // Collects the keys of transitions whose Next delegate returns this page; transitions
            // without a Next delegate are skipped. Next() is called only here, so the list
            // reflects how transitions resolve at Init time.
            var pagesBefore = form.TransWiz.Transitions
                .Where(x => x.Value.Next != null && page == x.Value.Next())
                .Select(x => x.Key)
                .ToList();

            form.wizardControl1.SelectedPageChanged += (o, ev) =>
            {
                // Arriving on a page that leads here resets this page to FirstShow, so the next
                // validation starts from a fresh state.
                if (pagesBefore.Contains(ev.Page))
                {
                    PageStates.UpdateState(form, page, PageStates.States.FirstShow);
                }

                if (ev.Page == page)
                {
                    // Validation runs on every entry into the page, so a newly chosen or
                    // downloaded archive is checked again.
                    Validate(form, page);
                }
            };
        }

        private void InitGridData(WizardInstallKladr form)
        {
            _data = new System.Data.DataTable();
            // Holds the state text "Успешно", "Предупреждение" or "Ошибка" written by Validate,
            // which AddPictureColumn maps to an icon.
            _data.Columns.Add("Состояние");
            _data.Columns.Add("Имя файла");
            _data.Columns.Add("Сообщение");
            form.gridControl1.DataSource = _data;
            AddPictureColumn(form, "Состояние");
            form.gridView1.Columns["Имя файла"].MaxWidth = 130;
        }

        private void AddPictureColumn(WizardInstallKladr form, string oldColumn)
        {
            var nameColPict = "Картинка";
            // The text state column stays in the data but is hidden; an unbound column inserted at
            // position 0 shows an image in its place.
            var colState = form.gridView1.Columns[oldColumn];
            colState.Visible = false;
            var colPict = form.gridView1.Columns.Insert(0);
            colPict.Caption = " ";
            colPict.FieldName = nameColPict;
            colPict.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            colPict.ColumnEdit = form.repositoryItemPictureEdit1;
            colPict.Visible = true;
            colPict.VisibleIndex = 0;
            colPict.MaxWidth = 38;
            // The unbound column has no data of its own, so the grid asks for each row's value
            // here: the source row's hidden state text picks the warning, error or success image
            // from imgCol1, and any other text leaves the value unset.
            form.gridView1.CustomUnboundColumnData += (o, ev) =>
            {
                if (ev.Column.FieldName == nameColPict)
                {
                    string val = form.gridView1.GetListSourceRowCellValue(ev.ListSourceRowIndex, colState).ToString();
                    if (val == "Предупреждение")
                    {
                        ev.Value = form.imgCol1.Images["warning"];
                    }
                    if (val == "Ошибка")
                    {
                        ev.Value = form.imgCol1.Images["error"];
                    }
                    if (val == "Успешно")
                    {
                        ev.Value = form.imgCol1.Images["success"];
                    }
                }
            };
        }

        private void Validate(WizardInstallKladr form, BaseWizardPage page)
        {
            // Rows from an earlier run are removed first, so repeated entries into the page don't
            // pile up rows.
            _data.Clear();
            try
            {
                using (var arch = new ArchiveFile(form.PathToArch))
                {
                    // Only the first 20 entries are checked. For example, an archive of 25 entries
                    // gives 20 entry rows plus one "Критическая ошибка" row, and the last 5
                    // entries are never compared.
                    var max = 20;
                    var knownFilenames = WizardInstallKladr.KladrFiles.ToList();
                    foreach (var entry in arch.Entries.Take(max))
                    {
                        // A matched name is removed from the list, so a second entry with the same
                        // name falls into the unknown-file branch and gets a warning.
                        var idx = knownFilenames.IndexOf(entry.FileName);
                        if (idx >= 0)
                        {
                            _data.Rows.Add("Успешно", entry.FileName, "Найден требуемый файл от " + entry.LastWriteTime.ToString("dd.MM.yyyy"));
                            knownFilenames.RemoveAt(idx);
                        }
                        else
                        {
                            _data.Rows.Add("Предупреждение", entry.FileName, "Неизвестный файл, пропускаем...");
                        }
                    }
                    if (arch.Entries.Count > max)
                    {
                        _data.Rows.Add("Ошибка", "Критическая ошибка", "В архиве слишком много файлов, все остальные файлы будут пропущены!");
                    }
                    // Names still in the list were not among the checked entries; each gets an
                    // error row, and any one of them makes the check fail.
                    knownFilenames.ForEach(x =>
                        _data.Rows.Add("Ошибка", x, "Обязательный файл КЛАДР не найден в архиве!")
                    );
                    if (knownFilenames.Count > 0)
                    {
                        // Thrown to reach the catch below, which sets the Error state; the rows
                        // already added stay visible in the grid.
                        throw new SevenZipException("Not enough KLADR files in 7z arch!");
                    }
                }
                PageStates.UpdateState(form, page, PageStates.States.Completed);
            }
            catch (SevenZipException)
            {
                // Only SevenZipException is caught; other exception types from opening or reading
                // the archive leave this method.
                PageStates.UpdateState(form, page, PageStates.States.Error);
            }
        }
    }

    internal class ControllerPageSelectPath : Controller
    {
        public override void Init(WizardInstallKladr form, BaseWizardPage page)
        {
            // Next stays disabled until the text changes, which with a read-only editor happens
            // only through the file dialog below.
            page.AllowNext = false;
            form.btnSelArch.Text = "";
            form.btnSelArch.ReadOnly = true;
            form.btnSelArch.ButtonClick += (o, ev) =>
            {
                var res = form.openArchDialog.ShowDialog();
                if (res == DialogResult.OK)
                {
                    form.btnSelArch.Text = form.openArchDialog.FileName;
                }
            };
            form.btnSelArch.TextChanged += (o, ev) =>
            {
                // Any text change publishes the path and enables Next; the file itself is not
                // checked here, since the prepare page validates the archive.
                form.PathToArch = form.btnSelArch.Text;
                page.AllowNext = true;
            };
            // On returning to this page with a path already chosen, PathToArch is set back to that
            // path, replacing a value the download controller may have written.
            form.wizardControl1.SelectedPageChanged += (o, ev) =>
            {
                if (ev.Page == page && !string.IsNullOrEmpty(form.btnSelArch.Text))
                {
                    form.PathToArch = form.btnSelArch.Text;
                }
                if (ev.Page != page || string.IsNullOrEmpty(form.btnSelArch.Text))
                {
                    return;
                }
                form.PathToArch = form.btnSelArch.Text;
            };
        }
    }
    internal class ControllerPageDownload : Controller
    {
        /// <summary>
        /// One WebClient serves every attempt and retry, so handlers subscribed in DownloadFile
        /// build up on it, and CancelAsync in the closing handler reaches whichever download it is
        /// running.
        /// </summary>
        protected WebClient Web = new WebClient();
        protected Task DownloadTask;
        protected bool DownloadInProgress;
        /// <summary>
        /// Set only after a successful download; while it is non-null, DownloadFile reuses this
        /// file instead of downloading again.
        /// </summary>
        protected string DownloadedFilename;

        public override void Init(WizardInstallKladr form, BaseWizardPage page)
        {
            form.wizardControl1.SelectedPageChanged += (o, ev) =>
            {
                if (ev.Page == page)
                {
                    DownloadFile(form);
                }
            };
            // Retry calls the same method, which after a success only reassigns PathToArch from
            // the cached file.
            form.btnDownloadRetry.Click += (o, ev) => DownloadFile(form);
            // The handler is async void, so FormClosing sees ev.Cancel as it stands when the
            // handler reaches its first await; that is why Cancel is set before awaiting.
            form.FormClosing += async (o, ev) =>
            {
                if (form.wizardControl1.SelectedPage == page && DownloadInProgress)
                {
                    //Abort archive download
                    var res = XtraMessageBox.Show("Вы действительно хотите прервать процесс загрузки КЛАДР?", "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (res == DialogResult.No)
                    {
                        ev.Cancel = true;
                        return;
                    }
                    //Abort file download
                    if (DownloadTask.Status == TaskStatus.Running || DownloadTask.Status == TaskStatus.WaitingForActivation)
                    {
                        ev.Cancel = true;
                        Web.CancelAsync();
                        try
                        {
                            await DownloadTask;
                        }
                        catch (WebException)
                        {
                            form.Close();
                        }
                    }
                }
            };
        }

        private async void DownloadFile(WizardInstallKladr form)
        {
            DownloadProgressChangedEventHandler progressHandler = null;
            // Times the whole call, including the early return for a cached file; the elapsed time
            // is logged in the outer finally.
            var sw = new Stopwatch();
            sw.Start();
            try
            {
                if (DownloadedFilename != null)
                {
                    form.PathToArch = DownloadedFilename;
                    return;
                }
                PageStates.UpdateState(form, form.wpDownload, PageStates.States.FirstShow);
                DownloadInProgress = true;
                try
                {
                    // A unique temp name built from a new Guid, registered with
                    // form.CleanupManager before the download starts, so the name is registered
                    // even if the download fails.
                    var filename = Path.GetTempPath() + Guid.NewGuid() + ".tmp";
                    form.CleanupManager.Add(filename);
                    AsyncCompletedEventArgs webEv = null;
                    Web.DownloadProgressChanged += progressHandler = (o, ev) =>
                    {
                        var bytesReceived = ev.BytesReceived.ToString("N0");
                        var bytesTotal = ev.TotalBytesToReceive.ToString("N0");
                        form.lblDownloadProgress.Text = $"Загружено: {bytesReceived} кбайт / {bytesTotal} кбайт";
                        form.pgDownloadProgress.EditValue = ev.ProgressPercentage;
                    };
                    // The completion arguments are captured so that an error reported through the
                    // event, rather than through the awaited task, still fails the check below.
                    Web.DownloadFileCompleted += (o, ev) => webEv = ev;
                    string FtpUrl = WizardInstallKladr.DownloadUrl;
                    
                    // Up to six attempts (i from 0 to 5). A ProtocolError on attempts 0 to 4 waits
                    // 50 ms and retries; a ProtocolError on the sixth attempt, or any other
                    // WebException status, is rethrown as a new WebException with the same message
                    // and status. A successful attempt breaks out.
                    for (int i = 0; i <= 5; i++)
                    {
                        
                        try
                        {
                            DownloadTask = Web.DownloadFileTaskAsync(new Uri(FtpUrl), filename);
                            await DownloadTask;
                        }
                        catch (WebException ex)
                        {
                            if (ex.Status == WebExceptionStatus.ProtocolError && i != 5)
                            {
                                System.Threading.Thread.Sleep(50);
                                continue;
                            }
                            throw new WebException(ex.Message, ex.Status);
                        }
                        break;
                    }
                    if (webEv?.Error != null) { throw webEv.Error; }
                    DownloadedFilename = filename;
                    form.PathToArch = DownloadedFilename;
                    form.lblDownloadProgress.Text = "Архив КЛАДР успешно загружен!";
                    PageStates.UpdateState(form, form.wpDownload, PageStates.States.Completed);
                }
                catch (WebException ex)
                {
                    PageStates.UpdateState(form, form.wpDownload, PageStates.States.Error);
                    // ProtocolError shows a fixed not-found text whatever the actual response;
                    // other statuses show the exception message.
                    switch (ex.Status)
                    {
                        case WebExceptionStatus.ProtocolError:
                            form.lblDownloadMessage.Text = "Удаленый сервер вернул ошибку: (404) Запрошенный ресурс не был найден";
                            break;
                        default:
                            form.lblDownloadMessage.Text = ex.Message;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception, including a non-web error taken from the completed
                    // event, sets Error and shows its message.
                    PageStates.UpdateState(form, form.wpDownload, PageStates.States.Error);
                    form.lblDownloadMessage.Text = ex.Message;
                }
                finally
                {
                    // Cleared on success and on failure, so the closing handler stops asking for
                    // confirmation.
                    DownloadInProgress = false;
                }
            }
            finally
            {
                sw.Stop();
                var logger = LogManager.GetCurrentClassLogger();
                logger.Info("КЛАДР - загрузка файла: {0}", sw.Elapsed);
            }
        }
    }
}
