/*
 * Reads branch rows from an Excel file, matches them against the taxpayer's existing report sets,
 * lets the user tick rows in a grid, and then creates or modifies report sets while writing a
 * coloured log. Leaving the welcome page starts a background fetch of FNS offices into the static
 * _receivers list. Entering PreProcessPage runs ParseExcel and then BeforeImpStream, which merges
 * the file rows with the server's list through MergeReportStreams and binds the result to the
 * grid. Entering FinishPage sends the ticked rows through ProcessCheckedItems to DoCreate or
 * DoReplace, one at a time. Grid handlers use each row's Action to block editing, colour cells and
 * fill the description memo.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using NLog;
using DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel;
using DrasaVex.Client.ExternalComm.FatcaContainer.Helpers;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Command;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.ReportStreamType.Info;
using DrasaVex.Domain.StateAgencyOffice.Criteria;
using DrasaVex.Domain.StateAgencyOffice.Info;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp
{
    public partial class ImpBranchPropStreamWzrd : XtraForm
    {
        /// <summary>
        /// Receives errors from file reading, list building and each create or replace, in addition
        /// to the message boxes and log lines the user sees.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Taxpayer whose report sets BeforeImpStreamCommand loads for matching, and under which
        /// DoCreate makes new sets.
        /// </summary>
        private readonly Guid _taxPayerId;

        /// <summary>
        /// Set to true only once ProcessCheckedItems starts on a non-empty list, so it stays false
        /// if the wizard closes earlier or nothing was ticked.
        /// </summary>
        private bool _wizardResult;
        /// <summary>
        /// The counters are reset at the start of ProcessCheckedItems. Each call of DoCreate or
        /// DoReplace adds one to exactly one of _successCount and _errorCount, on every path,
        /// including the exception path.
        /// </summary>
        private int _totalCount;
        private int _successCount;
        private int _errorCount;

        /// <summary>
        /// Rows produced by the last ParseExcel call and read by BeforeImpStream. They are replaced
        /// each time the wizard moves forward into PreProcessPage.
        /// </summary>
        private System.Collections.Generic.IEnumerable<XlReportStream> _xlReportStreams;
        /// <summary>
        /// Static, so the list outlives the form and is shared by every instance. It is reassigned
        /// each time the wizard leaves the welcome page and is read by MergeReportStreams and
        /// DoCreate.
        /// </summary>
        private static StateAgencyOfficeInfoList _receivers;

        /// <summary>
        /// Read by the caller after the dialog closes to learn whether processing ran.
        /// </summary>
        public bool WizardResult
        {
            get { return _wizardResult; }
        }

        public ImpBranchPropStreamWzrd(Guid taxPayerId)
        {
            InitializeComponent();
            _taxPayerId = taxPayerId;
        }

        /// <summary>
        /// Offers only .xlsx files. A blank result (for example, a cancelled dialog) keeps the path
        /// that was already in the text box.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            var fileName = fileDialog.ShowDialogWithFilter(@"Файлы Excel (*.xlsx)|*.xlsx");
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                teFilePath.Text = fileName;
            }
        }

        /// <summary>
        /// Runs after the new page is shown. When there is at least one row, it moves focus to the
        /// grid so that the grid can be scrolled.
        /// </summary>
        private void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if (e.Page == PreProcessPage)
                {
                    var dataSource = impBranchPropStreamEditBindingSource.DataSource as ImpBranchPropStreamEditList;
                    if (dataSource == null || !dataSource.Any())
                    {
                        return;
                    }
                    // заранее установим фокус, чтобы прокрутка стала возможной
                    gridControl.Focus();
                }
            }
        }

        /// <summary>
        /// async void, so the caller cannot await it. Until it completes, _receivers keeps its
        /// earlier value, which is null on the first run. A failure is logged and shown but does
        /// not stop the wizard.
        /// </summary>
        private async void InitStateAgencyOffices()
        {
            try
            {
                _receivers = await DataPortal.FetchAsync<StateAgencyOfficeInfoList>(new ShortStateAgencyTypeCriteria(StateAgencyType.Fns));
            }
            catch (Exception exc)
            {
                var s = String.Format("Ошибка при получении списка контролирующих органов.");
                _logger.Error(exc, s);
                XtraMessageBox.Show(s + "\n\n" + exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Because this handler is async void, e.Cancel is honoured only when it is set before the
        /// first await. Every cancel below happens synchronously. Only the FinishPage branch
        /// awaits, and by that point the page change has already gone through.
        /// </summary>
        private async void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if (e.PrevPage == WelcomePage)
                {
                    // Fire and forget: the wizard moves on at once, and MergeReportStreams fetches
                    // the list itself if it is still null by then.
                    InitStateAgencyOffices();
                }

                if (e.PrevPage == SelectFilePage)
                {
                    // Empty path is checked before existence, so each case gets its own message
                    // and the user stays on SelectFilePage.
                    if (teFilePath.Text.IsNullOrEmpty())
                    {
                        XtraMessageBox.Show("Выберите файл для загрузки.", Text, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        return;
                    }

                    if (!File.Exists(teFilePath.Text))
                    {
                        XtraMessageBox.Show("Укажите корректный путь к файлу.", Text, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        return;
                    }
                }

                // Parsing and merging both run on every forward move into this page, so returning
                // to SelectFilePage and coming back rereads the file. A failure in either step
                // keeps the user on SelectFilePage.
                if (e.Page == PreProcessPage)
                {
                    if (!ParseExcel(teFilePath.Text))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (!BeforeImpStream())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                    
                else if (e.Page == FinishPage)
                {
                    // A direct cast works here because this page can only be reached after
                    // BeforeImpStream has bound an ImpBranchPropStreamEditList.
                    var dataSource = (ImpBranchPropStreamEditList)impBranchPropStreamEditBindingSource.DataSource;
                    var list = dataSource.Where(i => i.Checked).ToList();
                    // All navigation stays disabled while the rows are processed. Only Finish is
                    // re-enabled afterwards, whether or not anything was ticked.
                    e.Page.AllowBack = false;
                    e.Page.AllowNext = false;
                    e.Page.AllowCancel = false;
                    e.Page.AllowFinish = false;
                    if (!list.Any())
                    {
                        WriteToLog("Не выбрано ни одного комплекта для обработки.", Color.Black);
                    }
                    else
                    {
                        await ProcessCheckedItems(list);
                    }

                    e.Page.AllowFinish = true;
                }
            }
        }

        /// <summary>
        /// Processes the rows strictly one after another. Each await resumes on the UI thread, so
        /// the log box and progress bar are updated directly. The progress maximum equals the
        /// number of ticked rows, so the bar ends full.
        /// </summary>
        private async Task ProcessCheckedItems(System.Collections.Generic.List<ImpBranchPropStreamEdit> list)
        {
            _wizardResult = true;
            logBox.Clear();
            int count = 0;
            _totalCount = list.Count;
            _successCount = 0;
            _errorCount = 0;
            progressBar.Properties.Maximum = _totalCount;
            progressBar.Position = 0;
            progressBar.Visible = true;
            foreach (var item in list)
            {
                // Puts a blank separator before every row except the first.
                if (count >= 1)
                {
                    WriteToLog(" ", Color.Black);
                }

                // Pre-increment gives one-based numbering. For example, the second of five rows
                // logs "2 из 5".
                WriteToLog(String.Format("Комплект отчетности {0} из {1} ", ++count, _totalCount), Color.Blue);
                // Only Create and Replace are handled. A row with any other action produces just
                // its header line, but it still advances the progress bar.
                switch (item.Action)
                {
                    case ScatterStreamAction.Create:
                        await DoCreate(item);
                        break;
                    case ScatterStreamAction.Replace:
                        await DoReplace(item);
                        break;
                }

                progressBar.Position += 1;
            }
            // WriteToLog adds no line break by default, so each summary item starts with "\n" to
            // begin on a new line.
            WriteToLog(" ", Color.Black);
            WriteToLog("Обработано документов:", Color.Blue);
            WriteToLog("\n    Успешно:\t" + _successCount, Color.Green);
            WriteToLog("\n    С ошибками:\t" + _errorCount, Color.DarkRed);
            WriteToLog("\n    Всего:\t" + _totalCount, Color.Blue);
            WriteToLog("\n\nМастер завершил работу. Нажмите кнопку \"Готово\".", Color.Blue);
            WriteToLog("", Color.Blue);
            progressBar.Visible = false;
        }

        /// <summary>
        /// Loads the existing set by the row's ReportStreamId and lets ModifyReportStream adjust
        /// its receivers. The set is saved only when it became dirty, so a set that needs no change
        /// counts as a success without a save. A failed receiver lookup counts as an error and
        /// nothing is saved.
        /// </summary>
        private async Task DoReplace(ImpBranchPropStreamEdit item)
        {
            string longName = string.Empty;
            try
            {
                // This load is synchronous and runs on the UI thread before the first await.
                var stream = ReportStreamEdit.GetReportStreamEdit(item.ReportStreamId);
                bool res = await ModifyReportStream(item, stream);
                if (!res)
                {
                    _errorCount++;
                    return;
                }
                if (stream.IsDirty)
                {
                    WriteToLog("    Сохранение комплекта отчетности ... ", Color.Black);
                    stream = await stream.SaveAsync();
                    WriteToLog("[выполнено]", Color.Green, true);
                }
                _successCount++;
            }
            catch (Exception exc)
            {
                _logger.Error(exc, "Ошибка при изменении комплекта отчетности. " + longName);
                WriteToLog("[ошибка] " + exc.Message, Color.DarkRed, true);
                _errorCount++;
            }
        }

        /// <summary>
        /// When the set's primary receiver code differs from the row's EffectiveReceiverCode, the
        /// set's current receiver is looked up and copied into the second receiver slot. The row's
        /// code is then looked up and becomes the primary receiver. Both lookups use
        /// StateAgencyOfficeInfo.GetByCodeAndType rather than _receivers. It returns false only
        /// when a lookup failed and the set was changed.
        /// </summary>
        private async Task<bool> ModifyReportStream(ImpBranchPropStreamEdit item, ReportStreamEdit stream)
        {
            bool streamChanged = false;
            string err = string.Empty;

            // The lambda writes the captured locals streamChanged and err on a worker thread. They
            // are read only after the await completes.
            await Task.Run(() =>
            {
                if (stream.ReceiverCode != item.EffectiveReceiverCode)
                {
                    streamChanged = true;
                    var receiver = StateAgencyOfficeInfo.GetByCodeAndType(stream.ReceiverCode,
                        StateAgencyType.Fns);
                    // A failed lookup leaves that slot unchanged and records err. If both lookups
                    // fail, the second message overwrites the first. The partly modified object is
                    // then discarded without being saved by DoReplace.
                    if (receiver == null)
                    {
                        err = string.Format("В справочнике не найден получатель с кодом {0}.",
                            stream.ReceiverCode);
                    }
                    else
                    {
                        stream.ReceiverId2 = receiver.Id;
                        stream.ReceiverCode2 = receiver.Code;
                        stream.ReceiverName2 = receiver.Name;
                    }
                    var receiver2 = StateAgencyOfficeInfo.GetByCodeAndType(item.EffectiveReceiverCode,
                        StateAgencyType.Fns);
                    if (receiver2 == null)
                    {
                        err = string.Format("В справочнике не найден получатель с кодом {0}.",
                            item.EffectiveReceiverCode);
                    }
                    else
                    {
                        stream.ReceiverId = receiver2.Id;
                        stream.ReceiverCode = receiver2.Code;
                        stream.ReceiverName = receiver2.Name;
                    }
                    // Recomputes the set's display name after the receiver fields change.
                    stream.RefreshDisplayName();
                }
            });

            // The log line is built from the set after modification, so it shows the new primary
            // code and, if present, the second receiver's code.
            if (streamChanged)
            {
                string s = string.Format("     Модификация сведений о комплекте отчетности \"{0}\", КПП {1}, {2}{3} ... ",
                    stream.ReportStreamName,
                    stream.DeliveryKpp,
                    ReportStreamTypeInfo.GetStateOfficeNameAndCode(stream.ReportStreamTypeValue.Value,
                        stream.ReceiverCode),
                    string.IsNullOrEmpty(stream.ReceiverCode2) ? string.Empty : string.Format(", ИФНС имущ. {0}", stream.ReceiverCode2));
                WriteToLog(s, Color.Black);
                // The error is reported on the same log line, after the description, followed by a
                // line break.
                if (!String.IsNullOrEmpty(err))
                {
                    WriteToLog("[ошибка] " + err, Color.DarkRed, true);
                    return false;
                }
                WriteToLog("[выполнено]", Color.Green, true);
            }
            else
            {
                string s = string.Format("     Модификация сведений о комплекте отчетности \"{0}\", КПП {1}, {2}{3} не требуется.",
                    stream.ReportStreamName,
                    stream.DeliveryKpp,
                    ReportStreamTypeInfo.GetStateOfficeNameAndCode(stream.ReportStreamTypeValue.Value,
                        stream.ReceiverCode),
                    string.IsNullOrEmpty(stream.ReceiverCode2) ? string.Empty : string.Format(", ИФНС имущ. {0}", stream.ReceiverCode2));
                WriteToLog(s, Color.Black, true);
            }
            return true;
        }

        /// <summary>
        /// Builds a new FNS report set for the taxpayer from the row's KPP and receiver codes,
        /// resolving both codes through the cached _receivers list. _receivers is not null here,
        /// because MergeReportStreams returns an empty list, and so no Create rows, whenever it is
        /// null. Each early return counts as one error and saves nothing.
        /// </summary>
        private async Task DoCreate(ImpBranchPropStreamEdit item)
        {
            string shortName = string.Empty;

            try
            {
                var newStream = ReportStreamEdit.NewReportStream(_taxPayerId);
                newStream.ReportStreamTypeValue = ReportStreamType.Fns;
                newStream.DeliveryKpp = item.NewBranchKpp;
                // Where several offices share a code, the first one found is used.
                var receiver = _receivers.FirstOrDefault(r => r.Code == item.EffectiveReceiverCode);
                if (receiver == null)
                {
                    WriteToLog("[ошибка] " +
                               string.Format("В справочнике не найден получатель с кодом {0}.",
                                   item.EffectiveReceiverCode), Color.DarkRed, true);
                    _errorCount++;
                    return;
                }
                newStream.ReceiverId = receiver.Id;
                newStream.ReceiverCode = receiver.Code;
                newStream.ReceiverName = receiver.Name;
                // The second receiver is set only when the row has a location receiver. A code
                // that cannot be found fails the whole row.
                if (!string.IsNullOrEmpty(item.ReceiverByLocation))
                {
                    var receiver2 = _receivers.FirstOrDefault(r => r.Code == item.ReceiverByLocation);
                    if (receiver2 == null)
                    {
                        WriteToLog("[ошибка] " +
                                   string.Format("В справочнике не найден получатель с кодом {0}.",
                                       item.ReceiverByLocation), Color.DarkRed, true);
                        _errorCount++;
                        return;
                    }
                    newStream.ReceiverId2 = receiver2.Id;
                    newStream.ReceiverCode2 = receiver2.Code;
                    newStream.ReceiverName2 = receiver2.Name;
                }
                // Must run before ReportStreamName is read for the log line, so that the line
                // shows the name built from the receivers just set.
                newStream.RefreshDisplayName();
                shortName = string.Format("    Добавление комплекта отчетности \"{0}\", КПП {1}{2} ... ", newStream.ReportStreamName, 
                    newStream.DeliveryKpp, string.IsNullOrEmpty(newStream.ReceiverCode2) ? string.Empty : string.Format(", ИФНС имущ. {0}", newStream.ReceiverCode2));
                WriteToLog(shortName, Color.Black);
                // Save is synchronous, so it runs on a worker thread. That thread's culture is
                // first set to B2Culture.ClientCulture, so code inside Save sees that culture
                // rather than the thread's own.
                await Task.Run(() =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = B2Culture.ClientCulture;
                    newStream = newStream.Save();
                });
                WriteToLog("[выполнено]", Color.Green, true);

                _successCount++;
            }
            catch (Exception exc)
            {
                _logger.Error(exc, "Ошибка при создании комплекта отчетности. " + shortName);
                WriteToLog("[ошибка] " + exc.Message, Color.DarkRed, true);
                _errorCount++;
            }
        }

        /// <summary>
        /// Runs the command synchronously on the UI thread under a wait cursor, then merges and
        /// binds the result. On failure, the previous binding stays in place and false is returned,
        /// which cancels the page change.
        /// </summary>
        private bool BeforeImpStream()
        {
            bool res = true;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var impBranchPropStreamCommand = BeforeImpStreamCommand.Execute(_taxPayerId);
                ImpBranchPropStreamEditList tempList = MergeReportStreams(_xlReportStreams, impBranchPropStreamCommand.Result);
                impBranchPropStreamEditBindingSource.DataSource = tempList;
            }
            catch (Exception exc)
            {
                res = false;
                var s = String.Format("Ошибка при формировании списка комплектов.");
                _logger.Error(exc, s);
                XtraMessageBox.Show(s + "\n\n" + exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return res;
        }

        /// <summary>
        /// Turns each file row into a grid item whose Action is decided in this order. An empty
        /// effective code gives Empty. A code not found in _receivers gives Unknown. An empty KPP
        /// gives Lack. Otherwise, a matching stored set gives Replace (unticked by default), and no
        /// match gives Create (ticked by default). Only Create rows start ticked.
        /// </summary>
        private static ImpBranchPropStreamEditList MergeReportStreams(System.Collections.Generic.IEnumerable<XlReportStream> xlReportStreams, ImpBranchPropStreamEditList streams)
        {
            var tempList = new ImpBranchPropStreamEditList();
            if (_receivers == null)
            {
                // _receivers is filled by InitStateAgencyOffices, which is started without being
                // awaited when the wizard leaves the welcome page. If that fetch has not finished
                // yet, the list is fetched here directly.
                _receivers = DataPortal.Fetch<StateAgencyOfficeInfoList>(new ShortStateAgencyTypeCriteria(StateAgencyType.Fns));
            }
            // If even the direct fetch returned null, the grid receives an empty list, so nothing
            // can be ticked or processed.
            if (_receivers == null)
            {
                return tempList;
            }
            foreach (XlReportStream rec in xlReportStreams)
            {
                var item = DataPortal.CreateChild<ImpBranchPropStreamEdit>();
                // Null cells become empty strings, so the emptiness checks and the duplicate
                // comparison below compare strings rather than nulls.
                item.NewBranchKpp = rec.Kpp ?? string.Empty;
                item.NewReceiverCode = rec.ReceiverCode ?? string.Empty;
                if (string.IsNullOrEmpty(item.EffectiveReceiverCode))
                {
                    item.Checked = false;
                    item.Action = ScatterStreamAction.Empty;
                }
                else if (_receivers.FirstOrDefault(sao => sao.Code == item.EffectiveReceiverCode) == null)
                {
                    item.Checked = false;
                    item.Action = ScatterStreamAction.Unknown;
                }
                else if (!string.IsNullOrEmpty(rec.Kpp))
                {
                    // When ReceiverCodeForBig is given, the effective code derived from the file's
                    // code moves into ReceiverByLocation, and ReceiverCodeForBig becomes
                    // NewReceiverCode. For example, file code A with ReceiverCodeForBig C leaves
                    // ReceiverByLocation A and NewReceiverCode C.
                    if (!string.IsNullOrEmpty(rec.ReceiverCodeForBig))
                    {
                        item.ReceiverByLocation = item.EffectiveReceiverCode;
                        item.NewReceiverCode = rec.ReceiverCodeForBig;
                    }
                    // The first lookup matches an existing set by KPP, the primary receiver code
                    // and a non-empty location receiver equal to this row's one. With no match,
                    // the second lookup takes a set that has no location receiver and whose
                    // primary code equals this row's location receiver, or its own code where it
                    // has none. So a row carrying codes A (primary) and B (location) can match a
                    // stored set coded A+B, or a stored single-code set coded B.
                    var stream = streams.FirstOrDefault(rs => rs.NewBranchKpp == rec.Kpp && rs.NewReceiverCode == item.EffectiveReceiverCode && !string.IsNullOrEmpty(rs.ReceiverByLocation) && rs.ReceiverByLocation == item.ReceiverByLocation);
                    if (stream == null)
                    {
                        stream = streams.FirstOrDefault(rs => rs.NewBranchKpp == rec.Kpp && string.IsNullOrEmpty(rs.ReceiverByLocation) && rs.NewReceiverCode == (string.IsNullOrEmpty(item.ReceiverByLocation) ? item.EffectiveReceiverCode : item.ReceiverByLocation));
                    }
                    // Create clears the stream fields, so the grid and DoCreate see no linked set.
                    // Replace copies the matched set's id, name, OKTMO, taxpayer data and KPP for
                    // DoReplace and for display.
                    if (stream == null)
                    {
                        item.Checked = true;
                        item.Action = ScatterStreamAction.Create;
                        item.ReportStreamName = string.Empty;
                        item.OktmoStream = string.Empty;
                        item.ReportStreamId = Guid.Empty;
                    }
                    else
                    {
                        item.Checked = false;
                        item.Action = ScatterStreamAction.Replace;
                        item.ReportStreamName = stream.ReportStreamName;
                        item.OktmoStream = stream.OktmoStream;
                        item.ReportStreamId = stream.ReportStreamId;
                        item.TaxPayerIdStream = stream.TaxPayerIdStream;
                        // The taxpayer type is copied only when the stored set has one. Otherwise
                        // the item keeps its default.
                        if (stream.TaxPayerTypeStream != null)
                        {
                            item.TaxPayerTypeStream = stream.TaxPayerTypeStream.Value;
                        }
                        item.BranchKpp = stream.NewBranchKpp;
                    }
                }
                else
                {
                    item.Checked = false;
                    item.Action = ScatterStreamAction.Lack;
                }

                // All three branches compute the same value: the effective code, followed by "
                // (?)" when NewReceiverCode is empty. For example, "A" with an empty
                // NewReceiverCode shows "A (?)".
                switch (item.Action)
                {
                    case ScatterStreamAction.Create:
                        item.DisplayReceiverCode = item.EffectiveReceiverCode + 
                            (string.IsNullOrEmpty(item.NewReceiverCode) ? " (?)" : string.Empty);
                        break;
                    case ScatterStreamAction.Replace:
                        item.DisplayReceiverCode = item.EffectiveReceiverCode +
                            (string.IsNullOrEmpty(item.NewReceiverCode) ? " (?)" : string.Empty);
                        break;
                    case ScatterStreamAction.Lack:
                    case ScatterStreamAction.Unknown:
                    case ScatterStreamAction.Empty:
                        item.DisplayReceiverCode = item.EffectiveReceiverCode + 
                            (string.IsNullOrEmpty(item.NewReceiverCode) ? " (?)" : string.Empty);
                        break;
                }
                // Rows with a blank KPP are dropped, which includes every Lack row. For rows with
                // equal KPP, NewReceiverCode and ReceiverByLocation, only the first is kept. For
                // example, two rows with KPP K, code A and no location receiver give one grid row.
                if (!string.IsNullOrWhiteSpace(item.NewBranchKpp) && 
                    !tempList.Any(r => r.NewBranchKpp == item.NewBranchKpp && r.NewReceiverCode == item.NewReceiverCode && r.ReceiverByLocation == item.ReceiverByLocation))
                {
                    tempList.Add(item);
                }
            }
            return tempList;
        }

        /// <summary>
        /// Reads the workbook with OpenXlParser, which reports progress through pbXlRead and
        /// progressLabel. The parser's ProvidedLocation decides whether the location-receiver
        /// column is shown: it is visible only when ProvidedLocation equals either of the two
        /// listed codes. The finally block resets the progress controls and forces a garbage
        /// collection after every attempt, whether it succeeded or failed.
        /// </summary>
        private bool ParseExcel(string path)
        {
            bool res;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (var parser = new OpenXlParser(path))
                {
                    _xlReportStreams = parser.ParseReportStreams(pbXlRead, progressLabel);
                    if (!string.IsNullOrEmpty(parser.ProvidedLocation) && 
                        (parser.ProvidedLocation == "213" || parser.ProvidedLocation == "216"))
                    {
                        colReceiverByLocation.Visible = true;
                    }
                    else
                    {
                        colReceiverByLocation.Visible = false;
                    }
                }
                
                res = true;
            }
            catch (Exception exc)
            {
                res = false;
                var s = string.Format("Ошибка при чтении из файла Excel:\n{0}", path);
                _logger.Error(exc, s);
                XtraMessageBox.Show(s + "\n\n" + exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                pbXlRead.Position = 0;
                progressLabel.Text = string.Empty;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return res;
        }

        /// <summary>
        /// Only Create and Replace rows change, matching the rows whose editor
        /// gridView_ShowingEditor allows. The grid is refreshed so that the check boxes and the
        /// unbound action text, which depends on Checked, are redrawn.
        /// </summary>
        private void BatchCheckedUnchecked(bool isCheck)
        {
            var data = impBranchPropStreamEditBindingSource.DataSource as ImpBranchPropStreamEditList;
            if (data != null)
            {
                foreach (var item in data.Where(l => l.Action != ScatterStreamAction.Empty && 
                    l.Action != ScatterStreamAction.Lack && l.Action != ScatterStreamAction.Unknown))
                {
                    item.Checked = isCheck;
                }
                
            }
            gridControl.RefreshDataSource();
        }

        private void checkAllButton_Click(object sender, EventArgs e)
        {
            BatchCheckedUnchecked(true);
        }

        private void clearChecksButton_Click(object sender, EventArgs e)
        {
            BatchCheckedUnchecked(false);
        }

        /// <summary>
        /// Maps a grid row to the bound item, or returns null when the list is not bound or the
        /// handle does not map to an index.
        /// </summary>
        private ImpBranchPropStreamEdit GetObjectFromDs(int rowHandle)
        {
            var data = impBranchPropStreamEditBindingSource.DataSource as ImpBranchPropStreamEditList;
            // Converts the grid row handle into a list index. An invalid handle, such as one given
            // when the grid has no rows, gives null.
            var index = gridView.GetDataSourceRowIndex(rowHandle);
            return data != null && index >= 0 && index < data.Count ? data[index] : null;
        }

        /// <summary>
        /// Blocks every editor, including the check box and the location-receiver column, for rows
        /// that cannot be processed and when no row is focused.
        /// </summary>
        private void gridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var obj = GetObjectFromDs(gridView.FocusedRowHandle);
            if (obj == null ||
                obj.Action == ScatterStreamAction.Empty ||
                obj.Action == ScatterStreamAction.Lack ||
                obj.Action == ScatterStreamAction.Unknown)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The colour is set before appending, so the appended text takes that colour. Scrolling to
        /// the caret keeps the newest line visible as processing goes on.
        /// </summary>
        private void WriteToLog(string text, Color color, bool addNewLine = false)
        {
            logBox.SuspendLayout();

            logBox.SelectionColor = color;
            logBox.AppendText(addNewLine ? String.Format("{0}{1}", text, Environment.NewLine) : text);
            logBox.ScrollToCaret();

            logBox.ResumeLayout();
        }

        /// <summary>
        /// Hiding Back on the finish page matches AllowBack being false there, and relabels the
        /// Finish button.
        /// </summary>
        private void wizardControl_CustomizeCommandButtons(object sender, DevExpress.XtraWizard.CustomizeCommandButtonsEventArgs e)
        {
            if (e.Page == FinishPage)
            {
                e.PrevButton.Visible = false;
                e.FinishButton.Text = "Готово";
            }
        }

        /// <summary>
        /// Supplies the unbound "what will be done" column. Its text depends on both Action and
        /// Checked, so it changes when the box is toggled. Unknown and Empty rows show an empty
        /// cell.
        /// </summary>
        private void gridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            var item = e.Row as ImpBranchPropStreamEdit;
            if (item == null)
            {
                return;
            }
            if (e.IsGetData)
            {
                switch (item.Action)
                {
                    case ScatterStreamAction.Create:
                        e.Value = item.Checked ? "Создать новый комплект отчетности" : "НЕ создавать новый комплект отчетности";
                        break;
                    case ScatterStreamAction.Replace:
                        e.Value = item.Checked ? "Изменить существующий комплект отчетности" : "НЕ изменять существующий комплект отчетности";
                        break;
                    case ScatterStreamAction.Lack:
                        e.Value = "Недостаточно данных (нет КПП и/или кода ИФНС)";
                        break;
                    default:
                        e.Value = string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Colours only the action column: green for Create, blue for Replace, red for rows that
        /// cannot be processed.
        /// </summary>
        private void gridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column == colActionStr)
            {
                var obj = GetObjectFromDs(e.RowHandle);
                switch (obj.Action)
                {
                    case ScatterStreamAction.Create:
                        e.Appearance.ForeColor = Color.Green;
                        break;
                    case ScatterStreamAction.Replace:
                        e.Appearance.ForeColor = Color.Blue;
                        break;
                    case ScatterStreamAction.Lack:
                    case ScatterStreamAction.Unknown:
                    case ScatterStreamAction.Empty:
                        e.Appearance.ForeColor = Color.Red;
                        break;
                }
            }
        }

        /// <summary>
        /// Commits the check box value as soon as it changes, so the item's Checked and the action
        /// text update on the click rather than when the cell loses focus.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            gridView.PostEditor();
        }

        /// <summary>
        /// Shows the explanation for the newly focused row. A handle with no item clears the memo.
        /// </summary>
        private void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            var obj = GetObjectFromDs(e.FocusedRowHandle);
            descriptionMemo.Text = GetDetailsText(obj);
        }

        /// <summary>
        /// Builds the memo text from the item's Action. The Create text includes the row's KPP and
        /// effective receiver code. A null item or an unlisted action gives an empty string.
        /// </summary>
        private string GetDetailsText(ImpBranchPropStreamEdit obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            switch (obj.Action)
            {
                case ScatterStreamAction.Create:
                    var sb = new System.Text.StringBuilder("Этот комплект отчетности еще не присутствует в базе данных.");
                    sb.AppendLine();
                    sb.AppendFormat("Если Вы оставите флажок установленным, будет добавлен комплект отчетности c КПП {0} со сдачей в ФНС {1}.", obj.NewBranchKpp, obj.EffectiveReceiverCode);
                    sb.AppendLine();
                    sb.AppendLine("Если флажок будет сброшен, данный комплект отчетности добавлен НЕ будет.");
                    return sb.ToString();
                case ScatterStreamAction.Replace:
                    return "Среди комплектов отчетности уже присутствует комплект с указанными КПП и кодом налогового органа.\r\n" + 
                        "В базу данных НЕ будет внесено никаких изменений.";
                case ScatterStreamAction.Lack:
                    return "В сведениях, представленных по этому обособленному подразделению в исходных данных, не хватает некоторых ключевых данных (КПП и/или код налогового органа)." + Environment.NewLine +
                        "Это обстоятельство не позволяет создать полноценную запись о новом комплекте отчетности или привязать ее к уже существующей." + Environment.NewLine + 
                        "Если Вы хотите работать с этими данными, внесите необходимые сведения в исходный файл и повторите операцию.";
                case ScatterStreamAction.Empty:
                    return "В сведениях, представленных по этому обособленному подразделению в исходном файле, графа \"Код налогового органа\" заполнена значением, которое не может быть распознано как код ИФНС (" + obj.EffectiveReceiverCode + ")." + Environment.NewLine +
                       "Если Вы хотите работать с этими данными, исправьте нужные сведения в исходном файле и повторите операцию.";
                case ScatterStreamAction.Unknown:
                    return "В сведениях, представленных по этому обособленному подразделению в исходном файле, в графе \"Код налогового органа\" находится код несуществующей или неизвестной программе инспекции (" + obj.EffectiveReceiverCode + ")." + Environment.NewLine +
                        "Это обстоятельство не позволяет создать полноценную запись о новом комплекте отчетности или привязать ее к уже существующей." + Environment.NewLine +
                        "Если Вы хотите работать с этими данными, исправьте нужные сведения в исходном файле и повторите операцию.";
            }
            return string.Empty;
        }

    }
}
