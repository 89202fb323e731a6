using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Unity;
using DrasaVex.Client.Main.PrintDoc;
using Csla;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        #region Запуск КЭ Lite
        /// <summary>
        /// Запуск КЭ Lite прямо из Платформы
        /// </summary>
        private async void KELite_Info_ClickAsync(object sender, EventArgs e)
        {
            // Each handler here is async void because WinForms event signatures return void. An
            // exception from Execute is rethrown on the UI synchronization context and does not
            // reach the control that raised the event.
            await KELite_Info_Command.Execute();
        }

        /// <summary>
        /// Запуск КЭ Lite прямо из Платформы
        /// </summary>
        private async void KELite_Link_ClickAsync(object sender, EventArgs e)
        {
            await KELite_Link_Command.Execute();
        }

        /// <summary>
        /// Запуск КЭ Lite прямо из Платформы пакетом ПФР
        /// </summary>
        private async void KELite_Send_PFR_ClickAsync(object sender, EventArgs e)
        {
            await KELite_Send_PFR_Command.Execute();
        }

        /// <summary>
        /// Инициализировать движение по ветке
        /// </summary>
        private async void InstantiateDocAsync(object sender, EventArgs e)
        {
            await InstantiateDocCommand.Execute();
        }

        /// <summary>
        /// Открыть в режиме просмотра
        /// </summary>
        private async void OpenReadonlyAsync(object sender, EventArgs e)
        {
            await OpenReadonlyCommand.Execute();
        }

        /// <summary>
        /// Инициализировать документ для исправления
        /// </summary>
        private async void InstantiateDocAsync2Async(object sender, EventArgs e)
        {
            // This runs the same InstantiateDocCommand as InstantiateDocAsync, so both menu items
            // behave identically. Whatever separates instantiation for correction from
            // instantiation along a branch must come from the command's own state, not from this
            // handler.
            await InstantiateDocCommand.Execute();
        }

        /// <summary>
        /// Создать исправленную версию
        /// </summary>
        private async void CorrectReportAsync(object sender, EventArgs e)
        {
            await CorrectReportCommand.Execute();
        }

        /// <summary>
        /// Открыть диалог для ввода дополнительных данных для расшифровки ошибок
        /// </summary>
        private async void DebugInfoAsync(object sender, EventArgs e)
        {
            await DebugInfoCommand.Execute();
        }

        #region Пакеты ПФР
        private async void PfrPersonsAsync(object sender, EventArgs e)
        {
            await PfrPersonsCommand.Execute();
        }
        #endregion

        #region Пакеты ФАТКА, ОКЭД

        /// <summary>
        /// Создать пакет ФАТКА
        /// </summary>
        private async void CreateFatcaPackAsync(object sender, EventArgs e)
        {
            // The command is used without a Command suffix, unlike most fields here. It is still
            // awaited the same way.
            await CreateFatcaPack.Execute();
        }
        #endregion

        #region Шлюзы (Пакеты ИОНВ, ФАТКА, ОКЭД для передачи в представительства ФНС)

        private async void OpenFatcaGateAsync(object sender, EventArgs e)
        {
            await OpenFatcaGate.Execute();
        }

        #endregion

        #region Отчетность КЭ лайт

        private async void OpenCRSGateAsync(object sender, EventArgs e)
        {
            await OpenCRSGate.Execute();
        }

        private async void OpenOFRGateAsync(object sender, EventArgs e)
        {
            await OpenOFRGate.Execute();
        }

        #endregion

        /// <summary>
        /// Добавить филиал
        /// </summary>
        private async void AddBranchAsync(object sender, EventArgs e)
        {
            await AddBranchCommand.Execute();
        }

        /// <summary>
        /// Поиск в навигаторе
        /// </summary>
        private async void SearchInNavAsync(object sender, EventArgs e)
        {
            await SearchInNavCommand.Execute();
        }

        /// <summary>
        /// Показать для ИП
        /// </summary>
        private async void ShowDocsAsync()
        {
            // There is no await in this body, so it runs synchronously on the calling thread. Any
            // exception from ShowDocs surfaces on the synchronization context, not to the caller.
            ShowDocs();
        }

        /// <summary>
        /// Показать для плательщика
        /// </summary>
        private async void ShowDocsAsyncTp()
        {
            // Order decides priority. If both commands can execute, only the taxpayer documents
            // are shown. If neither can, the method does nothing.
            if (ShowTaxPayerDocsCommand.CanExecute())
            {
                ShowDocsTp();
                // Returning here keeps ShowDocsRs from also running when the taxpayer branch has
                // already been handled.
                return;
            }

            // Report stream documents are shown only when the taxpayer command cannot execute.
            if (ShowReportStreamDocsCommand.CanExecute())
            {
                ShowDocsRs();
                return;
            }
        }

        /// <summary>
        /// Отобразить документы для ВУ
        /// </summary>
        private async void ShowDocs3Async(object sender, EventArgs e)
        {
            // Unlike ShowDocsAsyncTp, this awaits the taxpayer command without first calling
            // CanExecute and without falling back to the report stream command.
            await ShowTaxPayerDocsCommand.Execute();
        }
        #endregion
    }
}
