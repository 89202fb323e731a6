/*
 * A modal dialog that lists report documents eligible for a batch check or a batch send through
 * the external filing service, lets the user tick which ones to process, then processes them one
 * at a time on the UI thread and shows a result for each row. Execute filters the given slot list
 * into the grid and shows the dialog; start_btn_Click runs the ticked rows and reads each outcome
 * from static fields of KELite. Grid rows find their document through a position stored in hidden
 * cell 11, so Docs must keep its order and count while the form is open. After a check run in
 * which some documents passed, the form switches itself into send mode (mid_mode), so the next
 * Start sends them from the same dialog. The stoper, finished and first_done flags tie the Stop
 * button, the panels and row selection to the state of the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Controls;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Criteria;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.CoreLib;
using Prism.Events;
using CommonServiceLocator;
using Csla;
using Context = DrasaVex.Domain.Security.Context;

namespace DrasaVex.Client.Desktop
{
    public class KELite_Group : XtraForm
    {
        /// <summary>
        /// Slot list given to Execute, later replaced by freshly fetched copies in the same order;
        /// grid rows point into it by position (cell 11), so reordering it would make rows act on
        /// the wrong document.
        /// </summary>
        List<NavigatorReportSlotInfo> Docs;
        /// <summary>
        /// stoper is set by Stop and polled between rows; finished gates the messages panel and the
        /// row-info display; first_done stops later runs from clearing results left on unticked
        /// rows.
        /// </summary>
        bool stoper, finished, first_done;
        /// <summary>
        /// current_signdate_asked mirrors the "Current_SignDate_Q" setting so the sign-date
        /// question is asked once; mid_mode, set after a check run with passed documents, makes the
        /// next Start a send.
        /// </summary>
        bool current_signdate_asked = false, mid_mode = false;
        /// <summary>
        /// True for a check run, false for a send run; it selects texts, eligibility rules and the
        /// processing path.
        /// </summary>
        bool check_mode;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit use_system_warrant_chk;
        private DevExpress.XtraEditors.SimpleButton select_all_btn;
        private DevExpress.XtraEditors.SimpleButton Unselect_all_btn;
        private System.Windows.Forms.DataGridView data_table;
        private DevExpress.XtraEditors.SimpleButton close_btn;
        private DevExpress.XtraEditors.SimpleButton start_btn;
        private DevExpress.XtraEditors.SimpleButton stop_btn;
        private DevExpress.XtraEditors.CheckButton param_export_chk;
        private DevExpress.XtraEditors.PanelControl param_panel;
        private DevExpress.XtraEditors.CheckEdit FLK_chk;
        private DrasaVex.Client.Main.Export.Controls.SenderControl sender1;
        private DevExpress.XtraEditors.PanelControl messages_panel;
        private System.Windows.Forms.RichTextBox messages_rtb;
        private DevExpress.XtraEditors.PanelControl progress_panel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl progress_lbl;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chk_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn doc_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn ekz_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn utoch_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn period_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn progress_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn inn_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn kpp_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn name_fio_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn komplekt_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifns_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn link_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn messages_col;
        private DevExpress.XtraEditors.CheckEdit currentSignDate_check;

        public KELite_Group()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shows one of the overlapping lower panels: 1 parameters, 2 messages, 3 progress. All are
        /// hidden first, so any other value, or 2 before a run has finished, leaves the area empty.
        /// </summary>
        private void set_panel(int panel1)
        {
            progress_panel.Visible = false;
            param_panel.Visible = false;
            messages_panel.Visible = false;
            if (panel1 == 1) param_panel.Visible = true;
            if (panel1 == 2 && finished) messages_panel.Visible = true;
            if (panel1 == 3) progress_panel.Visible = true;
            this.Refresh();
        }
        /// <summary>
        /// Mode 0 collapses the parameters toggle and any other value expands it; changing Checked
        /// can raise param_export_chk_CheckedChanged, which also switches the panel.
        /// </summary>
        private void set_button(int mode)
        {
            if (mode == 0)
            {
                param_export_chk.Text = "Параметры выгрузки >>";
                param_export_chk.Checked = false;
                return;
            }
            param_export_chk.Text = "Параметры выгрузки <<";
            param_export_chk.Checked = true;
        }
        /// <summary>
        /// Sets up the form for check (check_mode_ true) or send, fills the grid with eligible
        /// documents and shows it modally. It returns without showing anything when the API path is
        /// in use and ke_outer_call(false) fails, or when no eligible rows remain.
        /// </summary>
        public void Execute(List<NavigatorReportSlotInfo> Doc_Slots,bool check_mode_)
        {
            check_mode = check_mode_;
            Docs = Doc_Slots;
            if (KELite.use_ke_api())
            {
                if (!KELite.ke_outer_call(false))
                    return;
            }  
            // s1 is the message-box title and s2 the "nothing eligible" text; s2 is extended later
            // when documents are still being checked.
            string s0="",s1,s2,s3,s4;
            bool add;
            if (check_mode)
            {
                s1 = "Проверка документов";
                this.Text = "Проверка документов в Контур.Экстерн";
                s2 = "Документы, подходящие для отправки на проверку в Контур.Экстерн, отсутствуют.";
                if (!KELite.use_ke_api())
                    use_system_warrant_chk.Visible = true;
                else
                    use_system_warrant_chk.Visible = false;
                start_btn.Text = "Начать проверку";
                labelControl1.Text = "Отметьте документы, которые будут проверены в Контур.Экстерн:";
                param_export_chk.Visible = true;
                currentSignDate_check.Visible = true;
                current_signdate_asked = false;
                // A stored "1" means the one-time sign-date question was already answered, so
                // start_btn_Click will not ask again.
                s3 = LocalSettings.GetValue("Current_SignDate_Q");
                if (s3 != null && s3 != "" && s3 == "1") current_signdate_asked = true;
                // The sign-date checkbox is restored only when a value was stored; otherwise it
                // keeps its designer state.
                s4 = LocalSettings.GetValue("FNS_Current_SignDate");
                if (s4 != null && s4 != "")
                    {
                        if (s4 == "1") currentSignDate_check.Checked = true;
                        else currentSignDate_check.Checked = false;
                    }
            }
            else
            {
                s1 = "Отправка документов";
                this.Text = "Отправка документов через Контур.Экстерн";
                s2 = "Документы, подходящие для отправки через Контур.Экстерн, отсутствуют.";
                use_system_warrant_chk.Visible = false;
                start_btn.Text = "Отправить";
                labelControl1.Text = "Отметьте документы, которые будут отправлены через Контур.Экстерн:";
                param_export_chk.Visible = false;
                currentSignDate_check.Visible = false;
            }
            // A null list is reported at once; an empty list reaches the same message through the
            // loop below, since no rows get added.
            if (Docs==null)
            {
                MessageBox.Show(s2, s1);
                return;
            }
            bool after = false;
            int irow, can_chk;
            List<Guid> DocGuids, News_Guids;
            // Normally runs once. In send mode, if nothing is ready but some documents are still
            // being checked, it asks for news on them and runs one more pass with refetched data;
            // that second pass either finds rows or returns, so there are at most two passes.
            while (true)
            {
                // irow is the index of the last grid row added and can_chk the position of the
                // current document in Docs; can_chk is incremented first, so it matches the
                // foreach position.
                irow = -1;
                can_chk = -1;
                if (check_mode) set_button(1);
                data_table.Rows.Clear();
                DocGuids = new List<Guid>();
                News_Guids = new List<Guid>();
                if (after)
                {
                    for (int i = 0; i < Docs.Count; i++)
                    {
                        // Entries are replaced in place, keeping the positions the grid relies on.
                        Docs[i] = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(Docs[i].DocumentId.Value));
                    }
                    ServiceLocator.Current.GetInstance<EventAggregator>().
                            GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs {ItemType = NavigatorItemType.NavigatorReportSlot});
                }
                foreach (NavigatorReportSlotInfo Doc in Docs)
                {
                    can_chk++;
                    add = false;
	                // A document is eligible when it is in an FNS stream or its form number is in
	                // for_fns_dop, has an export format, has no folder or the one named folder,
	                // and its form number is not in prohibited. Check mode then takes NotExist or
	                // ManyVersions; send mode takes CheckedOK or CheckedWarnings and collects
	                // Checking ones into News_Guids.
	                if (Doc.ReportStreamTypeValue == ReportStreamType.Fns || KELite.for_fns_dop.Contains(Doc.DocFormNum))
	                {
		                if (Doc.ExportFormatType != null)
		                {
                            if (String.IsNullOrWhiteSpace(Doc.FolderName) || Doc.FolderName == "Прослеживаемость товаров")
                            {
                                if (!KELite.prohibited.Contains(Doc.DocFormNum))
                                {
                                    if (check_mode)
                                    {
                                        if (Doc.DocKonStatus == DocumentKonStatus.NotExist || Doc.DocKonStatus == DocumentKonStatus.ManyVersions)
                                            add = true;
                                    }
                                    else
                                    {
                                        if (Doc.DocKonStatus == DocumentKonStatus.CheckedWarnings || Doc.DocKonStatus == DocumentKonStatus.CheckedOK) // готов к отправке 
                                            add = true;
                                        if (Doc.DocKonStatus == DocumentKonStatus.Checking) // На контроле 
                                            News_Guids.Add(Doc.DocumentId.Value);
                                    }
                                } 
                            }                            
		                }
	                }
                    if (add)
                    {
                        irow++;
                        data_table.Rows.Add();
                        // New rows start ticked.
                        data_table.Rows[irow].Cells[0].Value = true;
                        data_table.Rows[irow].Cells[1].Value = Doc.ReportSlotName;
                        // Which helper formats the instance number depends on CanInstantiate.
                        data_table.Rows[irow].Cells[2].Value = Doc.CanInstantiate ? str.not_zero(Doc.InstanceNumber) : str.not_one(Doc.InstanceNumber);
                        data_table.Rows[irow].Cells[3].Value = str.not_zero(Doc.CorrectionNumber);
                        // Each added row costs separate fetches for the period name and the report
                        // stream.
                        s0 = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(Doc.PeriodId)).PeriodFullName;
                        data_table.Rows[irow].Cells[4].Value = s0;
                        // Cell 5 holds the run status; it stays empty, and its column hidden,
                        // until a run starts.
                        data_table.Rows[irow].Cells[5].Value = "";
                        ReportStreamInfo rs = ReportStreamInfo.GetReportStream(new ReportStreamByDocIdCriteria(Doc.DocumentId.Value));
                        data_table.Rows[irow].Cells[6].Value = rs.TaxPayerInn;
                        data_table.Rows[irow].Cells[7].Value = Doc.Kpp;
                        data_table.Rows[irow].Cells[8].Value = rs.TaxPayerName;
                        data_table.Rows[irow].Cells[9].Value = rs.ReportStreamShortName;
                        data_table.Rows[irow].Cells[10].Value = Doc.StateAgencyOfficeCode;
                        // Hidden cell 11 stores the document's position in Docs; every later
                        // lookup goes through Docs.ElementAt on this value.
                        data_table.Rows[irow].Cells[11].Value = can_chk;
                        // Hidden cell 12 holds the full message text that show_row_info puts in
                        // the messages panel.
                        data_table.Rows[irow].Cells[12].Value = "";
                        data_table.Rows[irow].ReadOnly = false;
                        // ElementAt(can_chk) is the current Doc; DocGuids is later given to the
                        // sender control for check mode.
                        DocGuids.Add(Docs.ElementAt(can_chk).DocumentId.Value);
                    }
                }
                // News_Guids is filled only in send mode, so this branch is send-only.
                if (irow == -1 && News_Guids.Count > 0) // Сообщение о документах на контроле
                {
                    if (after)
                    {
                        MessageBox.Show("Документы, подходящие для отправки через Контур.Экстерн, отсутствуют.", s1);
                        return;
                    }
                    s2 += "\nНо есть документы, проверка которых в Экстерне еще не закончена. Дождитесь окончания их проверки.\n";
                    s2 += "Для получения полной информации от Экстерн выбирайте «Получить новые документы от Контур.Экстерн - F2».";
                    MessageBox.Show(s2, s1);
                    after = true;
                    // A news request is made for each document still being checked, then the loop
                    // repeats with after set so the slots are refetched.
                    foreach (Guid Id in News_Guids)
                    {
                        KELite_List_News p1 = new KELite_List_News();
                        p1.get_news(Id.ToString());
                    }
                    continue;
                }
                if (irow == -1)
                {
                    MessageBox.Show(s2, s1);
                    return;
                }
                break;
            }
            // The status column is hidden until Start begins a run.
            data_table.Columns[5].Visible = false;
            finished = false;
            stop_btn.Enabled = false;
            start_btn.Enabled = true;
            if (check_mode)
            {
                FLK_chk.Checked = false;
                FLK_chk.Visible = true;
                // In check mode the sender control is prepared for checking all listed documents
                // and gets back the options saved under "ExportOptionsForm", which start_btn_Click
                // stores again.
                using (var user = SettingsStorage.DialogSettings("ExportOptionsForm"))
                {
                    sender1.PrepareForOperation(SenderControl.EnHostOperation.CheckDocument);
                    sender1.PrepareForManyDocs(DocGuids);
                    sender1.RestorePersistent(user);
                }
                sender1.Visible = true;
            }
            else
            {
                sender1.Visible = false;
                FLK_chk.Visible = false;
            }
            set_panel(1);
            first_done = false;
            // The static ke_rosstat flag is cleared before the dialog opens.
            KELite.ke_rosstat = false;
            // Blocks until the form closes; the owner is the open form named "MainForm", and if
            // none is open the indexer gives null and the dialog has no owner.
            ShowDialog(Application.OpenForms["MainForm"]);
        }
        /// <summary>
        /// Rows already processed are read-only and keep their state, so Select All re-ticks only
        /// rows that can still be run.
        /// </summary>
        private void select_all_btn_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in data_table.Rows)
            {
                if (!row.ReadOnly)
                    row.Cells[0].Value = true;
            }
        }
        private void Unselect_all_btn_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in data_table.Rows)
            {
                if (!row.ReadOnly)
                    row.Cells[0].Value = false;
            }
        }
        private void close_btn_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Toggles between the parameters panel and, once a run has finished, the messages panel;
        /// the arrow in the text shows the state.
        /// </summary>
        private void param_export_chk_CheckedChanged(object sender, EventArgs e)
        {
            if (param_export_chk.Checked)
            {
                param_export_chk.Text = "Параметры выгрузки <<";
                set_panel(1);
            }
            else
            {
                param_export_chk.Text = "Параметры выгрузки >>";
                set_panel(2);
            }
        }
        /// <summary>
        /// Runs the ticked rows. It first validates the warrant setup and Print rights, asks the
        /// sign-date and send confirmations, then processes each row, reads its outcome from KELite
        /// static fields and writes a status (cell 5) and message (cell 12). A Stop click stops the
        /// loop before the next row.
        /// </summary>
        private void start_btn_Click(object sender, EventArgs e)
        {
            // After a check run with passed documents, mid_mode turns this click into a send.
            if (mid_mode) check_mode = false;
            NavigatorReportSlotInfo o;
            int send_ok = 0;
            bool can_check = false;
            int can_count = 0, cur_row=0;
            DocumentKonStatus inner_kon_status = DocumentKonStatus.NotExist;
            bool genwarr = use_system_warrant_chk.Checked;
            bool dowarr = false;
            // The FLK checkbox value is passed to execute_silent as its second argument.
            bool is_fns_dop = FLK_chk.Checked;

            SenderProperties sp = new SenderProperties();
            // sp is filled here for the warrant check and filled again before each row is checked.
            sender1.AssembleValues(sp);

            if (!sender1.ValidateWarrantSituation(true))
                return;

            // The static inside_group flag is cleared before processing begins.
            KELite.inside_group = false;
            this.stoper = false;
            // First pass over the rows: it counts ticked rows for the progress text and checks
            // Print rights for each one. A single denied document cancels the whole run before
            // anything is processed.
            foreach (DataGridViewRow row in data_table.Rows)
            {
                if ((bool)row.Cells[0].Value == true)
                {
                    dowarr = true;
                    can_count++;
                    if (!Context.User.SC.Obj.IsGrantForDoc(DocPermissions.Print, Docs.ElementAt((int)row.Cells[11].Value).DocumentId.Value))
                    {
                        MessageBox.Show("Согласно установленным правам доступа, Вы не имеете полномочий на "
                            + (check_mode ? "проверку" : "отправку")
                            + " отчета: "+ Environment.NewLine + row.Cells[1].Value.ToString()
                            + " за " + row.Cells[4].Value.ToString() + ", " + row.Cells[6].Value.ToString() + ", " + row.Cells[7].Value.ToString()
                            + Environment.NewLine + Environment.NewLine + "Операция отменена.", "Ограничение прав доступа",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            // dowarr is set only when at least one row is ticked.
            if (!dowarr)
            {
                if (check_mode)
                    MessageBox.Show("Документы к проверке отсутствуют.", "Проверить");
                else
                    MessageBox.Show("Документы к отправке отсутствуют.", "Отправить");
                return;
            }
            string str1 = Environment.NewLine;
            if (check_mode)
            {
                // Asked once: only when the checkbox is off and the question was never answered.
                // Yes ticks the box, and either answer records that the question was asked.
                if (!currentSignDate_check.Checked && !current_signdate_asked)
                {
                    if (MessageBox.Show("Внимание!" + str1 +
                           "Вы имеете возможность изменить дату подписания на дату подписания электронной подписью при отправке по каналам связи." +
                        " Данное изменение будет далее распространено на все документы, отправляемые из программы." +
                        " При желании изменить это нужно будет изменить соответствующий " +
                        " признак на форме отправки."
                        + str1 + str1 +
                        "Изменить дату подписания?", "Вопрос", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        currentSignDate_check.Checked = true;
                    }
                    LocalSettings.SetValue("Current_SignDate_Q", "1");
                }
                // The checkbox state and the sender options are saved on each check run so the
                // next Execute restores them.
                LocalSettings.SetValue("FNS_Current_SignDate", currentSignDate_check.Checked ? "1" : "0");
                using (var user = SettingsStorage.DialogSettings("ExportOptionsForm"))
                {
                    sender1.StorePersistent(user);
                }
                // Before checking, each ticked document gets the current sign date through
                // B2Utils.Current_Sign_Date, keyed by its id string.
                if (currentSignDate_check.Checked)
                {
                    foreach (DataGridViewRow row in data_table.Rows)
                    {
                        if ((bool)row.Cells[0].Value == true)
                        {
                            Guid? g1 = Docs.ElementAt((int)row.Cells[11].Value).DocumentId;
                            B2Utils.Current_Sign_Date(g1.ToString());
                        }
                    }
                }
            }
            // A send run needs an explicit confirmation; No aborts with nothing changed.
            if (!check_mode)
            {
                if (MessageBox.Show("Вы собираетесь отправлять документы в ИФНС через систему Контур.Экстерн." + Environment.NewLine
                    + "Убедитесь, что соединение с Интернет и ключи для подписания документа установлены." + Environment.NewLine + Environment.NewLine + "Осуществить отправку документов в ФНС?",
                     "Отправка документов в ФНС", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }
            // Disables the controls except Stop, which is enabled only after the account check
            // below passes.
            buttons_off();
            pictureEdit1.StartAnimation();
            data_table.Columns[5].Visible = true;
            data_table.Refresh();
            if (KELite.use_ke_api())
                progress_lbl.Text = "Загрузка Контур.Экстерн";
            else
                progress_lbl.Text = "Загрузка модуля КЭ-Лайт...";
            set_panel(3);
            finished = false;
            // The non-API path needs an active account; without one the UI is restored to the
            // parameters state and the run is abandoned.
            if (!KELite.use_ke_api() && !KELite.has_active_accounts())
            {
                MessageBox.Show("У Вас нет ни одной активной учетной записи КЭ-Лайт. Активируйте существующую или создайте новую учетную запись с помощью пункта меню \"Контур -> Настройки Контур.Экстерн Лайт\".", "Нет учетных записей", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                buttons_on();
                set_panel(1);
                if (check_mode) set_button(1);
                return;
            }
            stop_btn.Enabled = true;
            this.Refresh();
            string decl_tit;
            // Main loop. Application.DoEvents lets a Stop click run and set stoper, which ends the
            // loop before the next row; rows already done keep their results.
            foreach (DataGridViewRow row in data_table.Rows)
            {
                // Only the first run clears every status cell; later runs leave earlier results on
                // unticked rows.
                if (!first_done) row.Cells[5].Value = "";
                Application.DoEvents();
                if (stoper)
                {
                    break;
                }
                if ((bool)row.Cells[0].Value == true)
                {
                    if (check_mode)
                        row.Cells[5].Value = "Идет проверка...";
                    else
                        row.Cells[5].Value = "Идет отправка...";
                    row.Cells[12].Value = "";
                    // Example: cells "Form A", "Q1", "123", KPP "45", "Org", "Set" give "Form A,
                    // Q1, 123/45, Org, Set"; with a blank KPP the "/45" part is dropped.
                    decl_tit = str.valid_string(row.Cells[1].Value) + ", " + str.valid_string(row.Cells[4].Value) + ", " + str.valid_string(row.Cells[6].Value);
                    if (!String.IsNullOrWhiteSpace(str.valid_string(row.Cells[7].Value)))
                        decl_tit += "/" + str.valid_string(row.Cells[7].Value);
                    decl_tit += ", " + str.valid_string(row.Cells[8].Value) + ", " + str.valid_string(row.Cells[9].Value);
                    cur_row++;
                    // cur_row counts ticked rows reached, so the label reads like "2 из 5"
                    // followed by the title.
                    progress_lbl.Text = (check_mode?"Проверяется ":"Отправляется ") + cur_row.ToString() + " из " + can_count.ToString() + ": " + decl_tit;
                    progress_lbl.Refresh();
                    if (check_mode)
                    {
                        sender1.AssembleValues(sp);
                        // A status other than NotExist is saved through UpdateDocKonStatusCommand,
                        // which is given the status held in Docs as the old value.
                        inner_kon_status = new KELite_Check().execute_silent(Docs.ElementAt((int)row.Cells[11].Value), is_fns_dop, genwarr, sp);
                        if (inner_kon_status != DocumentKonStatus.NotExist)
                        {
                            Guid? doc0 = Docs.ElementAt((int)row.Cells[11].Value).DocumentId;
                            Domain.DocumentLight.Command.UpdateDocKonStatusCommand.Execute(doc0.GetValueOrDefault(),
                                Docs.ElementAt((int)row.Cells[11].Value).DocKonStatus, inner_kon_status);
                        }
                        // The temp folder is removed after each check; a failed delete is ignored.
                        if (KELite.KELite_Temp_Folder != "")
                        {
                            try { Directory.Delete(KELite.KELite_Temp_Folder, true); }
                            catch { }
                        }
                    }
                    else
                    {
                        // Send path; its outcome is read only from the KELite static fields below.
                        new B2KELite().Send_Document(Docs.ElementAt((int)row.Cells[11].Value), true);
                    }
                    // Every processed row is unticked and locked, whatever the outcome; the
                    // warnings and OK branches below reopen it for sending.
                    row.Cells[0].Value = false;
                    row.ReadOnly = true;
                    row.Cells[5].Value = "";
                    data_table.Refresh();
                    // Order matters: an error text wins; in send mode any other outcome counts as
                    // sent, so the later branches apply only to check mode. They test the FLK
                    // error, then the error file, then the returned status.
                    if (KELite.KELite_Error_Text != "")
                    {
                        row.Cells[5].Value = "Критическая ошибка";
                        row.Cells[12].Value = KELite.KELite_Error_Text;
                    }
                    else if (!check_mode)
                    {
                        send_ok++;
                        row.Cells[5].Value = "Отчет отправлен";
                        row.Cells[12].Value = "Отчет отправлен";
                    }
                    else if (KELite.KELite_FLK_Error != "")
                    {
                        row.Cells[5].Value = "Не соответствует схеме";
                        row.Cells[12].Value = KELite.KELite_FLK_Error;
                    }
                    else if (KELite.KELite_Error_File != "")
                    {
                        // The error file is converted from HTML to text for the message cell and
                        // then deleted, ignoring delete failures.
                        row.Cells[12].Value = str.html_to_text(File.ReadAllText(KELite.KELite_Error_File));
                        try { File.Delete(KELite.KELite_Error_File); }
                        catch { }
                        if (KELite.KELite_Warrant_Error)
                            row.Cells[5].Value = "Ошибка в доверенности";
                        else
                        {
                            // CheckedWarnings rows are re-ticked and unlocked in check mode so
                            // they can be sent, as are CheckedOK rows below; can_check records
                            // that at least one row can.
                            if (inner_kon_status == DocumentKonStatus.CheckedErrors) row.Cells[5].Value = "С ошибками";
                            if (inner_kon_status == DocumentKonStatus.CheckedWarnings)
                            {
                                if (check_mode)
                                {
                                    can_check = true;
                                    row.ReadOnly = false;
                                    row.Cells[0].Value = true;
                                }
                                row.Cells[5].Value = "С предупреждениями";
                            }
                            if (inner_kon_status == DocumentKonStatus.NotExist || inner_kon_status == DocumentKonStatus.ManyVersions)
                                row.Cells[5].Value = "Ошибка проверки";
                        }
                    }
                    else if (inner_kon_status == DocumentKonStatus.Checking)
                    {
                        row.Cells[5].Value = "Отправлен на проверку";
                        row.Cells[12].Value = "Отчет отправлен на проверку." + Environment.NewLine +
                            "Когда проверка будет выполнена, вы сможете узнать о её результатах, используя пункт меню \"Контур -> Получить новые документы от Контур.Экстерн\".";
                    }
                    else if (inner_kon_status == DocumentKonStatus.CheckedOK)
                    {
                        if (check_mode)
                        {
                            can_check = true;
                            row.ReadOnly = false;
                            row.Cells[0].Value = true;
                        }
                        row.Cells[5].Value = "Без ошибок и предупреждений";
                        row.Cells[12].Value = "Без ошибок и предупреждений";
                    }
                }
            }
            // When events_file ends in ".tmp" (case-insensitive), send_plural_id is called with
            // "STOP" after the loop.
            if (KELite.events_file != "" && str.lcase(str.right(KELite.events_file, 4)) == ".tmp")
            {
                KELite.send_plural_id("STOP");
            }
            buttons_on();
            first_done = true;
            finished = true;
            set_panel(2);
            set_button(0);
            // Shows the message of the current row in the messages panel that set_panel(2) just
            // made visible.
            show_row_info(data_table.CurrentRow.Index);
            close_btn.Focus();
            // If every row was ticked and sent, Start is disabled. Example: 3 rows, 3 processed, 3
            // sent disables it; 3 rows with 2 ticked keeps it enabled.
            if (!check_mode && send_ok > 0)
            {
                if (data_table.Rows.Count == cur_row && cur_row == send_ok) // нет нереализованных НФ
                {
                    start_btn.Enabled = false;
                    this.Refresh();
                }
                MessageForm p = new MessageForm();
                p.Execute(send_ok == 1 ? "Отчёт отправлен." : "Отчёты отправлены.", "Отправка документов");
            }
            // Check mode with at least one passed row and no Stop: Docs is refetched in the same
            // order, so cell 11 positions stay valid, and the UI is switched to send mode.
            // check_mode itself is flipped on the next click through mid_mode.
            if (check_mode && can_check && !stoper)
            {
                // Переинициализируем Docs для гарантии обновления
                List<NavigatorReportSlotInfo> Doc_Slots2 = new List<NavigatorReportSlotInfo>();
                foreach (NavigatorReportSlotInfo Doc1 in Docs)
                {
                    o = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(Doc1.DocumentId.GetValueOrDefault()));
                    Doc_Slots2.Add(o);
                }
                Docs = Doc_Slots2;
                mid_mode = true;
                this.Text = "Отправка документов через Контур.Экстерн";
                use_system_warrant_chk.Visible = false;
                start_btn.Text = "Отправить";
                labelControl1.Text = "Отметьте документы, которые будут отправлены через Контур.Экстерн:";
                param_export_chk.Visible = false;
                currentSignDate_check.Visible = false;
            }
        }
        /// <summary>
        /// Also disables Stop, which buttons_off leaves as it is.
        /// </summary>
        private void buttons_on()
        {
            stop_btn.Enabled = false;
            start_btn.Enabled = true;
            select_all_btn.Enabled = true;
            Unselect_all_btn.Enabled = true;
            param_export_chk.Enabled = true;
            use_system_warrant_chk.Enabled = true;
            close_btn.Enabled = true;
        }
        private void buttons_off()
        {
            start_btn.Enabled = false;
            select_all_btn.Enabled = false;
            Unselect_all_btn.Enabled = false;
            param_export_chk.Enabled = false;
            use_system_warrant_chk.Enabled = false;
            close_btn.Enabled = false;
        }
        private void stop_btn_Click(object sender, EventArgs e)
        {
            this.stoper = true;
        }
        /// <summary>
        /// -1 (no row) is ignored; otherwise the panel shows the hidden message cell 12, or stays
        /// blank when that cell is null.
        /// </summary>
        private void show_row_info(int row_num)
        {
            if (row_num == -1) return;
            messages_rtb.Text = "";
            if (data_table.Rows[row_num].Cells[12].Value != null)
            {
                messages_rtb.Text = data_table.Rows[row_num].Cells[12].Value.ToString();
                messages_rtb.Refresh();
            }
        }
        /// <summary>
        /// Handles CellClick. After a run, clicking the tick box of a locked row explains why it
        /// cannot be ticked, using the first selected row rather than e.RowIndex; the wording
        /// depends on mid_mode and check_mode.
        /// </summary>
        private void data_table_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            if (finished && e.ColumnIndex == 0 && data_table.Rows[data_table.SelectedRows[0].Index].ReadOnly)
            {
                if (mid_mode)
                    MessageBox.Show("Данный отчет не может быть отправлен.", "Выбрать отчет");
                else
                    MessageBox.Show("Для данного документа " + (check_mode ? "проверка" : "отправка") + " уже выполнялась.", "Выбрать отчет");
            }
        }
        
        /// <summary>
        /// Wired to SelectionChanged; once a run has finished, moving the selection shows that
        /// row's message.
        /// </summary>
        private void data_table_CellContentClick(object sender, EventArgs e)
        {
            if (data_table.SelectedRows.Count == 0 || data_table.SelectedRows[0].Index == -1) return;
            if (finished) show_row_info(data_table.SelectedRows[0].Index);
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The column order here defines the cell indices 0 to 12 used throughout;
        /// the parameters, progress and messages panels share one area, and set_panel shows one at
        /// a time.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_Group));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.use_system_warrant_chk = new DevExpress.XtraEditors.CheckEdit();
            this.select_all_btn = new DevExpress.XtraEditors.SimpleButton();
            this.Unselect_all_btn = new DevExpress.XtraEditors.SimpleButton();
            this.data_table = new System.Windows.Forms.DataGridView();
            this.chk_col = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.doc_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ekz_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.utoch_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.period_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progress_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inn_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kpp_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name_fio_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.komplekt_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifns_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.link_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.messages_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.close_btn = new DevExpress.XtraEditors.SimpleButton();
            this.start_btn = new DevExpress.XtraEditors.SimpleButton();
            this.stop_btn = new DevExpress.XtraEditors.SimpleButton();
            this.param_export_chk = new DevExpress.XtraEditors.CheckButton();
            this.param_panel = new DevExpress.XtraEditors.PanelControl();
            this.currentSignDate_check = new DevExpress.XtraEditors.CheckEdit();
            this.FLK_chk = new DevExpress.XtraEditors.CheckEdit();
            this.sender1 = new DrasaVex.Client.Main.Export.Controls.SenderControl();
            this.progress_panel = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.progress_lbl = new DevExpress.XtraEditors.LabelControl();
            this.messages_panel = new DevExpress.XtraEditors.PanelControl();
            this.messages_rtb = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.use_system_warrant_chk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.param_panel)).BeginInit();
            this.param_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentSignDate_check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FLK_chk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress_panel)).BeginInit();
            this.progress_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messages_panel)).BeginInit();
            this.messages_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(403, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Отметьте документы, которые будут проверены в Контур.Экстерн:";
            // 
            // use_system_warrant_chk
            // 
            this.use_system_warrant_chk.Location = new System.Drawing.Point(490, 13);
            this.use_system_warrant_chk.Name = "use_system_warrant_chk";
            this.use_system_warrant_chk.Properties.Caption = "Использовать настройки доверенности КЭ-Лайт";
            this.use_system_warrant_chk.Size = new System.Drawing.Size(286, 19);
            this.use_system_warrant_chk.TabIndex = 1;
            // 
            // select_all_btn
            // 
            this.select_all_btn.Location = new System.Drawing.Point(11, 247);
            this.select_all_btn.Name = "select_all_btn";
            this.select_all_btn.Size = new System.Drawing.Size(152, 30);
            this.select_all_btn.TabIndex = 2;
            this.select_all_btn.Text = "Пометить все";
            this.select_all_btn.Click += new System.EventHandler(this.select_all_btn_Click);
            // 
            // Unselect_all_btn
            // 
            this.Unselect_all_btn.Location = new System.Drawing.Point(179, 247);
            this.Unselect_all_btn.Name = "Unselect_all_btn";
            this.Unselect_all_btn.Size = new System.Drawing.Size(152, 30);
            this.Unselect_all_btn.TabIndex = 2;
            this.Unselect_all_btn.Text = "Снять все отметки";
            this.Unselect_all_btn.Click += new System.EventHandler(this.Unselect_all_btn_Click);
            // 
            // data_table
            // 
            this.data_table.AllowUserToAddRows = false;
            this.data_table.AllowUserToDeleteRows = false;
            this.data_table.AllowUserToResizeRows = false;
            this.data_table.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.data_table.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.chk_col,
            this.doc_col,
            this.ekz_col,
            this.utoch_col,
            this.period_col,
            this.progress_col,
            this.inn_col,
            this.kpp_col,
            this.name_fio_col,
            this.komplekt_col,
            this.ifns_col,
            this.link_col,
            this.messages_col});
            this.data_table.Location = new System.Drawing.Point(11, 35);
            this.data_table.MultiSelect = false;
            this.data_table.Name = "data_table";
            this.data_table.RowHeadersVisible = false;
            this.data_table.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.data_table.Size = new System.Drawing.Size(758, 203);
            this.data_table.TabIndex = 13;
            this.data_table.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.data_table_CellContentClick);
            this.data_table.SelectionChanged += new System.EventHandler(this.data_table_CellContentClick);
            // 
            // chk_col
            // 
            this.chk_col.HeaderText = "";
            this.chk_col.Name = "chk_col";
            this.chk_col.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.chk_col.Width = 20;
            // 
            // doc_col
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.doc_col.DefaultCellStyle = dataGridViewCellStyle1;
            this.doc_col.HeaderText = "Документ";
            this.doc_col.Name = "doc_col";
            this.doc_col.ReadOnly = true;
            this.doc_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.doc_col.Width = 200;
            // 
            // ekz_col
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ekz_col.DefaultCellStyle = dataGridViewCellStyle2;
            this.ekz_col.HeaderText = "№экз.";
            this.ekz_col.Name = "ekz_col";
            this.ekz_col.ReadOnly = true;
            this.ekz_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ekz_col.Width = 45;
            // 
            // utoch_col
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.utoch_col.DefaultCellStyle = dataGridViewCellStyle3;
            this.utoch_col.HeaderText = "№уточ.";
            this.utoch_col.Name = "utoch_col";
            this.utoch_col.ReadOnly = true;
            this.utoch_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.utoch_col.Width = 45;
            // 
            // period_col
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.period_col.DefaultCellStyle = dataGridViewCellStyle4;
            this.period_col.HeaderText = "Период";
            this.period_col.Name = "period_col";
            this.period_col.ReadOnly = true;
            this.period_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.period_col.Width = 130;
            // 
            // progress_col
            // 
            this.progress_col.HeaderText = "Результат операции";
            this.progress_col.Name = "progress_col";
            this.progress_col.ReadOnly = true;
            this.progress_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.progress_col.Width = 200;
            // 
            // inn_col
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.inn_col.DefaultCellStyle = dataGridViewCellStyle5;
            this.inn_col.HeaderText = "ИНН";
            this.inn_col.Name = "inn_col";
            this.inn_col.ReadOnly = true;
            this.inn_col.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.inn_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.inn_col.Width = 75;
            // 
            // kpp_col
            // 
            this.kpp_col.HeaderText = "КПП";
            this.kpp_col.Name = "kpp_col";
            this.kpp_col.ReadOnly = true;
            this.kpp_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.kpp_col.Width = 75;
            // 
            // name_fio_col
            // 
            this.name_fio_col.HeaderText = "Наименование/ФИО";
            this.name_fio_col.Name = "name_fio_col";
            this.name_fio_col.ReadOnly = true;
            this.name_fio_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.name_fio_col.Width = 200;
            // 
            // komplekt_col
            // 
            this.komplekt_col.HeaderText = "Комплект отчетности";
            this.komplekt_col.Name = "komplekt_col";
            this.komplekt_col.ReadOnly = true;
            this.komplekt_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.komplekt_col.Width = 250;
            // 
            // ifns_col
            // 
            this.ifns_col.HeaderText = "ИФНС";
            this.ifns_col.Name = "ifns_col";
            this.ifns_col.ReadOnly = true;
            this.ifns_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ifns_col.Width = 50;
            // 
            // link_col
            // 
            this.link_col.HeaderText = "Ссылка на документ";
            this.link_col.Name = "link_col";
            this.link_col.ReadOnly = true;
            this.link_col.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.link_col.Visible = false;
            this.link_col.Width = 5;
            // 
            // messages_col
            // 
            this.messages_col.HeaderText = "Сообщения";
            this.messages_col.Name = "messages_col";
            this.messages_col.ReadOnly = true;
            this.messages_col.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.messages_col.Visible = false;
            this.messages_col.Width = 5;
            // 
            // close_btn
            // 
            this.close_btn.Image = ((System.Drawing.Image)(resources.GetObject("close_btn.Image")));
            this.close_btn.Location = new System.Drawing.Point(632, 547);
            this.close_btn.Name = "close_btn";
            this.close_btn.Size = new System.Drawing.Size(138, 30);
            this.close_btn.TabIndex = 2;
            this.close_btn.Text = "Закрыть";
            this.close_btn.Click += new System.EventHandler(this.close_btn_Click);
            // 
            // start_btn
            // 
            this.start_btn.Image = ((System.Drawing.Image)(resources.GetObject("start_btn.Image")));
            this.start_btn.Location = new System.Drawing.Point(326, 547);
            this.start_btn.Name = "start_btn";
            this.start_btn.Size = new System.Drawing.Size(138, 30);
            this.start_btn.TabIndex = 2;
            this.start_btn.Text = "Начать проверку";
            this.start_btn.Click += new System.EventHandler(this.start_btn_Click);
            // 
            // stop_btn
            // 
            this.stop_btn.Image = ((System.Drawing.Image)(resources.GetObject("stop_btn.Image")));
            this.stop_btn.Location = new System.Drawing.Point(479, 547);
            this.stop_btn.Name = "stop_btn";
            this.stop_btn.Size = new System.Drawing.Size(138, 30);
            this.stop_btn.TabIndex = 2;
            this.stop_btn.Text = "Остановить";
            this.stop_btn.Click += new System.EventHandler(this.stop_btn_Click);
            // 
            // param_export_chk
            // 
            this.param_export_chk.Location = new System.Drawing.Point(617, 247);
            this.param_export_chk.Name = "param_export_chk";
            this.param_export_chk.Size = new System.Drawing.Size(152, 30);
            this.param_export_chk.TabIndex = 15;
            this.param_export_chk.Text = "Параметры выгрузки >>";
            this.param_export_chk.CheckedChanged += new System.EventHandler(this.param_export_chk_CheckedChanged);
            // 
            // param_panel
            // 
            this.param_panel.Controls.Add(this.currentSignDate_check);
            this.param_panel.Controls.Add(this.FLK_chk);
            this.param_panel.Controls.Add(this.sender1);
            this.param_panel.Location = new System.Drawing.Point(12, 291);
            this.param_panel.Name = "param_panel";
            this.param_panel.Size = new System.Drawing.Size(757, 250);
            this.param_panel.TabIndex = 16;
            // 
            // currentSignDate_check
            // 
            this.currentSignDate_check.Location = new System.Drawing.Point(161, 29);
            this.currentSignDate_check.Name = "currentSignDate_check";
            this.currentSignDate_check.Properties.Caption = "Изменить Дату документа на текущую";
            this.currentSignDate_check.Size = new System.Drawing.Size(487, 19);
            this.currentSignDate_check.TabIndex = 19;
            // 
            // FLK_chk
            // 
            this.FLK_chk.Location = new System.Drawing.Point(161, 4);
            this.FLK_chk.Name = "FLK_chk";
            this.FLK_chk.Properties.Caption = "Перед отправкой на сервер провести собственный форматно-логический контроль";
            this.FLK_chk.Size = new System.Drawing.Size(553, 19);
            this.FLK_chk.TabIndex = 19;
            // 
            // sender1
            // 
            this.sender1.Location = new System.Drawing.Point(43, 52);
            this.sender1.Name = "sender1";
            this.sender1.Size = new System.Drawing.Size(605, 196);
            this.sender1.TabIndex = 18;
            // 
            // progress_panel
            // 
            this.progress_panel.Controls.Add(this.pictureEdit1);
            this.progress_panel.Controls.Add(this.progress_lbl);
            this.progress_panel.Location = new System.Drawing.Point(13, 292);
            this.progress_panel.Name = "progress_panel";
            this.progress_panel.Size = new System.Drawing.Size(757, 188);
            this.progress_panel.TabIndex = 20;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(6, 0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Properties.ZoomAccelerationFactor = 1D;
            this.pictureEdit1.Size = new System.Drawing.Size(187, 187);
            this.pictureEdit1.TabIndex = 21;
            // 
            // progress_lbl
            // 
            this.progress_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.progress_lbl.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.progress_lbl.Appearance.Options.UseFont = true;
            this.progress_lbl.Appearance.Options.UseForeColor = true;
            this.progress_lbl.Appearance.Options.UseTextOptions = true;
            this.progress_lbl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.progress_lbl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.progress_lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.progress_lbl.Location = new System.Drawing.Point(213, 28);
            this.progress_lbl.Name = "progress_lbl";
            this.progress_lbl.Size = new System.Drawing.Size(513, 154);
            this.progress_lbl.TabIndex = 20;
            this.progress_lbl.Text = "Проверка";
            // 
            // messages_panel
            // 
            this.messages_panel.Controls.Add(this.messages_rtb);
            this.messages_panel.Location = new System.Drawing.Point(14, 291);
            this.messages_panel.Name = "messages_panel";
            this.messages_panel.Size = new System.Drawing.Size(758, 188);
            this.messages_panel.TabIndex = 17;
            // 
            // messages_rtb
            // 
            this.messages_rtb.Location = new System.Drawing.Point(0, 0);
            this.messages_rtb.Name = "messages_rtb";
            this.messages_rtb.ReadOnly = true;
            this.messages_rtb.Size = new System.Drawing.Size(758, 188);
            this.messages_rtb.TabIndex = 0;
            this.messages_rtb.Text = "Сообщения";
            // 
            // KELite_Group
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 585);
            this.Controls.Add(this.param_panel);
            this.Controls.Add(this.messages_panel);
            this.Controls.Add(this.param_export_chk);
            this.Controls.Add(this.data_table);
            this.Controls.Add(this.stop_btn);
            this.Controls.Add(this.start_btn);
            this.Controls.Add(this.close_btn);
            this.Controls.Add(this.Unselect_all_btn);
            this.Controls.Add(this.select_all_btn);
            this.Controls.Add(this.use_system_warrant_chk);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.progress_panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KELite_Group";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Проверка документов в Контур.Экстерн";
            ((System.ComponentModel.ISupportInitialize)(this.use_system_warrant_chk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.param_panel)).EndInit();
            this.param_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.currentSignDate_check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FLK_chk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress_panel)).EndInit();
            this.progress_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messages_panel)).EndInit();
            this.messages_panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
