/*
 * Runs the desktop client's link to an external document-flow service for filing reports: it
 * launches the service program or its configurator, checks and sends a report, fetches new
 * documents and deletes drafts. Every method works through static members of KELite: the wait-form
 * manager, the error text, temp folder and error file fields, and the silent and group flags. The
 * KELite_* helper classes run in between, and these methods read those fields after they finish.
 * KELite.use_ke_api() picks one of two back ends. When it is false, a named service object comes
 * from KELite.get_core and is called through dynamic; when it is true, KELite.ke_outer_call,
 * get_long_docflow and the ke_* calls are used. Outcomes are saved through UpdateDocKonGUIDCommand
 * and UpdateDocKonStatusCommand, keyed by the report's DocumentId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

using RENBERIO.SysLib;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.EventLog;
using DrasaVex.Client.Desktop.Module.Interface;
using Unity;
using CommonServiceLocator;

using Prism.Events;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars;
using System.Drawing.Printing;


namespace DrasaVex.Client.Desktop
{
    /// <summary>
    /// Has no fields of its own, so all state that carries from one call to the next is held in
    /// static members of KELite and shared by every instance.
    /// </summary>
    public class B2KELite
    {
        /// <summary>
        /// Shows a wait form and asks get_core for the "FnsReportSenderService" object. It then
        /// calls RunConfigurator or Run on it by late binding. A false return from get_core and any
        /// exception both leave success false.
        /// </summary>
        public void Show_Program(bool configurator)
        {
            bool success = false;
            KELite.SplashManager1.ShowWaitForm();
            KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля КЭ-Лайт");
            object core = null;
            try
            {
                // get_core fills core through ref and returns false when the object could not be
                // obtained, in which case nothing is run.
                if (KELite.get_core(ref core, "FnsReportSenderService"))
                {
                    if (configurator == true)
                    {
                        // The call is bound at run time, so a missing method throws here and the
                        // catch below reports it as a failed launch.
                        dynamic d = core;
                        d.RunConfigurator();
                    }
                    else
                    {
                        dynamic d = core;
                        d.Run();
                    }
                    success = true;
                }
            }
            catch
            {
                success = false;
            }
            // Reached on every path because the catch swallows exceptions, so the wait form is
            // closed before any failure message appears.
            KELite.SplashManager1.CloseWaitForm();
            if (success == false)
            {
                // The failure text depends on which entry point was requested, the user and
                // organization list or the program itself.
                if (configurator == true)
                { 
                    MessageBox.Show(Application.OpenForms["MainForm"], "Не удалось загрузить список пользователей и организаций КЭ-Лайт.", "Пользователи и организации");
                }
                else
                {
                    MessageBox.Show(Application.OpenForms["MainForm"], "Не удалось запустить программу КЭ-Лайт.", "Контур.Экстерн Лайт");
                }
            }
        }

        // Отправить отчет в ПФР
        public DocumentKonStatus Send_PFR_Document(NavigatorReportSlotInfo Doc_Slot)
        {
            // The temp folder and error text are read from KELite after execute returns, so they
            // reflect this send. An empty folder path means there is nothing to delete.
            DocumentKonStatus doc_status = new KELite_PFR_Send().execute(Doc_Slot);
            if (KELite.KELite_Temp_Folder != "")
            {
                try
                {
                    // A failed delete is ignored so that the send status is still returned to the
                    // caller.
                    Directory.Delete(KELite.KELite_Temp_Folder, true);
                }
                catch
                {

                }
            }
            if (KELite.KELite_Error_Text != "")
            {
                MessageBox.Show(Application.OpenForms["MainForm"], KELite.KELite_Error_Text, "Баланс-2Н");
            }
            return doc_status;
        }

        // Проверить отчет в Контур.Экстерн
        public DocumentKonStatus Check_Document(NavigatorReportSlotInfo Doc_Slot)
        {
            // Runs the check, deletes its temp folder, then shows a result window chosen by
            // status. CheckedOK refreshes FnsForm navigator nodes and shows the success window.
            // Errors or warnings show the error list read from KELite_Error_File. Checking offers
            // to fetch new documents.
            DocumentKonStatus doc_status = new KELite_Check().execute(Doc_Slot);
            if (KELite.KELite_Temp_Folder != "")
            {
                try
                {
                    Directory.Delete(KELite.KELite_Temp_Folder, true);
                }
                catch
                {

                }
            }
            if (KELite.KELite_Error_Text != "")
            {
                MessageBox.Show(Application.OpenForms["MainForm"], KELite.KELite_Error_Text, "Баланс-2Н: Проверка в Контур.Экстерн");
            }
            if (doc_status == DocumentKonStatus.CheckedOK)
            {
                var ev = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
                ev.Publish(new B2NodeChildRefreshEventArgs()
                {
                    ItemType = NavigatorItemType.FnsForm
                });
                // found_warnings is set before KELite_Check_OK.execute in both branches, so the
                // window runs with false for a clean check and true for warnings.
                KELite.found_warnings = false;
                KELite_Check_OK check_ok = new KELite_Check_OK();
                check_ok.execute();
            }
            if ((doc_status == DocumentKonStatus.CheckedErrors) || (doc_status == DocumentKonStatus.CheckedWarnings))
            {
                KELite_Check_Errors check_error = new KELite_Check_Errors();
                // The error file is passed to the viewer first and deleted only afterwards. A
                // delete failure is ignored.
                check_error.execute(doc_status, KELite.KELite_Error_File);
                if (File.Exists(KELite.KELite_Error_File))
                {
                    try
                    {
                        File.Delete(KELite.KELite_Error_File);
                    }
                    catch
                    {

                    }
                }
                // Warnings alone still count as passing: after the error list, the success window
                // is also shown with found_warnings true.
                if (doc_status == DocumentKonStatus.CheckedWarnings)
                {
                    KELite.found_warnings = true;
                    KELite_Check_OK check_ok = new KELite_Check_OK();  
                    check_ok.execute();
                }
            }
            // The && short-circuits, so the question is asked only when the status is Checking.
            if ((doc_status == DocumentKonStatus.Checking) && (MessageBox.Show(Application.OpenForms["MainForm"], "Отчет отправлен на проверку." + Environment.NewLine +
                        "Когда проверка будет выполнена, вы сможете узнать о её результатах, используя пункт меню \"Контур -> Получить новые документы от Контур.Экстерн\".\n\nУзнать результаты проверки?", "Отчет проверяется", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK))
            {
                Get_New_Documents();
                // After the user agrees and new documents are pulled, the caller receives NotExist
                // instead of Checking.
                return DocumentKonStatus.NotExist;
            }
            return doc_status;
        }

        // Удаление DC Черновика из КЭ
        public void Remove_DC(NavigatorReportSlotInfo Doc_Slot, bool change_status = false, bool needWaitForm = true)
        {
            // Unpacks the slot's guid, id and current status and passes them to the overload
            // below.
            Remove_DC(Doc_Slot.DocKonGuid, Doc_Slot.DocumentId, Doc_Slot.DocKonStatus, change_status, needWaitForm);
        }

        /// <summary>
        /// An empty docKonGuid skips the remote delete, but change_status still clears the stored
        /// guid and status. Exceptions from either back end are swallowed, and the status update
        /// still runs after them. The early returns inside the try skip that update.
        /// </summary>
        public void Remove_DC(string docKonGuid, Guid? docId, DocumentKonStatus status, bool change_status = false, bool needWaitForm = true)
        {
            object core = null;
            try
            {
                if (docKonGuid != "")
                {
                    // удаление документооборота
                    if (needWaitForm) 
                    {
                        KELite.SplashManager1.ShowWaitForm();
                        if (KELite.use_ke_api() == true)
                        {
                            KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля Контур.Экстерн");
                        }
                        else
                        {
                            KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля КЭ-Лайт");
                        }
                    }
                    // In legacy mode, failing to load "DCManageService" closes the wait form (if
                    // shown) and returns before any local status change.
                    if ((KELite.use_ke_api() == false) && (KELite.get_core(ref core, "DCManageService") == false))
                    {
                        if (needWaitForm)
                        {
                            KELite.SplashManager1.CloseWaitForm();
                        }
                        return;
                    }
                    if (needWaitForm)
                    {
                        KELite.SplashManager1.CloseWaitForm();
                    }
                    if (KELite.use_ke_api() == false)
                    {
                        dynamic d = core;
                        // The legacy service is asked first. If it refuses, nothing is removed,
                        // yet the local record is still reset when change_status is true.
                        if (d.CanRemove(docKonGuid))
                        {
                            d.Remove(docKonGuid);
                        }
                    }
                    else
                    {
                        // The API back end deletes only in the draft-stage statuses listed. Any
                        // other status, such as a sent one, leaves the remote docflow untouched.
                        switch (status)
                        {
                            case DocumentKonStatus.Created:
                            case DocumentKonStatus.Checking:
                            case DocumentKonStatus.CheckedErrors:
                            case DocumentKonStatus.CheckedWarnings:
                            case DocumentKonStatus.CheckedOK:
                                if (KELite.ke_outer_call(false) == false)
                                {
                                    return;
                                }
                                // get_long_docflow runs for this guid before the delete_draft
                                // command, the same pairing Send_Document uses before
                                // ke_send_draft.
                                KELite.get_long_docflow(docKonGuid, false);
                                KELite.ke_command("delete_draft", false, false);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {

            }
            if (change_status == true)
            {
                // сохраняем результат
                UpdateDocKonGUIDCommand.Execute(docId.GetValueOrDefault(), ""); // задаем DocKonGUID пустое значение (старый отчет)
                UpdateDocKonStatusCommand.Execute(docId.GetValueOrDefault(), status, DocumentKonStatus.NotExist);
            }
        }

        // Получить новые документы в системе КЭ
        public void Get_New_Documents(bool silent = false)
        {
            // executor_in_progress stays true for the whole fetch and is set back to false on each
            // return path shown. The attention bar item is cleared and hidden first.
            KELite.executor_in_progress = true;
            KELite.nav_Attention.Hint = "";
            KELite.nav_Attention.Caption = "";
            KELite.nav_Attention.Visibility = BarItemVisibility.Never;
            KELite.nav_Attention.Refresh();
            // The silent flag is stored in KELite.silent_get_news instead of being passed to the
            // forms.
            KELite.silent_get_news = silent;
            if (KELite.use_ke_api() == false)
            {
                KELite_News_Form news_Form = new KELite_News_Form();
                // In legacy mode the news form does all the work and its result is not examined.
                news_Form.execute();
            }
            else
            {
                // In API mode the fetch needs ke_outer_call to succeed and the news form to return
                // true. The date range, the "all dates" flag and the SFR flag chosen there are
                // copied into the modal list window.
                if (KELite.ke_outer_call(false) == false)
                {
                    KELite.executor_in_progress = false;
                    return;
                }
                KELite_News_Form news_Form = new KELite_News_Form();
                bool success = news_Form.execute();
                if (success == false)
                {
                    KELite.executor_in_progress = false;
                    return;
                }
                KELite_List_News list_news = new KELite_List_News();
                list_news.News_Date_Start = news_Form.News_Date_Start;
                list_news.News_Date_Finish = news_Form.News_Date_Finish;
                list_news.News_Get_Sfr = news_Form.News_Get_Sfr;
                list_news.News_Date_All = news_Form.News_Date_All;
                list_news.ShowDialog();
            }
            KELite.executor_in_progress = false;
        }

        // Отправка документа
        public void Send_Document(NavigatorReportSlotInfo Doc_Slot, bool group_mode)
        {
            // Clears the static outputs of any earlier send so that errors read later belong to
            // this document. group_mode sets KELite.silent, and in group mode errors go to
            // KELite_Error_Text for the caller instead of a message box.
            KELite.KELite_Warrant_Error = false;
            KELite.KELite_Error_File = "";
            KELite.KELite_Error_Text = "";
            KELite.KELite_FLK_Error = "";
            KELite.KELite_Temp_Folder = "";
            bool isRosstat = false;
            if (group_mode == true)
            {
                KELite.silent = true;
            }
            else
            {
                KELite.silent = false;
            }
            // A report still being checked is never sent. In group mode that is recorded as an
            // error, and otherwise the user may fetch new documents instead.
            if (Doc_Slot.DocKonStatus == DocumentKonStatus.Checking)
            {
                if (group_mode == true)
                {
                    KELite.KELite_Error_Text = "Документ не проверен и не может быть отправлен.";
                    return;
                }
                if (MessageBox.Show(Application.OpenForms["MainForm"], "Документ находится в стадии проверки в Контур.Экстерн. Получить новые документы с сервера?", "Отправка документа в ИФНС", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Get_New_Documents();
                }
                return;
            }
            string Service_Text = "";
            Service_Text = "ФНС";
            // ke_rosstat is reset for every send so that an earlier Rosstat send does not carry
            // over. A Rosstat stream changes the destination label and, on the API path, the saved
            // status.
            KELite.ke_rosstat = false;
            if (Doc_Slot.ReportStreamTypeValue == ReportStreamType.RosStat)
            {
                isRosstat = true;
                KELite.ke_rosstat = true;
            }
            // Only an interactive send asks for confirmation, shows the wait form and, in legacy
            // mode, requires at least one active account. Group mode skips all three.
            if (group_mode == false)
            {
                if (isRosstat == true)
                {
                    Service_Text = "Росстат";
                }
                if (MessageBox.Show(Application.OpenForms["MainForm"], "Вы собираетесь отправить документ в " + Service_Text + " через систему Контур.Экстерн." + Environment.NewLine + "Убедитесь, что соединение с Интернет и ключи для подписания документа установлены." + Environment.NewLine + Environment.NewLine + "Осуществить отправку документа в " + Service_Text  +"?", "Отправка документа в " + Service_Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                KELite.SplashManager1.ShowWaitForm();
                if (KELite.use_ke_api() == true)
                {
                    KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля Контур.Экстерн");
                }
                else
                {
                    KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля КЭ-Лайт");
                }
                // проверяем активированные реквизиты
                if ((KELite.use_ke_api() == false) && (KELite.has_active_accounts() == false))
                {
                    KELite.SplashManager1.CloseWaitForm();
                    MessageBox.Show(Application.OpenForms["MainForm"], "У Вас нет ни одной активной учетной записи КЭ-Лайт. Активируйте существующую или создайте новую учетную запись с помощью пункта меню \"Контур -> Настройки Контур.Экстерн Лайт\".", "Нет учетных записей");
                    return;
                }
            }
            // отправка файла
            object core;
            string error;
            if (KELite.use_ke_api() == false) 
            {
                // только КЭ-Лайт
                core = null;
                // Legacy only: the "FnsDCService" object must load and must agree through CanSend.
                // In group mode the wait form was never shown, so only the error text is set.
                if (KELite.get_core(ref core, "FnsDCService") == false)
                {
                    error = "Не удалось загрузить модуль КЭ-Лайт для работы с документооборотами ФНС.";
                    if (group_mode == true)
                    {
                        KELite.KELite_Error_Text = error;
                        return;
                    }
                    else
                    {
                        KELite.SplashManager1.CloseWaitForm();
                        MessageBox.Show(Application.OpenForms["MainForm"], error, "Ошибка");
                    }
                    return;
                }
                dynamic d2 = core;
                if (!d2.CanSend(Doc_Slot.DocKonGuid))
                {
                    error = "Данный отчет не может быть отправлен в ИФНС. Получен отказ от КЭ-Лайт.";
                    if (group_mode == true)
                    {
                        KELite.KELite_Error_Text = error;
                        return;
                    }
                    else
                    {
                        KELite.SplashManager1.CloseWaitForm();
                        MessageBox.Show(Application.OpenForms["MainForm"], error, "Ошибка");
                    }
                    return;
                }
            }
            if (group_mode == false)
            {
                KELite.SplashManager1.SetWaitFormDescription("Отправка документа в " + Service_Text + (KELite.ke_test_mode ? "\n(тестовый)" : ""));
            }
            // API path: the send is timed with a Stopwatch. On success the draft id is read from
            // ke_answer at "task-result:id" and stored as account id + "_" + draft id, so account
            // "A" with draft "D" gives "A_D". This path always ends with the return below.
            if (KELite.use_ke_api() == true)
            {
                // Контур.Экстерн
                bool success;
                string draft_id;
                KELite.get_long_docflow(Doc_Slot.DocKonGuid.ToString(), false);
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Restart();
                success = KELite.ke_send_draft();
                stopWatch.Stop();
                if (group_mode == false)
                {
                    KELite.SplashManager1.CloseWaitForm();
                }
                if (success)
                {
                    draft_id = KELite.json_get_value(KELite.ke_answer, "task-result:id", true);
                    UpdateDocKonGUIDCommand.Execute(Doc_Slot.DocumentId.GetValueOrDefault(), KELite.ke_account_id + "_" + draft_id);
                    if (Doc_Slot.ReportStreamTypeValue == ReportStreamType.RosStat)
                    {
                        UpdateDocKonStatusCommand.Execute(Doc_Slot.DocumentId.GetValueOrDefault(), Doc_Slot.DocKonStatus, DocumentKonStatus.Sent_Rosstat);
                    }
                    else
                    {
                        UpdateDocKonStatusCommand.Execute(Doc_Slot.DocumentId.GetValueOrDefault(), Doc_Slot.DocKonStatus, DocumentKonStatus.Sent);
                    }

                    INewEvent newEvent = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>();
                    // The event log entry records that combined id, the elapsed seconds and the
                    // trace id of the request.
                    newEvent.Create(EventType.SendingDocumentFNS, Doc_Slot.DocumentId.GetValueOrDefault(), "ID сессии: " + KELite.ke_account_id + "_" + draft_id + " Время = " + stopWatch.Elapsed.TotalSeconds.ToString() + " TraceId = " + KELite.ke_trace_id);

                    // Uses KELite.silent, which group mode set to true, so group sends show no
                    // result boxes.
                    if (KELite.silent == false)
                    {
                        MessageBox.Show("Отчет отправлен в " + Service_Text + ".", "Отправка отчета", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    if (KELite.silent == false)
                    {
                        // This exact error string from the service gets an extra hint; any other
                        // error is shown as is.
                        if (KELite.ke_error == "One of the documents is prohibited for sending.")
                        {
                            MessageBox.Show("Не удалось отправить отчет: " + KELite.ke_error + "\n\nДанный документ не может быть отправлен. Убедитесь, что для него существует отправка по ТКС.", "Отправка отчета");
                        }
                        else
                        {
                            MessageBox.Show("Не удалось отправить отчет: " + KELite.ke_error, "Отправка отчета");
                        }
                    }
                }
                return;
            }
            // Legacy queue: a single send, or the first send of a group, starts Run_Queue with
            // "4", then "1" for group or "0" otherwise, then the guid. A non-group guid "G" gives
            // "40G". Later group sends pass only the guid through send_plural_id once inside_group
            // is true.
            if ((group_mode == false) || ((group_mode == true) && (KELite.inside_group == false)))
            {
                KELite.Run_Queue("4" + (group_mode == true ? "1" : "0") + Doc_Slot.DocKonGuid);
            }
            if ((group_mode == true) && (KELite.inside_group == true)) 
            {
                KELite.send_plural_id(Doc_Slot.DocKonGuid);
            }
            if ((group_mode == true) && (KELite.inside_group == false))
            {
                KELite.inside_group = true;
            }
            // Runs before KELite_Error_Text is read below, after the queue call or the plural id
            // has been passed on.
            KELite.Event_Catcher_Local();
            if (group_mode == false)
            {
                KELite.SplashManager1.CloseWaitForm();
            }
            if ((KELite.KELite_Error_Text != "") && (group_mode == false))
            {
                MessageBox.Show(Application.OpenForms["MainForm"], "Во время отправки отчета произошла ошибка: " + Environment.NewLine + Environment.NewLine + KELite.KELite_Error_Text, "Ошибка");
            }
            // проверяем статус
            // только КЭ-Лайт
            core = null;
            // Legacy only: the docflow is looked up again through "DCProviderService" to confirm
            // the send from the stored status, not from the queue call.
            if (KELite.get_core(ref core, "DCProviderService") == false)
            {
                error = "Не удалось загрузить модуль КЭ-Лайт для работы с документооборотами.";
                if (group_mode == true)
                {
                    KELite.KELite_Error_Text = error;
                    return;
                }
                else
                {
                    MessageBox.Show(Application.OpenForms["MainForm"], error, "Ошибка");
                }
                return;
            }
            // чтобы получить состояние документооборота
            dynamic d3 = core;
            dynamic dc = null;
            dc = d3.FindDCById(Doc_Slot.DocKonGuid);
            // A null result means the docflow with this guid is no longer in the local database,
            // so no status is written.
            if (dc == null)
            {
                // документооборот удален
                error = "Документооборот с указанным номером не найден в базе данных КЭ-Лайт.";
                if (group_mode == true)
                {
                    KELite.KELite_Error_Text = error;
                    return;
                }
                else
                {
                    MessageBox.Show(Application.OpenForms["MainForm"], error, "Ошибка");
                }
                return;
            }
            // проверить успешность наложения подписи и обработки сообщения
            DocumentKonStatus newStatus = KELite.DocumentKonStatusByKonturStatus(dc.Status);
            byte level = KELite.DocumentKonStatus_Level(newStatus);
            if (level < 6)
            {
                // обработка не досигнута
                if (KELite.KELite_Error_Text == "")
                {
                    string error2 = "Отчет не был отправлен в ИФНС (статус документа в базе данных КЭ-Лайт не изменился).";
                    if (group_mode == true)
                    {
                        KELite.KELite_Error_Text = error2;
                        return;
                    }
                    else
                    {
                        MessageBox.Show(Application.OpenForms["MainForm"], error2, "Сообщение");
                    }
                }
                return;
            }
            // Reached only at level 6 or above, and writes Sent whatever the stream type.
            UpdateDocKonStatusCommand.Execute(Doc_Slot.DocumentId.GetValueOrDefault(), Doc_Slot.DocKonStatus, DocumentKonStatus.Sent);
            if (group_mode == false)
            {
                MessageBox.Show(Application.OpenForms["MainForm"], "Отчет отправлен в ИФНС.", "Отправка документа в ИФНС", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
