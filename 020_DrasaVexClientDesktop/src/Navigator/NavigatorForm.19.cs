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
using DrasaVex.Client.Desktop.Search;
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
            // The button is re-enabled right after ShowDocsRs returns; because that call is not
            // awaited, this does not wait for any asynchronous work inside it.
            bbShowDocsRS.Enabled = false;
            ShowDocsRs();
            bbShowDocsRS.Enabled = true;
        }

        private async void ShowDocsRs()
        {
            // The dialog works on the currently selected slot; after OK the details are reloaded
            // for that slot's chapter.
            var f = new ShowRemoteM2_Frm(SelectedReportSlot);
            if (f.ShowDialog() == DialogResult.OK)
            {
                FillNavigatorDetails(SelectedReportSlot.NavChapterId, default(Guid));

                // When KSS_TYPE is set, the same chapter details are filled a second time.
                if (SelectedReportSlot.KSS_TYPE != null)
                {
                    FillNavigatorDetails(SelectedReportSlot.NavChapterId, default(Guid));
                }
            }
            // The dialog is disposed on both OK and cancel, since ShowDialog does not dispose it.
            f.Dispose();
        }

        /// <summary>
        /// Поиск
        /// </summary>
        private async void bbFind_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbFind.Enabled = false;
            FindForm frm = new FindForm(this);
            frm.ShowDialog();
            frm.Dispose();
            bbFind.Enabled = true;
        }

        /// <summary>
        /// Создать новый отчет
        /// </summary>
        private async void bbAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbAdd.Enabled = false;
            // An empty mode string creates a new report; "edit" and "view" below open the selected
            // one in those modes.
            await GeneralCommand.OpenReportSlotOfSelectedClosedReportAsync(SelectedReportSlot, "");
            bbAdd.Enabled = true;
        }

        /// <summary>
        /// Редактирование
        /// </summary>
        private async void bbEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbEdit.Enabled = false;
            await GeneralCommand.OpenReportSlotOfSelectedClosedReportAsync(SelectedReportSlot, "edit");
            bbEdit.Enabled = true;
        }

        /// <summary>
        /// Просмотр
        /// </summary>
        private async void bbView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbView.Enabled = false;
            await GeneralCommand.OpenReportSlotOfSelectedClosedReportAsync(SelectedReportSlot, "view");
            bbView.Enabled = true;
        }

        /// <summary>
        /// Печать
        /// </summary>
        private async void bbPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbPrint.Enabled = false;
            SelectedReportSlot.Print();
            bbPrint.Enabled = true;
        }

        /// <summary>
        /// Удалить документ
        /// </summary>
        private async void bbDel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbDel.Enabled = false;
            // Any answer other than Yes leaves the data untouched and re-enables the button before
            // returning.
            if (OiDialogs.YesNoMsgBox("Удалить выделенный документ?", "Уведомление") != DialogResult.Yes)
            {
                bbDel.Enabled = true;
                return;
            }
            var reportSlotFactory = new ReportSlotFactory();
            ReportSlotInfo slot;
            // Only this form code also has a linked reclame document; it is deleted and saved
            // before the slot itself so it is not left pointing at a removed slot.
            if (SelectedReportSlot.FormCode == "808005")
            {
                var slotInfo = ReportSlotFactory.GetReportSlotByReportSlotId(SelectedReportSlot.DocumentId);
                var reclameDocument = ReclameDocumentFactory.GetReclameDocumentByReportslot(slotInfo);
                if (reclameDocument != null)
                {
                    reclameDocument.Delete();
                    reclameDocument.Save();
                }
                // The slot is opened for editing from the info already loaded above rather than
                // fetched again by document id.
                slot = reportSlotFactory.EditInfo(slotInfo);
            }
            else
            {
                slot = reportSlotFactory.Edit(SelectedReportSlot.DocumentId).Info;
            }
            // Both branches can yield null, in which case nothing is deleted here but the parent
            // report check below still runs.
            slot?.Delete();
            // A slot with an empty report id has no parent report, so there is nothing shared to
            // clean up.
            if( SelectedReportSlot.ReportId != Guid.Empty )
            {
                // The count is taken after the slot's own delete, yet the report is removed only
                // when exactly one row still refers to it; the count therefore depends on whether
                // GetAll still returns the row just deleted.
                var linkedRowsCount = ReportSlotFactory.GetAll().Count( r => r.ReportId == SelectedReportSlot.ReportId );
                if( linkedRowsCount == 1 )
                {
                    var reportFactory = new ReportFactory();
                    var repFactory = reportFactory.GetByReportId( SelectedReportSlot.ReportId );
                    // Deleting the report through the repository removes the parent record shared
                    // by all slots with this report id.
                    reportFactory.Repo.Delete( repFactory.Report );
                }
            }

            // The list is rebuilt so the deleted row disappears; a default Guid means no
            // particular row is asked to be reselected.
            RefreshReportSlotListView(default(Guid));
            bbDel.Enabled = true;
        }

        /// <summary>
        /// Формирование ТКС
        /// </summary>
        private async void bbWork_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbWork.Enabled = false;
            OuterTKS.ShowForm(SelectedReportSlot);
            bbWork.Enabled = true;
        }

        /// <summary>
        /// Готово к отправке
        /// </summary>
        private async void bbReady_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbReady.Enabled = false;
            // The slot is marked ready to send; the argument is passed as false.
            MarkReportSlotReadyToSend.Mark(false);

            bbReady.Enabled = true;
        }

        /// <summary>
        /// Отправка документа
        /// </summary>
        private async void bbSend_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await SendDoc();
        }


        private async void bbUtoch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbUtoch.Enabled = false;
            await FindRemote(SelectedReportSlot);
            bbUtoch.Enabled = true;
        }

        private void NavigationTree_Enter(object sender, EventArgs e)
        {
            InitToolBar();
        }

        private async void bbF8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbF8.Enabled = false;
            // Only acts when the search form is active and on tab T1; any other form or tab does
            // nothing.
            if (XtraForm.ActiveForm is SearchFormM2 frmSearch)
            {
                switch (frmSearch.activeTabPage)
                {
                    case "T1":
                        frmSearch.Save();
                        break;
                }
            }
            bbF8.Enabled = true;
        }

        private async void bbF9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbF9.Enabled = false;
            // Only acts on tab T2 of an active search form; the focused search row is filled with
            // the selected slot's taxpayer and user before a non-modal search window opens on it.
            if (XtraForm.ActiveForm is Search.SearchFormM2 frmSearch)
            {
                switch (frmSearch.activeTabPage)
                {
                    case "T2":
                        var dataContext = frmSearch.grdViewDocSearch.GetRow(((DevExpress.XtraGrid.Views.Base.ColumnView)frmSearch.grdViewDocSearch).FocusedRowHandle);
                        ((dynamic)dataContext).Name = "Поиск в слоте";
                        ((dynamic)dataContext).TaxpayerId = SelectedReportSlot.TaxpayerId;
                        ((dynamic)dataContext).UserId = SelectedReportSlot.UserId;
                        SearchExchangeDatabase frm = new SearchExchangeDatabase(dataContext);
                        frm.Show();
                        break;
                }
            }
            bbF9.Enabled = true;
        }

        private async void bbTester_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbTester.Enabled = false;

            bbTester.Enabled = true;
        }

        private async void bbPfrPopd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbPfrPopd.Enabled = false;
            // If the appliance form is already active the load runs in it; otherwise a new form is
            // created just to run the load.
            if (XtraForm.ActiveForm is PfrPfrClientAppliance.PfrPfrClientApplianceForm frmSearch)
            {
                frmSearch.LoadSluiceToolStripMenuItem_Click(null, null);
            }
            else
            {
                PfrPfrClientAppliance.PfrPfrClientApplianceForm loadPfrPopd = new PfrPfrClientAppliance.PfrPfrClientApplianceForm(null);
                loadPfrPopd.LoadSluiceToolStripMenuItem_Click(null, null);
            }
            bbPfrPopd.Enabled = true;
        }

        private async void bbExportXml_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbExportXml.Enabled = false;
            var result = OperationInterop.ExportXmlSuccess(SelectedReportSlot);
            bbExportXml.Enabled = true;
        }

        private async void bbExportAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbExportAll.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                var result = OperationInterop.ExportAll(SelectedReportSlot);

                // The summary appears when at least one item was exported or failed; only a run
                // with neither shows "nothing exported".
                if (result.NumErrors > 0 || result.NumSuccess > 0)
                {
                    XtraMessageBox.Show(result.Message + $@"
Все документы архивы сохранены в папке {result.Folder}

{
                                    string.Join("\r\n", result.Errors)
                                }", "Уведомление");
                }
                else
                {
                    OiDialogs.InformationMsgBox("Ничего не экспортировано", "Уведомление");
                }
            }
            finally
            {
                // The finally block restores the cursor and the button even when the export
                // throws.
                this.Cursor = Cursors.Arrow;
                bbExportAll.Enabled = true;
            }
        }

        private async void bbCreateStreamBranch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This handler disables and enables bbFillDataBranch, not its own button; it differs
            // from the next handler only by passing true.
            bbFillDataBranch.Enabled = false;
            OperationEvents.CreateTemporaryReportSlotForDocType(1, true);
            bbFillDataBranch.Enabled = true;
        }

        private async void bbFillDataBranch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbFillDataBranch.Enabled = false;
            OperationEvents.CreateTemporaryReportSlotForDocType(1, false);
            bbFillDataBranch.Enabled = true;
        }

        /// <summary>
        /// Кнопка Вниз
        /// </summary>
        private void bbDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Search(true);
        }

        /// <summary>
        /// Кнопка Вверх
        /// </summary>
        private void bbUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Search(false);
        }

        /// <summary>
        /// Поиск по контексту отчета
        /// </summary>
        /// <param name="isDown">Сторона поиска</param>
        private void Search(bool isDown = true)
        {
            // A null value does nothing; a blank or whitespace value also does nothing, not even
            // the not-found message.
            if (beFind.EditValue != null)
            {
                // The grid is found by position as the first child of the first child of
                // NavigatorDetails, so a change in that control nesting breaks the search.
                var grid = (NavigatorDetails.Controls[0].Controls[0] as GridControl);
                var view = (grid.DefaultView as GridView);
                var value = beFind.EditValue.ToString();
                var comboBox = (beFind.Edit as RepositoryItemComboBox);

                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Each searched value is kept in the combo box history once, without
                    // duplicates.
                    if (!comboBox.Items.Contains(value))
                        comboBox.Items.Add(value);

                    var focusedRowHandle = view.FocusedRowHandle;
                    var focusedColumn = view.FocusedColumn;

                    // A negative handle, such as no focus or a group row, is treated as the first
                    // row so the loop has a valid start.
                    if (focusedRowHandle < 0) focusedRowHandle = 0;
                    // With no focused column the first visible column is used; this assumes the
                    // view has at least one visible column.
                    if (focusedColumn == null) focusedColumn = view.VisibleColumns[0];

                    // The search starts at the focused row itself, so a match in that row is found
                    // again unless it equals _lastRow.
                    int start = focusedRowHandle;
                    int step = (isDown ? 1 : -1);

                    // Going down stops at RowCount - 1, going up stops at row 0; there is no
                    // wrap-around, so after the last match the not-found message is shown.
                    for (int i = start; isDown ? i < view.RowCount : i >= 0; i += step)
                    {
                        var columns = view.VisibleColumns.ToList();
                        // Within a row, columns are visited left to right when searching down and
                        // right to left when searching up, by negating VisibleIndex.
                        foreach (GridColumn column in columns.OrderBy(o => isDown ? o.VisibleIndex : -o.VisibleIndex))
                        {
                            string txt = (view.GetRowCellValue(i, column) ?? "").ToString();

                            // The comparison ignores case by upper-casing both sides; skipping
                            // _lastRow stops repeated clicks from landing on the same row over and
                            // over.
                            if (txt.ToUpper().Contains(value.ToUpper()) && (i != _lastRow))
                            {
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

                    OiDialogs.ErrorMsgBox("Значение не найдено", "Поиск по контексту");
                }
            }
        }

        /// <summary>
        /// Изменение искомого значения
        /// </summary>
        private void beFind_EditValueChanged(object sender, EventArgs e)
        {
            // A new value resets the last hit, so the first match found is not skipped as a
            // repeat.
            _lastRow = -1;
            var @edit = sender as DevExpress.XtraBars.BarEditItem;
            // Up and Down are only enabled while there is non-blank text to search for.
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
                    // Focus moves to the first row so the automatic search below starts at the top
                    // of the list.
                    view.FocusedRowHandle = 0;
                }
                // Typing a value runs a downward search at once, as if Down had been clicked.
                bbDown.PerformClick();
            }
        }

        /// <summary>
        /// Формирование печатной формы отчета в excel
        /// </summary>
        private async void bbExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbExcel.Enabled = false;
            await Common.B2ReportSlot.GetArrayAskAndPrintReportAsync(SelectedReportSlot);
            bbExcel.Enabled = true;
        }

        /// <summary>
        /// Кнопка: Согласующие контрагенты
        /// </summary>
        private async void bbTraspCont_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbTraspCont.Enabled = false;
            OiDialogs.InformationMsgBox("Не реализовано", "Уведомление");
            bbTraspCont.Enabled = true;
        }

        private void biChangeTKS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OuterTKS.ShowForm(SelectedReportSlot);
        }

        private void biSaveOneDO_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The report list is refreshed only when the copy reports success.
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
            bbiSignBySideB2B.Enabled = false;

            try
            {
                await SelectedReportSlot.SignDocumentSideByDSAsync();
            }
            catch (Exception ex)
            {
                // A signing error is only logged, and the user sees no message; finally still
                // re-enables the button.
                _logger.Error(ex, "");
            }
            finally
            {
                bbiSignBySideB2B.Enabled = true;
            }
        }

        private void biFnsSignB2B_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Alco_Sign signer = new Alco_Sign();
            signer.Execute(this.SelectedReportSlot);
        }

        private void bbVerKLite_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var klite = new B2KELite();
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
            // Sending to the fund gateway runs only in debug mode; in normal mode the user is told
            // to use other channels for this document type.
            if (Csla.ApplicationContext.ClientContext.GetIsDebug())
            {
                // The previous cursor is saved here and restored in finally, whatever happens.
                var currentCursor = Cursor.Current;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // Smart text wrap is a global setting for all message boxes, so it is always
                    // set back to false in finally.
                    XtraMessageBox.SmartTextWrap = true;
                    if (SelectedReportSlot.DocFormTypeId == B2Constants.SfrConfirmOkvedTypeId)
                    {
                        var needGetResult = ExternalComm.FSS.OkvedConfirmHelper.OkvedConfirm(SelectedReportSlot, this);
                        RefreshReportSlotListView(default(Guid));
                        // When the helper says no result is needed, the result request is skipped;
                        // the list has already been refreshed above.
                        if (!needGetResult)
                            return;

                        if (XtraMessageBox.Show("Запросить сведения о документообороте с СФР?", "Баланс-2Н", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ExternalComm.FSS.OkvedConfirmHelper.GetResult(SelectedReportSlot, this);
                        }
                        RefreshReportSlotListView(default(Guid));
                    }
                }
                catch (Exception ex)
                {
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
            var currentCursor = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                XtraMessageBox.SmartTextWrap = true;
                // Only slots of the okved confirmation type are processed; for other types nothing
                // happens beyond the cursor change.
                if (SelectedReportSlot.DocFormTypeId == B2Constants.SfrConfirmOkvedTypeId)
                {
                    ExternalComm.FSS.OkvedConfirmHelper.GetResult(SelectedReportSlot, this);
                    RefreshReportSlotListView(default(Guid));
                }
            }
            catch (Exception ex)
            {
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
            biFnsTrustB2BVer.Enabled = false;
            await SelectedReportSlot.VerifyFinancialRepStatementViaFnsAsync();
            biFnsTrustB2BVer.Enabled = true;
        }

        private async void bbEventDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbEventDoc.Enabled = false;
            await PerformeFinessStatement.CreateAttachmentDocumentAsync(SelectedReportSlot);
            bbEventDoc.Enabled = true;
        }

        private async void biCreateFatcaConsolidated_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            biCreateFatcaConsolidated.Enabled = false;
            // All selected slots go into one consolidated envelope, while the next handler builds
            // an envelope for the single selected slot.
            var selectedReportSlots = GetSelectedReportSlots();
            await Export.OutEFSTOEnvelopeNDOperation.CreateOutEnvelopeConsolidatedDO(selectedReportSlots, "");
            biCreateFatcaConsolidated.Enabled = true;
        }

        private async void biCreateFacaAccount_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            biCreateFacaAccount.Enabled = false;
            await Export.OutEFSTOEnvelopeNDOperation.CreateOutEnvelopeNd(SelectedReportSlot, "");
            biCreateFacaAccount.Enabled = true;
        }

        /// <summary>
        /// Сопроводительные письма
        /// </summary>
        private async void bbListDocs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbListDocs.Enabled = false;
            var w = new FrmMessages(SelectedReportSlot);
            w.ShowDialog();
            bbListDocs.Enabled = true;
        }

        private async void bbViewWarrantMCD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenReportFormsDict();
        }

        /// <summary>
        /// Открыть справочник ОКНД
        /// </summary>
        private void bbForms_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The wait form is shown while the dictionary form loads and is closed in finally only
            // if it is still visible.
            SplashScreenManager waitManager = new SplashScreenManager((Form)null, typeof(TreeListWaitForm), false, false);
            try
            {
                waitManager.ShowWaitForm();

                ReportFormDictionary frm = new ReportFormDictionary();
                frm.ShowDialog();
            }
            finally
            {
                if (waitManager.IsSplashFormVisible)
                {
                    waitManager.CloseWaitForm();
                }
            }
        }

        private async void biAnalog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The cast assumes the selected slot is a B2NavigatorReportSlot; any other type throws
            // InvalidCastException.
            var b2Report = (B2NavigatorReportSlot)SelectedReportSlot;
            await b2Report.CreateAnalog();
        }

        /// <summary>
        /// Копировать документ в развернутом состоянии
        /// </summary>
        private async void bbAnalogDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bbAnalogDoc.Enabled = false;
            await Common.CopyExpandedDocumentOperation.ExecuteAsync();
            bbAnalogDoc.Enabled = true;
        }

        private async void biWarrantSFR_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            biWarrantSFR.Enabled = false;
            // The cast assumes the selected slot is a B2ReportSlotInfo so that the taxpayer's OGRN
            // can be read for the warrant form.
            string ogrn = ((B2ReportSlotInfo)SelectedReportSlot).B2NavigatorTaxpaperInfo.Ogrn;
            string taxId = SelectedReportSlot.TaxpayerId.ToString();
            int userId = SelectedReportSlot.UserId;


            DesktopModule.SfrMchdModule.WarrantForm frm = new DesktopModule.SfrMchdModule.WarrantForm(ogrn, taxId, userId, B2Constants.InspectorType.Fss);
            frm.ShowDialog();

            biWarrantSFR.Enabled = true;
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshRigthPart();
        }

        #endregion
    }
}
