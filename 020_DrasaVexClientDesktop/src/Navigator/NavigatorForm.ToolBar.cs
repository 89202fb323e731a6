/*
 * Sets the enabled state and tooltip text of the navigator's toolbar buttons from the current
 * availability of the form's commands. InitToolBar holds no state of its own: it reads each
 * command's CanExecute and the current selection (SelectedReportSlot, SelectedReportSlots,
 * SelectedBranch) and writes the results into the bar items. Most sections first disable their
 * button and set a generic hint, then enable it if a command allows. Where several commands could
 * drive one button, an if/else-if chain picks the first in a fixed priority order. Button states
 * only change when this method runs again, since nothing here refreshes itself.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Controller.Utils;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Domain.Enums;
using Prism.Commands;
using Prism.Regions;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm
        {
        #region Инициализация панели инструментов
        /// <summary>
        /// Sections are independent of each other. Inside a chain the order matters: a later
        /// command is consulted only when every earlier one reports it cannot execute, so moving a
        /// branch changes which hint wins when two commands are available at once.
        /// </summary>
        private void InitToolBar()
        {
            #region Поиск организации/ОП
            // Find has no hint to choose; its state is simply SearchInNavCommand's answer.
            bbFind.Enabled = SearchInNavCommand.CanExecute();
            #endregion

            #region Добавить
            // Reset before testing so that an enabled state and specific hint from a previous call
            // cannot survive when no command applies now.
            bbAdd.Enabled = false;
            bbAdd.Hint = "Добавить...";

            // Обособленное подразделение
            if (AddBranchCommand.CanExecute())
            {
                // Branch creation is tested first, so when both it and taxpayer creation are
                // possible the button offers a branch.
                bbAdd.Hint = "Добавить новое обособленное подразделение";
                bbAdd.Enabled = true;
            }
            // Организация/Предприниатель
            else if (AddTaxPayerCommand.CanExecute())
            {
                bbAdd.Hint = "Добавить нового налогоплательщика";
                bbAdd.Enabled = true;
            }
            // Должностное лицо
            else if (AddExecutiveCommand.CanExecute())
            {
                bbAdd.Hint = "Добавить новое должностное лицо в список";
                bbAdd.Enabled = true;
            }
            // Комплект отчетности
            else if (AddReportStreamCommand.CanExecute())
            {
                bbAdd.Hint = "Добавить комплект отчетности";
                bbAdd.Enabled = true;
            }
                // экземпляр рапорта
            else
            {
                // Creating a new instance outranks the document fallback below.
                if (InstantiateDocCommand.CanExecute())
                {
                    bbAdd.Hint = "Создать новый экземпляр";
                    bbAdd.Enabled = true;
                }
                else
                {
                    // Рапорт
                    if (OpenDocCommand.CanExecute() &&
                        SelectedReportSlot.DocStatus == DocumentStatus.InProgress)
                    {
                        // DocStatus is read only after OpenDocCommand.CanExecute() returns true,
                        // because && short-circuits. Only in-progress documents make Add and Edit
                        // available through the open command; other statuses fall through to View
                        // below.
                        bbAdd.Hint = "Создать документ";
                        bbAdd.Enabled = true;
                    }
                }
            }
            #endregion

            #region Редактировать
            // Same reset pattern as Add: disabled with a generic hint unless a command in the
            // chain below applies.
            bbEdit.Enabled = false;
            bbEdit.Hint = "Редактировать...";

            // Организация/Предприниматель
            if (EditTaxPayerCommand.CanExecute())
            {
                bbEdit.Hint = "Просмотр или редактирование сведений о налогоплательщике";
                bbEdit.Enabled = true;
            }
            // Должностное лицо
            else if (EditExecutiveCommand.CanExecute())
            {
                bbEdit.Hint = "Редактировать сведения о должностном лице";
                bbEdit.Enabled = true;
            }
            // Комплект отчетности
            else if (EditReportStreamCommand.CanExecute())
            {
                bbEdit.Hint = "Редактировать сведения о комплекте отчетности";
                bbEdit.Enabled = true;
            }
            else
            {
                // Рапорт
                if ((OpenDocCommand.CanExecute() && SelectedReportSlot.DocStatus == DocumentStatus.InProgress)
                    )
                {
                    bbEdit.Hint = "Редактировать документ";
                    bbEdit.Enabled = true;
                }
            }
            #endregion

            #region Просмотр
            bbView.Enabled = false;
            bbView.Hint = "Просмотр...";

            // The dedicated read-only command is checked first. The fallback is the complement of
            // the Add/Edit fallback: an openable document that is not in progress is offered only
            // for viewing.
            if (OpenReadonlyCommand.CanExecute())
            {
                bbView.Hint = "Открыть документ в режиме \"Только чтение\"";
                bbView.Enabled = true;
            }

            else
            {
                // Рапорт
                if (OpenDocCommand.CanExecute() && SelectedReportSlot.DocStatus != DocumentStatus.InProgress)
                {
                    bbView.Hint = "Открыть документ в режиме \"Только чтение\"";
                    bbView.Enabled = true;
                }
            }
            #endregion

            #region Печать
            bbPrint.Enabled = false;
            bbPrint.Hint = "Печать...";
            if (PrintDocCommand.CanExecute())
            {
                // The hint is plural only when more than one slot is selected. For example, 3
                // selected slots give the plural text, while 1 slot or a null list gives the
                // singular. Enabled still depends only on PrintDocCommand.
                bbPrint.Hint = ((SelectedReportSlots != null) && (SelectedReportSlots.Count > 1))? "Печать документов" : "Печать документа";
                bbPrint.Enabled = true;
            }
            #endregion

            #region Удалить
            bbDel.Enabled = false;
            bbDel.Hint = "Удалить...";

            // Удаление нескольких ОП
            if (DeleteBranchsCommand.CanExecute())
            {
                // Multi-branch deletion outranks the single-item commands, so a multi-selection
                // gets the batch hint.
                bbDel.Hint = "Удалить несколько обособленных подразделений";
                bbDel.Enabled = true;
            }
            // Организация/Предприниматель
            else if (DeleteTaxPayerCommand.CanExecute())
            {
                // DeleteTaxPayerCommand covers two cases here. With a branch selected the hint
                // speaks of deleting that branch; otherwise it speaks of removing the organisation
                // or entrepreneur from the list.
                bbDel.Hint = SelectedBranch != null
                    ? "Удалить обособленное подразделение"
                    : "Удалить организацию/предпринимателя из списка организаций, сдающих отчётность";
                bbDel.Enabled = true;
            }
            // Должностное лицо
            else if (DeleteExecutiveCommand.CanExecute())
            {
                bbDel.Hint = "Удалить физическое лицо из списка должностных лиц организации";
                bbDel.Enabled = true;
            }
            // Удаление нескольких комплектов
            else if (DeleteRSCommand.CanExecute())
            {
                bbDel.Hint = "Удалить несколько комплектов";
                bbDel.Enabled = true;    
            }
            // Комплект отчетности
            else if (DeleteReportStreamCommand.CanExecute())
            {
                bbDel.Hint = "Удалить комплект отчетности";
                bbDel.Enabled = true;
            }
            // Удаление нескольких документов
            else if (OperationGroupCommandCanExecute(OperationGroupTypeEnum.DeleteDocs))
            {
                // Batch document deletion is tested through OperationGroupCommandCanExecute with
                // DeleteDocs, not through OperationGroupCommand.CanExecute as used elsewhere. It
                // is tried before single-document RemoveDocCommand.
                bbDel.Hint = "Удалить несколько документов";
                bbDel.Enabled = true;
            }
            // Рапорт
            else if (RemoveDocCommand.CanExecute())
            {
                bbDel.Hint = "Удалить документ";
                bbDel.Enabled = true;
            }


            #endregion

            #region Действия над документом
            // The three status buttons are tested independently rather than as a chain, so several
            // can be enabled together. Their hints are written only when they are enabled.
            bbWork.Enabled = false;
            bbReady.Enabled = false;
            bbSend.Enabled = false;
            // Built once and spliced into all three status hints. With 2 or more selected slots
            // the plural word is used; with 0 or 1 slots, or a null list, the singular word is
            // used.
            string count = SelectedReportSlots != null && SelectedReportSlots.Count > 1 ? " документы " : " документ ";
            // Обновление статуса "В работе"
            if (InProgressStatusCommand.CanExecute() || (OperationGroupCommand.CanExecute(OperationGroupTypeEnum.ChangeStatusWork)))
            {
                // Either the single-document command or the group operation of the matching type
                // is enough to enable the button.
                bbWork.Hint = "Перевести" + count + "в состояние \"В работе\"";
                bbWork.Enabled = true;
            }

            // Обновление статуса "Готов к сдаче"
            if (ReadyStatusCommand.CanExecute() || OperationGroupCommand.CanExecute(OperationGroupTypeEnum.ChangeStatusReady))
            {
                bbReady.Hint = "Перевести" + count + "в состояние \"Готов к сдаче\"";
                bbReady.Enabled = true;
            }

            // Обновление статуса "Сдан"
            if (PassedStatusCommand.CanExecute() || OperationGroupCommand.CanExecute(OperationGroupTypeEnum.ChangeStatusSend))
            {
                bbSend.Hint = "Перевести" + count + "в состояние \"Сдан\"";
                bbSend.Enabled = true;
            }
            #endregion

            #region Операции над документами
            // Внести исправление
            bbUtoch.Enabled = false;
            // These items keep whatever hint they already have; only Enabled is recomputed.
            if (CorrectReportCommand.CanExecute())
            {
                bbUtoch.Enabled = true;
            }

            // Заблокировать документ
            bbF8.Enabled = false;

            // F8 and F9 follow the group operations VerifyToKs and VerifyToXsd rather than a
            // single-document command.
            if (OperationGroupCommand.CanExecute(OperationGroupTypeEnum.VerifyToKs))
            {
                bbF8.Enabled = true;
            }

            // Разблокировать документ
            bbF9.Enabled = false;

            if (OperationGroupCommand.CanExecute(OperationGroupTypeEnum.VerifyToXsd))
            {
                bbF9.Enabled = true;
            }

            // Отправить документ на проверку в бесплатный тестер Гнивц
             bbTester.Enabled = false;
            if (CheckByGnivcTester.CanExecute())
            {
                bbTester.Enabled = true;
            }

            // Отправить документ на проверку в бесплатный тестер ПФР
            bbPfrPopd.Enabled = false;
            
            if (CheckByPoPdCommand.CanExecute())
            {
                bbPfrPopd.Enabled = true;
            }
            #endregion

            #region Выгрузить документ
            bbExportXml.Enabled = false;
            bbExportXml.Hint = "Выгрузить...";

            if (ExportDocCommand.CanExecute() || OperationGroupCommand.CanExecute(OperationGroupTypeEnum.ExportToDisk))
            {
                bbExportXml.Enabled = true;
                // The group check is repeated to choose the hint, so when both single and group
                // export are possible, the plural "documents to disk" text wins.
                bbExportXml.Hint = OperationGroupCommand.CanExecute(OperationGroupTypeEnum.ExportToDisk)
                    ? "Выгрузить документы на диск"
                    : "Выгрузить документ на диск";
            }
            #endregion

            #region Выгрузить ТП за период
            // This and the following single-command buttons mirror their command exactly, with no
            // hint change.
            bbExportAll.Enabled = false;

            if (ExportPeriodCommand.CanExecute())
            {
                bbExportAll.Enabled = true;
            }
            #endregion

            #region Аналог документа
            bbAnalogDoc.Enabled = false;

            if (ShowAnalogCommand.CanExecute())
            {
                bbAnalogDoc.Enabled = true;
            }
            #endregion

            #region Передача потока ОП
            bbCreateStreamBranch.Enabled = false;

            if (PostStreamToBranchCommand.CanExecute())
            {
                bbCreateStreamBranch.Enabled = true;
            }
            #endregion

            #region Передача документа в ОП
            bbFillDataBranch.Enabled = false;

            if (PostDocToBranchCommand.CanExecute())
            {
                bbFillDataBranch.Enabled = true;
            }
            #endregion

            #region Экспорт в Excel
            bbExcel.Enabled = false;
            if (ExportExcelList.CanExecute())
            {
                bbExcel.Enabled = true;
            }
            #endregion

            bbTraspCont.Enabled = false;
            bbTraspCont.Hint = "Сформировать транспортный контейнер...";

            // Enabled if the IDES package command is available, or IsNotGrOp() together with
            // OFRCanExecute_1(), or IsGrOp() together with OFRCanExecute_many(). In each pair the
            // right-hand call runs only when the left one returns true.
            if (CreateFatcaPack.CanExecute() ||
                (IsNotGrOp() && OFRCanExecute_1()) ||
                (IsGrOp() && OFRCanExecute_many())
                )
            {
                bbTraspCont.Enabled = true;
                // CreateFatcaPack.CanExecute() is queried a second time to choose the hint, and
                // its IDES text takes precedence over the other two paths.
                if (CreateFatcaPack.CanExecute())
                {
                    bbTraspCont.Hint = "Формирование транспортного контейнера для передачи через IDES";
                }
                else
                {
                    bbTraspCont.Hint = "Сформировать транспортный контейнер";
                }
            }

            // Unlike the other buttons, this one follows the KELite.installed flag rather than a
            // command's CanExecute.
            bbVerKLite.Enabled = KELite.installed;

        }
        #endregion
    }
}
