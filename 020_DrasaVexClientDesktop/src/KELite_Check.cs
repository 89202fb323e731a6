/*
 * Checks one report through the KE channel. execute shows this dialog and runs start_check from
 * the Send button; execute_silent runs the same start_check pipeline with no UI, for batch use.
 * start_check deletes any earlier draft, exports the document to a temp folder, optionally runs
 * format-logical control (FLK), creates the document flow either through the KE API or through
 * late-bound KE-Lite core services, runs the check and stores the status and GUID on the document.
 * Results go back through Dialog_Result and through static KELite fields (error text, error file,
 * FLK log, warrant flag, temp folder), which callers read after the call returns. KELite.silent,
 * set by both entry points, decides whether splash screens, message boxes and form controls are
 * used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVex.Domain;
using DrasaVex.Domain.DocumentLight.Command;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.Enums;
using Csla;
using DrasaVex.Client.Main.Controller.Print;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Controls;
using System.IO;
using DrasaVex.Domain.EventLog;
using DrasaVex.Client.Desktop.Module.Interface;
using CommonServiceLocator;
using Unity;
using FileType = DrasaVex.Client.Main.Export.FileType;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_Check : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sender details used only on the silent path. The dialog path builds its SenderProperties
        /// from senderControl1 instead.
        /// </summary>
        private SenderProperties sender_info = null;

        // Проверять на ФЛК
        private bool FLK;
        // Не использовать для проверки системную доверенность
        private bool wdefine = true;

        /// <summary>
        /// True once the user has been asked whether to switch the signing date to the current one.
        /// It comes from the "Current_SignDate_Q" local setting, so the question is asked at most
        /// once per machine.
        /// </summary>
        private bool current_signdate_asked;

        /// <summary>
        /// Value returned by both execute methods. start_check writes it only on its successful
        /// branches. Every early return leaves its previous value, so callers must also inspect
        /// KELite.KELite_Error_Text and related fields.
        /// </summary>
        DocumentKonStatus Dialog_Result;
        /// <summary>
        /// Report being processed. Both entry points set it before start_check or the button
        /// handlers run, and they all dereference it.
        /// </summary>
        NavigatorReportSlotInfo Doc_Slot;

        /// <summary>
        /// Measures time from draft creation to the end of the check on the KE API path. The
        /// elapsed seconds go into the event log entry.
        /// </summary>
        Stopwatch dTimer;

        /// <summary>
        /// Field initialisers run during construction, so ServiceLocator.Current must already be
        /// configured before this form is created.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        /// Инициализация компонентов
        /// </summary>
        public KELite_Check()
        {
            // Builds the designer controls. Nothing is loaded from settings until execute calls
            // getValues.
            InitializeComponent();
        }

        /// <summary>
        /// Загрузка настроек
        /// </summary>
        private void getValues()
        {
            // Missing or empty settings leave the defaults: not asked yet, and the date box
            // unchecked as the designer leaves it.
            current_signdate_asked = false;

            // Был ли уже задан вопрос об изменении даты подписания
            string s = LocalSettings.GetValue("Current_SignDate_Q");
            // Only the exact value "1" counts as already asked. Any other non-empty value is
            // treated like an absent one.
            if (s != null && s != "")
                if (s == "1") current_signdate_asked = true;

            // Изменять дату документа на текущую
            s = LocalSettings.GetValue("FNS_Current_SignDate");
            // "1" ticks the box and any other non-empty value clears it. An absent value keeps the
            // designer default, which is unchecked. SaveSettings writes this key back as "1" or
            // "0".
            if (s != null && s != "")
                if (s == "1")
                    currentSignDate_check.Checked = true;
                else
                    currentSignDate_check.Checked = false;

        }

        /// <summary>
        /// Выполняет основные функции - создает документооборот, проверяет и создает запись об операции проверки
        /// </summary>
        /// <param name="Doc_Slot_">Обрабатываемый отчет</param>
        /// <returns>Статус выполнения операции проверки</returns>
        public DocumentKonStatus execute(NavigatorReportSlotInfo Doc_Slot_)
        {
            // Инициализация формы
            if (KELite.use_ke_api())
            {
                // With the KE API active, a failed ke_outer_call ends here with NotExist, and the
                // form is never shown. The system-warrant checkbox is hidden on this path because
                // the non-API core services are what use it.
                if (!KELite.ke_outer_call(false)) return DocumentKonStatus.NotExist;
                use_system_warrant_chk.Visible = false;
            }
            else use_system_warrant_chk.Visible = true;getValues();

            // Both flags are static on KELite and shared with the rest of the program, so they are
            // reset on each dialog run before anything reads them.
            KELite.silent = false;
            KELite.ke_rosstat = false;

            Doc_Slot = Doc_Slot_;
            // Only the RosStat report stream switches on the ke_rosstat mode. execute_silent
            // always forces it off.
            if (Doc_Slot.ReportStreamTypeValue == ReportStreamType.RosStat)
                KELite.ke_rosstat = true;

            // The system warrant is never pre-selected. start_check turns this box into wdefine =
            // !Checked, so by default a warrant is added for the organisation on the non-API path.
            use_system_warrant_chk.Checked = false;

            // Визуальные подсказки в случае отправки по этому каналу в Росстат
            simpleButton4.Enabled = true;
            // Print-form preview is enabled by default and disabled below for RosStat. Because of
            // this reset, a RosStat run does not leave it disabled for the next report.
            labelControl5.Enabled = true;
            if (KELite.ke_rosstat)
            {
                // RosStat hides the sender control. simpleButton4_Click would print the standard
                // form, so it is disabled together with its label.
                senderControl1.Visible = false;
                simpleButton4.Enabled = false;
                labelControl5.Enabled = false;
            }
            else
            {
                // Настройки отправителя обычным способом 
                using (SettingsStorage stg = SettingsStorage.DialogSettings("ExportOptionsForm"))
                {
                    // The sender control is prepared as for a single-document export to disk. It
                    // restores the values saved under the "ExportOptionsForm" key, the same key
                    // that SaveSettings stores into, so sender choices carry over between runs.
                    senderControl1.PrepareForOperation(SenderControl.EnHostOperation.ExportToDisk);
                    senderControl1.PrepareForOneDoc((Guid)Doc_Slot.DocumentId);
                    senderControl1.RestorePersistent(stg, null);
                }
            }

            // Проверять на ФЛК
            FLK_Check.Checked = true;

            // Заполнение доп. полей для отправки в Росстат
            lbl_guid_rosstat.Visible = false; txt_guid_rosstat.Visible = false; 
            // All three RosStat representative fields start hidden. txt_guid_rosstat.Visible is
            // later the switch that makes the Send handler validate them.
            lbl_inn_doverit.Visible = false; txt_inn_doverit.Visible = false; 
            lbl_inn_pred.Visible = false; txt_inn_pred.Visible = false;
            // The GUID and INN fields appear only for RosStat reports not signed by the head. They
            // are prefilled from the values the Send handler last saved.
            if (KELite.ke_rosstat && (!Doc_Slot.IsHeadSigned))
            {
                lbl_guid_rosstat.Visible = true; txt_guid_rosstat.Visible = true;
                txt_guid_rosstat.Text = LocalSettings.GetValue("rosstat_guid");
                lbl_inn_doverit.Visible = true; txt_inn_doverit.Visible = true;
                txt_inn_doverit.Text = LocalSettings.GetValue("rosstat_inn_dover");
                lbl_inn_pred.Visible = true; txt_inn_pred.Visible = true;
                txt_inn_pred.Text = LocalSettings.GetValue("rosstat_inn_pred");
            }
            // Clears representative data left from a previous run. The Send handler sets these
            // fields again only after the visible fields pass validation.
            KELite.rosstat_guid = "";
            KELite.rosstat_inn_dov = "";
            KELite.rosstat_inn_pred = "";

            // Modal show. The Send and Cancel handlers do the work, and execute returns whatever
            // Dialog_Result holds once ShowDialog returns.
            this.ShowDialog(Application.OpenForms["MainForm"]);

            // If the user cancels, Dialog_Result is not assigned by this call.
            return Dialog_Result;
        }

        /// <summary>
        /// Выполняет основные функции - создает документооборот, проверяет и создает запись об операции проверки
        /// (без показа формы)
        /// </summary>
        public DocumentKonStatus execute_silent(NavigatorReportSlotInfo Doc_Slot_, bool flk_, bool system_warrant_, SenderProperties sender_info_)
        {
            // Unticking the box only clears the control. The silent path skips the whole UI block
            // in start_check, so neither the date change nor SaveSettings runs.
            currentSignDate_check.Checked = false;
            this.sender_info = sender_info_;
            // wdefine is true when the caller did not ask for the system warrant. On the non-API
            // path this means a warrant is set for the document's organisation.
            this.wdefine = !system_warrant_;
            // Must be set before start_check, which checks KELite.silent at every UI step.
            KELite.silent = true;
                        
            // Silent runs never use RosStat mode, even for RosStat-stream reports, so the OKPO and
            // representative branches are skipped.
            KELite.ke_rosstat = false;

            // Taken from the argument, because on the dialog path FLK is read from FLK_Check
            // instead.
            this.FLK = flk_;
            
            Doc_Slot = Doc_Slot_;            
            // Runs synchronously. Dialog_Result holds the outcome only when start_check reached
            // one of its assigning branches.
            start_check();

            return Dialog_Result;
        }

        /// <summary>
        /// Обработчик нажатия на кнопку Отмена
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Clearing the shared error fields makes a caller that inspects them after cancel see
            // no leftover error from an earlier report.
            KELite.KELite_Warrant_Error = false;
            KELite.KELite_Error_File = "";
            KELite.KELite_Error_Text = "";
            KELite.KELite_FLK_Error = "";
            KELite.KELite_Temp_Folder = "";
            // Closing without start_check leaves Dialog_Result as it was, and no document flow is
            // created or changed.
            this.Close();
        }

        /// <summary>
        /// Обработчик нажатия на кнопку Отправить
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Used to build the multi-line question text below.
            string nl = Environment.NewLine;

            // Обработка данных из формы
            string s_guid_rosstat = "";

            // Empty values are kept unless the RosStat fields are visible and pass validation.
            string s_inn_doverit = "";
            string s_inn_pred = "";

            // Проверка сведений о доверенности
            if (!senderControl1.ValidateWarrantSituation(true)) return;

            // Росстат - инициализация
            KELite.rosstat_guid = "";
            // Representative data is reset on every Send press, so an earlier press that failed
            // validation cannot leave partial values in KELite.
            KELite.rosstat_inn_dov = "";
            KELite.rosstat_inn_pred = "";
            // The fields are visible only for RosStat reports not signed by the head, as set in
            // execute.
            if (txt_guid_rosstat.Visible)
            {
                // Проверка заполненности данных
                txt_guid_rosstat.Text = str.trim(txt_guid_rosstat.Text);
                // Trimmed text is written back and the boxes are refreshed, so the user sees
                // exactly what will be validated and saved.
                txt_inn_doverit.Text = str.trim(txt_inn_doverit.Text);
                txt_inn_pred.Text = str.trim(txt_inn_pred.Text);
                txt_guid_rosstat.Refresh(); txt_inn_doverit.Refresh(); txt_inn_pred.Refresh();
                // Each required field stops the send with its own message and keeps the dialog
                // open for correction. The checks run in order: GUID, then principal INN, then
                // representative INN.
                if (txt_guid_rosstat.Text == "")
                {
                    MessageBox.Show("Для отправки отчета от уполномоченного представителя в Росстат необходимо указать GUID доверенности.", "Проверка документа");
                    return;
                }
                if (txt_inn_doverit.Text == "")
                {
                    MessageBox.Show("Для отправки отчета от уполномоченного представителя в Росстат необходимо указать ИНН доверителя.", "Проверка документа");
                    return;
                }
                if (txt_inn_pred.Text == "")
                {
                    MessageBox.Show("Для отправки отчета от уполномоченного представителя в Росстат необходимо указать ИНН представителя.", "Проверка документа");
                    return;
                }

                // Only the shape is checked: length 36 and a hyphen at each of the four str.mid
                // positions used below. The other characters are not checked for hexadecimal
                // digits, and the INN values get no format check at all.
                s_guid_rosstat = txt_guid_rosstat.Text;
                if ((str.len(s_guid_rosstat) != 36) ||
                    (str.mid(s_guid_rosstat, 9, 1) != "-") ||
                    (str.mid(s_guid_rosstat, 14, 1) != "-") ||
                    (str.mid(s_guid_rosstat, 19, 1) != "-") ||
                    (str.mid(s_guid_rosstat, 24, 1) != "-"))
                    {
                        MessageBox.Show("Указанный GUID доверенности имеет некорректный формат.", "Проверка документа");
                        return;
                    }

                // The INN values are stored exactly as trimmed.
                s_inn_doverit = txt_inn_doverit.Text;
                s_inn_pred = txt_inn_pred.Text;

                // Values are saved before the check runs, so they are prefilled next time even if
                // the check later fails.
                LocalSettings.SetValue("rosstat_guid", s_guid_rosstat);
                LocalSettings.SetValue("rosstat_inn_dover", s_inn_doverit);
                LocalSettings.SetValue("rosstat_inn_pred", s_inn_pred);

                // These static values are what the RosStat branch of the KE API draft creation
                // reads.
                KELite.rosstat_guid = s_guid_rosstat;
                KELite.rosstat_inn_dov = s_inn_doverit;
                KELite.rosstat_inn_pred = s_inn_pred;
            }

            // Установить текущую дату
            if (!currentSignDate_check.Checked && ! current_signdate_asked)
            {
                // Asked only when the box is unticked and the question was never asked before.
                // Answering Yes ticks the box for this run, and SaveSettings then persists it.
                if (MessageBox.Show("Внимание!" + nl
                          + "Вы имеете возможность изменить дату подписания на дату подписания электронной подписью при отправке по каналам связи. Данное изменение будет далее распространено на все документы, отправляемые из программы. При желании изменить это нужно будет изменить соответствующий  признак на форме проверки." + nl 
                          + nl + "Изменить дату подписания?", "Вопрос", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    currentSignDate_check.Checked = true;
                }
                // Recorded after either answer, so the question never comes back. From then on
                // only the checkbox controls the date change.
                LocalSettings.SetValue("Current_SignDate_Q", "1");
            }

            // Всё равно запускаем старт
            start_check();
        }


        /// <summary>
        /// Сохранение всех необходимых данных для последующего использования
        /// </summary>
        void SaveSettings()
        {
            // Written as "1" or "0", the two values getValues understands.
            LocalSettings.SetValue("FNS_Current_SignDate", (currentSignDate_check.Checked ? "1" : "0"));

            // Сохраняем настройки экспорта + отправителя
            using (SettingsStorage stg = SettingsStorage.DialogSettings("ExportOptionsForm"))
            {
                // Saves the sender values so the next dialog run and other export dialogs using
                // "ExportOptionsForm" start from them.
                senderControl1.StorePersistent(stg, null);
            }
        }

        /// <summary>
        /// Главная функция создания документооборота, выгрузки, его обработки и проверки
        /// Обрабатывает и синхронизирует данные с Контур.Экстерн ЛАЙТ
        /// </summary>
        void start_check()
        {
            // очистка ошибок после чтения
            KELite.KELite_Warrant_Error = false;
            // Clearing these first means that any non-empty field after this method returns
            // belongs to the current report.
            KELite.KELite_Error_File = "";
            KELite.KELite_Error_Text = "";
            KELite.KELite_FLK_Error = "";          
            KELite.KELite_Temp_Folder = "";

            // On the dialog path, FLK and wdefine come from the checkboxes at the moment Send is
            // pressed.
            if (!KELite.silent)
            {
                FLK = FLK_Check.Checked;
                wdefine = !use_system_warrant_chk.Checked;

                // Чтение, считывание и обработка информации о документе
                SenderProperties senderProperties = new SenderProperties();
                // When an intermediary is present, an empty or whitespace code stops here. The
                // form is still visible at this point, so the user can fill the code and press
                // Send again.
                senderControl1.AssembleValues(senderProperties);
                if (senderProperties.IsIntermediatorPresent && str.trim(senderProperties.IntermediatorCode) == "")
                {
                    // Owned by the main form, because this form is about to be hidden.
                    System.Windows.Forms.MessageBox.Show(Application.OpenForms["MainForm"], "Укажите код МРИ.", "Не заполнено поле");
                    return;
                }

                // Если задействована установка текущей даты
                if (currentSignDate_check.Checked) B2Utils.Current_Sign_Date(Doc_Slot.DocumentId.ToString());

                // Скрытие окна отчёта
                this.Hide();
                // The form is hidden and focus goes back to the owner for the rest of the run.
                // Activate can throw, and the error is ignored so the check continues.
                try
                {
                    this.Owner.Activate();
                }
                catch { } // ловим исключение - если это окно только одно в системе
            }

            // Сохранение настроек
            if (!KELite.silent) SaveSettings();

            // Проинициализируем переменные
            string tempServerFileName = "";
            // rCore holds the late-bound FnsDCService object on the non-API path. result is the
            // document flow it creates.
            object rCore = null;
            dynamic result = null;
            dynamic organization = null;
            object WarrantLocalInfoService = null;
            string curDcId = "";
            string organizationId = "";
            string isop_text = "";
            string temp_protocol = "";
            string tempFile = "";
            // Set only on the non-API path once a warrant has been registered for the flow's
            // organisation. It decides whether the wait text mentions the warrant mode.
            bool warrant_set = false;

            // For these form numbers the KE API path records the status as Sending instead of a
            // check result, and the wait text says the document is being sent.
            bool is_submission = false;

            // Формы, которые сразу отправляются на проверку
            if (Doc_Slot.DocFormNum == "566" ||
                Doc_Slot.DocFormNum == "562" ||
                Doc_Slot.DocFormNum == "655" ||
                Doc_Slot.DocFormNum == "656" ||
                Doc_Slot.DocFormNum == "751" ||
                Doc_Slot.DocFormNum == "752" ||
                Doc_Slot.DocFormNum == "1053" ||
                Doc_Slot.DocFormNum == "1054"||
                Doc_Slot.DocFormNum == "1083" ||
                Doc_Slot.DocFormNum == "1084")
            {
                // Only exact string matches on DocFormNum count.
                is_submission = true;
            }

            // Сохранение ИНН и КПП плательщика
            TaxPayerInfo ins_taxPayerInfo = DataPortal.Fetch<TaxPayerInfo>(Doc_Slot.TaxPayerId);
            // Principal INN comes from the taxpayer record and KPP from the slot. Both are passed
            // to ke_create_draft on the API path.
            string tt_inn = ins_taxPayerInfo.Inn;
            string tt_kpp = Doc_Slot.Kpp;

            // Изменения статуса состояния выгрузки/проверки
            if (!KELite.silent)
            {
                // The splash is shared through KELite. Each early exit below closes it itself on
                // the dialog path.
                KELite.SplashManager1.ShowWaitForm();

                if (KELite.use_ke_api())
                    KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля Контур.Экстерн");
                else
                    KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля КЭ-Лайт");
                
            }

            // The non-API route needs at least one active KE-Lite account and the FnsDCService
            // core object before anything is exported.
            if (!KELite.use_ke_api())
            {
                // Проверяем, есть ли вообще учетки
                if (!KELite.has_active_accounts())
                {
                    if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                    KELite.KELite_Error_Text = "У Вас нет ни одной активной учетной записи КЭ-Лайт. Активируйте существующую или создайте новую учетную запись с помощью пункта меню \"Контур -> Настройки Контур.Экстерн Лайт\".";
                    return;
                }

                // Получение службы создания документооборотов
                if (!KELite.get_core(ref rCore, "FnsDCService"))
                {
                    KELite.KELite_Error_Text = "Ошибка запуска службы FnsDCService";
                    if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                    return;
                }
            }

            // Удаление документооборота, если документ уже находился в состоянии несдачи
            if ((Doc_Slot.DocKonStatus == DocumentKonStatus.Created)
             || (Doc_Slot.DocKonStatus == DocumentKonStatus.CheckedErrors)
             || (Doc_Slot.DocKonStatus == DocumentKonStatus.CheckedOK))
            {
                // A draft left in Created, CheckedErrors or CheckedOK is removed first, so each
                // run starts from a fresh flow. Other statuses, such as Sending or Sent, are not
                // deleted.
                if (!KELite.silent) KELite.SplashManager1.SetWaitFormDescription("Удаление документооборота");
                try
                {
                    // The API route loads the existing flow by the GUID stored on the slot and
                    // then issues "delete_draft". The other route removes it through B2KELite.
                    if (KELite.use_ke_api())
                    {
                        KELite.get_long_docflow(Doc_Slot.DocKonGuid, false);
                        KELite.ke_command("delete_draft", false, false);
                    }
                    else
                    {
                        B2KELite b2_kelite = new B2KELite();
                        b2_kelite.Remove_DC(Doc_Slot, false, false);
                    }

                    // The GUID is cleared and the status moved to NotExist. The later status
                    // updates in this method use NotExist as their starting value.
                    UpdateDocKonGUIDCommand.Execute((Guid)Doc_Slot.DocumentId, "");
                    UpdateDocKonStatusCommand.Execute((Guid)Doc_Slot.DocumentId, Doc_Slot.DocKonStatus, DocumentKonStatus.NotExist);
                }
                catch (Exception e)
                {
                    // Any failure to delete stops the run. The old GUID and status stay as they
                    // were, because the update commands are inside the same try.
                    KELite.KELite_Error_Text = "Ошибка удаления документооборота: " + Environment.NewLine + Environment.NewLine + e.Message;
                    if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                    return;
                }
            }

            // Выгрузка документа во временную папку
            if (!KELite.silent) KELite.SplashManager1.SetWaitFormDescription("Выгрузка документа");
            // A new GUID-named path under the system temp folder is used for each run. Its path is
            // published in KELite_Temp_Folder for the caller.
            tempServerFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            KELite.KELite_Temp_Folder = tempServerFileName;
            Exporter ex = new Exporter();

            // Silent runs use the SenderProperties given by the caller. Dialog runs read the
            // current state of the sender control.
            if (KELite.silent)
                ex.Sender = sender_info;
            else
            {
                SenderProperties sender = new SenderProperties();
                senderControl1.AssembleValues(sender); 
                ex.Sender = sender;
            }

            // Schema checking during export is switched on only when FLK is requested. The FLK
            // block below depends on the export result that this produces.
            ex.CheckSchema = FLK;

            // Зачистка памяти
            KELite.free_mem();

            // A failed export cancelled by the user returns with no error text, so the caller sees
            // a quiet stop. Any other failure reports the exporter's own message when it has one,
            // and a generic message otherwise.
            if (!ex.ExportDocument((Guid)Doc_Slot.DocumentId, tempServerFileName))
            {
                if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                if (!ex.ExportResult.AbortedByUser)
                {
                    if (ex.ExportResult.HasErrorToShow())
                        KELite.KELite_Error_Text = ex.ExportResult.GetErrorToShow();
                    else KELite.KELite_Error_Text = "При выгрузке произошла ошибка.";
                }
                return;                
            }

            // All exported paths are taken from here on, including a warrant file if one was
            // produced.
            KELite.free_mem();

            // Проверка - выгружена ли форма
            IList<string> fileNames = ex.ExportResult.AllFileNames();
            // A critical FLK error always stops the run. Non-critical findings stop a silent run,
            // with the HTML log stored in KELite_FLK_Error. In the dialog, the user sees the log
            // and decides whether to continue.
            if (FLK)
            {
                if (ex.ExportResult.HasCriticalErrors())
                {
                    if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                    KELite.KELite_Error_Text = "При проверке отчета на форматно-логический контроль произошла критическая ошибка: " + Environment.NewLine + ex.ExportResult.GetFirstCriticalErrorText();
                    return;
                }

                if (fileNames.Count > 0)
                {
                    // Диалог с результатами форматно-логического контроля
                    KELite_FLK f_xml_check = new KELite_FLK();
                    string s_log_flk = ex.ExportResult.BuildLogReportText(ExchangeReportFormat.Html);
                    // Any level above None counts, so warnings alone are enough to show the log.
                    bool s_log_flk_b = ex.ExportResult.MaxErrorLevel() != DrasaVex.Enums.ErrorLevel.None;
                    if (s_log_flk_b)
                    {
                        if (!KELite.silent)
                        {
                            KELite.SplashManager1.CloseWaitForm();
                            // The splash is closed while the FLK dialog is open. A false result
                            // from KELite_FLK ends the run, and true reopens the splash and
                            // continues.
                            if (!f_xml_check.execute(s_log_flk))
                                return;
                            KELite.SplashManager1.ShowWaitForm();
                        }
                        else
                        {
                            KELite.KELite_FLK_Error = s_log_flk;
                            return;
                        }
                    }
                }
            }

            // Also catches a successful export that produced no files, whether or not FLK ran.
            if (fileNames.Count == 0)
            {
                if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                KELite.KELite_Error_Text = "Документ не был выгружен, поэтому проверка невозможна.";
                return;
            }

            // Файл доверенности
            temp_protocol = ex.ExportResult.Documents[0].WarrantFileName();
            if (temp_protocol == null) temp_protocol = "";

            // Создание документооборота
            string mainFileName = "";
            // dataFiles holds attachment bytes and is filled only for the non-API route.
            // fileNames_folder holds attachment paths for both routes.
            ArrayList dataFiles = new ArrayList();
            ArrayList fileNames_folder = new ArrayList();
            ArrayList dataStream = new ArrayList();
            if (!KELite.silent) KELite.SplashManager1.SetWaitFormDescription("Создание документооборота");
            try
            {
                // Single-file case: one file, or two files when one is the warrant. For example,
                // fileNames = [w.xml, r.xml] with temp_protocol = w.xml picks r.xml. If the
                // warrant is second, the first file is already the report.
                if (fileNames.Count == 1 || (fileNames.Count == 2 && temp_protocol != ""))
                {
                    tempFile = fileNames.ElementAt(0);
                    if (fileNames.Count == 2 && fileNames.ElementAt(0) == temp_protocol) // Первым выгружен файл доверенности
                        tempFile = fileNames.ElementAt(1);
                    
                    // The API route only records tempFile here and creates the draft later. The
                    // non-API route creates the flow now from the file.
                    if (!KELite.use_ke_api())
                        result = ((dynamic)rCore).CreateDCFromFile(tempFile);
                }
                else
                {  // Отправка документа с приложениями
                    mainFileName = "";
                    // Only MainFile, SubFile and Attachment types are used. Any other exported
                    // type, such as a warrant file, is left out of the attachment lists.
                    foreach (ExportedFile file in ex.ExportResult.Documents[0].Files)
                    {
                        string exportedFileName = file.FileName;

                        if (file.Type == FileType.MainFile)
                            mainFileName = exportedFileName;

                        if ((file.Type == FileType.SubFile) || (file.Type == FileType.Attachment))
                        {
                            if (!KELite.use_ke_api())
                            {
                                byte[] dataFile = System.IO.File.ReadAllBytes(exportedFileName);
                                dataFiles.Add(dataFile);
                            }
                            fileNames_folder.Add(exportedFileName);
                        }
                    }
                    // Attachments without a main file cannot form a flow, so the run stops before
                    // any flow is created.
                    if (mainFileName == "")
                    {
                        if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                        KELite.KELite_Error_Text = "При выгрузке документа на диск получены дополнительные файлы (приложения к отчету), но основной файл отчета не был выгружен. Проверка невозможна.";
                        return;
                    }
                    // The main file is read on both routes, but the byte-per-element ArrayList is
                    // passed on only by the non-API call below.
                    byte[] dataStream_arr = System.IO.File.ReadAllBytes(mainFileName);

                    // Each byte is boxed into an ArrayList, the form that CreateDCWithAttachments
                    // receives here.
                    foreach (byte b in dataStream_arr) dataStream.Add(b);

                    if (!KELite.use_ke_api())
                        result = ((dynamic)rCore).CreateDCWithAttachments(dataStream, dataFiles, fileNames_folder);
                }
            }
            catch (Exception e)
            {
                if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();

                // A message containing "wrongfnsreportexception", matched in lower case, means the
                // format is not supported. Any other message is written to a UTF-8 temp file, and
                // its path goes in KELite_Error_File instead of error text.
                if (str.instr(str.lcase(e.Message), "wrongfnsreportexception") > 0)
                    KELite.KELite_Error_Text = "Отправка документа данного формата через КЭ-Лайт недоступна. Возможно, необходимо обновить КЭ-Лайт или дождаться выпуска его новой версии.";
                else
                {
                    // Выгрузка во временный файл ошибки создания документооборота
                    string tempFile2 = System.IO.Path.GetTempFileName();
                    System.IO.File.WriteAllText(tempFile2, e.Message, Encoding.UTF8);
                    KELite.KELite_Error_File = tempFile2;
                }
                return;
            }

            if (KELite.use_ke_api())
            {
                // For a single-file export mainFileName is still empty, so the report file chosen
                // earlier is used.
                if (mainFileName == "") mainFileName = tempFile;

                // ke_submission is a separate KELite flag from the local is_submission. It is
                // driven by two folder names and by KELite.submissions, and it is reset on every
                // run.
                KELite.ke_submission = false;
                if (Doc_Slot.FolderName == "Прослеживаемость товаров" ||
                    Doc_Slot.FolderName == "Реестры документов по НДС" ||
                    KELite.submissions.Contains(Doc_Slot.DocFormNum)
                )
                    KELite.ke_submission = true;

                // The form number is passed to the API as the template id.
                KELite.ke_template_id = Doc_Slot.DocFormNum;

                if (KELite.ke_rosstat)
                {
                    // RosStat drafts also need the agency office code and OKPO from the taxpayer
                    // record. An empty OKPO stops the run with a message, before any draft is
                    // created.
                    TaxPayerInfo tp = DataPortal.Fetch<TaxPayerInfo>(Doc_Slot.TaxPayerId);
                    KELite.ke_inn = tp.Inn;
                    KELite.ke_kpp = Doc_Slot.Kpp;
                    KELite.ke_ifns = Doc_Slot.StateAgencyOfficeCode;
                    KELite.ke_okpo = tp.Okpo;

                    // The head-signed flag matches the condition that decided whether
                    // representative fields were asked for in execute.
                    if (Doc_Slot.IsHeadSigned)
                        KELite.ke_rosstat_headsign = true;
                    else KELite.ke_rosstat_headsign = false;

                    if (KELite.ke_okpo == "")
                    {
                        if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                        MessageBox.Show("Не заполнено ОКПО.", "Проверка отчета");
                        return;
                    }
                }

                // Создание черновика через API Контур.Экстерн
                dTimer = new System.Diagnostics.Stopwatch();
                // Timing starts just before draft creation and stops after ke_check_draft. Only
                // the non-1083/1084 event log text uses the elapsed seconds.
                dTimer.Restart();
                // wdefine, the attachment byte list (empty on this route) and the attachment paths
                // all go to the API together with the report and warrant file names.
                KELite.ke_success = KELite.ke_create_draft(mainFileName, temp_protocol, tt_inn, tt_kpp, wdefine, dataFiles, fileNames_folder, true);
                // On failure, the dialog path shows ke_error in a box and leaves KELite_Error_Text
                // empty. The silent path copies ke_error into KELite_Error_Text.
                if (!KELite.ke_success)
                {
                    dTimer.Stop();
                    if (!KELite.silent)
                    {
                        KELite.SplashManager1.CloseWaitForm();
                        MessageBox.Show(KELite.ke_error, "Проверка отчета (создание документооборота)");
                        return;
                    }
                    else
                    {
                        KELite.KELite_Error_Text = KELite.ke_error;
                    }                    
                    return;
                }
                // The stored GUID joins account id and draft id with an underscore, for example
                // "A" and "D" give "A_D". The deletion step reads it back through get_long_docflow
                // on the next run.
                UpdateDocKonGUIDCommand.Execute(Doc_Slot.DocumentId.GetValueOrDefault(), KELite.ke_account_id + "_" + KELite.ke_draft_id);
                // The move from NotExist follows the reset done in the deletion step.
                UpdateDocKonStatusCommand.Execute(Doc_Slot.DocumentId.GetValueOrDefault(), DocumentKonStatus.NotExist,DocumentKonStatus.Created);

            }
            else
            {
                // A null result from either Create call counts as failure on the non-API route.
                if (result == null)
                {
                    KELite.KELite_Error_Text = "Ошибка создания документооборота в базе данных Контур.Экстерн Лайт.";
                    if (!KELite.silent)
                    {
                        KELite.SplashManager1.CloseWaitForm();
                        MessageBox.Show(Application.OpenForms["MainForm"], "Ошибка создания документооборота в базе данных Контур.Экстерн Лайт.", "Ошибка");
                    }
                    return;
                }
                // A flow with no organisation gets organizationId "0", which skips the warrant
                // step.
                curDcId = result.Id;
                organization = result.Organization;
                if (organization == null)
                    organizationId = "0";
                else
                    organizationId = organization.Id;

                // When wdefine is set, each active account is searched for an organisation whose
                // Id equals the flow's. The first match registers the warrant and ends both loops.
                if (wdefine && organizationId != "0") // Нужно добавить доверенность на представление
                {
                    // Получение службы работы с доверенностями
                    if (!KELite.get_core(ref WarrantLocalInfoService, "WarrantLocalInfoService"))
                    {
                        KELite.KELite_Error_Text = "Ошибка запуска службы WarrantLocalInfoService";
                        if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                        return;
                    }

                    // Поиск учетной записи, у которой есть организация документооборота
                    object accounts = null;
                    // When get_active_accounts returns false, no warrant is set and the check
                    // still goes on, with warrant_set left false.
                    if (KELite.get_active_accounts(ref accounts))
                    {
                        dynamic accountEnumerator = ((dynamic)accounts).GetEnumerator();
                        while (accountEnumerator.MoveNext())
                        {
                            dynamic account = accountEnumerator.Current;
                            dynamic organizations = account.GetOrganizations();
                            dynamic orgEnumerator = organizations.GetEnumerator();
                            while (orgEnumerator.MoveNext())
                            {
                                dynamic accountOrg = orgEnumerator.Current;
                                if (accountOrg != null)
                                {
                                    if (accountOrg.Id == organizationId)
                                    {
                                        // With no warrant file, plain warrant settings are stored
                                        // for the account and organisation. With a file,
                                        // SetFromFile loads it. Only SetFromFile failures are
                                        // caught, and they stop the run.
                                        if (temp_protocol == "")
                                        {
                                            ((dynamic)WarrantLocalInfoService).Set(account.Id, organization.Inn, organization.Kpp, false, null);
                                        }
                                        else
                                        {
                                            try
                                            {
                                                ((dynamic)WarrantLocalInfoService).SetFromFile(account.Id, organization.Inn, organization.Kpp, true, temp_protocol);
                                            }
                                            catch (Exception exc)
                                            {
                                                KELite.KELite_Error_Text = "Ошибка добавления сообщения о представительстве: " + Environment.NewLine + Environment.NewLine + exc.Message;
                                                if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                                                return;
                                            }
                                        }
                                        warrant_set = true;
                                        break;
                                    }
                                }
                            }
                            // Breaks the outer account loop after the inner loop has found the
                            // organisation.
                            if (warrant_set) break;
                        }
                    }
                }
            }

            // The wait-text suffix comes from KELite.ke_warrant, except that head-signed and
            // RosStat reports show none. On the API route warrant_set is never set, so this block
            // always runs there.
            if (!warrant_set)
            {
                if (KELite.ke_warrant)
                    isop_text = "с ИСОП";
                else
                    isop_text = "без ИСОП";
                if (Doc_Slot.IsHeadSigned)
                    isop_text = "";
                if (KELite.ke_rosstat)
                    isop_text = "";
            }

            // By operator precedence, the submission text has no suffix. Only the check text
            // includes isop_text.
            if (!KELite.silent) KELite.SplashManager1.SetWaitFormDescription(is_submission ? "Отправка документа на проверку" : "Проверка документа " + isop_text + "\nв Контур.Экстерн");

            if (KELite.use_ke_api())
            {
                // The splash is closed right after the check on this route, so the failure
                // messages and the return below run without it.
                bool check_success = KELite.ke_check_draft(true, is_submission);
                dTimer.Stop();
                if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                if (!check_success)
                {
                    if (!KELite.silent)
                    {
                        MessageBox.Show("Ошибка при проверке отчета: " + KELite.ke_error);
                        return;
                    }
                    KELite.KELite_Error_Text = KELite.ke_error;
                    return;
                }

                // Запись в журнал событий
                if (Doc_Slot.DocFormNum == "1083" || Doc_Slot.DocFormNum == "1084")
                {
                    // Forms 1083 and 1084 log the time of day cut to 8 characters, for example
                    // 14:05:09.1234567 becomes "14:05:09". Other forms log dTimer's elapsed
                    // seconds. Each entry also carries the session GUID and the trace id.
                    INewEvent newEvent = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>();
                    newEvent.Create(EventType.KonturCheck, Doc_Slot.DocumentId.GetValueOrDefault(),
                        "ID сессии: " + KELite.ke_account_id + "_" + KELite.ke_draft_id
                        + " Время отправки на проверку = " + str.left(DateTime.Now.TimeOfDay.ToString(), 8)
                        + " TraceId = " + KELite.ke_trace_id);
                }
                else
                {
                    INewEvent newEvent = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>();
                    newEvent.Create(EventType.KonturCheck, Doc_Slot.DocumentId.GetValueOrDefault(),
                        "ID сессии: " + KELite.ke_account_id + "_" + KELite.ke_draft_id
                        + " Время = " + dTimer.Elapsed.TotalSeconds.ToString()
                        + " TraceId = " + KELite.ke_trace_id);
                }

                // Read before the status update, so the errors belong to the check that just ran.
                string check_errors = KELite.ke_check_errors();
                // Submission forms are recorded as Sending. All other forms get the mapped check
                // status, starting from NotExist.
                if (is_submission)
                    UpdateDocKonStatusCommand.Execute(Doc_Slot.DocumentId.GetValueOrDefault(), DocumentKonStatus.NotExist, DocumentKonStatus.Sending);
                else
                    UpdateDocKonStatusCommand.Execute(Doc_Slot.DocumentId.GetValueOrDefault(), DocumentKonStatus.NotExist, KELite.ke_dc_check_status());

                // Submissions return before error text and warrant flags are reset, so no error
                // file is written for them.
                if (is_submission)
                {
                    Dialog_Result = DocumentKonStatus.Sending;
                    return;
                }

                KELite.KELite_Error_Text = "";
                KELite.KELite_Warrant_Error = false;
                // Non-empty check errors go to a temp file, and its path is published in
                // KELite_Error_File. An empty string leaves that field cleared.
                if (check_errors != "")
                {
                    string errors_file = System.IO.Path.GetTempFileName();
                    System.IO.File.WriteAllText(errors_file, check_errors);
                    KELite.KELite_Error_File = errors_file;
                }
                // ke_dc_check_status is called again here instead of reusing the value stored in
                // the status update above.
                Dialog_Result = KELite.ke_dc_check_status();
                return;
            }

            // The non-API route asks the core whether this flow can be checked before queuing it.
            if (!((dynamic)rCore).CanCheck(curDcId))
            {
                if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();
                KELite.KELite_Error_Text = "Данный отчет не может быть проверен на сервере КЭ-Лайт.";
                return;
            }

            // Запуск проверки в КЭ-Лайт
            if (!KELite.silent || KELite.silent && !KELite.inside_group)
            {
                // The queue command is a one-character prefix chosen by Check_KELiteVersion, then
                // "1" or "0" for silent, then the flow id. For example, a silent run where the
                // check returns true sends "21" followed by the id.
                if (KELite.Check_KELiteVersion(3, 34, 0))
                    KELite.Run_Queue("2" + (KELite.silent ? "1" : "0") + curDcId);
                else
                    KELite.Run_Queue("3" + (KELite.silent ? "1" : "0") + curDcId);

            }

            // Within a silent group, only the first call starts the queue and sets inside_group.
            // Each later call passes its id through send_plural_id instead.
            if (KELite.silent && KELite.inside_group)
                KELite.send_plural_id(curDcId);

            if (KELite.silent && !KELite.inside_group)
                KELite.inside_group = true;

            // Event_Catcher_Local and the one-second sleep run before the result is read back from
            // DCProviderService.
            KELite.Event_Catcher_Local();

            // Sleep, чтобы все увидели
            System.Threading.Thread.Sleep(1000);

            // Закрытие окошка ожидания
            if (!KELite.silent) KELite.SplashManager1.CloseWaitForm();

            object DCProviderService = null;
            if (!KELite.get_core(ref DCProviderService, "DCProviderService"))
            {
                KELite.KELite_Error_Text = "Ошибка запуска службы DCProviderService";
                return;
            }

            // Получение результата проверки
            dynamic dcResult = null;
            dynamic protocols = null;
            try
            {
                // The flow is read back fresh after the check. Its status, not the queue call,
                // decides the outcome.
                dcResult = ((dynamic)DCProviderService).FindDCById(curDcId);
            }
            catch
            {
                KELite.KELite_Error_Text = "Ошибка поиска документооборота после проверки.";
                return;
            }
            if (dcResult == null)
            {
                KELite.KELite_Error_Text = "Документооборот не найден в базе данных после проверки.";
                return;
            }

            DocumentKonStatus dStat = DocumentKonStatus.NotExist;
            // A NotExist mapping means the flow is missing from the local database, and any
            // earlier error text is appended to the message.
            dStat = KELite.DocumentKonStatusByKonturStatus(dcResult.Status);

            if (dStat == DocumentKonStatus.NotExist)
            {
                KELite.KELite_Error_Text = "Ошибка: документооборот не создан в базе данных. " + KELite.KELite_Error_Text;
                return;
            }


            // Created is the default result. Sending, Sent, CheckedOK and CheckedErrors override
            // it, and any other mapped status keeps Created while the protocol lookup goes on.
            Dialog_Result = DocumentKonStatus.Created;
            UpdateDocKonGUIDCommand.Execute(Doc_Slot.DocumentId.GetValueOrDefault(), (string)dcResult.Id);
            // A status still at Created means the check did not run. Any earlier error text is
            // kept after the fixed prefix.
            if (dStat == DocumentKonStatus.Created)
            {
                if (KELite.KELite_Error_Text == "")
                    KELite.KELite_Error_Text = "Ошибка: проверка отчета не выполнена.";
                else KELite.KELite_Error_Text = "Ошибка: проверка отчета не выполнена: " + KELite.KELite_Error_Text;
                return;
            }
            // Flows already in sending or sent state return without reading a protocol.
            if (dStat == DocumentKonStatus.Sending)
            {
                Dialog_Result = DocumentKonStatus.Sending;
                return;
            }
            if (dStat == DocumentKonStatus.Sent)
            {
                Dialog_Result = DocumentKonStatus.Sent;
                return;
            }
            if (dStat == DocumentKonStatus.CheckedOK)
            {
                Dialog_Result = DocumentKonStatus.CheckedOK;
            }
            if (dStat == DocumentKonStatus.CheckedErrors)
            {
                Dialog_Result = DocumentKonStatus.CheckedErrors;
            }

            // This service turns a protocol document into readable text for the error file.
            object DocumentUserRepresentationService = null;
            if (!KELite.get_core(ref DocumentUserRepresentationService, "DocumentUserRepresentationService"))
            {
                KELite.KELite_Error_Text = "Ошибка запуска службы DocumentUserRepresentationService";
                return;
            }

            // Протокол проверки доверенности
            dynamic protocol = null;
            bool warrant_error = false;
            // The warrant protocol is examined only when a warrant file was exported and the check
            // reported errors. The loop keeps the last document of that type, and a CheckStatus of
            // "error" in any case marks a warrant error.
            if (temp_protocol != "" && dStat == DocumentKonStatus.CheckedErrors)
            {
                protocols = dcResult.FindDocumentsByType("warrantProviderProtocol");
                dynamic protocolEnumerator = protocols.GetEnumerator();
                while (protocolEnumerator.MoveNext())
                    protocol = protocolEnumerator.Current;
                if (protocol != null)
                {
                    if (str.lcase(protocol.CheckStatus) == "error")
                    {
                        KELite.KELite_Warrant_Error = true;
                        warrant_error = true;
                    }
                }
            }

            // Протокол проверки провайдера
            if (!warrant_error)
            {
                // The provider protocol is read when no warrant error was found. protocol is not
                // reset first, so when no "providerProtocol" exists but a warrant protocol was
                // found earlier, that warrant protocol is the one rendered below.
                protocols = dcResult.FindDocumentsByType("providerProtocol");
                dynamic protocolEnumerator = protocols.GetEnumerator();
                while (protocolEnumerator.MoveNext())
                    protocol = protocolEnumerator.Current;
                if (protocol == null)
                {
                    // Earlier error text is kept as it is. Otherwise a short summary is set,
                    // labelled by CheckedErrors, with any other result shown as warnings.
                    if (KELite.KELite_Error_Text != "")
                        return;
                    KELite.KELite_Error_Text = "Проверка выполнена. Статус документооборота - " + (Dialog_Result == DocumentKonStatus.CheckedErrors ? "<Ошибки>." : "<Предупреждения>.");
                    return;
                }
            }

            // Получение текста протокола
            string protocolId = protocol.Id;
            // The rendered protocol text goes to a temp file. Its path in KELite_Error_File is
            // what the caller reads, even after a successful check.
            string representation = ((dynamic)DocumentUserRepresentationService).GetUserRepresentation(protocolId);
            string temp_output_file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(temp_output_file, representation);
            KELite.KELite_Error_File = temp_output_file;
        }

        /// <summary>
        /// Prints the standard form of the current document. execute disables this button for
        /// RosStat reports.
        /// </summary>
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            // Печать стандартной формы
            B2StandardPrint b2_standardprint = new B2StandardPrint();
            b2_standardprint.StandardPrint((Guid)Doc_Slot.DocumentId);
        }

        /// <summary>
        /// Builds sender values from the control as it stands, so the XML preview reflects edits
        /// not yet saved by SaveSettings.
        /// </summary>
        private void simpleButton3_Click(object o, EventArgs e)
        {
            // Показ XML-файла отчета
            SenderProperties sender = new SenderProperties();
            senderControl1.AssembleValues(sender);

            KELite.Show_XML(Doc_Slot, sender, false);

        }

    }
}
