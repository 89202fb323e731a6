/*
 * Toolbar click handlers for the navigator form, most of which await one command's Execute. The
 * multi-purpose buttons (add, edit, view, delete, status and export) try a fixed chain of commands
 * with CanExecute and run the first one that accepts, so the order of each chain sets its
 * priority. Search scans the grid in the right-hand details panel and keeps the last matched row
 * in _lastRow; beFind_EditValueChanged resets that field before it starts a downward search. A few
 * handlers call SFR, KLite or signing helpers directly, then publish B2NodeChildRefreshEvent for
 * ReportSlot items or call RefreshReportSlotListView.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using dBASE.NET;
using CommonServiceLocator;
using NLog;
using Prism.Events;
using DrasaVex.Client.Desktop.Navigator;
using DrasaVex.Client.Desktop.ReportFormsDict;
using DrasaVex.Client.Desktop.WaitForms;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.Security;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Main.Pfr;
using System.Security.Cryptography;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        #region Private

        /// <summary>
        /// Запрос документов
        /// </summary>
        private async void bbShowDocsRS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The handler is async void, so the click event returns at the first await while the
            // command finishes on the UI context.
            await ShowReportStreamDocsCommand.Execute();
        }

        /// <summary>
        /// Same action as the toolbar handler, but it takes no event arguments, so other code in
        /// the form can call it.
        /// </summary>
        private async void ShowDocsRs()
        {
            await ShowReportStreamDocsCommand.Execute();
        }

        /// <summary>
        /// Поиск
        /// </summary>
        private async void bbFind_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await SearchInNavCommand.Execute();
        }

        /// <summary>
        /// Создать новый отчет
        /// </summary>
        private async void bbAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the first command whose CanExecute is true runs. If both AddBranchCommand and
            // AddTaxPayerCommand can run, only a branch is added. If no command accepts, the click
            // does nothing.
            if (AddBranchCommand.CanExecute())
                await AddBranchCommand.Execute();
            else if (AddTaxPayerCommand.CanExecute())
                await AddTaxPayerCommand.Execute();
            else if (AddExecutiveCommand.CanExecute())
                await AddExecutiveCommand.Execute();
            else if (AddReportStreamCommand.CanExecute())
                await AddReportStreamCommand.Execute();
            else if (InstantiateDocCommand.CanExecute())
                await InstantiateDocCommand.Execute();
            else if (OpenDocCommand.CanExecute())
                await OpenDocCommand.Execute();
        }

        /// <summary>
        /// Редактирование
        /// </summary>
        private async void bbEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same first-match rule as adding, with OpenDocCommand as the last fallback, so a
            // document is opened for editing only when no tax payer, executive or report stream
            // edit applies.
            if (EditTaxPayerCommand.CanExecute())
                await EditTaxPayerCommand.Execute();
            else if (EditExecutiveCommand.CanExecute())
                await EditExecutiveCommand.Execute();
            else if (EditReportStreamCommand.CanExecute())
                await EditReportStreamCommand.Execute();
            else if (OpenDocCommand.CanExecute())
                await OpenDocCommand.Execute();
        }

        /// <summary>
        /// Просмотр
        /// </summary>
        private async void bbView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Read-only opening is preferred. OpenDocCommand runs only when OpenReadonlyCommand
            // refuses.
            if (OpenReadonlyCommand.CanExecute())
                await OpenReadonlyCommand.Execute();
            else if (OpenDocCommand.CanExecute())
                await OpenDocCommand.Execute();
        }

        /// <summary>
        /// Печать
        /// </summary>
        private async void bbPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await PrintDocCommand.Execute();
        }

        /// <summary>
        /// Удалить документ
        /// </summary>
        private async void bbDel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // DeleteRSCommand is checked before DeleteReportStreamCommand. Group deletion, tested
            // with the DeleteDocs argument, comes before RemoveDocCommand, so the single-document
            // removal is reached only when group deletion cannot run.
            if (DeleteBranchsCommand.CanExecute())
                await DeleteBranchsCommand.Execute();
            else if (DeleteTaxPayerCommand.CanExecute())
                await DeleteTaxPayerCommand.Execute();
            else if (DeleteExecutiveCommand.CanExecute())
                await DeleteExecutiveCommand.Execute();
            else if (DeleteRSCommand.CanExecute())
                await DeleteRSCommand.Execute();
            else if (DeleteReportStreamCommand.CanExecute())
                await DeleteReportStreamCommand.Execute();
            else if (OperationGroupCommand.CanExecute(OperationGroupTypeEnum.DeleteDocs))
                await OperationGroupCommand.Execute(OperationGroupTypeEnum.DeleteDocs);
            else if (RemoveDocCommand.CanExecute())
                await RemoveDocCommand.Execute();
        }

        /// <summary>
        /// Формирование ТКС
        /// </summary>
        private async void bbWork_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The single-item status command is tried first. Otherwise the group ChangeStatusWork
            // operation runs without a CanExecute check.
            if (InProgressStatusCommand.CanExecute())
                await InProgressStatusCommand.Execute();
            else
                await OperationGroupCommand.Execute(OperationGroupTypeEnum.ChangeStatusWork);
        }

        /// <summary>
        /// Готово к отправке
        /// </summary>
        private async void bbReady_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same fallback as the work status: the single-item command first, then the group
            // ChangeStatusReady operation run unchecked.
            if (ReadyStatusCommand.CanExecute())
                await ReadyStatusCommand.Execute();
            else
                await OperationGroupCommand.Execute(OperationGroupTypeEnum.ChangeStatusReady);
        }

        /// <summary>
        /// Отправка документа
        /// </summary>
        private async void bbSend_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same fallback for sending: the single-item command first, then the group
            // ChangeStatusSend operation.
            if (PassedStatusCommand.CanExecute())
                await PassedStatusCommand.Execute();
            else
                await OperationGroupCommand.Execute(OperationGroupTypeEnum.ChangeStatusSend);
        }


        private async void bbUtoch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await CorrectReportCommand.Execute();
        }

        private void NavigationTree_Enter(object sender, EventArgs e)
        {
            // InitToolBar runs each time the navigation tree gets focus.
            InitToolBar();
        }

        private async void bbF8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The F8 button runs the group operation VerifyToKs on whatever OperationGroupCommand
            // works on.
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.VerifyToKs);
        }

        private async void bbF9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The F9 button runs the group operation VerifyToXsd.
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.VerifyToXsd);
        }

        private async void bbTester_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await CheckByGnivcTester.Execute();
        }

        private async void bbPfrPopd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await CheckByPoPdCommand.Execute();
        }

        private async void bbExportXml_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Group export to disk is used when it can execute. Otherwise only the current
            // document is exported through ExportDocCommand.
            if (OperationGroupCommand.CanExecute(OperationGroupTypeEnum.ExportToDisk))
                await OperationGroupCommand.Execute(OperationGroupTypeEnum.ExportToDisk);
            else
                await ExportDocCommand.Execute();
        }

        private async void bbExportAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await ExportPeriodCommand.Execute();
        }

        private async void bbCreateStreamBranch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await PostStreamToBranchCommand.Execute();
        }

        private async void bbFillDataBranch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await PostDocToBranchCommand.Execute();
        }

        /// <summary>
        /// Кнопка Вниз
        /// </summary>
        private void bbDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Down arrow: search forward from the focused row.
            Search(true);
        }

        /// <summary>
        /// Кнопка Вверх
        /// </summary>
        private void bbUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Up arrow: search backward from the focused row.
            Search(false);
        }

        /// <summary>
        /// Поиск по контексту отчета
        /// </summary>
        /// <param name="isDown">Сторона поиска</param>
        private void Search(bool isDown = true)
        {
            // A null edit value makes the search a no-op. A blank or whitespace value is filtered
            // out further down, also with no message.
            if (beFind.EditValue != null)
            {
                // The grid is taken as the first child of the first child of NavigatorDetails, so
                // this depends on that control layout.
                var grid = (NavigatorDetails.Controls[0].Controls[0] as GridControl);
                var view = (grid.DefaultView as GridView);
                var value = beFind.EditValue.ToString();
                var comboBox = (beFind.Edit as RepositoryItemComboBox);

                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Each non-blank search value is kept in the combo box drop-down as history,
                    // without duplicates.
                    if (!comboBox.Items.Contains(value))
                        comboBox.Items.Add(value);

                    var focusedRowHandle = view.FocusedRowHandle;
                    var focusedColumn = view.FocusedColumn;

                    // A negative focused handle is clamped to 0, so the scan starts at the first
                    // row.
                    if (focusedRowHandle < 0) focusedRowHandle = 0;
                    if (focusedColumn == null) focusedColumn = view.VisibleColumns[0];

                    // The scan includes the focused row itself. Repeated clicks still advance
                    // because the row stored in _lastRow is skipped. For example, a match at row 3
                    // sets _lastRow = 3, and the next Down click starts at 3, skips it and goes on
                    // to row 4.
                    int start = focusedRowHandle;
                    int step = (isDown ? 1 : -1);

                    // Going down, the loop stops at RowCount. Going up, it stops after row 0.
                    for (int i = start; isDown ? i < view.RowCount : i >= 0; i += step)
                    {
                        var columns = view.VisibleColumns.ToList();
                        // Going down, cells are checked left to right by VisibleIndex. Going up,
                        // the negated index makes the order right to left.
                        foreach (GridColumn column in columns.OrderBy(o => isDown ? o.VisibleIndex : -o.VisibleIndex))
                        {
                            // A null cell value is treated as an empty string, so it never matches
                            // a non-blank value.
                            string txt = (view.GetRowCellValue(i, column) ?? "").ToString();

                            // The comparison is case-insensitive through ToUpper on both sides.
                            // Every cell of the row held in _lastRow is skipped, so a second match
                            // in another column of that row is not reached.
                            if (txt.ToUpper().Contains(value.ToUpper()) && (i != _lastRow))
                            {
                                // The new match becomes _lastRow before focus moves. The view's
                                // selection is cleared so only this row is selected, and the
                                // column is scrolled into view and focused.
                                _lastRow = i;
                                view.ClearSelection();
                                view.FocusedRowHandle = i;
                                view.SelectRow(i);
                                view.MakeColumnVisible(column);
                                view.FocusedColumn = column;
                                return;
                            }
                        }
                    }

                    // Reached only when no qualifying cell exists in the scan direction. _lastRow
                    // keeps its old value.
                    OiDialogs.ErrorMsgBox("Значение не найдено", "Поиск по контексту");
                }
            }
        }

        /// <summary>
        /// Изменение искомого значения
        /// </summary>
        private void beFind_EditValueChanged(object sender, EventArgs e)
        {
            // A new search value resets _lastRow to -1, so a match in the previously found row can
            // be found again.
            _lastRow = -1;
            var @edit = sender as DevExpress.XtraBars.BarEditItem;
            // The value is converted through a dynamic ToString call. A null or blank result
            // disables both arrows.
            if ((@edit.EditValue == null) || string.IsNullOrWhiteSpace(((dynamic)@edit.EditValue).ToString()))
            {
                bbUp.Enabled = false;
                bbDown.Enabled = false;
            }
            else
            {
                bbUp.Enabled = true;
                bbDown.Enabled = true;
                var grid = (NavigatorDetails.Controls[0].Controls[0] as GridControl);
                var view = (grid.DefaultView as GridView);
                if (view.RowCount > 0)
                {
                    // Focus is moved to row 0 when there are rows, so the automatic search below
                    // scans from the top.
                    view.FocusedRowHandle = 0;
                }
                // PerformClick raises bbDown_ItemClick, which runs Search(true). Each change of
                // the value therefore jumps to its first match.
                bbDown.PerformClick();
            }
        }

        /// <summary>
        /// Формирование печатной формы отчета в excel
        /// </summary>
        private async void bbExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await ExportExcelList.Execute();
        }

        /// <summary>
        /// Кнопка: Согласующие контрагенты
        /// </summary>
        private async void bbTraspCont_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A FATCA package is built when CreateFatcaPack can execute. Otherwise
            // CreateCRSTransportContainer runs.
            if (CreateFatcaPack.CanExecute())
                await CreateFatcaPack.Execute();
            else
                CreateCRSTransportContainer();
        }

        private void biChangeTKS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the OuterTKS form for the currently selected report slot.
            OuterTKS.ShowForm(SelectedReportSlot);
        }

        private void biSaveOneDO_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // CopyKLiteDo receives the slot's document id as a string, its form number, its
            // DocKonGuid and false. The refresh event is published only when the call returns
            // true.
            if (KELite.CopyKLiteDo(this.SelectedReportSlot.DocumentId.ToString(), this.SelectedReportSlot.DocFormNum, this.SelectedReportSlot.DocKonGuid, false))
            {
                ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs
                {
                    ItemType = NavigatorItemType.ReportSlot
                });
            }
        }

        private async void barButtonItem2_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs the FnsTrustB2B command.
            await FnsTrustB2B.Execute();
        }

        private void biFnsSignB2B_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A new Alco_Sign instance is created on each click and executed on the selected
            // report slot.
            Alco_Sign signer = new Alco_Sign();
            signer.Execute(this.SelectedReportSlot);
        }

        private void bbVerKLite_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var klite = new B2KELite();
            // Get_New_Documents is called with false on a new B2KELite. The refresh event below is
            // published whatever that call did.
            klite.Get_New_Documents(false);
            ServiceLocator.Current.GetInstance<EventAggregator>()
                .GetEvent<B2NodeChildRefreshEvent>()
                .Publish(new B2NodeChildRefreshEventArgs
                {
                    ItemType = NavigatorItemType.ReportSlot
                });
        }

        private void biSfrOvedSend_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The SFR send path runs only when the client context reports debug mode. Otherwise
            // the user only gets an explanatory message for the OKVED confirmation form type.
            if (Csla.ApplicationContext.ClientContext.GetIsDebug())
            {
                // The current cursor is saved so the finally block can restore it after the wait
                // cursor, even on an early return or an error.
                var currentCursor = Cursor.Current;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // Smart text wrapping is turned on for the message boxes shown during the send
                    // and is turned off again in finally.
                    XtraMessageBox.SmartTextWrap = true;
                    if (SelectedReportSlot.DocFormTypeId == B2Constants.SfrConfirmOkvedTypeId)
                    {
                        // OkvedConfirm returns whether a result should be requested. The list is
                        // refreshed before that flag is checked, so it is updated even on the
                        // early return.
                        var needGetResult = ExternalComm.FSS.OkvedConfirmHelper.OkvedConfirm(SelectedReportSlot, this);
                        RefreshReportSlotListView(default(Guid));
                        if (!needGetResult)
                            return;

                        // The exchange status is fetched only when the user answers Yes. The list
                        // is refreshed again either way.
                        if (XtraMessageBox.Show("Запросить сведения о документообороте с СФР?", "Баланс-2Н", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ExternalComm.FSS.OkvedConfirmHelper.GetResult(SelectedReportSlot, this);
                        }
                        RefreshReportSlotListView(default(Guid));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the send is logged with its details, and the user sees only
                    // a generic message.
                    _logger.Error(ex, "Ошибка при отправке документа в СФР");
                    XtraMessageBox.SmartTextWrap = true;
                    XtraMessageBox.Show("Ошибка при отправке документа в СФР", "Ошибка", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    XtraMessageBox.SmartTextWrap = false;
                }
                finally
                {
                    XtraMessageBox.SmartTextWrap = false;
                    this.Cursor = currentCursor;
                }
            }
            else
            {
                // Outside debug mode, other form types get no message at all.
                if (SelectedReportSlot.DocFormTypeId == B2Constants.SfrConfirmOkvedTypeId)
                {
                    XtraMessageBox.Show("Отправка Подтверждения ОВЭД на шлюз СФР не доступна." +
                                        "\nДля отправки используйте Личный кабинет страхователя в СФР; Единый портал госуслуг, сервисы операторов ЭДО," +
                                        "\nа также его можно сдать в территориальный фонд СФР лично или почтовым отправлением.",
                        "Баланс-2Н", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void biSfrInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same cursor and text-wrap handling as the SFR send, but without the debug-mode gate.
            var currentCursor = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                XtraMessageBox.SmartTextWrap = true;
                // Only the OKVED confirmation form type requests the SFR result. For any other
                // selected slot the click only flickers the cursor.
                if (SelectedReportSlot.DocFormTypeId == B2Constants.SfrConfirmOkvedTypeId)
                {
                    ExternalComm.FSS.OkvedConfirmHelper.GetResult(SelectedReportSlot, this);
                    RefreshReportSlotListView(default(Guid));
                }
            }
            catch (Exception ex)
            {
                // A failure while fetching the result is logged and shown. The finally block still
                // restores the wrap setting and the cursor.
                _logger.Error(ex, "Ошибка при получении сведений о документообороте СФР");
                XtraMessageBox.Show("Ошибка при получении сведений о документообороте СФР", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                XtraMessageBox.SmartTextWrap = false;
                this.Cursor = currentCursor;
            }
        }

        private async void biFnsTrustB2BVer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs the FnsTrustB2BVer command.
            await FnsTrustB2BVer.Execute();
        }

        private async void bbEventDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs the ShowEventDoc command.
            await ShowEventDoc.Execute();
        }

        private async void biCreateFatcaConsolidated_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs the CreateConsolidatedFatca group operation without a CanExecute check.
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.CreateConsolidatedFatca);
        }

        private async void biCreateFacaAccount_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs the CreateFatcaAccount command.
            await CreateFatcaAccount.Execute();
        }

        /// <summary>
        /// Сопроводительные письма
        /// </summary>
        private async void bbListDocs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs ShowDocsCommand.
            await ShowDocsCommand.Execute();
        }

        private async void bbViewWarrantMCD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs the FnsWarrantMcdView command.
            await FnsWarrantMcdView.Execute();
        }

        /// <summary>
        /// Открыть справочник ОКНД
        /// </summary>
        private void bbForms_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The wait form manager is created with no parent form and the TreeListWaitForm type.
            SplashScreenManager waitManager = new SplashScreenManager((Form)null, typeof(TreeListWaitForm), false, false);
            try
            {
                // The wait form is shown before the dictionary form is constructed and stays until
                // the modal dialog returns.
                waitManager.ShowWaitForm();

                ReportFormDictionary frm = new ReportFormDictionary();
                frm.ShowDialog();
            }
            finally
            {
                // CloseWaitForm is called only when the manager still reports the splash form as
                // visible.
                if (waitManager.IsSplashFormVisible)
                {
                    waitManager.CloseWaitForm();
                }
            }
        }

        private async void biAnalog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs ShowAnalogCommand, the same command the expanded-copy button uses.
            await ShowAnalogCommand.Execute();
        }

        /// <summary>
        /// Копировать документ в развернутом состоянии
        /// </summary>
        private async void bbAnalogDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same command as biAnalog_ItemClick.
            await ShowAnalogCommand.Execute();
        }

        private async void biWarrantSFR_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the warrant list filtered to the SFR warrant type.
            await WarrantListCommand.Execute(WarrantContoraType.Sfr);
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Calls RefreshRigthPart for the right-hand panel.
            RefreshRigthPart();
        }

        #endregion
    }
}
