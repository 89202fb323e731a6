/*
 * Handles clicks on the main form's bar and ribbon items. Most handlers pass the click to a shared
 * command object, usually with a null parameter, or open a modal form or helper object. The
 * *CanExecuteChanged handlers copy a command's CanExecute result into the Enabled and/or
 * Visibility of the matching bar item, so the menu follows command state only while they are
 * subscribed to those events. Several handlers read ActiveReport, so they need a report to be
 * open. The process-launch and file-preview handlers send every caught exception to
 * ShowErrorDialog. The connector registration-card command is created lazily, and its menu item is
 * synced only when RefreshMenuHelo is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Security;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using CommonServiceLocator;
using Unity;
using NLog;
using Prism.Commands;
using DrasaVex.Client.Desktop.EventLog;
using DrasaVex.Client.Desktop.Forms.TreeContainer;
using DrasaVex.Client.Desktop.Forms.Error;
using DrasaVex.Client.Desktop.Lics;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Navigator;
using DrasaVex.Client.ExternalComm.RosStat;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.InteractionServices.MultiSelectFromList;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Module.Interface;
using static DrasaVex.Client.Main.Module.Interface.CompositeCommands.DocumentCommands;
using DrasaVex.Client.Main.Module.Interface.MainForm;
using DrasaVex.Client.Main.Module.Interface.MultiSelectFromList;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.PgTest.Info;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Domain.Test;
using DrasaVex.Domain.Value.Command;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Connector;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.Report;
using System.Linq;
using System.ServiceModel;
using System.IO;
using DrasaVex.Client.Desktop.ConvertExcelXml.Forms;
using DrasaVex.Client.Desktop.ConvertExcelXml;

namespace DrasaVex.Client.Desktop
{
    /// <summary>
    /// Главная форма клиента Баланс2Н.
    /// </summary>
    public partial class MainForm : XtraForm, IMainMenuForm, IMainMenuForm2
    {
        #region Меню 3.11 ФСС бух.отчетность

        /// <summary>
        /// Opens the XML-to-Excel conversion form as a modal dialog with no owner window; the null
        /// and "0" arguments are passed as they stand.
        /// </summary>
        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Open new form
            var cForm = new ConvertXmlToExcelForm(null, "0");
            cForm.ShowDialog();
        }

        private void biCrsImportTS_ItemClick(object sender, ItemClickEventArgs e)
        {
            // No parameter is given; the command itself decides what it fills and whether it can
            // run.
            CrsFillTwoSheetCommand.Execute(null);
        }

        #endregion

        private void CheckContractors_menu_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A new CheckReq is built on every click, so nothing carries over between runs; the
            // handler waits for execute to return.
            var instance = new CheckReq();
            instance.execute();
        }

        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both the GUID and the part code "60" are fixed in the handler, so pointing this item
            // at another part means changing these literals.
            ClearPartCommand.Execute(new Guid("30A96322-1F7E-48DB-B31B-7C537223ADC3"), "60");
        }

        private void sverkaNDS_menu_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A fresh Sverka_NDS instance per click, discarded after execute returns.
            var instance = new Sverka_NDS();
            instance.execute();
        }

        /// <summary>
        /// Групповое сохранение
        /// </summary>
        private void biKeGroupSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Group save runs through a new KELite_Link each time; no instance is kept on the
            // form.
            var instance = new KELite_Link();
            instance.Execute_Group_Save();
        }

        /// <summary>
        /// Меню импорта данных из XML для формы ПФР-СП
        /// </summary>
        private void bbImportDocFromIT_ItemClick(object sender, ItemClickEventArgs e)
        {   

            // The parameter is null; which document is imported into is left to the command.
            ImportFromInterfaceTableCommand.Execute(null);
        }

        /// <summary>
        /// Меню экспорта для формы ПФР-СП в шаблон Excel
        /// </summary>
        private void bbExportToExcelTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {

            // As with the import above, everything beyond the click is decided inside the command.
            ExportToExelTemplateCommand.Execute(null);
        }

        private void biSaveAndExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The button does no saving itself; its availability is kept in step by
            // SaveAndExitCommandnCanExecuteChanged below.
            SaveAndExitCommand.Execute(null);
        }

        private void biExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExitCommand.Execute(null);
        }

        /// <summary>
        /// Runs when the command raises CanExecuteChanged: it re-queries CanExecute(null) and
        /// copies the answer to Enabled only, so an unavailable command leaves the item visible but
        /// greyed out.
        /// </summary>
        private void SaveAndExitCommandnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biSaveAndExit.Enabled = SaveAndExitCommand.CanExecute(null);
        }

        /// <summary>
        /// Same rule as for save-and-exit: only Enabled follows the command, and Visibility is
        /// never touched.
        /// </summary>
        private void ExitCommandnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biExit.Enabled = ExitCommand.CanExecute(null);
        }

        /// <summary>
        /// Периоды подписки ЭЦП сотрудника
        /// </summary>
        private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
        {
            
            // The form is owned by this window and modal, so the main window is blocked until it
            // closes.
            var frm = new LicenseListForm();
            frm.ShowDialog(this);
        }

        private void biBuffers_ItemClick(object sender, ItemClickEventArgs e)
        {
            
        }

        /// <summary>
        /// Нормализация документа
        /// </summary>
        private void bbNormDoc_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Availability of this item is managed by NormDocCommandCanExecuteChanged, which also
            // hides it.
            NormDocCommand.Execute(null);
        }

        /// <summary>
        /// Учитывает возможность выполнения пользовательской команды 
        /// "Нормализация документа".
        /// </summary>
        private void NormDocCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // Enabled must be set first because the next line derives Visibility from it; swapping
            // the two lines would show or hide the item based on the previous state.
            bbNormDoc.Enabled = NormDocCommand.CanExecute(null);
            bbNormDoc.Visibility = bbNormDoc.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Открывает страницу отправки отчетности ФСС (расчета по взносам)
        /// </summary>
        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Hands the portal address to Process.Start; barButtonItem19 passes exactly the same
            // address.
            Process.Start("https://lk.fss.ru/");
        }

        private void biSwitchOnSecMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The try covers both the confirmation and the command, so a failure while switching
            // the mode is logged through _logger and shown as a warning instead of leaving the
            // click handler.
            try
            {
                var result =
                    XtraMessageBox.Show("Вы уверены, что хотите включить разграничение прав доступа?",
                        "Разграничение прав доступа",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Only an explicit Yes proceeds; No or closing the box leaves the mode unchanged
                // and shows nothing further. true is the value that switches access separation on.
                if (result == DialogResult.Yes)
                {
                    // Включаем разграничения прав доступа.
                    SetSecurityModeCommand.Execute(true);

                    // The message asks the user to restart; the handler itself triggers no restart
                    // or reload.
                    XtraMessageBox.Show("Разграничение прав доступа пользователей включено." + Environment.NewLine +
                                        "Перезагрузите Баланс-2Н, чтобы изменения вступили в силу.",
                        "Разграничение прав доступа",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Пишем в лог.
                _logger.Error(ex, "Ошибка при включении контроля разграничения прав доступа.");

                // Показываем сообщение пользователю.
                XtraMessageBox.Show("Ошибка при включении контроля разграничения прав доступа." +
                                    Environment.NewLine + Environment.NewLine + ex.Message,
                    "Разграничение прав доступа",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Mirrors biSwitchOnSecMode_ItemClick step for step, with the same confirm, log and warn
        /// flow, but passes false to SetSecurityModeCommand.
        /// </summary>
        private void biSwitchOffSecMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var result =
                    XtraMessageBox.Show("Вы уверены, что хотите выключить разграничение прав доступа?",
                        "Разграничение прав доступа",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // Выключаем разграничения прав доступа.
                    SetSecurityModeCommand.Execute(false);

                    XtraMessageBox.Show("Разграничение прав доступа пользователей выключено." + Environment.NewLine +
                                        "Перезагрузите Баланс-2Н, чтобы изменения вступили в силу.",
                        "Разграничение прав доступа",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Пишем в лог.
                _logger.Error(ex, "Ошибка при выключении контроля разграничения прав доступа.");

                // Показываем сообщение пользователю.
                XtraMessageBox.Show("Ошибка при выключении контроля разграничения прав доступа." +
                                    Environment.NewLine + Environment.NewLine + ex.Message,
                    "Разграничение прав доступа",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Пункт меню "CRS-отчетность"-"Заполнить CRS из Excel"
        /// </summary>
        private void biImportCrsAmountFromExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Parameterless call; file selection and validation happen inside the command.
            ImportCrsAmountFromExcelCommand.Execute(null);
        }

        // Обробно нажатия кнопки
        private void barButtonItem14_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The current mode is read before asking, so the prompt can show it: with ManyDataBase
            // the text names the one-document-one-database mode, and with any other value the
            // all-documents-in-one-database mode.
            var v = RefreshWorkModeCommand.Execute();
            if (OiDialogs.YesNoMsgBox("Текущее значение:" + (v == BigDataDbType.ManyDataBase ? " один документ - одна база" : " все документы в одной базе") + " Сменить?"))
            {
                // "1" is written when the current mode is ManyDataBase, "2" otherwise, so each
                // click toggles between the two modes.
                UpdateValue.Execute("BigDataWorkMode", v == BigDataDbType.ManyDataBase ? "1" : "2");
                // Runs again after the setting is written, so the command works against the
                // updated value; its return value is ignored here.
                RefreshWorkModeCommand.Execute();
            }
            
        }

        // История готового документа
        private void biReadyDocHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The service is resolved from the Unity container on every click.
            // ActiveReport.Document.Id is read with no null check, so a report with a loaded
            // document must be active.
            var unity = _container.Resolve<IReadyDocHistoryService>();
            unity.ShowForm(ActiveReport.Document.Id);
        }

        private void barButtonItem15_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Takes the document of the active report, asks whether its part "32" is empty, and
            // shows the command's result as text in a plain MessageBox.
            var docid = ActiveReport.Document.Id;
            var x = DrasaVex.Domain.BigData.Command.IsEmptyPartBigDataCommand.Execute(docid, "32");
            var s = x.ToString();
            MessageBox.Show(s.ToString()); 
        }

        //Доп. информация по документам
        private void barButtonItem16_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Extra document information is built for the active report's document id, which again
            // requires an open report.
            var instance = new Doc_Info();
            instance.Execute(ActiveReport.Document.Id);
        }

        /// <summary>
        /// Информация о состоянии документа.
        /// </summary>
        private void biCheckByPoPd_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Выполняем команду проверка готового документа по характеристикам отчета.
            CheckByPoPdCommand.Execute(null);
        }

        //Банкротство
        private void barButtonItem17_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The warrant parameters form gets three null arguments and is shown modally without
            // an owner.
            var form = new DrasaVex.Client.Desktop.Warrant.WarantSite.WarrantParams(null, null, null);
            form.ShowDialog();
        }

        /// <summary>
        /// Групповое сохрание в БД
        /// </summary>
        private void biKeGroupSaveDB_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Database group save runs through a new KELite_DBSave per click.
            var instance = new KELite_DBSave();
            instance.execute();
        }

        private void bbiSetFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Item visibility is handled by SetFilterCommandOnCanExecuteChanged.
            SetFilterCommand.Execute(null);
        }

        private void bbCancelFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            CancelFilterCommand.Execute(null);
        }

        /// <summary>
        /// Visibility comes from CanExecute first and Enabled is then copied from it, so a shown
        /// item is always enabled and a hidden one always disabled.
        /// </summary>
        private void SetFilterCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            bbiSetFilter.Visibility = SetFilterCommand.CanExecute(null) ? BarItemVisibility.Always : BarItemVisibility.Never;
            bbiSetFilter.Enabled = bbiSetFilter.Visibility == BarItemVisibility.Always;
        }

        /// <summary>
        /// Same coupling as the set-filter item: hidden means disabled, shown means enabled.
        /// </summary>
        private void CancelFilterCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            bbCancelFilter.Visibility = CancelFilterCommand.CanExecute(null) ? BarItemVisibility.Always : BarItemVisibility.Never;
            bbCancelFilter.Enabled = bbCancelFilter.Visibility == BarItemVisibility.Always;
        }

        private void biExcelDocImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Enabled and Visibility of this item are driven by two different commands, handled
            // below.
            ExcelImportDocCommand.Execute(null);
        }
        /// <summary>
        /// Only Enabled follows ExcelImportDocCommand; Visibility comes from ExcelImportDocVisible,
        /// so the item can be visible yet disabled.
        /// </summary>
        private void ExcelImportDocCommandCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biExcelDocImport.Enabled = ExcelImportDocCommand.CanExecute(null);
        }

        private void ExcelImportDocVisibleCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // Visibility follows a separate command, independent of the command that runs the
            // import.
            biExcelDocImport.Visibility = ExcelImportDocVisible.CanExecute(null) ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void barButtonItem19_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same portal address and same Process.Start call as barButtonItem13_ItemClick.
            Process.Start("https://lk.fss.ru/");
        }

        /// <summary>
        /// Меню: Проверить отчет
        /// Выполнить команду валидации отчета.
        /// </summary>
        private void bbSheetValidate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Выполняем команду валидации отчета.
            SheetValidateCommand.Execute(null);
        }

        /// <summary>
        /// Выполняет обработку нажатия на кнопку 'Проверить отчет по XSD-схеме'.
        /// </summary>
        private void bbSheetXsdValidate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Выполняем команду валидации отчета по всем схемам (доступный функционал - определяем в Централизованной доставке).
            SheetXsdValidateCommand.Execute(null);
        }

        /// <summary>
        /// Обработчик пункта меню "CRS-отчетность"-"Заполнить ИНН из Excel"
        /// </summary>
        private void biImportCrsTinFromExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Parameterless; the command chooses the Excel file and target document.
            ImportCrsTinFromExcelCommand.Execute(null);
        }

        /// <summary>
        /// Пункт меню "CRS-отчетность"-"Обновить по Excel"
        /// </summary>
        private void bbSynchCrsExel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Parameterless, like the other CRS Excel commands in this file.
            ImportCrsUpdateFromExcelCommand.Execute(null);
        }

        /// <summary>
        /// Запуск клиента 'ЭДО | Тестер' по поиску ошибки 'Не удалось обработать документ'
        /// </summary>
        private void bbiCheckByGnivcTester_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The command receives null; everything it needs is found inside the command.
            CheckByGnivcTesterCommand.Execute(null);
        }

        /// <summary>
        /// Although wired as CheckedChanged, the handler takes ItemClickEventArgs. It copies the
        /// check state into the static B2LocalContext.ShowOnlyCellkey and refreshes nothing itself.
        /// </summary>
        private void biOnlyKeysVisible_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            B2LocalContext.ShowOnlyCellkey = biOnlyKeysVisible.Checked;
        }

        private void bbListDoc_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the document tree owned by this form with no filter, unlike
            // bbListMcd_ItemClick, which passes selected statuses.
            TreeContainerManager.Show(new TreeContainerOptions()
            {
                FormType = TreeContainerNodeTypes.DocumentTree
            }, this);
        }

        #region Подготовка и загрузка в ЛК сдачи документов.
		
		private void bbImportUniInterfaceTable_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Paired with the export below; both go through separate commands with a null
            // parameter.
            ImportFromUniversalInterfaceTableCommand.Execute(null);
        }

        private void bbExportUniInterfaceTable_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Export counterpart of bbImportUniInterfaceTable_ItemClick.
            ExportToUniversalInterfaceTableCommand.Execute(null);
        }
        #endregion
        private void bbiPostgreSQL_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Fetches the list through the CSLA DataPortal; the returned list is not used by this
            // handler.
            DataPortal.Fetch<PgTestInfoList>();
        }

        private void bbEventLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The event log form gets a null argument and is shown modally, owned by this window.
            var form = new EventLogListForm(null);
            form.ShowDialog(this);
        }

        private void barButtonItem20_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Resolves the refresher through the common service locator rather than _container,
            // and passes null nodes with NavigatorItemType.AllFolders.
            ServiceLocator.Current.GetInstance<IB2NodeChildRefresh>().RefreshNavigator(null,
                null, NavigatorItemType.AllFolders);
        }

        private void barButtonItem21_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both GUIDs are fixed in the handler and passed as they stand.
            RosStat.OpenRosStat(new Guid("66593C14-2AA4-4103-BADC-D71910125830"),
                new Guid("E0629A2C-8AC3-4172-9774-111603993F2E"));

        }

        private void bbImportFromBookToNds_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Parameterless call; the command decides source and target.
            ImportFromBookToNdsCommand.Execute(null);
        }

        private async void biB2ApiPdf_ItemClick(object sender, ItemClickEventArgs e)
        {
            // NewsChecker.Check is called directly; nothing in this handler is awaited.
            NewsChecker.Check();
        }

        private void barButtonItem22_ItemClick(object sender, ItemClickEventArgs e)
        {
            // TestCommand is executed with a null parameter.
            TestCommand.Execute(null);
        }

        private void barButtonItem23_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The -1 and null passed to GetContainer are used as they stand; the container is
            // picked by the active report's ReportId.
            var formID = ActiveReport.ReportId;
            B2KeyBindingContainer.GetContainer(formID, -1, null).FillDictionaryCell();
        }

        private void barButtonItem24_ItemClick(object sender, ItemClickEventArgs e)
        {
            var formID = ActiveReport.ReportId;
            // A new calculation item for the active report evaluates the given expression; the
            // string produced by ToString is not kept.
            B2Calculate.GetNewItem(formID).Bp.Calculate("SortDynamic(700000600003)").ToString();
        }

        #region Новости Баланс-2н/2025/07/08
        /// <summary>
        /// true is passed to ShowNewsForm. While the news task runs, the handler yields back to the
        /// message loop.
        /// </summary>
        private async void biShowNews_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Awaited here, so a failure of the news check comes back into this async void handler.
            await DrasaVex.Client.Desktop.Update.WebNews.SiteNewsHtml.ShowNewsForm(true);
        }
        #endregion

        #region Связь с Коннектором РК
        private void biKonnectorRegCard_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Goes through the lazily created command, so onConnectorRegCard does the actual work.
            cmdConnectorRegCard.Execute();
        }

        /// <summary>
        /// Created on first access and cached in _connectorRegCardCommand, so the click handler and
        /// RefreshMenuHelo share one instance.
        /// </summary>
        public DelegateCommand cmdConnectorRegCard => _connectorRegCardCommand ?? (_connectorRegCardCommand = new DelegateCommand(onConnectorRegCard, canExecuteConnectorRegCard));
        private void onConnectorRegCard()
        {
            // Owner is set before ShowDialog so the card form stays tied to the main window while
            // it is modal.
            var frm = new DrasaVex.Client.Connectors.RegCard.MainForm();
            frm.Owner = this;
            frm.ShowDialog();
        }
        private bool canExecuteConnectorRegCard()
        {
            // Availability is decided entirely by utilsConnector.canRegCard and is re-evaluated on
            // every CanExecute call.
            return utilsConnector.canRegCard();
        }

        /// <summary>
        /// Обработка вкл/выкл меню
        /// </summary>
        private void RefreshMenuHelo()
        {

            // No CanExecuteChanged event drives this item; it changes only when RefreshMenuHelo
            // runs. CanExecute is called twice, so canRegCard runs twice per refresh, and hidden
            // always goes with disabled.
            biKonnectorRegCard.Enabled = cmdConnectorRegCard.CanExecute();
            biKonnectorRegCard.Visibility = cmdConnectorRegCard.CanExecute() ? BarItemVisibility.Always : BarItemVisibility.Never;

        }
        #endregion

        /// <summary>
        /// Автоматизмы КОнтур.Отчетность
        /// </summary>
        private void biKeAuto_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A new KE_Auth instance is started per click.
            KE_Auth instance = new KE_Auth();
            instance.start();
        }

        private void bbListMcd_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Keys are status codes and values are the captions shown in the dialog. Each key is
            // later turned into a DocumentStatus by Enum.Parse, so it must be a member name or a
            // numeric value of that enum.
            var list = new Dictionary<string, string>();
            list["1"] = "В работе";
            list["2"] = "Готов к сдаче";
            list["3"] = "Сдан";

            var itemFromListSv = new MultiSelectFromListService();
            // All three codes are preselected, so accepting the dialog unchanged keeps every
            // status; the final false is passed as it stands.
            var strStats = new List<string>();
            strStats.Add("1");
            strStats.Add("2");
            strStats.Add("3");
            // A null result or an empty selection opens nothing.
            var result = itemFromListSv.ShowDialog("Выберите состояния документов-доверенностей для отображения", 
                list, strStats, false);
            // Обрабатываем результат работы репозитория.
            if (result != null && result.List.Any())
            {
                // Enum.Parse accepts the numeric strings. For example, keeping "1" and "3" gives a
                // list with (DocumentStatus)1 and (DocumentStatus)3, which becomes the filter's
                // DocStatuss.
                var docStats = result.List.Select(x => (DocumentStatus)(Enum.Parse(typeof (DocumentStatus), x))).ToList();
                var options = new TreeContainerOptions()
                {
                    FormType = TreeContainerNodeTypes.DocumentMcdTree,
                    Filter = new TreeContainerFilter()
                    {
                        DocStatuss = docStats
                    }
                };
                // The warrant-document tree is opened with that status filter and owned by this
                // form.
                TreeContainerManager.Show(options, this);
            }
        }

        private void biImportDocFromTxt_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Text import runs through its command with a null parameter.
            ImportFromTxtCommand.Execute(null);
        }

        private void biKExternTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Hands the test portal address to Process.Start.
            System.Diagnostics.Process.Start("https://extern.testkontur.ru/");
        }

        private void barButtonXsdCheckFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // No arguments are passed; anything the check needs is obtained inside SchemaChecker.
            SchemaChecker.AskAndCheckFileByVsax();
        }

        private void bbiRunCmd_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Starts the command shell with an otherwise default ProcessStartInfo and does not
            // wait for or keep the process. The catch clauses go from specific to general, each
            // sending its exception to ShowErrorDialog with its own title prefix.
            try
            {
                // Попытка запустить 'cmd.exe'
                Process process = Process.Start(new ProcessStartInfo
                {
                    FileName = "cmd.exe"
                });

                // Если Process.Start возвращает не null, процесс был успешно инициирован.
                // Однако, дальнейшие исключения могут возникнуть, если нет доступа к ресурсам или стандартным потокам.
                if (process == null)
                {
                    // Это условие маловероятно, так как Process.Start обычно выбрасывает исключение при ошибке запуска.
                    MessageBox.Show(
                        "Не удалось получить объект процесса после запуска, хотя исключения не было.",
                        "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (System.ComponentModel.Win32Exception win32Ex)
            {
                // Ошибки, связанные с запуском процесса на уровне операционной системы (например, файл не найден).
                ShowErrorDialog("Ошибка Win32 при запуске процесса", win32Ex);
            }
            catch (ObjectDisposedException disposedEx)
            {
                // Попытка использовать объект Process после его освобождения.
                ShowErrorDialog("Ошибка доступа к освобожденному объекту", disposedEx);
            }
            catch (System.IO.FileNotFoundException fileNotFoundEx)
            {
                // Явное исключение, если файл 'cmd.exe' не найден.
                ShowErrorDialog("Ошибка: Файл не найден", fileNotFoundEx);
            }
            catch (InvalidOperationException invalidOpEx)
            {
                // Например, если попробовать получить код выхода у процесса, который еще не завершился.
                ShowErrorDialog("Ошибка: Недопустимая операция", invalidOpEx);
            }
            catch (Exception ex)
            {
                // Ловим любые другие, еще не перечисленные, исключения.
                ShowErrorDialog("Непредвиденная ошибка при запуске процесса", ex);
            }
        }

        /// <summary>
        /// Вспомогательный метод для отображения сообщения об ошибке.
        /// </summary>
        /// <param name="titlePrefix">Префикс заголовка окна ошибки.</param>
        /// <param name="exception">Объект исключения, информацию о котором нужно отобразить.</param>
        private void ShowErrorDialog(string titlePrefix, Exception exception)
        {
            // Builds the report in a fixed order: header, type, an optional Win32 code or file
            // name, message, then the stack trace, with a placeholder text when StackTrace is
            // null.
            StringBuilder errorMessage = new StringBuilder();
            errorMessage.AppendLine($"--- {titlePrefix} ---");
            errorMessage.AppendLine();
            errorMessage.AppendLine("Тип ошибки: " + exception.GetType().FullName);

            // Для Win32Exception добавляем код ошибки, который может быть полезен системному администратору
            if (exception is System.ComponentModel.Win32Exception win32Ex)
            {
                // NativeErrorCode is the operating-system error number carried by the
                // Win32Exception.
                errorMessage.AppendLine($"Код ошибки Win32: {win32Ex.NativeErrorCode}");
            }

            // Для FileNotFoundException добавляем имя файла
            if (exception is System.IO.FileNotFoundException fileNotFoundEx)
            {
                // FileName is null when the exception was created without one, which leaves the
                // line empty after the label.
                errorMessage.AppendLine($"Файл: {fileNotFoundEx.FileName}");
            }

            errorMessage.AppendLine("Сообщение: " + exception.Message);
            errorMessage.AppendLine();
            errorMessage.AppendLine("--- Стек вызовов ---");
            // StackTrace is null for an exception that was created but never thrown, hence the
            // fallback text.
            errorMessage.AppendLine(exception.StackTrace ?? "Стек вызовов недоступен.");

            // Если есть внутреннее исключение, добавляем и его.
            // Это полезно для понимания первопричины каскадных ошибок.
            if (exception.InnerException != null)
            {
                // Only the immediate InnerException is reported; its own inner exceptions are not
                // walked.
                errorMessage.AppendLine();
                errorMessage.AppendLine("--- Внутреннее исключение (InnerException) ---");
                errorMessage.AppendLine("Тип: " + exception.InnerException.GetType().FullName);
                errorMessage.AppendLine("Сообщение: " + exception.InnerException.Message);
                errorMessage.AppendLine(exception.InnerException.StackTrace ?? "Стек вызовов внутреннего исключения недоступен.");
            }

            // The title is the prefix plus ": Ошибка". For example, the Win32 case produces
            // "Ошибка Win32 при запуске процесса: Ошибка". The text passes through TrimTo1000
            // first.
            ErrorForm.ShowForm(errorMessage.ToString().TrimTo1000(), titlePrefix + ": Ошибка",
                MessageBoxButtons.OK);
        }

        private void bbiTestOpenFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Используем 'using' для гарантированного освобождения ресурсов OpenFileDialog
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // Настройка диалогового окна
                openFileDialog.Title = "Выберите файл";
                // SpecialFolder.Personal is the user's documents folder.
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                openFileDialog.Filter = "Текстовые файлы (*.txt)|*.txt|Все файлы (*.*)|*.*";
                // FilterIndex is 1-based, so 2 selects the second filter pair, all files.
                openFileDialog.FilterIndex = 2; // Начинаем с "Все файлы", если пользователь хочет выбрать не txt
                // RestoreDirectory puts the process current directory back after the dialog
                // closes, so browsing does not change relative paths used elsewhere.
                openFileDialog.RestoreDirectory = true;

                // The outer try covers only the dialog; reading has its own try below, so read
                // errors get titles that name the file.
                try // Оборачиваем все в try-catch для обработки неожиданных ошибок
                {
                    // Показ диалога и проверка результата
                    DialogResult result = openFileDialog.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        string filePath = openFileDialog.FileName;
                        string firstPart = string.Empty;
                        bool contentMightBeTruncated = false;

                        // 1. Используем 'using' для StreamReader, обеспечивая закрытие файла
                        try
                        {
                            // Opened read-only with FileShare.Read. If another process holds the
                            // file open for writing, opening fails with an IOException, which is
                            // caught below.
                            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read)) // Указываем FileShare.Read - позволяет другим читать файл
                            using (StreamReader reader = new StreamReader(fs)) // detectEncodingFromByteOrderMarks: true - автоопределение BOM
                            {
                                // 2. Читаем фиксированное количество символов (до 8192) - эффективнее анализа через Length
                                char[] buffer = new char[8192];
                                // ReadBlock keeps reading until the buffer is full or the stream
                                // ends, so fewer than 8192 characters means the whole file was
                                // read.
                                int charsRead = reader.ReadBlock(buffer, 0, 8192); // Читает до 8192 символов
                                firstPart = new string(buffer, 0, charsRead);

                                // Проверяем, можно ли прочитать больше (возможно, неполное содержимое)
                                if (charsRead == 8192 && reader.Peek() != -1)
                                {
                                    // Set only when the buffer is full and Peek shows more data. A
                                    // file of exactly 8192 characters fills the buffer, but Peek
                                    // returns -1, so it is not flagged.
                                    contentMightBeTruncated = true;
                                }
                            } // StreamReader и FileStream будут закрыты здесь

                            // 3. Формируем сообщение для пользователя
                            StringBuilder messageBuilder = new StringBuilder();
                            messageBuilder.AppendLine("Начало содержимого файла:"); // Заголовок
                            messageBuilder.AppendLine(filePath); // Выводим путь для информации пользователя
                            messageBuilder.AppendLine("---");
                            // The message is a header, the full path, a separator, and the content
                            // read.
                            messageBuilder.Append(firstPart);

                            if (contentMightBeTruncated)
                            {
                                messageBuilder.AppendLine();
                                // With the preceding AppendLine and the leading \n, the note is
                                // set off by a blank line.
                                messageBuilder.Append($"\n[... Отображены первые {8192} символов. Файл может быть больше ...]");
                            }
                            // The whole message, path and note included, goes through TrimTo1000
                            // before it is shown.
                            messageBuilder.AppendLine();
                            messageBuilder.AppendLine("---"); 
                            // 4. Показываем содержимое файла в стандартном окне сообщения
                            MessageBox.Show(messageBuilder.ToString().TrimTo1000(), "Файл прочитан", // Заголовок окна
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information); 
                        }
                        catch (IOException ioEx) // Ловим более специфичные исключения ввода-вывода
                        {
                            // Показываем ошибку чтения
                            ShowErrorDialog($"Ошибка ввода-вывода при чтении файла: {Path.GetFileName(filePath)}", ioEx);

                        }
                        catch (UnauthorizedAccessException uaEx)
                        {
                            // Titles contain only Path.GetFileName, not the full path. The
                            // IOException catch above also takes subclasses such as
                            // FileNotFoundException and PathTooLongException, so they never reach
                            // this clause.
                            ShowErrorDialog($"Отказано в доступе при чтении файла: {Path.GetFileName(filePath)}", uaEx);
                        }
                        catch (System.Security.SecurityException secEx)
                        {
                            ShowErrorDialog($"Ошибка безопасности при чтении файла: {Path.GetFileName(filePath)}", secEx);
                        }
                        catch (Exception ex) // Общая ошибка для остальных случаев чтения
                        {
                            ShowErrorDialog($"Ошибка при чтении файла: {Path.GetFileName(filePath)}", ex);
                        }
                    }
                }
                catch (Exception ex) // Ловим ошибки самого диалога OpenFileDialog
                {
                    // Reached only for failures outside the inner try, such as those raised by
                    // ShowDialog itself.
                    ShowErrorDialog("Ошибка при открытии диалога выбора файла", ex);
                }
            } // OpenFileDialog будет освобожден здесь
        }

        /// <summary>
        /// Групповое сохрание в БД
        /// </summary>
        private void biKeSaveDBGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The group-save form is shown modally, owned by this window.
            var form = new KE_SaveBD_Group();
            form.ShowDialog(this);
        }

        private void barButtonItem25_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Находим активную дочернюю форму
            Form activeChildForm = Application.OpenForms[0].ActiveMdiChild;
            // ActiveMdiChild is read from Application.OpenForms[0], not from this form; null means
            // no child is active and nothing is refreshed.
            if (activeChildForm == null)
            {
                return;
            }

            // Both casts are tried, but the navigator is checked first and returns, so any other
            // child type is ignored.
            var treeContainerForm = activeChildForm as TreeContainerForm;
            var navigatorForm = activeChildForm as NavigatorForm;

            if (navigatorForm != null)
            {
                navigatorForm.RefreshRigthPart();
                return;
            }

            if (treeContainerForm != null)
            {
                treeContainerForm.RefreshData();
            }
        }

        /// <summary>
        /// Связь с КЭ: получение журнала входящих интерактивных документов
        /// </summary>
        private void biKeSentDocs_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The journal form is shown modally, owned by this window.
            var form = new KE_Journal_Sent();
            form.ShowDialog(this);
        }
    }
}
