/*
 * Runs the notification-creation wizard step when the form loads and fills a notice document's
 * cells from edit objects. The load handler switches document data mode to Online and resets the
 * counters, progress bar and log. It then awaits ProcessGromova on a pool thread, which reports
 * back through a Progress<ProgressInfoExt> into ShowProgress, and restores the previous mode in
 * finally. NotificatorFiller writes signer, licence, contact and recipient values into a DocMan by
 * string cell codes, appending one dynamic row per licence and per contact.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateNewPayerNotification
{
    using DrasaVex.Core;
    using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
    using DrasaVex.Domain.Document.Command;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.CrsDocument.GroupCreationNotice;

    public partial class CreateNewPayerNotification : XtraForm
    {
        public delegate void SetPb(int pos = 1);//делегат на Progress-bar

        public delegate void WriteLog(string text, Color col, bool newRow = false);//делегат на вывод в LogBox 

        /// <summary>
        /// Reset starts a new scale: the position goes to 0 and the maximum is taken from
        /// info.Maximum. Otherwise a non-zero Position moves the bar and a zero Position leaves it
        /// alone, so a log-only report does not disturb the bar.
        /// </summary>
        private void ShowProgress(ProgressInfoExt info)
        {
            if (info.Reset)
            {
                progressBar.Position = 0;
                progressBar.Properties.Maximum = info.Maximum;
            }
            else if (info.Position != 0)
            {
                progressBar.Position = info.Position;
            }
            if (info.LogText != "")
            {
                // Log text is written independently of the bar update, so one report can both move
                // the bar and add a log line.
                WriteToLog(info.LogText, info.LogColor, info.LogNewLine);
            }
        }

        private async void CreateNewPayerNotification_Load(object sender /* открытие формы */, EventArgs e)
        {
            // The original mode is kept so finally can restore it whatever the outcome, since the
            // work below runs in Online mode.
            var workDocDataTurnMode = LocalSettings.Instance.DocumentDataTurnMode;
            if (workDocDataTurnMode != DocumentDataTurnMode.Online)
            {
                LocalSettings.Instance.DocumentDataTurnMode = DocumentDataTurnMode.Online;
            }

            logBox.Clear();
            _successCount = 0;
            _errorCount = 0;

            try
            {
                // The first returned Key becomes _firstDoc, and _firstInstance records whether no
                // instance exists yet. If TaxPayerId has no value, .Value throws, and the general
                // catch below handles it.
                var instances = GetIdsDocCommand.Execute(Slot.TaxPayerId.Value, Slot.ReportStreamId, Slot.PeriodId, Slot.DocFormTypeId, null).ToList();

                if (instances.Any())
                {
                    _firstInstance = false;
                    _firstDoc = instances.FirstOrDefault().Key;
                }
                else
                {
                    _firstInstance = true;
                    _firstDoc = Guid.Empty;
                }

                panPB.Visible = true;
                // Six is only the initial scale; a report with Reset set replaces it through
                // ShowProgress.
                progressBar.Properties.Maximum = 6;
                progressBar.Position = 0;

                panCancel.Visible = true;
                btnCancel.Enabled = true;

                _isCreatedDoc = false;
                _instanceNo = 1;  //очередность обработки
                _newSlot = null;  //проредактированный слот        
                WriteToLog("Идет процесс ...", Color.Blue, true);
                WriteToLog(" ", Color.Black, true);

                //Создание потока и запуск работы в нем
                var progress = new Progress<ProgressInfoExt>(ShowProgress);
                // A new token source is created for each load, and its token is the one handed to
                // the background work.
                _cts = new CancellationTokenSource();

                bool rez;
                // Task.Run keeps the UI thread free while the work runs. The Progress object was
                // created here on the UI thread, so ShowProgress callbacks are posted back to it.
                await Task.Run(async () =>
                {
                    // The client culture is set on the pool thread that executes the work.
                    Thread.CurrentThread.CurrentCulture = B2Culture.ClientCulture;
                    rez = await ProcessGromova(_doc, _somebody, _lics, _contacts, progress, _fileExcel, _cts.Token);
                });

                // The refresh is reached only when the work completes without throwing.
                refreshAfterCreate();
            }
            catch (OperationCanceledException)
            {
                // Cancellation only writes to the log; unlike other errors, it is not logged
                // through _logger and shows no message box.
                WriteToLog(" ", Color.Red, true);
                WriteToLog("Процесс прерван ...", Color.Red, true);
                WriteToLog(" ", Color.Red, true);
            }
            catch (Exception ex)
            {
                var errorMsg = String.Format("Ошибка при создании уведомлений");
                _logger.Error(ex, errorMsg);
                XtraMessageBox.Show(errorMsg + "\n\n" + ex.Message,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Restoring the mode in finally means an error or cancellation cannot leave the
                // setting switched to Online.
                LocalSettings.Instance.DocumentDataTurnMode = workDocDataTurnMode;
                Cursor.Current = Cursors.Default;
                GC.Collect();
                GC.WaitForPendingFinalizers();

                //включить назад кнопки
                panPB.Visible = false;
                panCancel.Visible = false;
            }
            //разбираем LOG
            WriteToLog("\nИмпортировано документов:", Color.Blue);
            WriteToLog("\n    Успешно:\t" + _successCount, Color.Green);
            WriteToLog("\n    С ошибками:\t" + _errorCount, Color.DarkRed);
            if(_errorCount > 0)
            {
                // This hint appears only when at least one document failed.
                WriteToLog("Отправьте отчёт о работе программы разработчикам. Формируется из меню \"Помощь\".", Color.DarkRed, true);
            }
            WriteToLog("\n    Всего:\t" + (_successCount + _errorCount), Color.Blue);
            WriteToLog("\n\nМастер завершил работу.", Color.Blue);
            WriteToLog("", Color.Blue);
            _wizardResult = true;
        }
    }

    /// <summary>
    /// Holds the DocMan passed in, and every value in Fill is written into it.
    /// </summary>
    public class NotificatorFiller
    {
        private DrasaVex.Client.Exchange.DataManager.DocManager.DocMan docMan;

        public NotificatorFiller(DrasaVex.Client.Exchange.DataManager.DocManager.DocMan docMan)
        {
            this.docMan = docMan;
        }

        public void Fill(DrasaVex.Domain.CrsDocument.GroupCreationNotice.NoticeSignerEdit doc, DrasaVex.Domain.CrsDocument.GroupCreationNotice.NoticeLicEditList lics, DrasaVex.Domain.CrsDocument.GroupCreationNotice.NoticeContactEditList contacts, DrasaVex.Domain.CrsDocument.GroupCreationNotice.NoticeForWhomEdit somebody)
        {
             // This call comes before any dynamic rows are appended below.
             docMan.clerarDynaRows(new[] { 70 });

            if (doc != null)
            {
                // A missing creation date falls back to today's date, formatted as two-digit day,
                // two-digit month and four-digit year separated by dots.
                var docDate = (doc.CreationDate ?? DateTime.Now.Date).ToString("dd.MM.yyyy");
                // Here the final argument is false; every other cell write in this method passes
                // true.
                docMan.SetCellValue(docDate, "600000300003", 0, 0, false);

                docMan.SetCellValue(doc.For, "600000500002", 0, 0, true);
                docMan.SetCellValue(doc.ForCode, "600000500003", 0, 0, true);

                docMan.SetCellValue(doc.Sign, "700005100004", 0, 0, true);
                docMan.SetCellValue(doc.SignCode, "700005100005", 0, 0, true);
                docMan.SetCellValue(doc.Position, "700005200004", 0, 0, true);
                docMan.SetCellValue(doc.Inn, "700005300004", 0, 0, true);
                docMan.SetCellValue(doc.LastName, "700005500001", 0, 0, true);
                docMan.SetCellValue(doc.FirstName, "700005500002", 0, 0, true);
                docMan.SetCellValue(doc.MiddleName, "700005500003", 0, 0, true);
                docMan.SetCellValue(doc.Email, "700005500004", 0, 0, true);
                docMan.SetCellValue(doc.Phone, "700005500005", 0, 0, true);

                docMan.SetCellValue(doc.Emp, "600000900002", 0, 0, true);
                docMan.SetCellValue(doc.EmpId, "600000900003", 0, 0, true);
                // This cell is written with an explicit null on each fill that has a signer.
                docMan.SetCellValue((string)null, "600001000002", 0, 0, true);
            }

            var dynaColL = "700001100000"; 
            if (lics != null)
                foreach (var item in lics)
                {
                    // A row is appended to the licence column group, and the last entry of the
                    // dynamics list is used as the new row's index. That index goes in the fourth
                    // argument, where static cells use 0.
                    var rowN = docMan.appendDynaRow(dynaColL, 0).GetDynamicsList().Last();
                    docMan.SetCellValue(item.LicNo, "700001100002", 0, rowN, true);
                    // A licence without a date gets an empty string rather than a formatted date.
                    docMan.SetCellValue(item.LicDate.HasValue ? item.LicDate.Value.ToString("dd.MM.yyyy") : string.Empty, "700001100003", 0, rowN, true);
                    docMan.SetCellValue(item.LicType, "700001100004", 0, rowN, true);
                    docMan.SetCellValue(item.LicTypeCode, "700001100005", 0, rowN, true);
                }

            //repeating partners
            var partnerColL = "700004600000"; 
            if (contacts != null)
                foreach (var item in contacts)
                {
                    // Same append-then-take-last pattern as for licences, giving one row per
                    // contact in list order.
                    var rowN = docMan.appendDynaRow(partnerColL, 0).GetDynamicsList().Last();
                    docMan.SetCellValue(item.FirstName, "700004600002", 0, rowN, true);
                    docMan.SetCellValue(item.LastName, "700004600001", 0, rowN, true);
                    docMan.SetCellValue(item.MiddleName, "700004600003", 0, rowN, true);
                    docMan.SetCellValue(item.Email, "700004600004", 0, rowN, true);
                    docMan.SetCellValue(item.Phone, "700004600005", 0, rowN, true);
                }

            //somebody
            if (somebody != null)
            {
                // When somebody is null, these recipient cells are not written by this call.
                docMan.SetCellValue(somebody.Giin, "700004400001", 0, 0, true);
                docMan.SetCellValue(somebody.Name, "700004400002", 0, 0, true);
                docMan.SetCellValue(somebody.Country, "700004400003", 0, 0, true);
                docMan.SetCellValue(somebody.Address, "700004400004", 0, 0, true);
                docMan.SetCellValue(somebody.CountryCode, "700004400005", 0, 0, true);
            }
        }
    }
}
