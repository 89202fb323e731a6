/*
 * Fills the document-flow information form for one report slot and then shows it modally over the
 * main form. execute first sets the header, the status texts and the tab captions from Doc_Slot,
 * then takes one of two paths. Without the KE API it calls FillTabs and switches the tabs to their
 * browser controls. With the API it either unpacks the document's stored workflow to a temp folder
 * and routes the files by name, or fetches the docflow through KELite and routes the KELite.docs
 * entries by doc_type. Both API sources fill Content_Memo and memoEdit2–memoEdit6, and several
 * failure checks return before ShowDialog, so the form is not shown in those cases.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_FNS_DC_Info : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Заполнение формы по результатам документооборота.
        /// </summary>
        /// <param name="open_tab">Индекс открываемой закладки (значение больше 0 — выбрать закладку с этим индексом).</param>
        public void execute(int open_tab = -1)
        {
            // Resets multiple and calls total_result with 0 as the starting value; the API path
            // below calls it again with 1 or 2 for finished statuses.
            multiple = false;
            total_result(0);
            DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo taxpayerinfo;
            // Doc_Slot.TaxPayerId.Value throws if the id is null, so the slot must carry a
            // taxpayer id before execute is called.
            taxpayerinfo = Csla.DataPortal.Fetch<DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo>(Doc_Slot.TaxPayerId.Value);
            // The header reads "[Inn] name": the short name when it is not empty, otherwise the
            // full name.
            inn_label.Text = "[" + taxpayerinfo.Inn + "] " + (taxpayerinfo.TaxPayerShortName != "" ? taxpayerinfo.TaxPayerShortName : taxpayerinfo.TaxPayerFullName);

            // Both date labels start blank and are filled only when a sign date or a send time is
            // found further down.
            date_send_lbl.Text = "";
            date_doc_lbl.Text = "";
            doc_type_label.Text = Doc_Slot.ReportSlotName;
            reestr_btn.Visible = false;
            have_registry = false;
            html_xml_combo.Visible = false;

            // With the KE API, the status and GUID come from the slot itself; if
            // ke_outer_call(false) returns false, the call ends before any dialog is shown.
            if (KELite.use_ke_api())
            {
                if (!KELite.ke_outer_call(false)) { return; }
                Fact_Status = Doc_Slot.DocKonStatus; // защита от случайного нечаянного срабатывания OnValueChanged для doc_status_combo
                kon_dc_guid = Doc_Slot.DocKonGuid;
                // Statuses whose numeric value is 7 or higher switch draft_do from "draft" to
                // "docflow"; lower ones keep "draft".
                draft_do = "draft";
                if ((int)Fact_Status >= 7) { draft_do = "docflow"; }

            }

            //--  расшифровка статусов ИФНС ----

            if (Fact_Status == DocumentKonStatus.NotExist)
            {
                // When no docflow exists, the short description gets the slot's telecom channel as
                // its second argument instead of a status string.
                doc_info_label.Text = Short_description(DocumentKonStatus.NotExist, Doc_Slot.TelecomChannel);
                doc_long_info_label.Text = Long_description(DocumentKonStatus.NotExist);
            }
            else
            {
                // On the non-API path Fact_Status is not assigned in this method, so the texts
                // come from whatever value the field already holds.
                doc_info_label.Text = Short_description(Fact_Status, EnumUtils<DocumentKonStatus>.DocumentKonStatusToStr(Fact_Status));
                doc_long_info_label.Text = Long_description(Fact_Status);
            }

            // Переопределяем статусы под СФР
            if (!KELite.use_ke_api() && Fact_Status != DocumentKonStatus.NotExist && sfr)
            {
                // The СФР overrides apply only off the API path and only for an existing docflow.
                // A lookup that throws is swallowed and leaves ke_data null, which keeps the texts
                // set above.
                dynamic ke_data = null;
                // Rewrites the long text for СФР, so every occurrence of ИФНС in it reads СФР.
                doc_long_info_label.Text = DrasaVex.Client.Desktop.str.replace(doc_long_info_label.Text, "ИФНС", "СФР");
                if (Fact_Status == DocumentKonStatus.WaitProtocol)
                {
                    // For WaitProtocol, impossibleDeliveryNotice data in fnsdc turns the status
                    // into an error and replaces both labels.
                    try { ke_data = KELite.get_ke_data(fnsdc, "impossibleDeliveryNotice"); } catch { };
                    if (ke_data != null) { doc_info_label.Text = "Есть ошибки"; doc_long_info_label.Text = "Отчет отправлен, но при попытке отправить уведомление произошла ошибка. Получено уведомление о невозможности доставки документа."; }
                }
                if (Fact_Status == DocumentKonStatus.RefusalToReceive)
                {
                    // RefusalToReceive always gets the error-correction wording;
                    // reportDeclineNotice data then replaces both labels with the package-refusal
                    // wording.
                    doc_long_info_label.Text = "Документ не принят в СФР. Получено уведомление об устранении ошибок и (или) несоответствий.";
                    try { ke_data = KELite.get_ke_data(fnsdc, "reportDeclineNotice"); } catch { };
                    if (ke_data != null) { doc_info_label.Text = "Не принят в СФР"; doc_long_info_label.Text = "Документ не принят в СФР. Получено уведомление об отказе в приеме пакета."; }
                }
            }

            // Fallback for an editable docflow whose short description came back empty. It checks
            // Doc_Slot.DocKonStatus, not Fact_Status, and any other status keeps the empty label.
            if (doc_info_label.Text == "" && Doc_Slot.DocKonStatus == DocumentKonStatus.Editable)
            {
                doc_info_label.Text = "Документооборот создан";
            }

            // Default layout is the plain memo for content with the print button hidden; the
            // non-API branch below swaps in the web viewer.
            print_button.Visible = false;
            Content_Memo_Web.Visible = false;
            Content_Memo.Visible = true;

            report_warrant_button.Visible = false;
            result_warrant_button.Visible = false;
            report_warrant_button.Text = "Доверенность";
            result_warrant_button.Text = "Доверенность";

            // Tab captions and label texts default to the tax-office wording and are switched for
            // СФР. RosStat then overrides labels 5, 6 and 8 and tab 6 on top of either choice.
            labelControl4.Text = "Протокол проверки отчета оператором ЭДО:";
            labelControl5.Text = "Документ был заверен налогоплательщиком и отправлен в ИФНС.";
            if (sfr)
            {
                // ElementAt(4)–ElementAt(6) rely on the fixed page order: receipt, check and
                // notice. These are the pages whose visibility memoEdit4–memoEdit6 decide on the
                // API path.
                IFNS_Info_Tab.TabPages.ElementAt(4).Text = "Получение в СФР";
                IFNS_Info_Tab.TabPages.ElementAt(5).Text = "Проверка в СФР";
                IFNS_Info_Tab.TabPages.ElementAt(6).Text = "Уведомление СФР";
                labelControl6.Text = "Результат отправки отчета в СФР:";
                labelControl7.Text = "Результаты обработки отчета в СФР:";
                labelControl8.Text = "Результаты окончательного принятия отчета в СФР:";
            }
            else
            {
                IFNS_Info_Tab.TabPages.ElementAt(4).Text = "Получение в ИФНС";
                IFNS_Info_Tab.TabPages.ElementAt(5).Text = "Проверка в ИФНС";
                IFNS_Info_Tab.TabPages.ElementAt(6).Text = "Уведомление ИФНС";
                labelControl6.Text = "Документ был получен в ИФНС.";
                labelControl7.Text = "Результаты проверки ИФНС структуры и основных параметров отчета:";
                labelControl8.Text = "Результаты окончательного принятия отчета в ИФНС:";
            }
            // Runs after the СФР/ИФНС choice, so the RosStat wording wins; labelControl7 keeps the
            // text set above.
            if (Doc_Slot.ReportStreamTypeValue == ReportStreamType.RosStat)
            {
                labelControl5.Text = "Документ был заверен налогоплательщиком и отправлен в Росстат.";
                labelControl6.Text = "Документ был получен в Росстат.";
                labelControl8.Text = "Результаты окончательного принятия отчета в Росстат:";
                IFNS_Info_Tab.TabPages.ElementAt(6).Text = "Уведомление Росстат";
            }

            if (Doc_Slot.SignDate.HasValue)
            {
                // Takes the first ten characters of the nullable DateTime's string form, which is
                // the date part under a culture pattern such as dd.MM.yyyy.
                date_doc_lbl.Text = Doc_Slot.SignDate.ToString().left(10);
            }

            // Non-API path: FillTabs fills the tabs, and then each check, send, receipt and notice
            // tab shows its browser control and hides its memo, which is the reverse of the API
            // layout.
            if (!KELite.use_ke_api())
            {
                #region FS_Load_Document_Info

                FillTabs();

                signs_btn.Enabled = false;// кнопка "Подписи" пока недоступна
                // The send time is date1 plus format_time(date1_) when both are non-empty;
                // otherwise _date1 is shown as it stands.
                date_send_lbl.Text = date1 != "" && date1_ != "" ? date1 + " " + format_time(date1_) : _date1;
                // The arrow is shown here only for non-СФР documents; the API path always hides
                // it.
                show_arrow(!sfr);
                signs_btn.Visible = true;
                Content_Memo_Web.Visible = true;
                Content_Memo.Visible = false;
                Check_Browser.Visible = true;
                memoEdit2.Visible = false;
                Send_Browser.Visible = true;
                memoEdit3.Visible = false;
                Delivery_Browser.Visible = true;
                memoEdit4.Visible = false;
                IFNS_Check_Browser.Visible = true;
                memoEdit5.Visible = false;
                IFNS_Final_Browser.Visible = true;
                memoEdit6.Visible = false;
                #endregion
            }
            else
            {
                // API mode covers only ФНС and СФР documents, so a form number listed in for_pfr
                // ends the call with a message and no dialog.
                if (KELite.for_pfr.Contains(Doc_Slot.DocFormNum)) { System.Windows.Forms.MessageBox.Show("В режиме отправки отчетности через веб-службу Контур.Экстерн предусмотрен просмотр только документов ФНС и СФР, а выбранный документ является документом ПФР.", "Информация о документообороте"); return; }
                // A docflow below Sent whose GUID contains no hyphen cannot be read in this mode,
                // so the call stops after the message.
                if (Doc_Slot.DocKonStatus < DocumentKonStatus.Sent && Doc_Slot.DocKonGuid.instr("-") == 0) { System.Windows.Forms.MessageBox.Show("Проверка данного отчета выполнялась в программе КЭ-Лайт, и результаты проверки недоступны в текущем режиме. Выполните проверку заново или перейдите в режим работы с КЭ-Лайт.", "Свойства документооборота"); return; }
                // The wait form stays up while data is read; each failure branch below closes it
                // before showing its message box.
                KELite.SplashManager1.ShowWaitForm();
                KELite.SplashManager1.SetWaitFormDescription("Чтение документооборота");
                KELite.dc_info_view = true;
                // edit_wf is true when the document's workflow is not empty, and DocumentId.Value
                // throws if the id is null. With a workflow, the KELite fetch is skipped and the
                // stored files are read instead.
                bool edit_wf = !DrasaVex.Domain.Workflow.Command.IsEmptyWorkflowCommand.Execute(Doc_Slot.DocumentId.Value) ;
                // Stays false unless the workflow files are actually read, which lets the
                // KELite.docs loop run as the fallback.
                bool wf_loaded = false;
                if (!edit_wf)
                {
                    // Statuses below Sent read the draft (get_long_docflow with false, then
                    // get_draft_contents); sent statuses read the full docflow.
                    if (Doc_Slot.DocKonStatus < DocumentKonStatus.Sent)
                    {
                        KELite.get_long_docflow(Doc_Slot.DocKonGuid, false);
                        if (!KELite.get_draft_contents())
                        {
                            KELite.SplashManager1.CloseWaitForm();
                            System.Windows.Forms.MessageBox.Show(KELite.ke_error == "" ? "Документооборот не найден." : KELite.ke_error, "Ошибка");
                            return;
                        }
                    }
                    else
                    {
                        // Received, Accepted and Rejected give total_result(1); NotAccepted and
                        // RefusalToReceive give 2; every other sent status keeps the 0 set at the
                        // top.
                        if (Doc_Slot.DocKonStatus == DocumentKonStatus.Received || Doc_Slot.DocKonStatus == DocumentKonStatus.Accepted || Doc_Slot.DocKonStatus == DocumentKonStatus.Rejected) { total_result(1); }
                        if (Doc_Slot.DocKonStatus == DocumentKonStatus.NotAccepted || Doc_Slot.DocKonStatus == DocumentKonStatus.RefusalToReceive) { total_result(2); }
                        KELite.get_long_docflow(Doc_Slot.DocKonGuid, true);
                        // On failure the message is ke_error, or a not-found text when ke_error is
                        // empty.
                        if (!KELite.get_docflow_contents(sfr))
                        {
                            KELite.SplashManager1.CloseWaitForm();
                            System.Windows.Forms.MessageBox.Show(KELite.ke_error == "" ? "Документооборот не найден." : KELite.ke_error, "Ошибка");
                            return;
                        }
                    }
                }
                // Reached on success and on the workflow path alike, so the wait form is closed
                // here once.
                KELite.SplashManager1.CloseWaitForm();
                // API layout: memos replace the browser controls on both check tabs, and for СФР
                // also on the receipt and notice tabs.
                show_arrow(false);
                signs_btn.Visible = false;
                Content_Memo_Web.Visible = false;
                Content_Memo.Visible = true;
                Check_Browser.Visible = false;
                memoEdit2.Visible = true;
                IFNS_Check_Browser.Visible = false;
                memoEdit5.Visible = true;
                // Hidden until a report-warrant entry turns up in the KELite.docs loop.
                isop_label.Visible = false;
                if (sfr)
                {
                    Delivery_Browser.Visible = false;
                    memoEdit4.Visible = true;
                    IFNS_Final_Browser.Visible = false;
                    memoEdit6.Visible = true;
                }
                // The file-name row stays hidden unless an fns534 report or submission-message
                // entry is found in KELite.docs.
                lbl_filename.Text = "";
                lbl_filename.Visible = false;
                lbl_naim.Visible = false;
                btn_copy.Visible = false;
                if (edit_wf)
                {   //имя временной папки для выгрузки данных Aттача редактирования из workflow
                    // The workflow is saved under the temp directory in a new folder named "b2_"
                    // plus a random name without extension, and the random part gives each call
                    // its own folder.
                    string tempDir = System.IO.Path.GetTempPath();
                    string wkf_attach_folder = String.Format("b2_{0}", System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetRandomFileName()));
                    string workflow_folder = System.IO.Path.Combine(tempDir, wkf_attach_folder);
                    System.IO.Directory.CreateDirectory(workflow_folder);
                    var save_wf = DrasaVex.Client.Desktop.Workflow.Utils.SaveWorkflowToDisk.SaveToDisk(workflow_folder,null, Doc_Slot.DocumentId.Value);
                    // If SaveToDisk returns null or creates no subfolder, wf_loaded stays false;
                    // otherwise only the files of the first subfolder are read.
                    if (save_wf != null && System.IO.Directory.GetDirectories(workflow_folder).Count() > 0)
                    { 
                        string folder3 = System.IO.Directory.GetDirectories(workflow_folder)[0].ToString(); // вложенная папка формата E973588D-2233-4F5E-8737-534536B08300638178860930781933\
                        string[] fileEntries = System.IO.Directory.GetFiles(folder3);
                        if (fileEntries.Count() > 0)
                        {
                            // Each file is checked against every rule for its stream type. A later
                            // file of the same kind overwrites the memo filled by an earlier one.
                            for (int i = 0; i < fileEntries.Count(); i++)
                            {
                                string onlyfilename = System.IO.Path.GetFileName(fileEntries[i]);
                                // Rebuilds the full path from the subfolder and the bare name,
                                // giving the same path as fileEntries[i].
                                string filename = folder3 + "\\" + onlyfilename;
                                // The naming rules are picked by stream: RosStat first, then СФР,
                                // and otherwise the ФНС rules.
                                if (Doc_Slot.ReportStreamTypeValue == ReportStreamType.RosStat)
                                {
                                    // RosStat report content is a name starting 060 or 061, with
                                    // an underscore at mid position 8 and an xml ending.
                                    if (DrasaVex.Client.Desktop.str.left(onlyfilename, 3) == "060" || DrasaVex.Client.Desktop.str.left( onlyfilename, 3) == "061")
                                            if (DrasaVex.Client.Desktop.str.mid(onlyfilename, 8, 1) == "_" && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml")
                                        {
                                            Content_Memo.Text = System.IO.File.ReadAllText(filename);
                                        }
                                    // The operator confirmation fills the send tab and supplies
                                    // the send date, so yyyy-MM-ddTHH:mm:ss becomes yyyy-MM-dd
                                    // HH:mm:ss.
                                    if (onlyfilename == "подтверждениеОператора.xml")
                                    {
                                        memoEdit3.Text = System.IO.File.ReadAllText(filename);
                                        Send_Browser.Visible = false;// спрятать бразер
                                        memoEdit3.Visible = true;
                                        string datavremaotpr = "";
                                        datavremaotpr = KELite.get_date(memoEdit3.Text, "подтверждениеОператора/датаВремяОтправки", "");
                                        if (datavremaotpr != "") { datavremaotpr = DrasaVex.Client.Desktop.str.replace(datavremaotpr, "T", " "); date_send_lbl.Text = datavremaotpr; }
                                    }
                                    if (onlyfilename == "извещениеОПолучении.xml")
                                    {
                                        memoEdit4.Text = System.IO.File.ReadAllText(filename);
                                        Delivery_Browser.Visible = false;
                                        memoEdit4.Visible = true;
                                    }
                                    // Any of the three notice files fills the final tab; if more
                                    // than one is present, the last one read stays.
                                    if (onlyfilename == "уведомлениеОПриемеВОбработку.txt" || onlyfilename == "уведомлениеОНесоответствииФормату.txt" || onlyfilename == "уведомлениеОбОтклоненииВПриеме.txt")
                                    {
                                        memoEdit6.Text = System.IO.File.ReadAllText(filename);
                                        IFNS_Final_Browser.Visible = false;
                                        memoEdit6.Visible = true;
                                    }
                                    if (onlyfilename == "Протокол проверки спецоператором.txt")
                                    {
                                        // This protocol is read with code page 1251; the other
                                        // RosStat files use File.ReadAllText's default encoding
                                        // detection.
                                        memoEdit2.Text = System.IO.File.ReadAllText(filename, Encoding.GetEncoding(1251));
                                        Check_Browser.Visible = false;
                                        memoEdit2.Visible = true;
                                    }
                                } else
                                if (sfr)
                                {
                                    // СФР content is a name starting СФР_, containing _ЕФС-1_ and
                                    // ending in xml.
                                    if (DrasaVex.Client.Desktop.str.left(onlyfilename, 4) == "СФР_" && DrasaVex.Client.Desktop.str.instr(onlyfilename, "_ЕФС-1_") > 0 && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml")
                                    {
                                        Content_Memo.Text = System.IO.File.ReadAllText(filename);
                                    }
                                    if ((DrasaVex.Client.Desktop.str.left(onlyfilename, 4) == "ПФР_" || DrasaVex.Client.Desktop.str.left(onlyfilename, 4) == "СФР_") && DrasaVex.Client.Desktop.str.instr(onlyfilename, "_УОД_") > 0 && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml")
                                    {
                                        // Because && binds before ||, the file is read when
                                        // memoEdit4 is empty, or when it has text but no send date
                                        // was found yet. Once a date is set, later УОД files no
                                        // longer replace the memo.
                                        if (memoEdit4.Text != "" && date_send_lbl.Text == "" || memoEdit4.Text == "")
                                        {
                                            memoEdit4.Text = System.IO.File.ReadAllText(filename);
                                        }
                                        Delivery_Browser.Visible = false;
                                        memoEdit4.Visible = true;
                                        // 15 is the length of "<УОД:ДатаВремя>", so mid starts
                                        // right after the tag and takes 19 characters, the length
                                        // of yyyy-MM-ddTHH:mm:ss.
                                        int i_pos = DrasaVex.Client.Desktop.str.instr(memoEdit4.Text, "<УОД:ДатаВремя>");
                                        if (i_pos > 0) { string s_datavrem = DrasaVex.Client.Desktop.str.mid(memoEdit4.Text, i_pos + 15, 19); s_datavrem = DrasaVex.Client.Desktop.str.replace(s_datavrem, "T", " "); date_send_lbl.Text = s_datavrem; }
                                    }
                                    if ((DrasaVex.Client.Desktop.str.left(onlyfilename, 4) == "ПФР_" || DrasaVex.Client.Desktop.str.left(onlyfilename, 4) == "СФР_") && (DrasaVex.Client.Desktop.str.instr(onlyfilename, "_УППО_") >0 && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml"))
                                    {
                                        memoEdit6.Text = System.IO.File.ReadAllText(filename);
                                        IFNS_Final_Browser.Visible = false;
                                        memoEdit6.Visible = true;
                                    }
                                } else {
                                    // These are the two-letter prefixes accepted for ФНС files. A
                                    // name qualifies when its first two letters appear in this
                                    // list and its third character is an underscore.
                                    string OKFS = "AK DP FR IU KO MI NO ON SR UT VO";
                                    // The content file needs an OKFS prefix, no "NDS." in the
                                    // name, no ON_DOV start and an xml ending; every ФНС file here
                                    // is read as code page 1251.
                                    if (DrasaVex.Client.Desktop.str.instr(OKFS, DrasaVex.Client.Desktop.str.left(onlyfilename, 2)) > 0 && DrasaVex.Client.Desktop.str.mid(onlyfilename, 3, 1) == "_" && DrasaVex.Client.Desktop.str.instr(onlyfilename, "NDS.") == 0 && DrasaVex.Client.Desktop.str.left(onlyfilename, 6) != "ON_DOV" && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml")
                                    {
                                        Content_Memo.Text = System.IO.File.ReadAllText(filename, Encoding.GetEncoding(1251));
                                    }
                                    if (onlyfilename == "Протокол проверки спецоператором.txt")
                                    {
                                        memoEdit2.Text = System.IO.File.ReadAllText(filename, Encoding.GetEncoding(1251));
                                        Check_Browser.Visible = false;
                                        memoEdit2.Visible = true;
                                    }
                                    // PD_ files hold the send confirmation. ДатаОтпр sets the
                                    // date, and ВремОтпр, when present, is appended with dots
                                    // turned to colons, so 10.15.30 becomes 10:15:30.
                                    if (DrasaVex.Client.Desktop.str.left(onlyfilename, 3) == "PD_" && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml")
                                    {
                                        memoEdit3.Text = System.IO.File.ReadAllText(filename, Encoding.GetEncoding(1251));
                                        string date2 = "";
                                        date2 = KELite.get_date(memoEdit3.Text, "Файл/Документ/СведПодтв", "ДатаОтпр");
                                        if (date2 != "")
                                        {
                                            date_send_lbl.Text = date2;
                                            string vr2 = KELite.get_date(memoEdit3.Text, "Файл/Документ/СведПодтв", "ВремяОтпр");
                                            if (vr2 != "") { date_send_lbl.Text = date2 + " " + DrasaVex.Client.Desktop.str.replace(vr2, ".", ":"); }
                                        }
                                        show_xsl("PD", true);
                                    }
                                    // IZ_, UO_, KV_ and IV_ files also need an OKFS prefix at mid
                                    // positions 4–5. UO_ and KV_ both fill memoEdit5, so whichever
                                    // is read later stays.
                                    if (DrasaVex.Client.Desktop.str.left(onlyfilename, 3) == "IZ_" && DrasaVex.Client.Desktop.str.instr(OKFS, DrasaVex.Client.Desktop.str.mid(onlyfilename, 4, 2)) > 0 && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml")
                                    {
                                        memoEdit4.Text = System.IO.File.ReadAllText(filename, Encoding.GetEncoding(1251));
                                        show_xsl("IZ", true);
                                    }
                                    if (DrasaVex.Client.Desktop.str.left(onlyfilename, 3) == "UO_" && DrasaVex.Client.Desktop.str.instr(OKFS, DrasaVex.Client.Desktop.str.mid(onlyfilename, 4, 2)) > 0 && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml")
                                    {
                                        memoEdit5.Text = System.IO.File.ReadAllText(filename, Encoding.GetEncoding(1251));
                                        show_xsl("UO", true);
                                    }
                                    if (DrasaVex.Client.Desktop.str.left(onlyfilename, 3) == "KV_" && DrasaVex.Client.Desktop.str.instr(OKFS, DrasaVex.Client.Desktop.str.mid(onlyfilename, 4, 2)) > 0 && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml")
                                    {
                                        memoEdit5.Text = System.IO.File.ReadAllText(filename, Encoding.GetEncoding(1251));
                                        show_xsl("KV", true);
                                    }
                                    if (DrasaVex.Client.Desktop.str.left(onlyfilename, 3) == "IV_" && DrasaVex.Client.Desktop.str.instr(OKFS, DrasaVex.Client.Desktop.str.mid(onlyfilename, 4, 2)) > 0 && DrasaVex.Client.Desktop.str.right(onlyfilename, 3) == "xml")
                                    {
                                        memoEdit6.Text = System.IO.File.ReadAllText(filename, Encoding.GetEncoding(1251));
                                        show_xsl("IV", true);
                                    }
                                }
                            }
                            // The temp folder is removed recursively after the pass; a failed
                            // delete is ignored and does not stop the form.
                            try { System.IO.Directory.Delete(workflow_folder, true); } catch { }
                            // Set even when no file name matched any rule, which still skips the
                            // KELite.docs loop.
                            wf_loaded = true;
                        }
                    }
                }
                // The fallback source is the first docs_kol_vo entries of KELite.docs, routed by
                // doc_type; a later entry of the same kind overwrites an earlier one.
                if (!wf_loaded)
                for (var i=0; i < KELite.docs_kol_vo; i++)
                {
                    if (KELite.docs[i].doc_type == "urn:document:fns534-report-warrant") { isop_label.Visible = true; };  // документ исполняющий обязанности ген. директора
                    if (sfr)
                    {
                        if (KELite.docs[i].doc_type == "urn:document:sfr-report-report-document") { Content_Memo.Text = KELite.docs[i].content; } // содержимое
                        if (KELite.docs[i].doc_type == "urn:document:sfr-report-acknowledgement")  // подтверждение отправки + квитанция
                        {
                            memoEdit4.Text = KELite.docs[i].content;
                            bool b_UOD = false;
                            // The date comes from the <УОД:ДатаВремя> tag, or else from a bare
                            // <ДатаВремя> tag. The offsets 15 and 11 are those tag lengths, and 19
                            // characters cover yyyy-MM-ddTHH:mm:ss.
                            int i_pos = memoEdit4.Text.instr("<УОД:ДатаВремя>");
                            if (i_pos == 0) { i_pos = memoEdit4.Text.instr("<ДатаВремя>"); b_UOD = true; }
                            if (i_pos > 0) { 
                                string s_datavrem;
                                if (b_UOD) s_datavrem = memoEdit4.Text.mid(i_pos + 11, 19); else s_datavrem = memoEdit4.Text.mid(i_pos + 15, 19); 
                                s_datavrem = s_datavrem.replace("T", " "); 
                                date_send_lbl.Text = s_datavrem; 
                            }
                        }
                        // The check protocol and the refinement, decline and impossible-delivery
                        // notices all go to memoEdit6; the last one in docs order stays.
                        if (KELite.docs[i].doc_type == "urn:document:sfr-report-protocol-check" || KELite.docs[i].doc_type == "urn:document:sfr-report-protocol-refinement-notice" || KELite.docs[i].doc_type == "urn:document:sfr-report-decline-notice" || KELite.docs[i].doc_type == "urn:document:sfr-report-impossible-delivery-notice") { memoEdit6.Text = KELite.docs[i].content; } // протокол проверки представленного отчета
                    }
                    else
                    { 
                    // The first five characters of the file name are used below to skip receipts
                    // whose names start with IZ_PD, IZ_IV or IZ_KV.
                    string fn_5 = KELite.docs[i].filename.left(5);
                    if (KELite.docs[i].doc_type == "urn:document:fns534-report" || KELite.docs[i].doc_type == "urn:document:fns534-submission-message" || KELite.docs[i].doc_type == "urn:document:stat-report")
                    { // отчет/сопровождение
                          // The file-name row and copy button are shown for ФНС report and
                          // submission-message entries, not for RosStat reports.
                          if (KELite.docs[i].doc_type != "urn:document:stat-report")
                          {
                              lbl_filename.Text = KELite.docs[i].filename;
                              lbl_filename.Visible = true;
                              lbl_naim.Visible = true;
                              btn_copy.Visible = true;
                          }
                          // An entry with empty content hides the memo without clearing its text.
                          if (KELite.docs[i].content == "") { Content_Memo.Visible = false; }
                          else
                          {
                              Content_Memo.Visible = true;
                              // Content typed text/plain with charset 866 goes through
                              // change_coding(…, false) before display; other types are shown
                              // unchanged.
                              if (KELite.docs[i].content_type == "text/plain;charset=866")
                              {
                                  Content_Memo.Text = change_coding(KELite.docs[i].content, false);
                              }
                              else
                              {
                                  Content_Memo.Text = KELite.docs[i].content;
                              }
                          }
                      }
                        if (KELite.docs[i].doc_type == "urn:document:fns534-check-results") { memoEdit2.Text = KELite.docs[i].content; }// протокол проверки представленного отчета
                        // Same send-date rule as the PD_ files: ДатаОтпр, then ВремОтпр appended
                        // with dots turned to colons when present.
                        if (KELite.docs[i].doc_type == "urn:document:fns534-report-date-confirmation" || KELite.docs[i].doc_type == "urn:document:fns534-submission-date-confirmation") // подтверждение отправки отчета
                    {
                        memoEdit3.Text = KELite.docs[i].content;// подтверждение отправки отчета
                        string date2 = "";
                        date2 = KELite.get_date(memoEdit3.Text, "Файл/Документ/СведПодтв", "ДатаОтпр");
                        if (date2 != "")
                        {
                            date_send_lbl.Text = date2;
                            string vr2 = KELite.get_date(memoEdit3.Text, "Файл/Документ/СведПодтв", "ВремяОтпр");
                            if (vr2 != "") { date_send_lbl.Text = date2 + " " + vr2.replace(".", ":"); }
                        }
                        show_xsl("PD", true);
                    }
                    if (KELite.docs[i].doc_type == "urn:document:stat-report-date-confirmation")// подтверждение оператора
                    {
                        // The RosStat operator confirmation goes through change_coding(…, true);
                        // its датаВремяОтправки value gives the send date, with T replaced by a
                        // space.
                        memoEdit3.Text = change_coding(KELite.docs[i].content, true);
                        string date2 = "";
                        date2 = KELite.get_date(memoEdit3.Text, "подтверждениеОператора/датаВремяОтправки", "");
                        if (date2 != "") { date2 = date2.replace("T", " "); date_send_lbl.Text = date2; }
                        show_xsl("PD", false);
                    }
                        if (KELite.docs[i].doc_type == "urn:document:fns534-report-receipt" || KELite.docs[i].doc_type == "urn:document:fns534-submission-receipt" || KELite.docs[i].doc_type == "urn:document:stat-report-receipt") // получение отчета \ сопровождения \ получение отчета в Росстат
                        {
                            // Receipts whose names start with IZ_PD, IZ_IV or IZ_KV are skipped,
                            // so they do not overwrite memoEdit4; show_xsl gets false only for the
                            // RosStat receipt.
                            if (fn_5 != "IZ_PD" && fn_5 != "IZ_IV" && fn_5 != "IZ_KV")
                        {
                            memoEdit4.Text = KELite.docs[i].content;
                            show_xsl("IZ", KELite.docs[i].doc_type!= "urn:document:stat-report-receipt");
                        }
                    }
                    if (KELite.docs[i].doc_type == "urn:document:fns534-report-acceptance-result-positive" || KELite.docs[i].doc_type == "urn:document:fns534-submission-acceptance-result-positive") // результат принятия отчета (положительный)
                    {
                        // A submission result reads ДатаНапр/ВремНапр and a report result reads
                        // ДатаПрин/ВремПрин. The time is cut to five characters with dots made
                        // colons, so 14.05.33 becomes 14:05; without a time the label shows the
                        // date alone.
                        bool b_submission = false;
                        if (KELite.docs[i].doc_type.instr("submission") > 0) { b_submission = true; }
                        memoEdit5.Text = KELite.docs[i].content;
                        string date2 = "";
                        date2 = KELite.get_date(memoEdit5.Text, "Файл/Документ/СвКвит", b_submission ? "ДатаНапр" : "ДатаПрин");
                        if (date2 != "")
                        {
                            string vr2 = KELite.get_date(memoEdit5.Text, "Файл/Документ/СвКвит", b_submission ? "ВремНапр" : "ВремПрин");
                            if (vr2 != "") { vr2 = vr2.left(5); vr2 = vr2.replace(".", ":");  doc_long_info_label.Text = "Документ принят в ФНС " + date2 + " " + vr2; } else doc_long_info_label.Text = "Документ принят в ФНС " + date2;
                        }
                        show_xsl("KV", true);
                    }
                    if (KELite.docs[i].doc_type == "urn:document:fns534-report-acceptance-result-negative" || KELite.docs[i].doc_type == "urn:document:fns534-submission-acceptance-result-negative") // результат принятия отчета (отрицательный)
                    {
                        // Negative results read a different node per kind: СведУведОтказ with
                        // ДатаНапр/ВремНапр for submissions, and СведУведУточ with
                        // ДатаПредст/ВремПредст for reports. The long label changes only when both
                        // the date and the time are found.
                        bool b_submission = false;
                        if (KELite.docs[i].doc_type.instr("submission") > 0) { b_submission = true; }
                        memoEdit5.Text = KELite.docs[i].content;// результат принятия отчета
                        string date2 = "";
                        date2 = KELite.get_date(memoEdit5.Text, b_submission ? "Файл/Документ/СведУведОтказ/ОбщСвУвед" : "Файл/Документ/СведУведУточ/ОбщСвУвед", b_submission ? "ДатаНапр" : "ДатаПредст");
                        if (date2 != "")
                        {
                            string vr2 = KELite.get_date(memoEdit5.Text, b_submission ? "Файл/Документ/СведУведОтказ/ОбщСвУвед" : "Файл/Документ/СведУведУточ/ОбщСвУвед", b_submission ? "ВремНапр" : "ВремПредст");
                            if (vr2 != "") { vr2 = vr2.left(5); vr2 = vr2.replace(".", ":"); doc_long_info_label.Text = "Документ не принят в ФНС " + date2 + " " + vr2; }
                        }
                        show_xsl("UO", true);
                    }
                    // All four RosStat protocol kinds go through change_coding(…, true) into
                    // memoEdit6.
                    if (KELite.docs[i].doc_type == "urn:document:stat-report-protocol-v2-positive" || KELite.docs[i].doc_type == "urn:document:stat-report-protocol-v2-negative" || KELite.docs[i].doc_type == "urn:document:stat-report-protocol-v2-precise" || KELite.docs[i].doc_type == "urn:document:stat-report-protocol-v2-reject") // результат проверки отчета в Росстат
                    {
                        memoEdit6.Text = change_coding(KELite.docs[i].content, true);
                        show_xsl("IV", false);
                    }
                    // Processing results also fill memoEdit6; the ok and precise kinds differ only
                    // in the show_xsl flag.
                    if (KELite.docs[i].doc_type == "urn:document:fns534-report-processing-result-ok") // результат проверки отчета (положительный)
                    {
                        memoEdit6.Text = KELite.docs[i].content;
                        show_xsl("IV", true);
                    }
                    if (KELite.docs[i].doc_type == "urn:document:fns534-report-processing-result-precise") // результат проверки отчета (неположительный)
                    {
                        memoEdit6.Text = KELite.docs[i].content;
                        show_xsl("IV", false);
                    }
                }
                }
                // Tab 0 always shows; tabs 1–6 show only when Content_Memo or memoEdit2–memoEdit6,
                // in that order, hold text, so a tab with no document stays hidden.
                IFNS_Info_Tab.TabPages[0].PageVisible = true;
                if (Content_Memo.Text == "") IFNS_Info_Tab.TabPages[1].PageVisible = false;
                else IFNS_Info_Tab.TabPages[1].PageVisible = true;
                if (memoEdit2.Text == "") IFNS_Info_Tab.TabPages[2].PageVisible = false;
                else IFNS_Info_Tab.TabPages[2].PageVisible = true;
                if (memoEdit3.Text == "") IFNS_Info_Tab.TabPages[3].PageVisible = false;
                else IFNS_Info_Tab.TabPages[3].PageVisible = true;
                if (memoEdit4.Text == "") IFNS_Info_Tab.TabPages[4].PageVisible = false;
                else IFNS_Info_Tab.TabPages[4].PageVisible = true;
                if (memoEdit5.Text == "") IFNS_Info_Tab.TabPages[5].PageVisible = false;
                else IFNS_Info_Tab.TabPages[5].PageVisible = true;
                if (memoEdit6.Text == "") IFNS_Info_Tab.TabPages[6].PageVisible = false;
                else IFNS_Info_Tab.TabPages[6].PageVisible = true;
                // On the API path the RosStat receipt tab is renamed here.
                if (Doc_Slot.ReportStreamTypeValue == ReportStreamType.RosStat)
                {
                    IFNS_Info_Tab.TabPages[4].Text = "Получение в Росстат";
                }
                // For СФР, an <АФ5:ДатаВремя> tag in the report content sets the send date last
                // and overrides a date taken from the delivery notice; 15 is the tag length and 19
                // is the timestamp length.
                if (sfr)
                {
                    int i_pos = Content_Memo.Text.instr("<АФ5:ДатаВремя>");
                    if (i_pos > 0) { string s_datavrem = Content_Memo.Text.mid(i_pos + 15, 19); s_datavrem = s_datavrem.replace("T", " "); date_send_lbl.Text = s_datavrem; }
                }
                try
                {
                    // A positive open_tab selects that page. An index past the last page throws,
                    // and the empty catch lets the form open anyway.
                    if (open_tab > 0) IFNS_Info_Tab.SelectedTabPage = IFNS_Info_Tab.TabPages[open_tab];
                    if (!sfr && open_tab > 2) html_xml_combo.SelectedIndex = 0; // открывать протокол проверки только в html, если он был
                }
                catch { }
            }
            // Shown modally with the open form named MainForm as owner; if no such form is open,
            // the indexer returns null and the dialog opens without an owner. Both paths reach
            // this line unless an earlier return fired.
            ShowDialog(System.Windows.Forms.Application.OpenForms["MainForm"]); // modal form
        }
    }
}
