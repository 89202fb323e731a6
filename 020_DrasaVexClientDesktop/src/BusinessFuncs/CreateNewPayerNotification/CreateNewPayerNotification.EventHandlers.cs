/*
 * Bulk-creates notification documents from an Excel file and edits the shared signer, recipient,
 * license and contact data that every created document is filled from. ProcessStart runs
 * ProcessGromova with the file picked in beExcel_ButtonClick and the token of _cts, which
 * btnCancel_Click cancels. For each imported row a new document is created, filled from the shared
 * _doc, _somebody, _lics and _contacts, then calculated, saved and marked checked, or dropped if
 * any of these steps fails. The grid handlers add and remove license or contact rows through
 * AddRecord and DeleteRecord, which pick the list by a code derived from the view name: 1 for
 * licenses, 2 for contacts.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Images;
using DevExpress.Utils.Drawing;
using Unity;
using CommonServiceLocator;
using Prism.Events;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraLayout.Utils;
using DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.DocCalc;
using DrasaVex.Client.Main.Controller.Calculate.PreviosCopy;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Export.Excel.Templates.Notification1114702;
using DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CrsDocument.GroupCreationNotice;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateNewPayerNotification
{
    public partial class CreateNewPayerNotification : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Returns true when the loop ends without cancellation; the per-run outcome is reported
        /// through _successCount and _errorCount instead, which ProcessStart prints afterwards.
        /// </summary>
        public async Task<bool> ProcessGromova(NoticeSignerEdit doc, NoticeForWhomEdit somebody, NoticeLicEditList lics, NoticeContactEditList contacts, IProgress<ProgressInfoExt> progress, string file, CancellationToken cancelToken)
        {
            try
            {
                // The counters are reset here so the summary reflects only this run and not an
                // earlier one on the same form.
                _successCount = 0;
                _errorCount = 0;
                // rowCount starts at 0 and is read again inside the loop, so the log line and the
                // progress maximum use whatever value it holds once enumeration has begun.
                var parameters = new Notification1114702.ImportParams
                {
                    FilePath = file,
                    rowCount = 0
                };

                // Each item yielded is invoked with the new document and returns whether the row's
                // data were imported into it.
                var docEnum = Notification1114702.ImportEnumerator(parameters);
                var firstRow = true;
                var progressPosition = 0;
                int i = 0;
                foreach (var importDoc in docEnum)
                {
                    // Cancellation is checked once per row, so a request takes effect between
                    // documents, never in the middle of calculating or saving one.
                    if (cancelToken.IsCancellationRequested)
                    {
                        cancelToken.ThrowIfCancellationRequested();
                    }

                    // The prefix increment numbers rows from 1, so the first row logs as document
                    // 1 of rowCount.
                    threadWriteToLog("Документ " + ++i + " из " + parameters.rowCount, Color.Blue, true);


                    threadWriteToLog("    Создание нового экземпляра документа ... ", Color.Black, false);
                    var newDoc = createNewDoc();
                    // When createNewDoc returns null the row is skipped entirely: no error is
                    // counted, progress does not advance and firstRow stays true.
                    if (newDoc != null)
                    {
                        // The progress bar is reset and given its maximum only once, at the first
                        // document that was created.
                        if (firstRow)
                        {
                            progress.Report(new ProgressInfoExt { Reset = true, Maximum = parameters.rowCount });
                            firstRow = false;
                        }

                        threadWriteToLog("[выполнено]", Color.Green, true);

                        threadWriteToLog("    Заполнение документа ...", Color.Black, false);

                        // The shared form data are filled in before importDoc writes the row's own
                        // data into the same document.
                        var filler = new NotificatorFiller(newDoc);
                        filler.Fill(doc, lics, contacts, somebody);
                        var impOk = importDoc(newDoc);

                        if (impOk)
                        {
                            threadWriteToLog("[выполнено]", Color.Green, true);
                            // step records which stage is running so the catch can log whether
                            // calculation (1) or saving (2) failed; everything after the save,
                            // including the status command and report clearing, still counts as
                            // step 2.
                            var step = 1;
                            try
                            {
                                threadWriteToLog("    Расчет документа ...", Color.Black, false);
                                // The calculation is addressed by the new document's ReportID as a
                                // string.
                                var calc = new B2ProcessCalculate(newDoc.ReportID.ToString());
                                calc.Process("algorithms", null, true, true);
                                threadWriteToLog("[выполнено]", Color.Green, true);

                                step = 2;
                                threadWriteToLog("    Сохранение ...", Color.Black, false);
                                newDoc.saveImport();
                                threadWriteToLog("[выполнено]", Color.Green, true);
                                // The check status is set only after the save has completed, so an
                                // unsaved document is never marked as checked.
                                SetCheckStatusCommand.Execute(newDoc.DocID, DocCheckStatus.YesOk);
                                _successCount++;

                                //очищаем отчет для освобождения памяти
                                B2StandardReport.ClearReport(newDoc.ReportID);
                            }
                            catch
                            {
                                // Any failure during calculation or saving drops the new document
                                // and counts one error.
                                newDoc.dropDocument();
                                _errorCount++;
                                if (1 == step)
                                    threadWriteToLog("[не выполнено - ошибка при рассчете]", Color.Red, true);
                                if (2 == step)
                                    threadWriteToLog("[не выполнено - ошибка при сохранении]", Color.Red, true);
                            }
                        }
                        else
                        {
                            // A false result from importDoc also drops the document; calculation
                            // and saving are not attempted.
                            newDoc.dropDocument();
                            _errorCount++;
                            threadWriteToLog("[не выполнено - ошибка при заполнении]", Color.Red, true);
                        }
                        // Progress advances once per created document whether it succeeded or
                        // failed; with three rows where the second fails, positions go 1, 2, 3.
                        progress.Report(new ProgressInfoExt { Position = (++progressPosition) });
                    }
                }


            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown so the awaiting caller sees it; ProcessStart then never
                // reaches its summary line.
                throw;
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Progress&lt;T&gt; posts each report to the synchronization context current when it is
        /// constructed, so ShowProgress runs there rather than on the import's thread.
        /// </summary>
        private async void ProcessStart()
        {
            await ProcessGromova(_doc, _somebody, _lics, _contacts, new Progress<ProgressInfoExt>(ShowProgress), _fileExcel, _cts.Token);
            threadWriteToLog($"Завершено. Успешно -  {_successCount} Ошибок - {_errorCount}", Color.Black, true);
        }


        private void refreshAfterCreate()
        {
            // Publishing the refresh event for ReportGroup items asks navigator subscribers to
            // reload their children.
            var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            var childRefreshEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>(); //обновляем дерево
            childRefreshEvent.Publish(new B2NodeChildRefreshEventArgs
            {
                ItemType = NavigatorItemType.ReportGroup
            });
        }


        /// <summary>
        /// SelectionColor is set before AppendText so the appended text takes that color; without a
        /// newline the next call continues on the same line, which lets a step and its result share
        /// one line.
        /// </summary>
        private void WriteToLog(string text, Color color, bool addNewLine = false)
        {
            logBox.SuspendLayout();
            logBox.SelectionColor = color;
            logBox.AppendText(addNewLine ? string.Format("{0}{1}", text, Environment.NewLine) : text);
            // Scrolling to the caret keeps the latest entry visible as the log grows.
            logBox.ScrollToCaret();
            logBox.ResumeLayout();
        }

        /// <summary>
        /// Cancelling only signals the token; ProcessGromova notices it before its next row, and
        /// the button is disabled so the request cannot be repeated while waiting.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(@"Вы уверены, что хотите прервать создание уведомления?", this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _cts.Cancel();
                btnCancel.Text = @"Операция будет прервана. Подождите ...";
                btnCancel.Enabled = false;
            }
        }


        private void gvLic_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            // Enables header coloring so appearance colors set for the license grid's column
            // headers are drawn.
            e.Info.AllowColoring = true;
        }

        /// <summary>
        /// Copies the name and code of the row picked in the popup grid into the focused license
        /// row; the bounds check skips focused handles that do not point at a list row.
        /// </summary>
        private void gvPopup_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            ListRef row = this.gvPopup.GetFocusedRow() as ListRef;
            if (this.gvLic.FocusedRowHandle >= 0 && this.gvLic.FocusedRowHandle < this.gvLic.RowCount)
            {
                this._lics[this.gvLic.FocusedRowHandle].LicType = row.Name;
                this._lics[this.gvLic.FocusedRowHandle].LicTypeCode = row.Code;
                this.gvLic.RefreshRow(this.gvLic.FocusedRowHandle);
            }
        }

        /// <summary>
        /// After adding, the grid is rebound and focus moves to the last row, where the new item
        /// appears; a code other than 1 or 2 adds nothing but still moves focus.
        /// </summary>
        private void AddRecord(int i, DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            switch (i)
            {
                case 1: //Лицензии

                    var lic = Csla.DataPortal.CreateChild<NoticeLicEdit>();
                    // The license date of a new license starts unset rather than with any default
                    // date.
                    lic.LicDate = null;
                    this._lics.Add(lic);
                    this.gcLic.DataSource = this._lics;
                    break;

                case 2: //Контакты

                    var contact = Csla.DataPortal.CreateChild<NoticeContactEdit>();
                    this._contacts.Add(contact);
                    this.gcContact.DataSource = this._contacts;
                    break;
            }
            view.FocusedRowHandle = view.RowCount - 1;
            view.RefreshData();
        }

        /// <summary>
        /// Removes the item at the focused row handle, so it depends on that handle matching the
        /// index in _lics or _contacts.
        /// </summary>
        private void DeleteRecord(int i, DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            int prevRow = view.FocusedRowHandle;

            switch (i)
            {
                case 1: //Лицензии
                    this._lics.RemoveAt(prevRow);
                    this.gcLic.DataSource = this._lics;
                    break;

                case 2: //Контакты
                    this._contacts.RemoveAt(prevRow);
                    this.gcContact.DataSource = this._contacts;
                    break;
            }

            // Focus stays on the same position unless it is now past the end; deleting handle 2 of
            // three rows leaves two rows and focus becomes Math.Min(2, 1) = 1.
            if (view.RowCount >= 0)
                view.FocusedRowHandle = Math.Min(prevRow, view.RowCount - 1);
            view.RefreshData();
        }

        /// <summary>
        /// Shared right-click handler for both grids: the view's name selects the list code and the
        /// text used in the menu captions, which the menu lambdas capture.
        /// </summary>
        private void gvLic_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (view != null && !view.IsFocusedView)
                    view.Focus();

                int i = -1;
                var str = "";
                switch (view.Name)
                {
                    case "gvLic":
                        i = 1;
                        str = "о лицензии";
                        break;
                    case "gvContact":
                        i = 2;
                        str = "о контактах";
                        break;
                }

                GridViewMenu viewMenu = null;
                var hi = view.CalcHitInfo(new Point(e.X, e.Y));
                viewMenu = new GridViewMenu(view);
                // The add item is always offered, even when the click hit no row.
                viewMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem($"Добавить информацию {str}", (o, args) => AddRecord(i, view), ImageResourceCache.Default.GetImage("images/reports/addfooter_16x16.png")));
                if (hi.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell ||
                               hi.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator)

                {
                    // Clicks to the right of the row's data area are excluded, so only a click on
                    // actual row content can offer deletion.
                    if (hi.RowInfo == null || (hi.RowInfo != null && e.X <= hi.RowInfo.DataBounds.X + hi.RowInfo.DataBounds.Width))
                    {
                        if (hi.RowHandle >= 0)
                        {
                            if (hi.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell ||
                                hi.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator)
                            {
                                // Delete is offered only for a real data row while a row is
                                // focused; it removes the focused row, which the click has not
                                // necessarily moved.
                                if (view.FocusedRowHandle >= 0 && view.RowCount > 0)
                                    viewMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem($"Удалить информацию {str}", (o, args) => DeleteRecord(i, view), ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png")));
                            }
                        }
                    }
                }


                // The menu opens at the point that was hit.
                if (viewMenu.Items.Any())
                    viewMenu.Show(hi.HitPoint);
            }
        }

        /// <summary>
        /// Pressing Delete in either license type column clears both name and code together, so the
        /// two never disagree; PostEditor and UpdateCurrentRow then commit the change to the bound
        /// row.
        /// </summary>
        private void gvLic_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && gvLic.FocusedRowHandle >= 0)
            {
                NoticeLicEdit lic = gvLic.GetFocusedRow() as NoticeLicEdit;
                if (lic != null)
                {
                    if (gvLic.FocusedColumn != null)
                    {
                        if (gvLic.FocusedColumn.FieldName == "LicType" || gvLic.FocusedColumn.FieldName == "LicTypeCode")
                        {
                            lic.LicType = null;
                            lic.LicTypeCode = null;
                            gvLic.PostEditor();
                            gvLic.UpdateCurrentRow();
                        }
                    }
                }
            }
        }

        private void repositoryItemTextEdit1_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            GetMenu(gvLic, e.Menu);
        }

        private void repositoryItemDateEdit1_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            GetMenu(gvLic, e.Menu);
        }

        /// <summary>
        /// Replaces the editor's own context menu items with the same add and delete entries the
        /// grid's right-click menu offers, for the view passed in.
        /// </summary>
        private void GetMenu(DevExpress.XtraGrid.Views.Grid.GridView view, DevExpress.Utils.Menu.DXPopupMenu e)
        {
            if (view != null && !view.IsFocusedView)
                view.Focus();

            int i = -1;
            var str = "";
            switch (view.Name)
            {
                case "gvLic":
                    i = 1;
                    str = "о лицензии";
                    break;
                case "gvContact":
                    i = 2;
                    str = "о контактах";
                    break;
            }

            e.Items.Clear();
            e.Items.Add(new DevExpress.Utils.Menu.DXMenuItem($"Добавить информацию {str}", (o, args) => AddRecord(i, view), ImageResourceCache.Default.GetImage("images/reports/addfooter_16x16.png")));
            if (view.FocusedRowHandle >= 0 && view.RowCount > 0)
                e.Items.Add(new DevExpress.Utils.Menu.DXMenuItem($"Удалить информацию {str}", (o, args) => DeleteRecord(i, view), ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png")));
        }

        private void repositoryItemTextEdit2_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            GetMenu(gvContact, e.Menu);
        }


        /// <summary>
        /// Shared by two combo boxes: Enter or Down sends Tab to move focus to the next control,
        /// and Delete clears the field that the combo's name maps to.
        /// </summary>
        private void comboBoxEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
            {
                SendKeys.Send("{TAB}");
            }
            if (e.KeyCode == Keys.Delete)
            {

                var combo = sender as DevExpress.XtraEditors.ComboBoxEdit;
                if (combo != null)
                    switch (combo.Name)
                    {
                        case "comboBoxEdit2":
                            // comboBoxEdit2 is tied to _doc.For and comboBoxEdit1 to _doc.Sign.
                            _doc.For = "";
                            break;
                        case "comboBoxEdit1":
                            _doc.Sign = "";
                            break;
                    }
            }
        }

        /// <summary>
        /// Hides the Cancel button on the completion page and shows it on every other page.
        /// </summary>
        private void wizardControl1_CustomizeCommandButtons(object sender, DevExpress.XtraWizard.CustomizeCommandButtonsEventArgs e)
        {
            var wizard = sender as DevExpress.XtraWizard.WizardControl;
            if (wizard.SelectedPage == completionWizardPage1)
            {
                e.CancelButton.Visible = false;
            }
            else
            {
                e.CancelButton.Visible = true;
            }

        }

        private void beExcel_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var but = sender as DevExpress.XtraEditors.ButtonEdit;

            //Получить input файл
            var fileName = OiDialogs.AskFileNameForOpening(
                "Выберите файл с данными",
                @"xlsx files|*.xlsx",
                "",
                "LastXslx1114702");

            // An empty or whitespace result, as when the dialog is dismissed, keeps the previously
            // chosen file.
            if (string.IsNullOrWhiteSpace(fileName) == false)
            {
                _fileExcel = fileName;
                if (but != null)
                    but.EditValue = fileName;
            }
        }

        private void beExcel_KeyDown(object sender, KeyEventArgs e)
        {
            var but = sender as DevExpress.XtraEditors.ButtonEdit;
            if (e.KeyCode == Keys.Delete)
            {
                // Clearing stores an empty string in _fileExcel while the editor shows null.
                _fileExcel = "";
                if (but != null)
                    but.EditValue = null;
            }
        }

        /// <summary>
        /// The dialog opens with the current GIIN, or an empty string, as its starting value; a
        /// null result means nothing was chosen and the GIIN is left unchanged.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var diag = this._container.Resolve<ISelectFromBdDictionaryService>();
            var useSelect = diag.ShowDialog(null, "Выбор GIIN из списка зарегистрированных в IRS (только для России)", "fatca_ffi", "GIIN,FatcaFFIName", null,
                _somebody.Giin ?? "");

            if (useSelect != null)
            {
                // The chosen row is cast to FatcaFFIInfo to read its GIIN.
                _somebody.Giin = ((DrasaVex.Domain.FatcaFFI.Info.FatcaFFIInfo)(object)useSelect.Row).GIIN;
            }
        }

        private void buttonEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                _somebody.Giin = null;
        }
        private void buttonEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                _somebody.Address = null;
        }

        private void searchLookUpEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                _somebody.Country = null;
        }

        /// <summary>
        /// The address is stored as eight comma-separated positional fields; padding to eight parts
        /// makes "a,b" fill the first two editors and blank the rest, extra parts are ignored, and
        /// a comma inside a field value would be read back as a separator.
        /// </summary>
        private void popupContainerEdit1_BeforePopup(object sender, EventArgs e)
        {
            // With an empty address the editors keep whatever values they already showed.
            if (string.IsNullOrWhiteSpace(_somebody.Address) == false)
            {
                var ss = _somebody.Address.Split(',').ToList();
                while (ss.Count() < 8)
                    ss.Add("");
                textEdit18.EditValue = ss[0];
                searchLookUpEdit2.EditValue = ss[1];
                textEdit19.EditValue = ss[2];
                textEdit21.EditValue = ss[3];
                textEdit23.EditValue = ss[4];
                textEdit24.EditValue = ss[5];
                textEdit26.EditValue = ss[6];
                textEdit25.EditValue = ss[7];
            }

        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Rebuilds the address in the same field order the popup reads it, always with seven
            // commas; null values become empty, so all-empty editors give ",,,,,,,".
            _somebody.Address = (textEdit18.EditValue ?? "") + "," +
                                     (searchLookUpEdit2.EditValue ?? "") + "," +
                                     (textEdit19.EditValue ?? "") + "," +
                                     (textEdit21.EditValue ?? "") + "," +
                                     (textEdit23.EditValue ?? "") + "," +
                                     (textEdit24.EditValue ?? "") + "," +
                                     (textEdit26.EditValue ?? "") + "," +
                                     (textEdit25.EditValue ?? "");
            popupContainerEdit1.ClosePopup();

        }

        private void searchLookUpEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                searchLookUpEdit1.EditValue = null;
        }

        private void sbChoice_Click(object sender, EventArgs e)
        {
            // The officials list is filtered by the SubjectId of the taxpayer fetched for
            // Slot.TaxPayerId.
            ISelectFromBdDictionaryService diag = _container.Resolve<ISelectFromBdDictionaryService>();
            var useSelect = diag.ShowDialog(null, "Должностные лица", "officials", "Id,FullName,PositionName", DataPortal.Fetch<TaxPayerInfo>(Slot.TaxPayerId).SubjectId.ToString(),
                null, null);
            if (useSelect != null)
            {
                var id = ((EmployeeInfo)(object)useSelect.Row).Id.ToString();
                // Each employee value is looked up in the calculation cache by employee id,
                // section and field; the cache is disposed when the lookups are done.
                using (B2CalculateCash cash = new B2CalculateCash())
                {
                    this.textEdit10.Text = cash.GetEmployeValue(id, "POST", "POSTNAME");
                    this.textEdit13.Text = cash.GetEmployeValue(id, "BASICDATA", "INN");
                    this.textEdit12.Text = cash.GetEmployeValue(id, "BASICDATA", "SURNAME");
                    this.textEdit11.Text = cash.GetEmployeValue(id, "BASICDATA", "THENAME");
                    this.textEdit17.Text = cash.GetEmployeValue(id, "BASICDATA", "PATRONYMIC");
                    this.textEdit15.Text = cash.GetEmployeValue(id, "POST", "TELEPHONE");
                    this.textEdit14.Text = cash.GetEmployeValue(id, "POST", "EMAIL");
                    string str = cash.GetEmployeValue(id, "CHECKS", "ISFORMALBOSS");
                    // Only the value "1" selects the head-of-organization signer text; any other
                    // value, including null, selects the authorized representative text.
                    _doc.Sign = (str ?? "") == "1" ? "Руководитель организации" : "Уполномоченный представитель организации";
                }
                // The employee id and full name are stored on the signer only when a row was
                // chosen.
                _doc.EmpId = id;
                _doc.Emp = ((EmployeeInfo)(object)useSelect.Row).FullName;
            }
        }

        /// <summary>
        /// Disposes the designer's components container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
