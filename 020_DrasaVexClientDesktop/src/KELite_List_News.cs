/*
 * Shows a dialog that lists new status results for sent report documents and writes those statuses
 * into the local document tables. When the form is shown, on_shown takes one of two paths. If
 * KELite.use_ke_api() is true, it calls get_news: candidate B2N_DOCUMENT rows are selected, each
 * is queried through KELite's shared request and answer fields, statuses are updated, and a row is
 * added per change. Otherwise it polls KELite.events_file for one-character coded messages and
 * hands each to add_job. The links list runs parallel to the ListView rows, holding each row's
 * document Guid or null, and the selection handlers read it to enable the buttons that open the
 * document, show its errors or send it.
 */
using System;
using System.Data;
using System.Linq;
using DrasaVex.Core;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.NavigatorReportSlot;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using System.Collections;
using DrasaVex.Client.Desktop.Navigator;
using CommonServiceLocator;
using Unity;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;
using Csla;
using DrasaVex.Domain.ReportStream;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.SQLCommand.Select;
using System.Text;
using System.IO;
using RENBERIO.SysLib;
using DevExpress.XtraLayout;

namespace DrasaVex.Client.Desktop
{
    public class KELite_List_News : XtraForm
    {
        /// <summary>
        /// Most recent row built by add_list_item; it is only assigned there.
        /// </summary>
        ListViewItem item;
        /// <summary>
        /// Set in add_job code "2" when the current document's DCType is "sfr" (case-insensitive).
        /// It then decides which status remapping applies.
        /// </summary>
        bool sfr = false;
        /// <summary>
        /// Options the caller sets before get_news. News_Date_All skips the signing-date filter.
        /// Otherwise News_Date_Start and News_Date_Finish must both parse with DateTime.TryParse.
        /// News_Get_Sfr lets rows whose form doc_is_sfr reports true be processed in the second
        /// query.
        /// </summary>
        public bool News_Date_All;
        public string News_Date_Start;
        public string News_Date_Finish;
        public bool News_Get_Sfr;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl CurrentJob_Label;
        private System.Windows.Forms.ListView tasks;
        private System.Windows.Forms.ColumnHeader action;
        private System.Windows.Forms.ColumnHeader document;
        private System.Windows.Forms.ColumnHeader period;
        private System.Windows.Forms.ColumnHeader send_date;
        private System.Windows.Forms.ColumnHeader ifns_pfr;
        private System.Windows.Forms.ColumnHeader inn_kpp;
        private System.Windows.Forms.ColumnHeader flag;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton toDoc_btn;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private System.Windows.Forms.ColumnHeader send_time;
        private System.Windows.Forms.ColumnHeader doc_data;
        private DevExpress.XtraEditors.SimpleButton toEr_btn;
        private System.Windows.Forms.ColumnHeader ekz;
        private DevExpress.XtraEditors.LabelControl lbl_save_info;
        private DevExpress.XtraEditors.SimpleButton send_btn;

        /// <summary>
        /// One entry per ListView row, appended by add_list_item in the same order as the rows, so
        /// links[i] belongs to tasks.Items[i]. Message rows hold null and document rows hold the
        /// local document Guid. exec_click, go_to_doc, toEr_btn_Click and SendDoc_btn_Click unbox
        /// the entry at the selected row's index.
        /// </summary>
        ArrayList links = new ArrayList();

        public KELite_List_News()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Close button; on_shown and the refresh button disable it while work runs and enable
        /// it again at the end.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Adds a row with only the action column filled and a null link, so it never enables the
        /// document buttons.
        /// </summary>
        void add_line(string text_to_add)
        {
            add_list_item(text_to_add, "", "", "", "", "", "", "", null, "");
        }

        /// <summary>
        /// Per-document state for add_job code "2": senddate is the date part of the document's
        /// SendTime, and fns is true only when DCType is "fns".
        /// </summary>
        string senddate = "";
        bool fns = true;

        /// <summary>
        /// Filled by get_date_time for each document in get_news and read by add_doc_info for the
        /// send time column. Before each document it is reset only at the start of get_news, so a
        /// document with no confirmation gets an empty value from its own call.
        /// </summary>
        string send_date_time = "";

        /// <summary>
        /// Dispatches one event-file message by its code character. "0" shows the text and adds a
        /// row, "1" marks the selected row done, "2" refreshes one document whose id is the text,
        /// "3" and "-" end the run. Any other code, including the terminating "6", falls through
        /// with no effect.
        /// </summary>
        public void add_job(string type_of_message, string text_to_add)
        {
            switch (type_of_message)
            {
                case "0":
                    CurrentJob_Label.Text = text_to_add;
                    add_line(text_to_add);
                    break;
                case "1":
                    make_done();
                    break;
                case "2":
                    try
                    {
                        dynamic doc = null;
                        dynamic core = null;
                        // When the provider service cannot be obtained, the method returns without
                        // calling make_done. This is the only early exit in this case that leaves
                        // the selected row unmarked.
                        if (!KELite.get_core(ref core, "DCProviderService")) return;
                        // The rest of this case works on the dynamic object returned for the id in
                        // the message text. A null result just marks the row done.
                        doc = core.FindDCById(text_to_add);
                        if (doc == null) { make_done(); return; }
                        senddate = "";
                        try
                        {
                            // Any exception reading SendTime from the dynamic object is swallowed,
                            // so senddate stays empty.
                            if (doc.SendTime != null) senddate = doc.SendTime;
                        }
                        catch { }
                        // Keeps the leading date part of a longer value: a 19-character
                        // "yyyy-MM-ddTHH:mm:ss" string becomes its first 10 characters.
                        if (str.len(senddate) >= 10) senddate = str.left(senddate, 10);
                        DocumentKonStatus doc_status = KELite.DocumentKonStatusByKonturStatus(doc.Status);
                        string dtype = doc.DCType;
                        if (str.lcase(dtype) == "fns") fns = true; else fns = false;
                        sfr = false;
                        if (str.lcase(dtype) == "sfr") sfr = true;
                        // For "fns" documents mapped to Delivered, the presence of
                        // acceptanceResultPositive data in the document upgrades the status. A
                        // lookup that throws leaves the status as Delivered.
                        if (fns && doc_status == DocumentKonStatus.Delivered)
                        {
                            object acceptanceResultPositive = null;
                            try
                            {
                                acceptanceResultPositive = KELite.get_ke_data(doc, "acceptanceResultPositive");
                            }
                            catch { }
                            if (acceptanceResultPositive != null) doc_status = DocumentKonStatus.acceptanceResultPositive;
                        }
                        // Documents that are neither "fns" nor "sfr", and whose status mapped to
                        // the raw value -1, take their status from parse_pfr_result. "+" gives a
                        // positive result, "-" gives not processed, and anything else keeps -1.
                        if (!fns && !sfr && (int)doc_status==-1)
                        {
                            string pfr_result = KELite.parse_pfr_result(doc);
                            if (pfr_result == "+") doc_status = DocumentKonStatus.pfr_received_acceptanceResultPositive;
                            if (pfr_result == "-") doc_status = DocumentKonStatus.Pfr_notProcessed;
                        }
                        // "sfr" documents have three mapped statuses renamed to their Pfr
                        // counterparts. An accepted document becomes pfr_received, or the
                        // impossible-delivery status when that notice data is present.
                        if (!fns && sfr)
                        {
                            if (doc_status== DocumentKonStatus.acceptanceResultNegative) doc_status=DocumentKonStatus.Pfr_notProcessed;
                            if (doc_status == DocumentKonStatus.ProcessedOK) doc_status = DocumentKonStatus.Pfr_ProcessedOK;
                            if (doc_status == DocumentKonStatus.accepted)
                            {
                                doc_status = DocumentKonStatus.pfr_received;
                                object impossibleDeliveryNotice = null;
                                try
                                {
                                    impossibleDeliveryNotice = KELite.get_ke_data(doc, "impossibleDeliveryNotice");
                                }
                                catch { }
                                if (impossibleDeliveryNotice != null) doc_status = DocumentKonStatus.processingResult_impossibleDeliveryNotice;
                            }
                        }
                        // The external id from the message is trimmed and resolved to a local
                        // document id. If it stays Guid.Empty, no local document matches and the
                        // row is only marked done.
                        Guid doc_id = new Guid("00000000-0000-0000-0000-000000000000");
                        GetB2NDocByKonGUIDCommand.Execute(ref doc_id, text_to_add.Trim());
                        if (doc_id == new Guid("00000000-0000-0000-0000-000000000000")) { make_done(); return; }
                        NavigatorReportSlotInfo navigator_slot = NavigatorReportSlotInfo.GetObject(doc_id);
                        if (navigator_slot == null) { make_done(); return; }
                        // Puts the resolved id into the last links entry, the one added with the
                        // newest row, so the document buttons can find it.
                        links[links.Count - 1] = doc_id;
                        // Every status update in this file passes NotExist as the second argument,
                        // with the new status third.
                        UpdateDocKonStatusCommand.Execute(doc_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, doc_status);
                        // Whether the document reaches its final state depends on its type. "fns"
                        // needs ProcessedOK or processingResultPrecise, and all others need a Pfr
                        // positive or Pfr_ProcessedOK. Only then is the document status moved from
                        // Passed to finished.
                        bool test_final = false;
                        if (fns)
                        {
                            if (doc_status == DrasaVex.Domain.Enums.DocumentKonStatus.ProcessedOK || doc_status == DrasaVex.Domain.Enums.DocumentKonStatus.processingResultPrecise) test_final = true;
                        }
                        else
                        {
                            if (doc_status == DrasaVex.Domain.Enums.DocumentKonStatus.pfr_received_acceptanceResultPositive || doc_status == DrasaVex.Domain.Enums.DocumentKonStatus.Pfr_ProcessedOK) test_final = true;
                        }
                        if (test_final) UpdateDocStatusCommand.Execute(doc_id, Domain.Enums.DocumentStatus.Passed, Domain.Enums.DocumentStatus.finished, 0);
                        TaxPayerInfo taxPayer = Csla.DataPortal.Fetch<TaxPayerInfo>(navigator_slot.TaxPayerId);
                        ReportStreamInfo reportStream = Csla.DataPortal.Fetch<ReportStreamInfo>(navigator_slot.ReportStreamId);
                        ReportPeriodInfo reportPeriod = Csla.DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(navigator_slot.PeriodId));

                        // All three lookups must succeed before the row can be filled; any null
                        // only marks the row done.
                        if (taxPayer == null || reportStream == null || reportPeriod == null) { make_done(); return; }

                        // The expected office type is Treasury for payment-document streams and
                        // none otherwise. The receiver office is tried first, then Receiver2 when
                        // the first has another type. A missing office stops the update, and a
                        // second type mismatch leaves inspection empty.
                        Domain.Enums.StateAgencyType st = StateAgencyType.none;
                        string inspection = "";
                        if (reportStream.ReportStreamTypeValue == Domain.Enums.ReportStreamType.paymentDocument && reportStream.ReportStreamTypeValue != null) st = StateAgencyType.Treasury;
                        StateAgencyOfficeInfo office = Csla.DataPortal.Fetch<StateAgencyOfficeInfo>(reportStream.ReceiverId);
                        if (office != null)
                        {
                            if (office.Type == st) inspection = office.Code;
                            else
                            {
                                office = Csla.DataPortal.Fetch<StateAgencyOfficeInfo>(reportStream.Receiver2Id);
                                if (office == null) { make_done(); return; }
                                if (office.Type == st) inspection = office.Code;
                            }
                        }
                        else { make_done(); return; }
                        // Joins the tax numbers with a dash, and leaves out the dash when Kpp is
                        // empty. For example, Inn "1234567890" and Kpp "123401001" give
                        // "1234567890-123401001".
                        string inn_kpp = taxPayer.Inn + (taxPayer.Kpp != "" ? "-" + taxPayer.Kpp : "");

                        // Fills the selected row's columns and marks it done, so no make_done call
                        // follows.
                        add_data(navigator_slot.ReportSlotName, senddate, reportPeriod.PeriodFullName, inspection, inn_kpp);
                        return;
                    }
                    catch {
                        make_done();
                        return;
                    }
                case "3":
                    // Codes "3" and "-" both end the run. They differ only in the text shown on
                    // the label and in the added row.
                    CurrentJob_Label.Text = "Выполнение запроса завершено.";
                    add_line("Выполнение запроса завершено.");
                    make_done();
                    break;
                case "-":
                    CurrentJob_Label.Text = "Загрузка прервана.";
                    add_line("Загрузка прервана.");
                    make_done();
                    break;
            }
        }

        /// <summary>
        /// The item text (column 0, which holds the status icon) stays empty, and the arguments
        /// fill SubItems 1 to 9 by position. SubItems[1] is the status text that exec_click and
        /// toEr_btn_Click read, and SubItems[2] is the document name. The list scrolls to the new
        /// row, and doc_id is appended to links to keep both lists in step.
        /// </summary>
        void add_list_item(string task, string doc, string ekz, string period, string data_send, string ifns, string inn, string time_send, Guid? doc_id, string data_doc)
        {
            item = new ListViewItem();
            item.SubItems.Add(task);
            item.SubItems.Add(doc);
            item.SubItems.Add(ekz);
            item.SubItems.Add(period);
            item.SubItems.Add(data_send);
            item.SubItems.Add(ifns);
            item.SubItems.Add(inn);
            item.SubItems.Add(time_send);
            item.SubItems.Add(data_doc);
            tasks.Items.Add(item);
            tasks.EnsureVisible(tasks.Items.Count - 1);
            links.Add(doc_id);
        }

        /// <summary>
        /// Builds a result row for one document in get_news mode. Arguments go to add_list_item by
        /// position, not by parameter name: the KND code lands in column 4 and the period in column
        /// 5, which match the headers on_shown sets for this path.
        /// </summary>
        void add_doc_info(DrasaVex.Domain.Enums.DocumentKonStatus new_status, Guid doc_id)
        {
            // The label and form are repainted at once because get_news runs on the UI thread
            // without pumping messages.
            CurrentJob_Label.Text = "Получение новых сведений выполняется...";
            CurrentJob_Label.Refresh();
            Refresh();
            string new_status_str = DrasaVex.Domain.Enums.EnumUtils<DrasaVex.Domain.Enums.DocumentKonStatus>.DocumentKonStatusToStr(new_status);
            NavigatorReportSlotInfo templ = NavigatorReportSlotInfo.GetObject(doc_id);
            string instance_correction = "";
            // Instance defaults to 1 and correction to 0. The pair (1,0) gives an empty text,
            // (2,0) gives "2/", and (1,3) gives "1/3".
            int? inst = templ.InstanceNumber;
            if (inst == null) inst = 1;
            int? corr = templ.CorrectionNumber;
            if (corr == null) corr = 0;
            if (inst==1 && corr==0) instance_correction = "";
            else
            {
                if (corr == 0) instance_correction = inst.ToString() + "/";
                else instance_correction = inst.ToString() + "/" + corr.ToString();
            }
            ReportStreamInfo rep_stream = Csla.DataPortal.Fetch<ReportStreamInfo>(templ.ReportStreamId);
            // The rendered INN-KPP value drops the dash when the stream's Kpp is empty.
            string inn_kpp = rep_stream.TaxPayerInn;
            if (rep_stream.TaxPayerKpp != "") inn_kpp = inn_kpp + "-" + rep_stream.TaxPayerKpp;
            string kndcode = templ.KndCode;
            string period = Csla.DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(templ.PeriodId)).PeriodFullName;
            string doc_data = "";
            // Takes the first 10 characters of the SignDate's string form, which depends on the
            // current culture's date format.
            if (templ.SignDate != null) doc_data = str.left(templ.SignDate.ToString(), 10);
            add_list_item(new_status_str, templ.ReportSlotName, instance_correction, kndcode, period, inn_kpp, rep_stream.TaxPayerName, send_date_time, doc_id, doc_data);
            Refresh();
        }

        /// <summary>
        /// Saves the docflow files for a document into the database through KELite.CopyKLiteDo.
        /// This runs only when the slot has a non-empty DocumentId. Any exception is ignored, and
        /// the save label is hidden again afterwards. Callers reach it only when ke_copy_all_do is
        /// true.
        /// </summary>
        void call_saver(Guid Doc_Id)
        {
            try
            {
                NavigatorReportSlotInfo templ = NavigatorReportSlotInfo.GetObject(Doc_Id);
                if (templ.DocumentId.ToString() != "00000000-0000-0000-0000-000000000000")
                {
                    if (KELite.ke_copy_all_do) lbl_save_info.Visible = true;
                    Refresh();
                    KELite.CopyKLiteDo(templ.DocumentId.ToString(), templ.DocFormNum, templ.DocKonGuid,true);
                }
            }
            catch { }
            lbl_save_info.Visible = false;
            Refresh();
        }
        /// <summary>
        /// Marks the first selected row with image 0 and clears its selection. With no selection
        /// nothing changes; MultiSelect is off, so at most one row is selected.
        /// </summary>
        void make_done()
        {
            ListView.SelectedListViewItemCollection itms = tasks.SelectedItems;
            if (itms.Count > 0)
            {
                itms[0].ImageIndex = 0;
                itms[0].Selected = false;
            }
        }

        /// <summary>
        /// Fills columns 2 to 6 of the selected row for the event-file path, sets image 0 and
        /// deselects it. Without a selection the data is dropped.
        /// </summary>
        void add_data(string doc_name, string send_date, string period_name, string insp, string inn_kpp)
        {
            ListView.SelectedListViewItemCollection itms = tasks.SelectedItems;
            if (itms.Count > 0)
            {
                itms[0].SubItems[2].Text = doc_name;
                itms[0].SubItems[3].Text = period_name;
                itms[0].SubItems[4].Text = send_date;
                itms[0].SubItems[5].Text = insp;
                itms[0].SubItems[6].Text = inn_kpp;
                itms[0].ImageIndex = 0;
                itms[0].Selected = false;
            }
        }

        /// <summary>
        /// Finds the send-confirmation document in the docflow JSON held in KELite.ke_answer,
        /// downloads it and reads the sender's date and time. It returns an empty string at any
        /// missing step. The sfr flag chooses the document type to search for. Otherwise two fns534
        /// variants are tried in turn, and then a stat confirmation, which sets rosstat.
        /// </summary>
        string get_date_time(bool sfr)
        {
            bool rosstat = false;
            int ns1 = str.instr(KELite.ke_answer, sfr?"urn:document:sfr-report-report-document":"fns534-report-date-confirmation");
            // When the stat marker is tried, rosstat becomes true even if that search also fails;
            // the return below then ends the call.
            if (!sfr && ns1 == 0)
            {
                ns1 = str.instr(KELite.ke_answer, "fns534-submission-date-confirmation");
                if (ns1 == 0)
                {
                    ns1 = str.instr(KELite.ke_answer, "urn:document:stat-report-date-confirmation");
                    rosstat = true;
                }
            }
            if (ns1 == 0) return "";
            // Looks for the first uncompressed entry after the document-type match, then searches
            // backwards from it for the nearest content-id. Offset 15 is the length of the
            // content-id marker text, so the next 36 characters are the id, the length of a
            // textual GUID.
            ns1 = str.instr(ns1, KELite.ke_answer, "\"compressed\": false");
            if (ns1 == 0) return "";
            ns1 = str.instrrev(KELite.ke_answer, "\"content-id\": \"", ns1);
            if (ns1 == 0) return "";
            string msg_id = str.mid(KELite.ke_answer, ns1 + 15, 36);
            if (str.len(msg_id) != 36) return "";
            // ke_save_content and the later calls work through shared KELite state. The answer is
            // saved here and put back before every later return so the caller's later searches in ke_answer still
            // see the docflow.
            string holder = KELite.ke_answer;
            KELite.ke_content_id = msg_id;
            KELite.dc_info_view = false;
            KELite.download_only_first = false;
            if (!KELite.ke_save_content()) { KELite.ke_answer = holder; return ""; }
            string text_of_DC = "";
            // The sfr and stat documents are decoded as UTF-8, and the rest as Windows-1251.
            if (sfr || rosstat) text_of_DC = Encoding.UTF8.GetString(KELite.ke_content_blob);
            else text_of_DC = Encoding.GetEncoding(1251).GetString(KELite.ke_content_blob);
            if (str.len(text_of_DC) == 0) { KELite.ke_answer = holder; return ""; }
            string sender_time = "";
            if (sfr || rosstat)
            {
                // The date is taken as the 19 characters after the opening tag. The offsets 19 and
                // 15 are the lengths of the two tag texts. For example, "yyyy-MM-ddTHH:mm:ss"
                // becomes "yyyy-MM-dd HH:mm:ss" once the T is replaced.
                int ns2 = str.instr(text_of_DC, rosstat? "<датаВремяОтправки>" : "<АФ5:ДатаВремя>");
                if (ns2 > 0)
                {
                    string str_date = str.mid(text_of_DC, ns2 + (rosstat? 19: 15), 19);
                    str_date = str.replace(str_date, "T", " ");
                    sender_time = str_date;
                }
            }
            else
            {
                // Both attributes must be present. Dots in the time become colons, so "12.30.45"
                // turns into "12:30:45".
                string xmlDate = KELite.get_date(text_of_DC, "Файл/Документ/СведПодтв", "ДатаОтпр");
                if (xmlDate == "") { KELite.ke_answer = holder; return ""; }
                string xmlTime = KELite.get_date(text_of_DC, "Файл/Документ/СведПодтв", "ВремяОтпр");
                if (xmlTime == "") { KELite.ke_answer = holder; return ""; }
                sender_time = xmlDate + " " + str.replace(xmlTime, ".", ":");
            }
            KELite.ke_answer = holder;
            return sender_time;
        }


        /// <summary>
        /// Polls the remote service for each candidate document, writes new statuses and returns
        /// the number of documents it changed. With an empty one_doc_id it adds rows and updates
        /// the form. With an id it limits both queries to that document, adds no rows and shows the
        /// wait form for the duration. Every request passes through KELite's shared fields, so each
        /// command's answer must be read before the next command runs.
        /// </summary>
        public long get_news(string one_doc_id = "")
        {
            KELite.ke_copy_all_do = false;
            // Only the exact setting value "1" turns on saving of docflow files for every
            // processed document.
            string doc_setting_command = LocalSettings.GetValue("News_Save_All");
            if (!string.IsNullOrWhiteSpace(doc_setting_command))
            {
                if (doc_setting_command == "1") KELite.ke_copy_all_do = true;
            }
            if (one_doc_id =="") lbl_save_info.Visible = false;
            string doc_id_ = "";
            Guid one_doc_guid = Guid.Empty;
            // Single-document mode forces the no-date-filter and sfr options on. It also builds an
            // extra SQL condition from the parsed id; an unparsable id leaves Guid.Empty in that
            // condition.
            if (one_doc_id != "")
            {
                News_Date_All = true;
                News_Get_Sfr = true;
                Guid.TryParse(one_doc_id, out one_doc_guid);
                doc_id_ = " and B2N_DOCUMENT.ID='" + one_doc_guid.ToString() + "'";
                KELite.SplashManager1.ShowWaitForm();
                KELite.SplashManager1.SetWaitFormDescription("Обновление данных...");
            }
            string date_sql_start = "";
            // The date bounds are formatted as dd.MM.yyyy and parsed back on the server: TO_DATE
            // with DD.MM.YYYY for PostgreSQL, or CONVERT style 104 otherwise. The fragment ends in
            // "and", so it is placed in front of the join condition in both queries.
            if (!News_Date_All)
            {
                string date_start = News_Date_Start;
                string date_finish = News_Date_Finish;
                if (!DateTime.TryParse(date_start, out DateTime date_s)) return 0;
                if (!DateTime.TryParse(date_finish, out DateTime date_fin)) return 0;
                string d1 = date_s.ToString("dd.MM.yyyy"), d2 = date_fin.ToString("dd.MM.yyyy");
                if (B2LocalContext.IsPgSql)
                {
                    date_sql_start = "B2N_DOCUMENT.SIGNING_DATE>=TO_DATE('" + d1 + "','DD.MM.YYYY') and B2N_DOCUMENT.SIGNING_DATE<=TO_DATE('" + d2 + "','DD.MM.YYYY') and";
                }
                else
                {
                    date_sql_start = "B2N_DOCUMENT.SIGNING_DATE>=CONVERT(datetime, N'" + d1 + "',104) and B2N_DOCUMENT.SIGNING_DATE<=CONVERT(datetime, N'" + d2 + "',104) and";
                }
            }
            long job_counter = 0;
            send_date_time = "";
            // When auto_cert_vkl is false, load_accounts must succeed. On failure the method
            // restores the Close button, or closes the wait form, and returns 0.
            if (!KELite.auto_cert_vkl && !KELite.load_accounts())
            {
                if (one_doc_id == "") simpleButton1.Enabled = true;
                else KELite.SplashManager1.CloseWaitForm();
                return 0;
            }
            ArrayList array_Id = null;
            ArrayList array_KonDC_GUID = null;
            ArrayList array_Doc_Status = null;
            ArrayList array_Doc_Form = null;
            bool sql_format_ok_1 = false;
            try
            {
                // First pass covers drafts with KON_STATUS 2 in the listed form numbers. Output
                // arrays are filled by column position: KonDC_GUID goes to array_Id and
                // B2N_DOCUMENT.ID to array_KonDC_GUID. If the query throws, the whole pass is
                // skipped.
                SelectCommand.Execute("Select KonDC_GUID, B2N_DOCUMENT.ID from B2N_DOCUMENT, B2N_DOC_FORM where " + date_sql_start + " B2N_DOCUMENT.DOC_FORM_ID=B2N_DOC_FORM.ID and KON_STATUS=2 and konDC_Guid<>'' and DOC_FORM_NUM in ('751','752','1053','1054','1083','1084')" + doc_id_, out array_Id, out array_KonDC_GUID, out array_Doc_Status, out array_Doc_Form);
                sql_format_ok_1 = true;
            }
            catch { }
            if (sql_format_ok_1)
            {
                if (array_Id.Count > 0)
                {
                    for (int i = 0; i < array_Id.Count; i++)
                    {
                        // The service side is addressed with the first column. The local update
                        // and the row further down use the second column parsed as a Guid.
                        KELite.get_long_docflow(array_Id[i].ToString(), false);
                        // Each ke_command leaves its reply in KELite.ke_answer, which the
                        // following json_get_value reads. The sequence of draft info, then draft
                        // tasks, then check_task with the task id, then the error check must
                        // therefore stay in this order. Only a draft whose status is "checked" and
                        // which has a task id is counted.
                        if (KELite.ke_draft_id != "" && KELite.ke_command("get_draft_info", false, true))
                        {
                            string draft_status = KELite.json_get_value(KELite.ke_answer, "status", true);
                            if (draft_status == "checked")
                            {
                                KELite.ke_command("get_draft_tasks", false, false);
                                string task_id = KELite.json_get_value(KELite.ke_answer, "id", true);
                                if (task_id != "")
                                {
                                    Guid tmp_id; Guid.TryParse(array_KonDC_GUID[i].ToString(), out tmp_id);
                                    KELite.ke_task_id = task_id;
                                    KELite.ke_command("check_task", false, false);
                                    KELite.ke_check_errors();
                                    UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, KELite.ke_dc_check_status());
                                    // The row's icon shows failure only for the
                                    // impossible-delivery status; every other check result is
                                    // marked as success.
                                    if (one_doc_id == "") { add_doc_info(KELite.ke_dc_check_status(), tmp_id); close_task(KELite.ke_dc_check_status() == DrasaVex.Domain.Enums.DocumentKonStatus.processingResult_impossibleDeliveryNotice ? false : true); }
                                    IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                                    // Logs an event with the session's account and draft ids, the
                                    // current time of day cut to 8 characters (hh:mm:ss) and the
                                    // service trace id.
                                    container.Resolve<INewEvent>().Create(EventType.Импорт_сведений_из_Контур_Óòðèí, tmp_id, "ID сессии: " + KELite.ke_account_id + "_" + KELite.ke_draft_id + " Время получения результатов проверки = " + str.left(DateTime.Now.TimeOfDay.ToString(), 8) + " TraceId = " + KELite.ke_trace_id);
                                    job_counter++;
                                }
                            }
                        }
                    }
                }
            }
            // In single-document mode, a document whose status is 2 and kon_status is 12 is also
            // moved from Passed to finished. A missing row makes the index throw, and that
            // exception is ignored.
            if (one_doc_id != "")
            {
                try
                {
                    ArrayList array_Status_One = null;
                    ArrayList array_Kon_Status_One = null;
                    ArrayList array_Empty_1 = null;
                    ArrayList array_Empty_2 = null;
                    SelectCommand.Execute("Select status,kon_status from b2n_document where id = '" + one_doc_guid.ToString() + "'", out array_Status_One, out array_Kon_Status_One, out array_Empty_1, out array_Empty_2);
                    Guid tmp_id;
                    if (array_Status_One[0].ToString() == "2" && array_Kon_Status_One[0].ToString() == "12" && Guid.TryParse(one_doc_id, out tmp_id))
                    {
                        UpdateDocStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentStatus.Passed, DrasaVex.Domain.Enums.DocumentStatus.finished, 0);
                    }
                }
                catch { }
            }
            ArrayList array_Doc_Status_Web = null;
            bool sql_format_ok_2 = false;
            try
            {
                // Second pass reuses the arrays, again filled by column position: KonDC_GUID goes
                // to array_Id, DOC_FORM_NUM to array_Doc_Form, ID to array_KonDC_GUID and
                // KON_STATUS to array_Doc_Status_Web.
                SelectCommand.Execute("Select KonDC_GUID, DOC_FORM_NUM, B2N_DOCUMENT.ID, KON_STATUS from B2N_DOCUMENT, B2N_DOC_FORM where " + date_sql_start + " B2N_DOCUMENT.DOC_FORM_ID=B2N_DOC_FORM.ID and KON_STATUS in (6,7,8,10,15,18) and konDC_Guid<>''" + doc_id_, out array_Id, out array_Doc_Form, out array_KonDC_GUID, out array_Doc_Status_Web);
                sql_format_ok_2 = true;
            }
            catch { }
            if (sql_format_ok_2)
            {
                if (array_Id.Count > 0)
                {
                    for (int i = 0; i < array_Id.Count; i++)
                    {
                        Guid tmp_id;
                        // Rows whose local id does not parse, or parses to Guid.Empty, are
                        // skipped.
                        if (Guid.TryParse(array_KonDC_GUID[i].ToString(), out tmp_id) && tmp_id.ToString() != "00000000-0000-0000-0000-000000000000")
                        {
                            // This local flag holds the doc_is_sfr result for the form number and
                            // hides the class field of the same name. Rows with the flag set are
                            // processed only when News_Get_Sfr is true. The flag also chooses the
                            // branches below and the Pfr status names.
                            bool fns = KELite.doc_is_sfr(array_Doc_Form[i].ToString());
                            if ((fns && News_Get_Sfr) || !fns)
                            {
                                KELite.get_long_docflow(array_Id[i].ToString(), true);
                                // The docflow id must be 36 characters before the docflow is
                                // requested.
                                if (str.len(KELite.ke_docflow_id) == 36 && KELite.ke_command("get_docflow", false, true))
                                {
                                    string docflow_status = KELite.json_get_value(KELite.ke_answer, "status", true);
                                    // get_date_time puts ke_answer back afterwards, so the status
                                    // and rosstat searches below still see this docflow.
                                    send_date_time = get_date_time(fns);
                                    bool rosstat = false;
                                    KELite.ke_rosstat = false;
                                    if (str.instr(KELite.ke_answer, "urn:docflow:stat-report") > 0) { rosstat = true; KELite.ke_rosstat = true; }
                                    //для СФР всё по-дургому работает и для Росстат тоже, отдельно обработка
                                    if (fns || rosstat)
                                    {
                                        // For flagged or stat docflows, a local KON_STATUS of 15
                                        // or 18 with a delivered docflow only records Delivered.
                                        // continue then skips the result handling for this row.
                                        if ((array_Doc_Status_Web[i].ToString() == "15" || array_Doc_Status_Web[i].ToString() == "18") && docflow_status == "urn:docflow-common-status:delivered")
                                        {
                                            UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.Delivered);
                                            if (one_doc_id == "") { add_doc_info(DrasaVex.Domain.Enums.DocumentKonStatus.Delivered, tmp_id); close_task(true); }
                                            job_counter++;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if (KELite.auto_cert_vkl)
                                        {
                                            bool att1_exist = false;
                                            bool att2_exist = false;
                                            bool exec_here_final = false;
                                            KELite.sub_plus = false;
                                            KELite.sub_minus = false;
                                            bool att3_exist = false;
                                            bool exec_here_2 = false;
                                            string success_here = "";
                                            DocumentKonStatus doc_status_current;
                                            // The current local status decides whether an update
                                            // is needed. Comparisons rely on the enum's numeric
                                            // order, so a status only moves forward. An unparsable
                                            // value leaves the enum at its default of 0.
                                            Enum.TryParse<DocumentKonStatus>(KELite.get_kon_status_by_id(tmp_id.ToString()), out doc_status_current);
                                            if (docflow_status == "urn:docflow-common-status:delivered" && doc_status_current< DocumentKonStatus.Delivered)
                                            {
                                                UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.Delivered);
                                                if (one_doc_id == "") { add_doc_info(DrasaVex.Domain.Enums.DocumentKonStatus.Delivered, tmp_id); close_task(true); }
                                                exec_here_2 = true;
                                            }
                                            if (docflow_status == "urn:docflow-common-status:response-arrived" && !rosstat)
                                            {
                                                // Fetches the docflow again, so the attachment and
                                                // document-type searches below run on its fresh
                                                // answer.
                                                KELite.ke_command("get_docflow", false, false);
                                                // Each flag records that a reply with that file-name
                                                // prefix already exists, which suppresses sending
                                                // one reply kind. att2 blocks the
                                                // acceptance-positive reply, att3 the
                                                // processing-precise reply and att1 the
                                                // processing-ok reply.
                                                if (str.instr(KELite.ke_answer, "\"filename\": \"IZ_IV") > 0) att1_exist = true;
                                                if (str.instr(KELite.ke_answer, "\"filename\": \"IZ_KV") > 0) att2_exist = true;
                                                if (str.instr(KELite.ke_answer, "\"filename\": \"IZ_UU") > 0) att3_exist = true;
                                                if (str.instr(KELite.ke_answer, "urn:document:fns534-report-processing-result-ok") > 0) exec_here_final = true;
                                                success_here = KELite.json_get_value(KELite.ke_answer, "success-state", true);
                                                if (one_doc_id == "")
                                                {
                                                    if (success_here == "urn:docflow-state:failed") add_doc_info(DrasaVex.Domain.Enums.DocumentKonStatus.acceptanceResultNegative, tmp_id);
                                                    if (success_here == "urn:docflow-state:successful" || success_here == "urn:docflow-state:warning") add_doc_info(DrasaVex.Domain.Enums.DocumentKonStatus.ProcessedOK, tmp_id);
                                                }
                                                int nstr = 1;
                                                while (nstr <= 2)//первый раз определяем всех отправителей квитанций и обрабатываем при необходимости, второй раз - отправляем сами квитанции
                                                {
                                                    int pos = 0;
                                                    // On the first pass, a failed docflow looks for the
                                                    // report acceptance-negative document and falls back
                                                    // to the submission variant, which sets sub_minus. A
                                                    // successful or warning docflow looks for the
                                                    // acceptance-positive pair the same way unless att2
                                                    // is set, and the submission variant sets sub_plus.
                                                    // For example, a warning docflow with att3 set sends
                                                    // only the acceptance reply.
                                                    if (success_here == "urn:docflow-state:failed" && nstr == 1)
                                                    {
                                                        pos = str.instr(KELite.ke_answer, "urn:document:fns534-report-acceptance-result-negative");
                                                        if (pos == 0)
                                                        {
                                                            pos = str.instr(KELite.ke_answer, "urn:document:fns534-submission-acceptance-result-negative");
                                                            if (pos > 0) KELite.sub_minus = true;
                                                        }
                                                    }
                                                    if (success_here == "urn:docflow-state:successful" || success_here == "urn:docflow-state:warning")
                                                    {
                                                        if (nstr == 1 && !att2_exist)
                                                        {
                                                            pos = str.instr(KELite.ke_answer, "urn:document:fns534-report-acceptance-result-positive");
                                                            if (pos == 0)
                                                            {
                                                                pos = str.instr(KELite.ke_answer, "urn:document:fns534-submission-acceptance-result-positive");
                                                                if (pos > 0) KELite.sub_plus = true;
                                                            }
                                                        }
                                                        if (nstr == 2)
                                                        {
                                                            if (success_here == "urn:docflow-state:warning" && !att3_exist)
                                                            {
                                                                pos = str.instr(KELite.ke_answer, "urn:document:fns534-report-processing-result-precise");
                                                            }
                                                            if (success_here == "urn:docflow-state:successful" && !att1_exist)
                                                            {
                                                                pos = str.instr(KELite.ke_answer, "urn:document:fns534-report-processing-result-ok");
                                                            }
                                                        }
                                                    }
                                                    // send_answer restores ke_answer, so positions found
                                                    // on the second pass still refer to the same text.
                                                    if (pos > 0) send_answer(pos);
                                                    nstr++;
                                                }
                                                if (success_here == "urn:docflow-state:failed")
                                                {
                                                    UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.acceptanceResultNegative);
                                                    if (one_doc_id == "") close_task(false);
                                                    exec_here_2 = true;
                                                }
                                                // A successful or warning result writes ProcessedOK
                                                // only while the current status is below it, so a
                                                // later status is not moved back.
                                                if(doc_status_current< DocumentKonStatus.ProcessedOK)
                                                {
                                                    if (success_here == "urn:docflow-state:successful" || success_here == "urn:docflow-state:warning")
                                                    {
                                                        UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.ProcessedOK);
                                                        if (one_doc_id == "") close_task(true);
                                                        exec_here_2 = true;
                                                    }
                                                }
                                                // The document is marked finished when the
                                                // processing-ok document is present or a submission
                                                // acceptance-positive reply was found. Either one
                                                // also counts as a change.
                                                if (exec_here_final || KELite.sub_plus)
                                                {
                                                    UpdateDocStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentStatus.Passed, DrasaVex.Domain.Enums.DocumentStatus.finished, 0);
                                                    exec_here_2 = true;
                                                }
                                                // A document is counted, and optionally saved, only
                                                // when one of the updates above ran.
                                                if (exec_here_2)
                                                {
                                                    if (KELite.ke_copy_all_do) call_saver(tmp_id);
                                                    job_counter++;
                                                }
                                            }
                                        }
                                    }
                                    // Finished and response-processed docflows are handled here
                                    // for every row. Response-arrived docflows are handled only
                                    // for flagged or stat rows, because the branch above covers
                                    // the rest.
                                    if (docflow_status == "urn:docflow-common-status:finished" || docflow_status == "urn:docflow-common-status:response-processed" || ((fns||rosstat) && docflow_status == "urn:docflow-common-status:response-arrived"))
                                    {
                                        string success_here = KELite.json_get_value(KELite.ke_answer, "success-state", true);
                                        // Without a success-state value in the docflow-state
                                        // namespace, the row is left unchanged.
                                        if (str.instr(success_here, "urn:docflow-state:") > 0)
                                        {
                                            // A stat docflow whose answer lacks that attachment
                                            // name counts as a failure even when its success-state
                                            // is not failed.
                                            if (success_here == "urn:docflow-state:failed" || (rosstat && str.instr(KELite.ke_answer, "уведомлениеОПриемеВОбработку.txt") == 0))
                                            {
                                                if (rosstat)
                                                {
                                                    UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.provided_stat_status_ne_prinyat);
                                                }
                                                else UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, fns ? DrasaVex.Domain.Enums.DocumentKonStatus.Pfr_notProcessed : DrasaVex.Domain.Enums.DocumentKonStatus.acceptanceResultNegative);
                                                if (one_doc_id == "") { 
                                                    if (rosstat)
                                                    {
                                                        add_doc_info(DrasaVex.Domain.Enums.DocumentKonStatus.provided_stat_status_ne_prinyat, tmp_id);
                                                        // A reply to the stat protocol is sent only while
                                                        // the docflow is not yet finished. This happens in
                                                        // both modes; only the row and icon are limited to
                                                        // the list mode.
                                                        if (docflow_status != "urn:docflow-common-status:finished") call_send_answer();
                                                    }
                                                    else add_doc_info(fns ? DrasaVex.Domain.Enums.DocumentKonStatus.Pfr_notProcessed : DrasaVex.Domain.Enums.DocumentKonStatus.acceptanceResultNegative, tmp_id);
                                                    close_task(false);
                                                }
                                                else
                                                {
                                                    if(rosstat && docflow_status != "urn:docflow-common-status:finished") call_send_answer();
                                                }
                                                if (KELite.ke_copy_all_do) call_saver(tmp_id);
                                                job_counter++;
                                            }
                                            else
                                            {
                                                if (rosstat)
                                                {
                                                    UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.provided_stat_status_prinyat);
                                                }
                                                else UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, fns? DrasaVex.Domain.Enums.DocumentKonStatus.Pfr_ProcessedOK: DrasaVex.Domain.Enums.DocumentKonStatus.ProcessedOK);
                                                // Only a fully successful state marks the document
                                                // finished; a warning state keeps the document
                                                // status as it was.
                                                if (success_here == "urn:docflow-state:successful") UpdateDocStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentStatus.Passed, DrasaVex.Domain.Enums.DocumentStatus.finished, 0);
                                                if (one_doc_id == "") { 
                                                    if (rosstat)
                                                    {
                                                        add_doc_info(DrasaVex.Domain.Enums.DocumentKonStatus.provided_stat_status_prinyat, tmp_id);
                                                        if (docflow_status != "urn:docflow-common-status:finished") call_send_answer();
                                                    }
                                                    else add_doc_info(fns ? DrasaVex.Domain.Enums.DocumentKonStatus.Pfr_ProcessedOK : DrasaVex.Domain.Enums.DocumentKonStatus.ProcessedOK, tmp_id);
                                                    close_task(true);
                                                }
                                                else
                                                {
                                                    if (rosstat && docflow_status != "urn:docflow-common-status:finished") call_send_answer();
                                                }
                                                if (KELite.ke_copy_all_do) call_saver(tmp_id);
                                                job_counter++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //Для email дополнительные документы "Квитанция о приёме налоговой декларации (расчёта)"
            if (!KELite.auto_cert_vkl)
            {
                // Account-based path: each loaded account's news list is read into an array sized
                // by its total-count. Accounts with a count of "0", or with no docflow array, are
                // skipped.
                for (int k = 0; k < KELite.loaded_accounts_ids.Count; k++)
                {
                    KELite.ke_account_id = KELite.loaded_accounts_ids[k].ToString();
                    KELite.ke_command("get_news", false, false);
                    string total_do = KELite.json_get_value(KELite.ke_answer, "total-count", true);
                    if (str.trim(total_do) == "0") continue;
                    if (!KELite.json_start_array(KELite.ke_answer, "docflows-page-item", false)) continue;
                    KELite.ke_do[] lic_docs_all = new KELite.ke_do[Convert.ToInt64(total_do)];
                    int j = -1;
                    KELite.ke_do tmp_doc = new KELite.ke_do();
                    // Reads the fields of the current array element until json_next_array reports
                    // no more entries. The array size comes from total-count, not from this loop.
                    do
                    {
                        j++;
                        tmp_doc.do_id = KELite.json_get_array_value("id");
                        tmp_doc.do_type = KELite.json_get_array_value("type");
                        tmp_doc.form_shortname = KELite.json_get_array_value("form-shortname");
                        tmp_doc.do_success_state = KELite.json_get_array_value("success-state");
                        tmp_doc.do_status = KELite.json_get_array_value("status");
                        lic_docs_all[j] = tmp_doc;
                    } while (KELite.json_next_array("id", true));
                    for (int i = 0; i < Convert.ToInt64(total_do); i++)
                    {
                        Guid tmp_id;
                        // A local document is looked up first by "accountId_docflowId" and then by
                        // the bare docflow id. A docflow matching neither key is skipped entirely.
                        Guid.TryParse(KELite.get_doc_id_by_guid(KELite.ke_account_id + "_" + lic_docs_all[i].do_id), out tmp_id);
                        if (tmp_id.ToString() == "00000000-0000-0000-0000-000000000000")
                        {
                            Guid.TryParse(KELite.get_doc_id_by_guid(lic_docs_all[i].do_id), out tmp_id);
                            if (tmp_id.ToString() == "00000000-0000-0000-0000-000000000000") continue;
                        }
                        bool att1_exist = false;
                        bool att2_exist = false;
                        bool att3_exist = false;
                        bool exec_here_2 = false;
                        // Sends missing receipts for response-arrived docflows with the same
                        // two-pass rule as the branch above, but without the submission fallback.
                        // A processing-ok document found here later marks the document finished.
                        if (lic_docs_all[i].do_status == "urn:docflow-common-status:response-arrived")
                        {
                            KELite.get_long_docflow(lic_docs_all[i].do_id, true);
                            KELite.ke_command("get_docflow", false, false);
                            if (str.instr(KELite.ke_answer, "\"filename\": \"IZ_IV") > 0) att1_exist = true;
                            if (str.instr(KELite.ke_answer, "\"filename\": \"IZ_KV") > 0) att2_exist = true;
                            if (str.instr(KELite.ke_answer, "\"filename\": \"IZ_UU") > 0) att3_exist = true;
                            if (str.instr(KELite.ke_answer, "urn:document:fns534-report-processing-result-ok") > 0) exec_here_2 = true;
                            int nstr = 1;
                            while (nstr <= 2)//первый раз определяем всех отправителей квитанций и обрабатываем при необходимости, второй раз - отправляем сами квитанции
                            {
                                int pos = 0;
                                if (lic_docs_all[i].do_success_state == "urn:docflow-state:failed" && nstr == 1) pos = str.instr(KELite.ke_answer, "urn:document:fns534-report-acceptance-result-negative");
                                if (lic_docs_all[i].do_success_state == "urn:docflow-state:successful" || lic_docs_all[i].do_success_state == "urn:docflow-state:warning")
                                {
                                    if (nstr == 1 && !att2_exist) pos = str.instr(KELite.ke_answer, "urn:document:fns534-report-acceptance-result-positive");
                                    if (nstr == 2)
                                    {
                                        if (lic_docs_all[i].do_success_state == "urn:docflow-state:warning" && !att3_exist) pos = str.instr(KELite.ke_answer, "urn:document:fns534-report-processing-result-precise");
                                        if (lic_docs_all[i].do_success_state == "urn:docflow-state:successful" && !att1_exist) pos = str.instr(KELite.ke_answer, "urn:document:fns534-report-processing-result-ok");
                                    }
                                }
                                if (pos > 0) send_answer(pos);
                                nstr++;
                            }
                        }
                        Guid.TryParse(KELite.get_doc_id_by_guid(KELite.ke_account_id + "_" + lic_docs_all[i].do_id), out tmp_id);
                        if (tmp_id.ToString() == "00000000-0000-0000-0000-000000000000") Guid.TryParse(KELite.get_doc_id_by_guid(lic_docs_all[i].do_id), out tmp_id);
                        if (tmp_id.ToString() != "00000000-0000-0000-0000-000000000000")
                        {
                            bool exec_here_final = false;
                            DocumentKonStatus doc_status_current_email;
                            Enum.TryParse<DocumentKonStatus>(KELite.get_kon_status_by_id(tmp_id.ToString()), out doc_status_current_email);
                            // Same forward-only status rules as above. ProcessedOK also requires a
                            // response-arrived or response-processed docflow. This path updates
                            // the database only and adds no rows.
                            if (lic_docs_all[i].do_status == "urn:docflow-common-status:delivered" && doc_status_current_email<DocumentKonStatus.Delivered)
                            {
                                UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.Delivered);
                                exec_here_final = true;
                            }
                            if (lic_docs_all[i].do_success_state == "urn:docflow-state:failed")
                            {
                                UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.acceptanceResultNegative);
                                exec_here_final = true;
                            }
                            if (doc_status_current_email < DocumentKonStatus.ProcessedOK)
                            {
                                if (lic_docs_all[i].do_success_state == "urn:docflow-state:successful" || lic_docs_all[i].do_success_state == "urn:docflow-state:warning")
                                {
                                    if (lic_docs_all[i].do_status == "urn:docflow-common-status:response-arrived" || lic_docs_all[i].do_status == "urn:docflow-common-status:response-processed")
                                    {
                                        UpdateDocKonStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.ProcessedOK);
                                        exec_here_final = true;
                                    }
                                }
                            }
                            if (exec_here_2)
                            {
                                UpdateDocStatusCommand.Execute(tmp_id, DrasaVex.Domain.Enums.DocumentStatus.Passed, DrasaVex.Domain.Enums.DocumentStatus.finished, 0);
                                exec_here_final = true;
                            }
                            if (exec_here_final) job_counter++;
                        }
                    }
                }
            }
            // List mode finishes by enabling Close and reporting the result. When exactly one
            // document changed, row 1 is selected, which is the first row after the blank row
            // on_shown adds. Selecting it fires index_changed, which sets up the buttons.
            if (one_doc_id == "")
            {
                simpleButton1.Enabled = true;
                if (job_counter==0) CurrentJob_Label.Text = "Новых сведений нет на " + DateTime.Now + ".";
                else
                {
                    CurrentJob_Label.Text = "Получение новых сведений завершено на "+ DateTime.Now + ".";
                    if (job_counter == 1 && tasks.Items.Count >= 2)
                    {
                        tasks.Items[1].Selected = true;
                        tasks.FocusedItem = tasks.Items[1];
                        tasks.Select();
                    }
                }
                CurrentJob_Label.Refresh();
                this.Refresh();
            }
            else KELite.SplashManager1.CloseWaitForm();

            return job_counter;
        }

        /// <summary>
        /// Sets the icon of the last row, image 0 for success and image 1 for failure, so it must
        /// follow the add_doc_info call for that document. It also raises KELite.KE_got_news. With
        /// no rows, the exception is ignored.
        /// </summary>
        void close_task(bool uspeh)
        {
            try
            {
                tasks.Items[tasks.Items.Count - 1].ImageIndex = uspeh ? 0 : 1;
                KELite.KE_got_news = true;
            }
            catch { }
        }

        /// <summary>
        /// Sends the reply for the stat protocol document when its type appears in the current
        /// answer.
        /// </summary>
        void call_send_answer()
        {
            int att3 = str.instr(KELite.ke_answer, "urn:document:stat-report-protocol");
            if (att3 > 0) send_answer(att3);
        }
        /// <summary>
        /// Generates, signs and sends a reply for the document whose id precedes position starter
        /// in ke_answer. It searches backwards for the id marker, whose 7 characters are skipped,
        /// and takes the 36-character id. The returned base64 content is signed with cades_sign
        /// using the certificate serial ke_ser_num. The signature is decoded from base64 and stored
        /// as a Windows-1251 string in ke_sign for add_sign_reply. ke_answer is restored at the
        /// end, so the caller's positions stay valid.
        /// </summary>
        void send_answer(int starter)
        {
            string holder = KELite.ke_answer;
            int ns1 = str.instrrev(KELite.ke_answer, "\"id\": \"", starter);
            if (ns1 > 0)
            {
                KELite.ke_document_id = str.mid(KELite.ke_answer, ns1 + 7, 36);
                KELite.ke_command("generate_reply", false, false);
                KELite.ke_reply_id = KELite.json_get_value(KELite.ke_answer, "id", true);
                string bindata = KELite.json_get_value(KELite.ke_answer, "content", true);
                Byte[] indata = Convert.FromBase64String(bindata);
                string signeddata = B2Utils.cades_sign(indata, true, KELite.ke_ser_num);
                indata = Convert.FromBase64String(signeddata);
                KELite.ke_sign = Encoding.GetEncoding(1251).GetString(indata);
                KELite.ke_command("add_sign_reply", false, false);
                KELite.ke_command("send_reply", false, false);
            }
            KELite.ke_answer = holder;
        }

        /// <summary>
        /// Runs the whole job from the Shown event, so the form is visible while it works. The API
        /// path relabels columns 1 to 9 for get_news rows and adds a blank first row with a null
        /// link. The other path clears the list, resets links and the error text, then loops until
        /// the message code "6" arrives.
        /// </summary>
        public void on_shown()
        {
            CurrentJob_Label.Text = "Проверка наличия новых документов...";
            simpleButton2.Visible = false;
            simpleButton1.Enabled = false;
            toEr_btn.Enabled = false;

            if (KELite.use_ke_api())
            {
                tasks.Items.Clear();
                tasks.Columns[1].Width = 120; //"Новый статус"
                tasks.Columns[2].Width = 230; //"Наименование отправленного документа"
                tasks.Columns[3].Width = 70;  //"Экз/уточн."
                tasks.Columns[4].Width = 70;   //"КНД"
                tasks.Columns[5].Width = 105; //"Отчетный период"
                tasks.Columns[6].Width = 130; //"ИНН-КПП"
                tasks.Columns[7].Width = 130; //"Подразделение"
                tasks.Columns[8].Width = 130; //"Дата/время отправки"
                tasks.Columns[9].Width = 100; //"Дата документа"
                tasks.Columns[1].Text = "Новый статус";
                tasks.Columns[2].Text = "Наименование отправленного документа";
                tasks.Columns[3].Text = "Экз/уточн.";
                tasks.Columns[4].Text = "КНД";
                tasks.Columns[5].Text = "Отчетный период";
                tasks.Columns[6].Text = "ИНН-КПП";
                tasks.Columns[7].Text = "Подразделение";
                tasks.Columns[8].Text = "Дата/время отправки";
                tasks.Columns[9].Text = "Дата документа";
                toDoc_btn.Enabled = false;
                send_btn.Enabled = false;
                simpleButton2.Visible = true;
                add_list_item("", "", "", "", "", "", "", "", null, "");
                Refresh();
                get_news("");
                return;
            }

            links = new ArrayList();
            toDoc_btn.Enabled = false;
            send_btn.Enabled = false;
            Refresh();
            tasks.Items.Clear();
            string in_data = "";
            string str1 = "";
            KELite.KELite_Error_Text = "";
            // Application.DoEvents keeps the form responsive, since this loop runs on the UI
            // thread until the terminating code arrives.
            while (str1 != "6")
            {
                Application.DoEvents();
                if (File.Exists(KELite.events_file))
                {
                    in_data = "";
                    try
                    {
                        // The message is read as Windows-1251. A failed read leaves in_data empty
                        // and the loop polls again. The first character is the code and the rest
                        // is the payload.
                        in_data = File.ReadAllText(KELite.events_file, Encoding.GetEncoding(1251)).ToString();
                    }
                    catch { }
                    if (in_data != "")
                    {
                        str1 = in_data.Substring(0, 1);
                        in_data = in_data.Substring(1);
                        if (str1 == "7")
                        {
                            // Code "7" is kept as error text rather than shown as a row. After the
                            // loop it chooses the "-" ending and a message box.
                            KELite.KELite_Error_Text = in_data;
                        }
                        else
                        {
                            //0 - обычное сообщение
                            //1 - сделали полезную работу (отметка)
                            //2 - в тексте GUID для обработки конкретного документа
                            add_job(str1, in_data);
                        }
                        // The file is deleted before the next read, so one message is handled
                        // once. Failed deletes are retried with message pumping until the file is
                        // gone.
                        while (File.Exists(KELite.events_file))
                        {
                            try
                            { File.Delete(KELite.events_file); }
                            catch { }
                            Application.DoEvents();
                        }
                    }
                }
            }
            // After the loop, the run ends with code "3" when no error text was received, and with
            // "-" plus an error box owned by MainForm otherwise.
            if (KELite.KELite_Error_Text == "") add_job("3", ""); else add_job("-", "");
            if (KELite.KELite_Error_Text != "") MessageBox.Show(Application.OpenForms["MainForm"],
                KELite.KELite_Error_Text, "Ошибка выполнения задания", MessageBoxButtons.OK, MessageBoxIcon.Error);
            simpleButton1.Enabled = true;
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            on_shown();
        }

        /// <summary>
        /// Sets the action buttons for the selected row, and only while the Close button is
        /// enabled, that is, when no job is running. A null link makes the Guid unboxing throw, so
        /// message rows leave every button disabled. Errors are enabled for the four status texts
        /// listed. Sending is enabled only for two status texts combined with two document names.
        /// </summary>
        void exec_click()
        {
            ArrayList errors = new ArrayList { "Есть ошибки", "Есть предупреждения", "Не принят в ФНС", "Не принят в СФР" };
            if (simpleButton1.Enabled)
            {
                toDoc_btn.Enabled = false;
                send_btn.Enabled = false;
                toEr_btn.Enabled = false;
                if (tasks.SelectedItems.Count > 0)
                {
                    Guid summ = new Guid("00000000-0000-0000-0000-000000000000");
                    try { summ = (Guid)links[tasks.SelectedItems[0].Index]; }
                    catch { }
                    if (summ != new Guid("00000000-0000-0000-0000-000000000000"))
                    {
                        toDoc_btn.Enabled = true;
                        if (tasks.SelectedItems[0].SubItems.Count > 1)
                        {
                            if (errors.Contains(tasks.SelectedItems[0].SubItems[1].Text)) toEr_btn.Enabled = true;
                            //показ кнопки отправки документа
                            if (tasks.SelectedItems[0].SubItems[1].Text == "Есть предупреждения" || tasks.SelectedItems[0].SubItems[1].Text == "Без ошибок")
                            {
                                if (tasks.SelectedItems[0].SubItems[2].Text == "НДС" || tasks.SelectedItems[0].SubItems[2].Text == "НДС – большие данные (доп.лицензия)") send_btn.Enabled = true;
                            }
                        }
                    }
                }
            }
        }
        private void index_changed(object sender, EventArgs e)
        {
            exec_click();
        }
        /// <summary>
        /// Opens the selected document in a new navigator window that is a child of MainForm. The
        /// slot is read from the selection before this form is hidden and closed. Any exception
        /// only closes this form.
        /// </summary>
        void go_to_doc()
        {
            toDoc_btn.Enabled = false;
            toEr_btn.Enabled = false;
            simpleButton1.Enabled = false;
            simpleButton2.Enabled = false;
            Refresh();
            try
            {
                MainForm mainForm = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                NavigatorForm navigatorForm = new NavigatorForm { MdiParent = mainForm };
                NavigatorReportSlotInfo navigator_slot = NavigatorReportSlotInfo.GetObject((Guid)links[tasks.SelectedItems[0].Index]);
                Visible = false;
                Close();
                Application.DoEvents();
                navigatorForm.Show();
                navigatorForm.ShowSlot(navigator_slot, false);
            }
            catch { Close(); }
        }
        private void toDoc_btn_Click(object sender, EventArgs e)
        {
            go_to_doc();
        }

        /// <summary>
        /// Double-clicking opens the document only when the selection has already enabled that
        /// button.
        /// </summary>
        private void on_mouse_db_click(object sender, MouseEventArgs e)
        {
            if (!toDoc_btn.Enabled) return;
            go_to_doc();
        }

        /// <summary>
        /// Runs get_news again on the current list. New rows are appended after the existing ones
        /// and links, and nothing is cleared.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            CurrentJob_Label.Text = "Проверка наличия новых документов...";
            CurrentJob_Label.Refresh();
            toDoc_btn.Enabled = false;
            toEr_btn.Enabled = false;
            simpleButton1.Enabled = false;
            get_news("");

        }

        /// <summary>
        /// Opens the error view for the selected row. Without a status text or a slot, it does
        /// nothing. The mode passed to execute is 2 by default, and 5 or 6 for the two "not
        /// accepted" status texts.
        /// </summary>
        private void toEr_btn_Click(object sender, EventArgs e)
        {
            string taskname = "";
            NavigatorReportSlotInfo navigator_slot = null;
            try
            {
                taskname = tasks.SelectedItems[0].SubItems[1].Text;
                navigator_slot = NavigatorReportSlotInfo.GetObject((Guid)links[tasks.SelectedItems[0].Index]);
            }
            catch { }
            if (taskname == "") return;
            if (navigator_slot == null) return;
            toEr_btn.Enabled = false;
            toDoc_btn.Enabled = false;
            KELite_FNS_DC_Info f = new KELite_FNS_DC_Info();
            int exec_type = 2;
            if (taskname == "Не принят в ФНС") exec_type = 5;
            if (taskname == "Не принят в СФР") exec_type = 6;
            f.get_dc(navigator_slot);
            f.execute(exec_type);
        }

        private void on_mouse_click(object sender, MouseEventArgs e)
        {
            exec_click();
        }

        /// <summary>
        /// Sends the selected document through B2KELite after closing this form. The slot is read
        /// from the selection first.
        /// </summary>
        private void SendDoc_btn_Click(object sender, EventArgs e)
        {
            MainForm mainForm = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            NavigatorForm navigatorForm = new NavigatorForm { MdiParent = mainForm };
            NavigatorReportSlotInfo navigator_slot = NavigatorReportSlotInfo.GetObject((Guid)links[tasks.SelectedItems[0].Index]);
            Visible = false;
            Close();
            B2KELite b = new B2KELite();
            b.Send_Document(navigator_slot, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column order here fixes the SubItems positions used throughout: flag, action, document,
        /// period, send_date, ifns_pfr, inn_kpp, send_time, doc_data, ekz. Images 0 and 1 are the
        /// done and failure icons that make_done, add_data and close_task set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_List_News));
            this.CurrentJob_Label = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.tasks = new System.Windows.Forms.ListView();
            this.flag = new System.Windows.Forms.ColumnHeader();
            this.action = new System.Windows.Forms.ColumnHeader();
            this.document = new System.Windows.Forms.ColumnHeader();
            this.period = new System.Windows.Forms.ColumnHeader();
            this.send_date = new System.Windows.Forms.ColumnHeader();
            this.ifns_pfr = new System.Windows.Forms.ColumnHeader();
            this.inn_kpp = new System.Windows.Forms.ColumnHeader();
            this.send_time = new System.Windows.Forms.ColumnHeader();
            this.doc_data = new System.Windows.Forms.ColumnHeader();
            this.ekz = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toDoc_btn = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.toEr_btn = new DevExpress.XtraEditors.SimpleButton();
            this.lbl_save_info = new DevExpress.XtraEditors.LabelControl();
            this.send_btn = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();

            this.CurrentJob_Label.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.CurrentJob_Label.Appearance.Options.UseFont = true;
            this.CurrentJob_Label.Location = new System.Drawing.Point(57, 22);
            this.CurrentJob_Label.Name = "CurrentJob_Label";
            this.CurrentJob_Label.Size = new System.Drawing.Size(0, 13);
            this.CurrentJob_Label.TabIndex = 2;

            this.pictureEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(12, 12);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.ZoomAccelerationFactor = 1D;
            this.pictureEdit1.Size = new System.Drawing.Size(34, 34);
            this.pictureEdit1.TabIndex = 1;

            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.Location = new System.Drawing.Point(898, 367);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(128, 30);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Закрыть";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);

            this.tasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tasks.AutoArrange = false;
            this.tasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.flag,
            this.action,
            this.document,
            this.period,
            this.send_date,
            this.ifns_pfr,
            this.inn_kpp,
            this.send_time,
            this.doc_data,
            this.ekz});
            this.tasks.FullRowSelect = true;
            this.tasks.GridLines = true;
            this.tasks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.tasks.LabelWrap = false;
            this.tasks.Location = new System.Drawing.Point(12, 52);
            this.tasks.MultiSelect = false;
            this.tasks.Name = "tasks";
            this.tasks.ShowGroups = false;
            this.tasks.Size = new System.Drawing.Size(1014, 307);
            this.tasks.SmallImageList = this.imageList1;
            this.tasks.TabIndex = 6;
            this.tasks.UseCompatibleStateImageBehavior = false;
            this.tasks.View = System.Windows.Forms.View.Details;
            this.tasks.SelectedIndexChanged += new System.EventHandler(this.index_changed);
            this.tasks.MouseClick += new System.Windows.Forms.MouseEventHandler(this.on_mouse_click);
            this.tasks.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.on_mouse_db_click);

            this.flag.Text = "";
            this.flag.Width = 25;

            this.action.Text = "Выполненное действие";
            this.action.Width = 340;

            this.document.Text = "Отправленный документ";
            this.document.Width = 180;

            this.period.Text = "Отчетный период";
            this.period.Width = 150;

            this.send_date.Text = "Дата отправки";
            this.send_date.Width = 100;

            this.ifns_pfr.Text = "ИФНС / УПФР";
            this.ifns_pfr.Width = 80;

            this.inn_kpp.Text = "ИНН - КПП";
            this.inn_kpp.Width = 140;

            this.send_time.Text = "Дата/время отправки";
            this.send_time.Width = 100;

            this.doc_data.Text = "Дата документа";

            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Galka2_16.ico");
            this.imageList1.Images.SetKeyName(1, "Deny03_16.ico");

            this.toDoc_btn.Image = Properties.Resources.ImportToDoc_16;
            this.toDoc_btn.Location = new System.Drawing.Point(270, 367);
            this.toDoc_btn.Name = "toDoc_btn";
            this.toDoc_btn.Size = new System.Drawing.Size(161, 30);
            this.toDoc_btn.TabIndex = 7;
            this.toDoc_btn.Text = "Перейти к документу";
            this.toDoc_btn.Click += new System.EventHandler(this.toDoc_btn_Click);

            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.Image")));
            this.simpleButton2.Location = new System.Drawing.Point(12, 365);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(128, 30);
            this.simpleButton2.TabIndex = 8;
            this.simpleButton2.Text = "Получить";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);

            this.toEr_btn.Image = Properties.Resources.deletelist_16x16;
            this.toEr_btn.Location = new System.Drawing.Point(437, 367);
            this.toEr_btn.Name = "toEr_btn";
            this.toEr_btn.Size = new System.Drawing.Size(161, 30);
            this.toEr_btn.TabIndex = 9;
            this.toEr_btn.Text = "Посмотреть ошибки";
            this.toEr_btn.Click += new System.EventHandler(this.toEr_btn_Click);

            this.lbl_save_info.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_save_info.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.lbl_save_info.Appearance.Options.UseFont = true;
            this.lbl_save_info.Appearance.Options.UseForeColor = true;
            this.lbl_save_info.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_save_info.Location = new System.Drawing.Point(563, 16);
            this.lbl_save_info.Name = "lbl_save_info";
            this.lbl_save_info.Size = new System.Drawing.Size(346, 24);
            this.lbl_save_info.TabIndex = 10;
            this.lbl_save_info.Text = "Происходит сохранение в БД файлов документооборота.";

            this.send_btn.Image = Properties.Resources.Ready_green_16;
            this.send_btn.Location = new System.Drawing.Point(604, 367);
            this.send_btn.Name = "send_btn";
            this.send_btn.Size = new System.Drawing.Size(161, 30);
            this.send_btn.TabIndex = 7;
            this.send_btn.Text = "Отправить документ";
            this.send_btn.Click += new System.EventHandler(this.SendDoc_btn_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1038, 402);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_save_info);
            this.Controls.Add(this.toEr_btn);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.send_btn);
            this.Controls.Add(this.toDoc_btn);
            this.Controls.Add(this.tasks);
            this.Controls.Add(this.CurrentJob_Label);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "KELite_List_News";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Получение новых сведений из Контур.Экстерн";
            this.Shown += new System.EventHandler(this.Form_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
