/*
 * Drives the install page of the KLADR wizard. On entering the page it unpacks the downloaded
 * archive into a new temporary folder, then reads the dictionary files and writes them to the
 * database in batches. Install runs Extract and, only when files came out, runs PumpIn. Each phase
 * stores its background task in Work and its own token source in TokenSource. The closing handler
 * from Init reads those fields and PumpingInProgress to decide whether closing may cancel
 * unpacking, must wait, or is refused. Worker threads append progress text to the form's debug
 * label through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using DrasaVex.Domain.KladrMasterImport.Command;
using DrasaVex.Domain.KladrMasterImport.Info;
using SevenZipExtractor;
using NLog;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop.WizardInstallKladr.Internal
{
    /// <summary>
    /// Контроллер, задач которого состоит обработка страницы с выводимым пользователю информацией распаковке данных из скачанного с сервера архива.
    /// </summary>
    class ControllerPageInstall : Controller
    {
        /// <summary>
        /// Number of Id values covered by one database write in PumpIn.
        /// </summary>
        private const int WriteStep = 5000;
        /// <summary>
        /// Background task of the phase now running; the closing handler checks its status and
        /// awaits it.
        /// </summary>
        protected Task Work;
        /// <summary>
        /// Replaced at the start of each phase, so a cancel reaches only the phase running at that
        /// moment.
        /// </summary>
        protected CancellationTokenSource TokenSource;
        /// <summary>
        /// Set when loading into the database begins; from then on closing the form is refused
        /// instead of cancelling.
        /// </summary>
        protected bool PumpingInProgress;

        /// <summary>
        /// Инициализирует состояние страницы и создает необходимые обработчики событий для сценариев работы закрытия мастера установки КЛАДР и перехода на страницу.
        /// </summary>
        /// <param name="form">Главная форма мастера установки КЛАДР.</param>
        /// <param name="page">Страница.</param>
        public override void Init(WizardInstallKladr form, BaseWizardPage page)
        {
            page.AllowBack = false;

            // Both handlers act on this separate instance, so the Work, TokenSource and
            // PumpingInProgress they read are the ones Install sets on it, not this instance's
            // fields.
            var self = new ControllerPageInstall();
            form.FormClosing +=
            async (o, ev) =>
            {
                // Closes made while another page is shown are not handled here.
                if (form.wizardControl1.SelectedPage != page) return;
                if (self.Work == null || self.TokenSource == null) return;
                // If the task has finished or a cancel was already requested, the form closes
                // normally; this is how the Close issued after cancelling gets through.
                if (self.Work.Status != TaskStatus.Running || self.TokenSource.IsCancellationRequested) return;

                DialogResult res;

                // While data is loading into the database the close is refused outright. res stays
                // None, so the code below still awaits the task but neither cancels it nor closes
                // the form.
                if (self.PumpingInProgress)
                 {
                     XtraMessageBox.Show(
                         "Пожалуйста, дождитесь завершения работы мастера установки КЛАДР.",
                         "Сообщение",
                         MessageBoxButtons.OK,
                         MessageBoxIcon.Information);

                     ev.Cancel = true;

                     res = DialogResult.None;
                 }
                 else
                {
                    res = XtraMessageBox.Show(
                        "Вы действительно хотите прервать процесс установки КЛАДР?",
                        "Подтверждение",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);
                }

                // Declining keeps the form open and leaves the work running.
                if (res == DialogResult.No)
                {
                    ev.Cancel = true;
                    return;
                }

                if (self.Work.Status != TaskStatus.Running) return;

                // The close is cancelled first because the handler has to wait for the task; the
                // form is closed again once the task ends.
                ev.Cancel = true;

                // Only unpacking is cancelled; the extraction loop checks the token before each
                // entry and returns.
                if(!self.PumpingInProgress) 
                  self.TokenSource.Cancel();

                // Once unpacking stops, Extract sees the cancel and returns null, so Install does
                // not start PumpIn. Work is no longer running, so the repeated Close passes the
                // checks above.
                await self.Work;
                if (!self.PumpingInProgress) form.Close();
            };

            // Each time the page is selected a new install starts with its own temporary folder.
            form.wizardControl1.SelectedPageChanged +=
            (o, ev) =>
            {
                if (ev.Page != page) return;

                self.Install(form, page);
            };
        }

        /// <summary>
        /// Запускает обработку, выполняется асинхронно.
        /// </summary>
        /// <param name="form">Главная форма мастера установки КЛАДР.</param>
        /// <param name="page">Страница.</param>
        protected async void Install(WizardInstallKladr form, BaseWizardPage page)
        {
            // Next stays disabled until PumpIn runs to the end without error.
            page.AllowNext = false;

            // The GUID gives a folder name no earlier run uses; the folder is then registered with
            // the cleanup manager.
            string folder = Path.GetTempPath() + Guid.NewGuid();

            Directory.CreateDirectory(folder);
            form.CleanupManager.Add(folder);

            Console.WriteLine("Created directory: " + folder);

            var files = await Extract(form, page, folder);

            // Null means unpacking was cancelled or failed. An empty archive also skips loading.
            if (files != null && files.Count > 0)
            {
                PumpIn(form, page, folder);
            }
        }

        /// <summary>
        /// Извлечение файлов из архива, выполняется асинхронно.
        /// </summary>
        /// <param name="form">Главная форма мастера установки КЛАДР.</param>
        /// <param name="page">Страница.</param>
        /// <param name="folder">Временная папка для распокетки архива.</param>
        /// <returns>Files Список распакованных файлов архива.</returns>
        protected async Task<IList<string>> Extract(WizardInstallKladr form, BaseWizardPage page, string folder)
        {
            // Filled on the worker thread and read only after the task has been awaited.
            List<string> files = new List<string>();

            this.TokenSource = new CancellationTokenSource();
            form.lblDebug.Text = "";

            this.Work = Task.Factory.StartNew(
            (action) =>
            {
                var t = new Stopwatch();
                t.Start();

                try
                {
                    using (var file = new ArchiveFile(form.PathToArch))
                    {
                        var stopWatch = Stopwatch.StartNew();

                        // Full path with exactly one trailing separator, used as the prefix every
                        // extracted file must have; because of the separator, a sibling folder
                        // such as "abc2" does not pass as being inside "abc".
                        var baseFolder = Path.GetFullPath(folder)
                            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                            + Path.DirectorySeparatorChar;

                        foreach (var entry in file.Entries)
                        {
                            // Cancellation is checked between entries, so an entry already being
                            // extracted is finished first.
                            if (TokenSource.Token.IsCancellationRequested)
                                return;

                            var fileName = entry.FileName;

                            // Entry names may contain ".." or be rooted. Resolving the full path
                            // and comparing prefixes skips any entry that would land outside the
                            // folder, and skipped entries are not added to the list.
                            var targetPath = Path.GetFullPath(Path.Combine(folder, entry.FileName));
                            if (!targetPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                                continue;

                            entry.Extract(targetPath);

                            files.Add(fileName);

                            // Label changes go through Invoke because this code runs on a worker
                            // thread.
                            form.Invoke(new Action(() =>
                            {
                                form.lblDebug.Text += string.Format("Файл \"{0}\" извлечен из архива\n", fileName);
                            }));
                        }

                        stopWatch.Elapsed.ToString(@"mm\:ss\,fff");

                        form.Invoke(new Action(() =>
                        {
                            form.lblDebug.Text += "Распаковка завершена\n";
                        }));
                    }
                }
                finally
                {
                    // Elapsed time is logged whether unpacking ended normally, was cancelled or
                    // threw.
                    t.Stop();

                    var logger = NLog.LogManager.GetCurrentClassLogger();
                    logger.Info("КЛАДР - распаковка файла: {0}", t.Elapsed);
                }

            }, TokenSource.Token, TaskCreationOptions.LongRunning);

            try
            {
                // Any exception from opening or extracting the archive surfaces here and becomes a
                // null result plus an error line on the label.
                await Work;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error("КЛАДР - ошибка распаковки: {0}", ex);
                form.lblDebug.Text += "Ошибка распаковки архива\n";
                return null;
            }
            // A cancelled run returns null instead of the partial list, so Install does not load
            // incomplete data.
            if (TokenSource.IsCancellationRequested) return null;

            return files;
        }

        /// <summary>
        /// Обработка выходного файла архива, начальная подготовка справочников и подготовка к их загрузке в БД, асинхронные операции.
        /// </summary>
        /// <param name="form">Главная форма мастера установки КЛАДР.</param>
        /// <param name="page">Страница.</param>
        /// <param name="folder">Временная папка для распокетки архива.</param>
        protected async void PumpIn(WizardInstallKladr form, BaseWizardPage page, string folder)
        {
            // New token source for this phase; the closing handler does not cancel it because
            // pumping is in progress.
            this.TokenSource = new CancellationTokenSource();
            this.PumpingInProgress = true;

            // With Cancel and Back disabled and the closing handler refusing, the user cannot
            // leave the page until loading ends.
            page.AllowCancel = false;
            page.AllowBack = false;

            this.Work = Task.Factory.StartNew(
            (action) =>
            {
                var t = new Stopwatch();
                t.Start();

                try
                {
                    form.Invoke(new Action(() =>
                    {
                        form.lblDebug.Text += "Подготовка данных к загрузке\n";
                    }));

                    form.Invoke(new Action(() =>
                    {
                        form.lblDebug.Text += string.Format("Чтение извлеченных из архива данных\n");
                    }));

                    ProcessingData p = new ProcessingData();

                    // Abbreviations are read first from SOCRBASE.dbf, then KLADR.dbf and
                    // STREET.dbf both go through CreateObjects on the same ProcessingData
                    // instance.
                    var sokrFileWay = System.IO.Path.Combine(folder, "SOCRBASE.dbf");
                    p.CreateAbbrevs(sokrFileWay);

                    form.Invoke(new Action(() =>
                    {
                        form.lblDebug.Text += string.Format("Обработка сведений о территориальных образованиях\n");
                    }));

                    var kladrFileWay = System.IO.Path.Combine(folder, "KLADR.dbf");
                    p.CreateObjects(kladrFileWay);

                    form.Invoke(new Action(() =>
                    {
                        form.lblDebug.Text += string.Format("Обработка сведений об улицах\n");
                    }));

                    var streetFileWay = System.IO.Path.Combine(folder, "STREET.dbf");
                    p.CreateObjects(streetFileWay);

                    form.Invoke(new Action(() =>
                    {
                        form.lblDebug.Text += string.Format("Подготовка завершена\n");
                    }));

                    form.Invoke(new Action(() =>
                    {
                        form.lblDebug.Text += string.Format("Начало загрузки справочников КЛАДР\n");
                    }));

                    // Loading happens only when clearing the tables returns true; otherwise the
                    // task ends without error and Next is still enabled.
                    if (KladrClearTablesCommand.Execute())
                    {
                        form.Invoke(new Action(() =>
                        {
                            form.lblDebug.Text += "Загрузка справочника сокращений КЛАДР\n";
                        }));

                        KladrAbbrevsFillCommand.Execute(p.AbbrevsList);

                        // The same list object is reused for every batch; its List is replaced
                        // each time.
                        var kladrObjectsList = new KladrObjectsList();

                        form.Invoke(new Action(() =>
                        {
                            form.lblDebug.Text += "Загрузка основного справочника КЛАДР\n";
                        }));
                        
                        // Extra label placed under the debug label that shows the batch
                        // percentage.
                        LabelControl label = new LabelControl {Location = 
                            new Point(form.lblDebug.Left, form.lblDebug.Bottom)
                        };                        
                        page.Invoke(new Action(() =>
                        {
                            page.Controls.Add(label);
                        }));
                        
                        // Batches are chosen by Id windows, not by position, so object Ids are
                        // expected to run from 1 up to about the count. With 12000 objects, i
                        // takes 1, 5001 and 10001, writing Ids 1–5000, 5001–10000 and 10001–15000;
                        // an object with an Id past the last window is not written.
                        for (var i = 1; i <= p.ObjectsList.List.Count; i += WriteStep)
                        {
                            var stopWatch = new Stopwatch();
                            stopWatch.Start();

                            // Percent is taken at the start of each batch. With 12000 objects and
                            // i = 5001, it shows 42%, and 100% shows only if a batch starts at the last Id.
                            int step = (int) Math.Round((decimal) i/p.ObjectsList.List.Count*100);

                            page.Invoke(new Action(() =>
                            {
                                label.Text = string.Format("{0}% из 100%", step);
                            }));
                            
                            // Each batch scans the whole list again to pick out its Id window.
                            var list = p.ObjectsList.List
                                .Where(w => w.Id >= i && w.Id < i + WriteStep).Select(s => s).ToList();

                            kladrObjectsList.List = list;

                            stopWatch.Stop();
                            LogManager.GetCurrentClassLogger().Info
                                (" конец выборки  " + i + "    ===   " + stopWatch.Elapsed);


                            stopWatch.Reset();
                            stopWatch.Start();

                            KladrObjectsFillCommand.Execute(kladrObjectsList);

                            stopWatch.Stop();
                            LogManager.GetCurrentClassLogger().Info(" сохр в БД " + stopWatch.Elapsed);
                        }

                        form.Invoke(new Action(() =>
                        {
                            form.lblDebug.Text += string.Format("Загрузка справочников КЛАДР завершена");
                        }));
                    }
                }
                finally
                {
                    t.Stop();

                    Logger logger = NLog.LogManager.GetCurrentClassLogger();
                    logger.Info("КЛАДР - формирование данных в листы и порционная загрузка в БД: {0}", t.Elapsed);
                }

            }, TokenSource.Token, TaskCreationOptions.LongRunning);

            try
            {
                // On failure Cancel is enabled again so the user can leave, while Next stays
                // disabled.
                await Work;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error("КЛАДР - ошибка загрузки: {0}", ex);
                form.lblDebug.Text += "Ошибка загрузки справочников КЛАДР\n";
                page.AllowCancel = true;
                return;
            }
            if (TokenSource.IsCancellationRequested) return;

            // Next is enabled only after loading has run to the end.
            page.AllowNext = true;
        }
    }
}
