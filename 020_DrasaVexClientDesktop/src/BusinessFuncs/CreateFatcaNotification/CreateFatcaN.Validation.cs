/*
 * Runs the processing step of a wizard that creates FATCA notification documents from
 * special-report documents. When the wizard moves forward onto the processing page, the
 * page-changing handler validates input, locks navigation and calls ProcessStart once for each
 * report slot. Each call loads that slot's report under a fresh report id and picks the rows
 * flagged in its bindings. It then deletes or keeps documents created from the report earlier, and
 * creates notifications while driving the progress bar and log. The fields _bk, _reportId,
 * _accountDict and the success and error counters are shared state that each ProcessStart call
 * resets or replaces, so slots must be processed one after another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.PreviosCopy;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification
{
    public partial class CreateFatcaN : XtraForm
    {

        /// <summary>
        /// True when the binding at row ll holds "1"; used as the Where predicate that narrows the
        /// list fetched under "010000000000" to flagged rows.
        /// </summary>
        private bool HasGroupErrors(int ll)
        {
            return _bk.GetValue2("010009900002", ll) == "1";
        }

        /// <summary>
        /// Ignores ll and checks whether any binding whose key begins with the prefix holds "1", so
        /// as a Where predicate it keeps every licids element or none of them.
        /// </summary>
        private bool HasGroupErrors2(int ll)
        {
            return _bk.Bindings.Any(a => a.Key.StartsWith("020009900002") && a.Value.Value == "1");
        }

        private async void wizardControl1_PageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // Only forward moves are handled; going back never triggers processing or the
            // navigation lock below.
            if (e.Direction != Direction.Forward)
                return;

            // e.Page is the page being entered, so the work runs when the user steps onto the
            // processing page.
            if (e.Page == this.wpProcess)
            {
                // Closing the grid editors commits any cell still being edited, so Validate and
                // the saved settings see the latest values.
                gvLic.CloseEditor();
                gvContact.CloseEditor();

                if (!Validate())
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // Navigation is locked while the slots are processed so the user can't leave
                    // the page mid-run; it is unlocked again below.
                    e.Page.AllowNext = false;
                    e.Page.AllowBack = false;
                    e.Page.AllowCancel = false;

                    this.logBox.Clear();

                    bool result = true;
                    int docNum = 1;

                    // Обработка документов спецотчета
                    foreach (NavigatorReportSlotInfo slot in _slots)
                    {
                        this.WriteToLog(string.Concat("Документ ", docNum, " из ", _slots.Count, ": ", slot.Note != null ? slot.Note : ""), Color.Black, true);

                        // ProcessStart counts and loops over _accountDict for the current
                        // document, so it is emptied first to keep groups from the previous slot
                        // out of the totals.
                        _accountDict.Clear();
                        bool subResult = await ProcessStart(slot.DocumentId.Value);
                        // subResult is awaited before the AND, so every slot is processed even
                        // after one fails; for example results true, false, true give false.
                        result = result && subResult;
                        docNum++;
                    }

                    this.WriteToLog("\nМастер завершил работу.", Color.Blue, false);
                    this.WriteToLog("", Color.Blue, false);

                    _wizardResult = true;

                    // Persisting the last-used settings is best effort: any failure is swallowed
                    // so it can't stop the wizard.
                    try
                    {
                        LocalSettings.Instance.GroupNoticeFatcaDoc = this._doc.ToArrayString("");
                        LocalSettings.Instance.GroupNoticeFatcaDocLics = this._lics.ToArrayString();
                        LocalSettings.Instance.GroupNoticeFatcaDocContacts = this._contacts.ToArrayString();
                    }
                    catch
                    {
                    }

                    // Pending window messages are pumped before navigation is unlocked.
                    Application.DoEvents();
                    e.Page.AllowNext = true;
                    e.Page.AllowBack = true;
                    e.Page.AllowCancel = true;

                    // A false result from any slot keeps the wizard from moving on; ProcessStart
                    // also sends it back to the settings page when the user cancels.
                    if (!result)
                        e.Cancel = true;
                }
            }
            // After leaving the processing page forward, Next is disabled on the page that
            // follows.
            if (e.PrevPage == this.wpProcess)
                e.Page.AllowNext = false;
        }

        private async Task<bool> ProcessStart(Guid slot)
        {
            // The current turn mode is remembered and forced to 0 while the report is loaded and
            // processed; every exit path restores it, through the finally block or the two early
            // returns.
            int dataTurnMode = LocalSettings.Instance.DocumentDataTurnMode;
            if (dataTurnMode != 0)
                LocalSettings.Instance.DocumentDataTurnMode = 0;

            Guid docId = slot;
            Guid reportId = Guid.Empty;
            // A new GUID per call keys the loaded report, its binding container and the dynamic
            // lists, so state from an earlier slot isn't reused; the report is cleared under the
            // same id on exit.
            this._reportId = Guid.NewGuid().ToString();

            B2StandardReport.LoadReport(docId.ToString(), this._reportId);

            this._bk = B2KeyBindingContainer.GetContainer(this._reportId);
            this._dc = B2DynamicContainer.Instance;

            GroupAccount();

            // Either list can come back null; both null means the document can't be processed and
            // the call returns false.
            List<int> pers = this._dc.GetListElement(this._reportId, "010000000000");
            List<int> licids = this._dc.GetListElement(this._reportId, "020000000000");

            if (pers != null)
                pers = pers.Where(HasGroupErrors).ToList();                
            if (licids != null)
                licids = licids.Where(HasGroupErrors2).ToList();
            this._isPif = (_bk.GetValue2("600000500003", 0) == "03" && _bk.GetValue2("700002600003", 0) == "FATCA609");

            // Returning here skips the finally block, so the turn mode and report are restored
            // on this path directly.
            if (pers == null && licids == null)
            {
                LocalSettings.Instance.DocumentDataTurnMode = dataTurnMode;
                B2StandardReport.ClearReport(this._reportId);
                return false;
            }

            // One notification per account group plus one shared notification for all licids rows;
            // for example 3 groups and a non-empty licids list give 4, which becomes the progress
            // bar maximum.
            _totalCount = this._accountDict.Count + (licids != null && licids.Any() ? 1 : 0);
            // With nothing to create and the single-notice flag not set, the document is reported
            // and skipped but counts as success.
            if ((_totalCount == 0) && _bk.GetValue2("700009900002", 0) != "1")
            {
                this.WriteToLog("В документе не найдено информации для создания уведомлений.", Color.Red, true);
                LocalSettings.Instance.DocumentDataTurnMode = dataTurnMode;
                B2StandardReport.ClearReport(this._reportId);
                return true;
            }
            this._successCount = 0;
            this._errorCount = 0;

            int counter = 0;

            List<KeyValuePair<Guid, DocumentStatus>> idsList = new Dictionary<Guid, DocumentStatus>().ToList();
            try
            {
                try
                {
                    // Looks up documents of the target type already created for this taxpayer,
                    // stream and period; the user then chooses to delete them (Yes), keep them
                    // (No) or abort (Cancel).
                    idsList = GetIdsDocCommand.Execute(Slot.TaxPayerId.Value, Slot.ReportStreamId, Slot.PeriodId, _newDocType, _bk.GetValue2("700002400002", 0)).ToList();
                    if (idsList.Any())
                    {
                        DialogResult sqq = DrasaVex.Client.UserInterface.OiDialogs.YesNoCancelMsgBox("Найдено " + idsList.Count + " ранее созданных из данного отчета по FATCA документов. Удалить их?", "Создание уведомлений", MessageBoxDefaultButton.Button1);

                        // Cancel sends the wizard back to settings; this return still runs the
                        // finally block.
                        if (sqq == DialogResult.Cancel)
                        {
                            this.wizardControl1.SelectedPage = this.wpSettings;
                            return false;
                        }
                        else if (sqq == DialogResult.Yes)
                        {
                            // Documents in these statuses need a second confirmation that lists
                            // how many of each will be deleted; declining aborts the same way as
                            // Cancel.
                            if (idsList.Any(a => a.Value == DocumentStatus.Compiling || a.Value == DocumentStatus.Correcting || a.Value == DocumentStatus.CorectFNS))
                            {
                                int x2 = idsList.Count(a => a.Value == DocumentStatus.Compiling);
                                int x3 = idsList.Count(a => a.Value == DocumentStatus.Correcting);
                                int x4 = idsList.Count(a => a.Value == DocumentStatus.CorectFNS);
                                if (x2 + x4 + x3 > 0)
                                {
                                    string text = (x3 > 0 ? "готовых к сдаче: " + x3 + Environment.NewLine : "") +
                                            (x2 > 0 ? "сданных в КО:      " + x2 + Environment.NewLine : "") +
                                            (x4 > 0 ? "уточнённых:         " + x4 + Environment.NewLine : "");

                                    if (!DrasaVex.Client.UserInterface.OiDialogs.YesNoMsgBox("Среди найденных документов " + Environment.NewLine + Environment.NewLine + text + Environment.NewLine + " Они также будут удалены. Продолжить?"))
                                    {
                                        this.wizardControl1.SelectedPage = this.wpSettings;
                                        return false;
                                    }
                                }
                            }

                            this.WriteToLog("\nИдет удаление документов ...", Color.Blue, true);
                            DeleteDocumentsCommand.Execute(idsList.Select(s => s.Key).ToList());
                        }
                        else
                        {
                            // Keeping existing documents marks them as created and records the
                            // last one found as _firstDoc.
                            this._isCreatedDoc = true;
                            this._firstDoc = idsList.LastOrDefault().Key;
                        }
                    }

                    this.panPB.Visible = true;
                    this.progressBar.Properties.Maximum = this._totalCount;
                    this.progressBar.Position = 0;
                    // The cancel flag is reset per document so a cancel from an earlier slot
                    // doesn't stop this one.
                    this._cancelFlag = false;
                    this.panCancel.Visible = true;
                    this.btnCancel.Enabled = true;
                    this._newSlot = null;

                    this.WriteToLog("\nИдет процесс ...", Color.Blue, true);
                    this.WriteToLog(" ", Color.Black, true);

                    // With this flag set, a single notification is created for the whole document
                    // and the per-row paths below are skipped; the progress bar isn't advanced
                    // here.
                    if (_bk.GetValue2("700009900002", 0) == "1")
                    {
                        Guid resuId = await DoCreate(true);
                        this.SetComment(resuId);
                        this.WriteToLog(" ", Color.Black, true);
                    }
                    else
                    {
                        // The licids rows produce one notification together, passed as null with
                        // index 0, after the same binding check that HasGroupErrors2 makes.
                        if (licids != null && licids.Any() && !_bk.IsEmptyAllSheet("020000000000") && _bk.Bindings.Any(a => a.Key.StartsWith("020009900002") && a.Value.Value == "1"))
                        {
                            counter += 1;

                            this.WriteToLog(String.Format("Уведомление {0} из {1} ", counter, this._totalCount), Color.Blue, true);
                            Guid resuId = await DoCreate(false, null, 0);

                            this.SetComment(resuId);
                            this.WriteToLog(" ", Color.Black, true);

                            this.progressBar.Position += 1;
                        }
                        if (pers != null && pers.Any() && !_bk.IsEmptyAllSheet("010000000000"))
                        {
                            foreach (KeyValuePair<string, AccountGroup> item in _accountDict)
                            {
                                // Cancel is checked before each group, so the notification in
                                // progress finishes and only the remaining groups are skipped.
                                if (this._cancelFlag)
                                {
                                    DevExpress.XtraEditors.XtraMessageBox.Show("Создание уведомлений прервано.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                }

                                counter += 1;

                                this.WriteToLog(String.Format("Уведомление {0} из {1} ", counter, this._totalCount), Color.Blue, true);
                                // Each account group yields one notification, built from its first
                                // account and the group itself.
                                Guid resuId = await DoCreate(false, item.Value.AccountList[0], null, item.Value);

                                this.SetComment(resuId);
                                if (counter >= 1) this.WriteToLog(" ", Color.Black, true);
                                this.progressBar.Position += 1;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Errors are logged and shown but not rethrown, so the method still reaches
                    // its summary and returns true.
                    string errMesage = String.Format("Ошибка при создании уведомлений");
                    this._logger.Error(exc, errMesage);
                    XtraMessageBox.Show(errMesage + "\n\n" + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            finally
            {
                // Runs on every exit from the try, including the Cancel returns, restoring the
                // turn mode and releasing the report loaded above.
                LocalSettings.Instance.DocumentDataTurnMode = dataTurnMode;

                Cursor.Current = Cursors.Default;
                // A full collection, including pending finalizers, is forced after each document.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                this.panPB.Visible = false;
                this.panCancel.Visible = false;
                B2StandardReport.ClearReport(this._reportId);
            }

            // The counters were zeroed before this document, so the summary covers only this slot.
            WriteToLog("\nОбработано документов:", Color.Blue, false);
            WriteToLog("\n    Успешно:\t" + this._successCount, Color.Green, false);
            WriteToLog("\n    С ошибками:\t" + this._errorCount, Color.DarkRed, false);
            WriteToLog("\n    Всего:\t" + (this._successCount + this._errorCount), Color.Blue, true);
            WriteToLog("\n", Color.Blue, false);

            // True here means the document was handled, even if some notifications failed or
            // creation was cancelled.
            return true;
        }
    }
}
