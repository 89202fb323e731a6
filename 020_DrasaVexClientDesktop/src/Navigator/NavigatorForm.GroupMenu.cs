/*
 * Builds the navigator's context menus and runs the commands their items and shortcut keys stand
 * for. Before a menu opens, InitSortingContextMenuItem decides which sorting submenu shows for the
 * focused tree node, and InitGroupContextMenu asks OperationGroupCommand.CanExecute which group
 * operations to show. The click handlers then await the matching command's Execute. Sort choices
 * are saved to LocalSettings as "item,direction" strings, and each saved choice rebuilds the
 * navigator through InitNavigator. ProcessCmdKey handles the form's keyboard shortcuts, while the
 * refresh helpers reach the details view through the first child control of NavigatorDetails.
 */
using System;

using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Properties;
using DrasaVex.Domain;
using B2Color = DrasaVex.Client.Main.ViewModel.Constants.B2Color;
using NavigatorItemType = DrasaVex.Domain.Enums.NavigatorItemType;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm
    {
        /// <summary>
        /// Shows at most one of the three sorting submenus (taxpayers, report streams, branch
        /// offices) and hides and disables the other two. The choice depends on the type of the
        /// focused tree node.
        /// </summary>
        private void InitSortingContextMenuItem()
        {
            // The node type is read only while the tree itself has focus and a node is focused;
            // otherwise control drops to the final block, which hides all three submenus.
            if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
            {
                // The TYPE cell is unboxed straight to NavigatorItemType, so the node data must
                // hold that enum in this column.
                var itemType = (NavigatorItemType)NavigationTree.FocusedNode["TYPE"];
                var sortTp = LocalSettings.Instance.SortTp.Split(',');
                var sortOp = LocalSettings.Instance.SortOp.Split(',');
                var sortRs = LocalSettings.Instance.SortRs.Split(',');

                // The checks run in order and each returns early, so a type matched here never
                // reaches the later branches.
                if (itemType == NavigatorItemType.GlobalTaxPayers)
                {
                    biSortingTaxPayer.Enabled = true;
                    biSortingTaxPayer.Visibility = BarItemVisibility.Always;

                    biSortingReportStream.Enabled = false;
                    biSortingReportStream.Visibility = BarItemVisibility.Never;

                    biSortingBranchOffice.Enabled = false;
                    biSortingBranchOffice.Visibility = BarItemVisibility.Never;

                    return;
                }
                // Consolidated taxpayer nodes, all-branches nodes and any type EnumUtils counts as
                // a global report stream all get the report-stream sorting submenu.
                if (itemType == NavigatorItemType.TpCons ||
                    itemType == NavigatorItemType.AllBranches ||
                    EnumUtils<NavigatorItemType>.IsGlobalReportStreams(itemType))
                {
                    biSortingTaxPayer.Enabled = false;
                    biSortingTaxPayer.Visibility = BarItemVisibility.Never;
                    biSortingReportStream.Enabled = true;
                    biSortingReportStream.Visibility = BarItemVisibility.Always;

                    biSortingBranchOffice.Enabled = false;
                    biSortingBranchOffice.Visibility = BarItemVisibility.Never;

                    return;
                }
                // Both archived and non-archived operation nodes use the branch-office sorting
                // submenu.
                if (itemType == NavigatorItemType.OpNotArch || itemType == NavigatorItemType.OpArchives)
                {
                    biSortingTaxPayer.Enabled = false;
                    biSortingTaxPayer.Visibility = BarItemVisibility.Never;
                    biSortingReportStream.Enabled = false;
                    biSortingReportStream.Visibility = BarItemVisibility.Never;

                    biSortingBranchOffice.Enabled = true;
                    biSortingBranchOffice.Visibility = BarItemVisibility.Always;

                    return;
                }
            }

            // Reached when the tree is not focused, no node is focused, or the node type matched
            // none of the branches above.
            biSortingTaxPayer.Enabled = false;
            biSortingTaxPayer.Visibility = BarItemVisibility.Never;

            biSortingReportStream.Enabled = false;
            biSortingReportStream.Visibility = BarItemVisibility.Never;

            biSortingBranchOffice.Enabled = false;
            biSortingBranchOffice.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Sets only Visibility, not Enabled: each group item shows when
        /// OperationGroupCommand.CanExecute accepts its operation type and is hidden otherwise.
        /// </summary>
        private void InitGroupContextMenu()
        {
            //Печать
            var opGroupTypeEnum = OperationGroupTypeEnum.Print;
            // The enum is cast to a nullable before the call, so CanExecute receives an
            // OperationGroupTypeEnum? argument.
            var available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biGroupPrint.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            //Изменение статуса на "Сформирован"
            opGroupTypeEnum = OperationGroupTypeEnum.ChangeStatusReady;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biGroupChangeReady.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            //Изменение статуса на "В работе"
            opGroupTypeEnum = OperationGroupTypeEnum.ChangeStatusWork;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biGroupChangeWork.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            //Изменение статуса на "Передан"
            opGroupTypeEnum = OperationGroupTypeEnum.ChangeStatusSend;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biGroupChangeSend.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            //Экспорт документов
            opGroupTypeEnum = OperationGroupTypeEnum.StartExportGroup;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biGroupExportDocs.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            //Создание консолидированной отчетности FATCA
            opGroupTypeEnum = OperationGroupTypeEnum.CreateConsolidatedFatca;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biCreateFatcaConsolidated.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            //Проверка по контрольным соотношениям
            opGroupTypeEnum = OperationGroupTypeEnum.VerifyToKs;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?) opGroupTypeEnum);
            biGroupVerifyKS.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            // The caption is plural only when more than one report slot is selected; a null
            // selection or a single slot gets the singular form.
            biGroupVerifyKS.Caption = SelectedReportSlots != null && SelectedReportSlots.Count > 1
                    ? "Проверить документы по контрольным соотношениям"
                    : "Проверить документ по контрольным соотношениям";
            //Проверка по КСРД
            opGroupTypeEnum = OperationGroupTypeEnum.VerifyToXsd;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biGroupVerifyXSD.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            // Uses the same plural rule as the control-ratio caption above: plural when
            // SelectedReportSlots holds more than one slot.
            biGroupVerifyXSD.Caption = SelectedReportSlots != null && SelectedReportSlots.Count > 1
                        ? "Форматно-логический контроль документов"
                        : "Форматно-логический контроль документа";
            //Контроль режима "Лайт"
            opGroupTypeEnum = OperationGroupTypeEnum.VerifyToKLite;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biGroupVerifyKLite.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            //Передача документов в Федеральный план ИОВ ("Лайт")
            opGroupTypeEnum = OperationGroupTypeEnum.SendToKLite;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biGroupSendKLite.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            //Удаление документов
            opGroupTypeEnum = OperationGroupTypeEnum.DeleteDocs;
            available = OperationGroupCommand.CanExecute((OperationGroupTypeEnum?)opGroupTypeEnum);
            biDeleteDocs.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Обновление представления списка
        /// </summary>
        private void RefreshReportSlotListView(Guid docId = new Guid())
        {
            //получение представления списка
            var viewModel = NavigatorDetails.Controls[0] as ReportSlotListViewModel;
            // The first child of NavigatorDetails must be a ReportSlotListViewModel; any other
            // view makes this a silent no-op. The default docId is Guid.Empty.
            if (viewModel != null)
            {
                //обновление данных
                viewModel.RefreshDataInt(docId);   //обновляем представление
                // Called after the data reload so that command availability reflects the refreshed
                // list.
                RaiseCanExecute();              //обновляем команды
            }
        }

        /// <summary>
        /// Установка фокуса на объект
        /// </summary>
        private void FocusNavDetailsViewModel(Guid objId)
        {
            // As in RefreshReportSlotListView, this reads the first child of NavigatorDetails, so
            // that control collection must not be empty. Views that do not implement
            // INavDetailsViewModel are skipped.
            var viewModel = NavigatorDetails.Controls[0] as INavDetailsViewModel;
            if (viewModel != null)
            {
                // Passes the object id on so the details view can locate and focus the matching
                // row.
                viewModel.SetFocusOnControl(objId);
            }
        }

        //Контекстное меню - 'Печать'
        private async void biGroupPrint_ItemClick(object sender, ItemClickEventArgs e)
        {           
            // Each group-menu handler runs the operation InitGroupContextMenu checks for its item.
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.Print);
        }

        //Контекстное меню - 'Перевести в статус "В работе"'
        private async void biGroupChangeWork_ItemClick(object sender, ItemClickEventArgs e)
        {
            // As with the print handler, the handler is async void, so a failure inside Execute
            // surfaces on the UI thread rather than to the caller.
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.ChangeStatusWork);
        }

        //Контекстное меню - 'Перевести в статус "Сформирован"'
        private async void biGroupChangeReady_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.ChangeStatusReady);
        }

        //Контекстное меню - 'Перевести в статус "Передан"
        private async void biGroupChangeSend_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.ChangeStatusSend);
        }

        //Контекстное меню - 'Экспорт документов'
        private async void biGroupExportDocs_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.StartExportGroup);
        }

        //Контекстное меню - 'Проверка по контрольным соотношениям'
        private async void biGroupVerifyKS_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.VerifyToKs);
        }

        //Контекстное меню - 'Форматно-логический контроль документов'
        private async void biGroupVerifyXSD_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.VerifyToXsd);
        }

        //Контекстное меню - 'Проверка в режиме "Лайт"'
        private async void biGroupVerifyKLite_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.VerifyToKLite);
        }

        //Контекстное меню - 'Передать в ФПИОВ в режиме "Лайт"'
        private async void biGroupSendKLite_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.SendToKLite);
        }

        //Контекстное меню - 'Изменение номер формы документа'
        private async void biChangeDocFormNum_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Handlers from here on run commands that are not group operations, so
            // InitGroupContextMenu does not set their visibility.
            await ChangeDocFormNumCommand.Execute();
        }

        //Контекстное меню - 'Восстановить по архиву'
        private async void biBackConvert_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ConvertXmlToXlsxCommand.Execute();
        }

        private async void bbAddReportStreams_ItemClick(object sender, ItemClickEventArgs e)
        {
            await AddReportStreamsCommand.Execute();
        }

        private async void bbAddBranchsOffices_ItemClick(object sender, ItemClickEventArgs e)
        {
            await AddBranchsCommand.Execute();
        }

        private async void biRedirectToFssInsurerAccount_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The command is awaited directly, because RedirectToFssInsurerAccount exposes Execute
            // like the other commands.
            await RedirectToFssInsurerAccount.Execute();
        }

        private async void biKELiteDCSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_DCSave_Command.Execute();
        }

        private async void biPermForObjBrowser_ItemClick(object sender, ItemClickEventArgs e)
        {
            await PermForObjBrowseCommand.Execute();
        }

        private async void biExportPeriod_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ExportPeriodCommand.Execute();
        }

        /// <summary>
        /// Подсветка отчетных потоков, где есть примечания.
        /// </summary>
        private async void ChangeNotes_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ChangeNoteCommand.Execute();
        }

        /// <summary>
        /// Отправить ответ провайдеру ЭДО.
        /// </summary>
        private async void ArchiveButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ArchiveCommand.Execute();
        }
                        

        /// <summary>
        /// Выполняет событие окрашивания закрытого отчетного потока
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavigationTree_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // The IS_CLOSED column (ConvertEditToObjects) always holds a bool.
            if ((bool)e.Node["IS_CLOSED"])
            {
                // Closed report streams keep their normal style except for the dimmed text
                // colour.
                e.Appearance.ForeColor = B2Color.Dim;
            }
        }

        /// <summary>
        /// Навигатор: ПКМ-Сортировка
        /// </summary>
        private void PopupMenuSortItemCheckedChanged(object sender, ItemClickEventArgs e)
        {
            // While _isRun is true, checked-state changes are ignored: nothing is stored and the
            // navigator is not rebuilt.
            if (!_isRun)
            {
                string name = e.Item.Name;
                switch (name)
                {
                    // Each setting is rebuilt from the current checked state of the whole group,
                    // not just the clicked item. For example, with biSortByInnKppTp checked and
                    // biSortByAscTp unchecked, SortTp becomes "biSortByInnKppTp,biSortByDescTp".
                    case "biSortByNameTp":
                    case "biSortByInnKppTp":
                    case "biSortByAscTp":
                    case "biSortByDescTp":
                        // If the INN/KPP item is not checked, sorting by name is stored, and an
                        // unchecked ascending item means descending.
                        string sortItemTp = biSortByInnKppTp.Checked ? "biSortByInnKppTp" : "biSortByNameTp";
                        string sortTp = sortItemTp + "," + (biSortByAscTp.Checked ? "biSortByAscTp" : "biSortByDescTp");
                        LocalSettings.Instance.SortTp = sortTp;
                        break;
                    case "biSortByNameBr":
                    case "biSortByKppBr":
                    case "biSortByAscBr":
                    case "biSortByDescBr":
                        // For branch offices the test is reversed: name sorting is stored only
                        // when biSortByNameBr is checked; otherwise KPP sorting is stored.
                        string sortItemBr = biSortByNameBr.Checked ? "biSortByNameBr" : "biSortByKppBr";
                        string sortOp = sortItemBr + "," + (biSortByAscBr.Checked ? "biSortByAscBr" : "biSortByDescBr");
                        LocalSettings.Instance.SortOp = sortOp;
                        break;
                    case "biSortByNameRs":
                    case "biSortByKppRs":
                    case "biSortByReceiverCodeRs":
                    case "biSortByAscRs":
                    case "biSortByDescRs":
                        // Three-way choice: name takes precedence, then KPP, and the receiver-code
                        // option is stored when neither is checked.
                        var sortItemRs = biSortByNameRs.Checked
                            ? "biSortByNameRs"
                            : (biSortByKppRs.Checked ? "biSortByKppRs" : "biSortByReceiverCodeRs");
                        string sortRs = sortItemRs + "," + (biSortByAscRs.Checked ? "biSortByAscRs" : "biSortByDescRs");
                        LocalSettings.Instance.SortRs = sortRs;
                        break;
                }
                // Runs for any item name once _isRun is false, even one that matched no case
                // above, so the tree is rebuilt with the saved sort settings.
                InitNavigator();
            }
        }

        /// <summary>
        /// Контекстное меню- 'Изменениеы в наименование подразделения'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void bbiWarrantInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the warrant list for the Fns warrant type; the other WarrantContoraType values
            // are not used from this menu.
            await WarrantListCommand.Execute(WarrantContoraType.Fns);
        }

        private async void ContextFatcaNotifItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OpenFatcaNotificationCommand.Execute();
        }

        private async void ContextExcellExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ExportExcelCommand.Execute();
        }

        private async void ContextExcelShortExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ExportExcelShortCommand.Execute();
        }

        private async void ContextPostDocToBranchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            await PostDocToBranchCommand.Execute();
        }

        private async void ContextPostStreamToBranchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            await PostStreamToBranchCommand.Execute();
        }

        /// <summary>
        /// Handles form-wide shortcuts before the focused control sees them. Returning true marks a
        /// key as handled; the break cases fall through to the base implementation.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // Ctrl+P does not print here. It only shows an information message when neither
                // single-document printing nor the group print operation can run, then passes the
                // key on to the base class.
                case Keys.Control | Keys.P:
                    if (!PrintDocCanExecute() && !OperationGroupCommandCanExecute(OperationGroupTypeEnum.Print))
                    {
                        XtraMessageBox.Show("Не найдено подходящих для выполнения операций документов.", "Печать",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                case Keys.Control | Keys.F:
                    // Ctrl+F is consumed only when search is currently available; otherwise the
                    // key goes to the base class.
                    if (SearchInNavCommand.CanExecute())
                    {
                        OnSearchInNav();
                        return true;
                    }
                    break;
                // The debug command runs only for a selected slot that is neither an operation
                // group node nor, per IsNotGrOp, a group operation.
                case Keys.Control | Keys.Alt | Keys.D:
                    if (SelectedReportSlot != null && 
                        (SelectedReportSlot.ItemType != NavigatorItemType.OperationGroup) && 
                        (IsNotGrOp()))
                    {
                        DebugInfoCommand.Execute();
                    }
                    // Ctrl+Alt+D is reported as handled even when the debug command did not run,
                    // so the key never reaches the base class.
                    return true;
                // Ctrl+F10 and F5 run their action and still go on to the base class, because
                // their cases end with break.
                case Keys.Control | Keys.F10:
                    ShowDocs();
                    break;
                case Keys.F5:
                    RefreshRigthPart();
                    break;
            }
            // The base call lets WinForms and the bar manager process any remaining shortcuts.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Обновление правой области навигатора
        /// </summary>
        public void RefreshRigthPart()
        {
            // The using block closes the wait form when the refresh finishes, including when
            // RefreshData throws.
            using (WaitFormManager.Show("Подождите", "Идет обновление ...", EnWait.Progress))
            {
                //получение представления списка
                var viewModel =
                    NavigatorDetails.Controls[0] as INavDetailsViewModel;
                // Unlike RefreshReportSlotListView, this refreshes any INavDetailsViewModel and
                // does not call RaiseCanExecute afterwards.
                if (viewModel != null)
                {
                    //обновление данных
                    viewModel.RefreshData();//обновляем представление
                }
            }
        }

        private void NavigatorListKeyDownEventHandler(NavigatorListKeyDownEventArgs e)
        {
            // Key events from other navigator instances carry a different id and are ignored here.
            if (e.NavigatorId != _navigatorId)
                return;

            // Tab in the details list moves focus back to the navigation tree.
            if (e.KeyCode == Keys.Tab)
            {
                NavigationTree.Focus();
            }
        }

        private void NavigationTree_Load(object sender, EventArgs e)
        {
            // The GotFocus subscription is added each time the tree raises Load.
            NavigationTree.GotFocus += NavigationTreeOnGotFocus;
        } 
    }
}
