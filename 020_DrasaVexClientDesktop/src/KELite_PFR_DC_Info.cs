/*
 * Shows a form that displays a document's data in browser controls. FillOneTab looks up a document
 * of the requested type from the dc field through KELite and stores it in the shared doc field. It
 * then renders the document with KELite.get_ke_represent and either puts the result straight into
 * a control's Text or writes it to a temporary HTML file and navigates there. dc must be assigned
 * before FillOneTab runs, and each call replaces doc, even with null when the lookup fails.
 */
using System.Text;
using System.Windows.Forms;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Security;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_PFR_DC_Info : DevExpress.XtraEditors.XtraForm
    {
        private bool multiple = false;
        /// <summary>
        /// Message text for the case where the save path, including its folder, is too long.
        /// </summary>
        private string too_long = "Слишком длинное имя файла для сохранения (включая путь): документооборот не сохранен.";
        private NavigatorReportSlotInfo Doc_Slot;
        private string path = "";
        private string rtf_doc = "";
        private dynamic dc;
        private DocumentKonStatus Fact_Status;
        private dynamic doc = null;
        /// <summary>
        /// Paths of the temporary HTML files that FillOneTab writes, one for each non-XML
        /// rendering.
        /// </summary>
        private System.Collections.ArrayList temp_files = new System.Collections.ArrayList();
        private System.Collections.ArrayList bunches_coll = new System.Collections.ArrayList();
        private System.Collections.ArrayList appendix_coll = new System.Collections.ArrayList();
        private System.Collections.ArrayList attachment_coll = new System.Collections.ArrayList();
        private System.Collections.ArrayList bunches_text_coll = new System.Collections.ArrayList();
        private System.Collections.ArrayList checks_coll = new System.Collections.ArrayList();
        private System.Collections.ArrayList checks_doc_coll = new System.Collections.ArrayList();
        private System.Collections.ArrayList signs_collection;
        string DC_SendTime = "";

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton close_btn;
        private DevExpress.XtraTab.XtraTabControl PFR_Info_Tab;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.LabelControl doc_info_label;
        private DevExpress.XtraEditors.LabelControl doc_type_label;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.MemoEdit receive_memo;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.MemoEdit protocol_memo;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.WebBrowser Check_Browser;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit pack_cmb;
        private DevExpress.XtraEditors.ComboBoxEdit check_cmb;
        private DevExpress.XtraEditors.MemoEdit report_memo;
        private DevExpress.XtraEditors.SimpleButton signs_btn;
        private DevExpress.XtraEditors.SimpleButton save_pfr_do;
        private System.Windows.Forms.PictureBox picture_bad;
        private System.Windows.Forms.PictureBox picture_good;
        private DevExpress.XtraEditors.LabelControl inn_label;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl date_send_lbl;
        private DevExpress.XtraEditors.LabelControl labelControl7;

        public KELite_PFR_DC_Info()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false when the document can't be found or renders to an empty string. With
        /// real_change false it only checks that the document exists and leaves rtf_doc and the
        /// browser untouched. Spec_Browser is dynamic, so it must offer Text when xml is true and
        /// Navigate otherwise.
        /// </summary>
        private bool FillOneTab(string type_doc, dynamic Spec_Browser, bool xml = false, bool real_change = true)
        {
            // A delivery notification is not looked up directly: the report is fetched first, and
            // its Id is then used to find the notification.
            bool yes = (type_doc == "deliveryNotification") ? true : false;
            try
            {
                doc = KELite.get_ke_data(dc, (yes) ? "report" : type_doc);
            }
            catch { doc = null; }
            if (doc == null)
                return false;
            if (yes)
            {
                try
                {
                    // The second lookup passes the report's Id, so doc now holds the notification
                    // rather than the report.
                    doc = KELite.get_ke_data(dc, type_doc, doc.Id);
                }
                catch { doc = null; }
                if (doc == null)
                    return false;
            }
            if (!real_change)
                return true;
            rtf_doc = KELite.get_ke_represent(doc);
            if (rtf_doc == "")
                return false;
            // In XML mode the rendered text is shown as it is instead of being loaded as a page.
            if (xml)
                Spec_Browser.Text = rtf_doc;
            else
            {
                // The .html extension is appended so the browser handles the file as HTML, and the
                // path is recorded in temp_files.
                string file_path = System.IO.Path.GetTempFileName() + ".html";
                System.IO.File.WriteAllText(file_path, rtf_doc, Encoding.UTF8);
                temp_files.Add(file_path);
                Spec_Browser.Navigate(file_path);
            }
            return true;
        }
    }
}
