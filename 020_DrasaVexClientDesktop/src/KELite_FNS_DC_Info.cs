/*
 * Defines part of a DevExpress XtraForm that keeps per-document state (strings, flags, ArrayLists,
 * a dynamic document object and a status value) next to designer-created tabs, browsers, memo
 * editors, pictures and labels. The constructor builds those controls through InitializeComponent.
 * set_level then drives the stage indicator: it hides every level picture, shows the one matching
 * a level code, and reveals the date label tied to that stage. It reads date1, date2 and date3
 * when it runs, so they must hold text before the call for any date to appear.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Desktop.Properties;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using SevenZipExtractor;
using Microsoft.CSharp.RuntimeBinder;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Excel;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.Pfr;
using System.Net.Security;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using SystemCertificate = System.Security.Cryptography.X509Certificates;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_FNS_DC_Info : DevExpress.XtraEditors.XtraForm
    {
        String draft_do;
        String kon_dc_guid;
        public Boolean sfr;
        Boolean found_long;
        Boolean multiple;
        Boolean have_registry;

        DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo Doc_Slot = null;

        /// <summary>
        /// Declared dynamic, so member access on doc is bound at run time; a misspelled member
        /// compiles and only fails when that line executes, with a RuntimeBinderException.
        /// </summary>
        private dynamic doc;
        private bool warrant_errors;


        public KELite_FNS_DC_Info()
        {
            // Creates and places the designer controls; the picture and label fields that
            // set_level uses are only non-null after this has run.
            InitializeComponent();
        }

        /// <summary>
        /// These three lists have no initializer and start as null, unlike temp_files, which starts
        /// as an empty list.
        /// </summary>
        private ArrayList signs_collection;
        private ArrayList att_cont;
        private ArrayList att_names;

        private string path = "";

        String full_path = "";


        private string rtf_doc = "";


        private ArrayList temp_files = new ArrayList();
        /// <summary>
        /// The date strings start as empty, and set_level treats empty as "no date", leaving the
        /// matching label unchanged; _date1 has no initializer and starts as null rather than
        /// empty.
        /// </summary>
        private string date1 = "";
        private string date1_ = "";
        private string date2 = "";
        private string date3 = "";
        string _date1;


        private WebBrowser cur_web_browser;
        private MemoEdit cur_text_browser;

        private DocumentKonStatus Fact_Status;

        private System.ComponentModel.IContainer components;
        private SimpleButton simpleButton1;
        private XtraTabControl IFNS_Info_Tab;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private XtraTabPage xtraTabPage3;
        private XtraTabPage xtraTabPage4;
        private XtraTabPage xtraTabPage5;
        private XtraTabPage xtraTabPage6;
        private XtraTabPage xtraTabPage7;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private LabelControl doc_info_label;
        private LabelControl doc_type_label;
        private GroupControl groupControl1;
        private LabelControl labelControl3;
        private MemoEdit Content_Memo;
        private GroupControl groupControl2;
        private WebBrowser Check_Browser;
        private MemoEdit memoEdit2;
        private LabelControl labelControl4;
        private GroupControl groupControl3;
        private LabelControl labelControl5;
        private WebBrowser Send_Browser;
        private MemoEdit memoEdit3;
        private GroupControl groupControl4;
        private WebBrowser Delivery_Browser;
        private MemoEdit memoEdit4;
        private GroupControl groupControl5;
        private WebBrowser IFNS_Check_Browser;
        private MemoEdit memoEdit5;
        private GroupControl groupControl6;
        private WebBrowser IFNS_Final_Browser;
        private MemoEdit memoEdit6;
        private LabelControl labelControl8;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LabelControl doc_long_info_label;
        private SimpleButton result_warrant_button;
        private SimpleButton report_warrant_button;
        private WebBrowser Content_Memo_Web;
        private SimpleButton signs_btn;
        private SimpleButton save_fns_do;
        private SimpleButton reestr_btn;
        private PictureBox picture_;
        private PictureBox picture0;
        private PictureBox picture1;
        private PictureBox picture3;
        private PictureBox picture2;
        private PictureBox picture4;
        private PictureBox picture5;
        private LabelControl ready_lbl;
        private LabelControl complete_lbl;
        private LabelControl delivered_lbl;
        private LabelControl sent_lbl;
        private LabelControl acceptance_lbl;
        private PictureBox line1;
        private PictureBox line3;
        private PictureBox line2;
        private LabelControl date3_lbl;
        private LabelControl date2_lbl;
        private LabelControl date1_lbl;
        private PictureBox picture_good;
        private PictureBox picture_bad;
        private LabelControl inn_label;
        private LabelControl labelControl9;
        private LabelControl date_send_lbl;
        private LabelControl labelControl10;
        private SimpleButton simpleButton2;
        private GroupControl groupControl7;
        private SimpleButton print_button;
        private ComboBox html_xml_combo;
        private LabelControl isop_label;
        private LabelControl date_doc_lbl;
        private LabelControl labelControl12;
        private LabelControl lbl_naim;
        private LabelControl lbl_filename;
        private SimpleButton btn_copy;

        /// <summary>
        /// Shows exactly one stage picture for a level code of "_", "0" to "5", plus the date label
        /// for that stage when its date string is non-empty.
        /// </summary>
        private void set_level(String level)
        {
            // Hiding all seven pictures first keeps at most one visible, whatever an earlier call
            // showed.
            picture_.Visible = false;
            picture0.Visible = false;
            picture1.Visible = false;
            picture2.Visible = false;
            picture3.Visible = false;
            picture4.Visible = false;
            picture5.Visible = false;

            // Matching is exact and case-sensitive; any other code, such as "6", or null matches
            // no case and leaves every picture hidden.
            switch (level)
            {
                case "_":
                    picture_.Visible = true;
                    break;
                case "0":
                    picture0.Visible = true;
                    break;
                case "1":
                    picture1.Visible = true;
                    // Only level "1" shows date1_lbl, and only when date1 is set; with date1
                    // empty, the label keeps its previous text and visibility.
                    if (date1 != "")
                    {
                        date1_lbl.Text = date1;
                        date1_lbl.Visible = true;
                    }
                    break;
                case "2":
                    picture2.Visible = true;
                    if (date2 != "")
                    {
                        date2_lbl.Text = date2;
                        date2_lbl.Visible = true;
                    }
                    break;
                case "3":
                    picture3.Visible = true;
                    break;
                case "4":
                    picture4.Visible = true;
                    break;
                case "5":
                    picture5.Visible = true;
                    break;
            }

            // Levels "3", "4" and "5" share the single date3 label; for example, set_level("4")
            // shows picture4 and, if date3 holds text, puts it in date3_lbl.
            if (level == "3" || level == "4" || level == "5")
            {
                // Labels are only ever made visible here, never hidden, so a date label shown by
                // one call stays visible after a later call with a different level.
                if (date3 != "")
                {
                    date3_lbl.Text = date3;
                    date3_lbl.Visible = true;
                }
            }
        }
    }
}
