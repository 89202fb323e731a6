/*
 * Code-behind for a WinForms form that shows a document exchange's details. It re-encodes text,
 * renders a chosen XML panel as HTML through an XSL file, and shows or hides the status diagram.
 * Its main job is get_dc: it fetches the exchange record through the KELite service core, works
 * out the actual status, and writes that status back to the stored document when the two differ.
 * It also keeps the sfr flag, the fnsdc record and the send time in fields that Short_description
 * and other members of the class read.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;

using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.DocumentLight;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.DocumentLight.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using System.Windows.Forms;
using System.Text;


using System.IO;
using System.Xml.Xsl;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_FNS_DC_Info : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reads old_text as code page 1251 bytes, then treats those bytes as UTF-8 (when
        /// coding_utf is true) or as code page 866 and converts them back to 1251. The result is
        /// text that was first decoded with the wrong one of these code pages and is now decoded
        /// again as intended.
        /// </summary>
        private string change_coding(string old_text, bool coding_utf)
        {
            var unicode_in = System.Text.Encoding.GetEncoding(1251).GetBytes(old_text);
            byte[] bytes_out = null;
            if (coding_utf)
            {
                bytes_out = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.GetEncoding(1251), unicode_in);
            }
            else
            {
                bytes_out = System.Text.Encoding.Convert(Encoding.GetEncoding(866), System.Text.Encoding.GetEncoding(1251), unicode_in);
            }
            return System.Text.Encoding.GetEncoding(1251).GetString(bytes_out);
        }
        /// <summary>
        /// Fills a web browser from the XML text in one of the memo panels. place is a code that
        /// picks the memo, the browser and the XSL file. When make_visible is false, or no
        /// stylesheet matches, only the memo is shown.
        /// </summary>
        private void show_xsl(string place, bool make_visible = true)
        {
            string xml_doc = "";
            string xsl_adress = "";

            string tmp_folder = System.IO.Path.GetTempPath() + "b2n_temp\\";
            string base_path = System.Windows.Forms.Application.StartupPath + "\\XSL\\";

            string xml_file;
            string html_file;

            // KV and UO share the same memo and browser. For any other code, cur_text_browser and
            // cur_web_browser keep the values from an earlier call.
            switch (place)
            {
                case "IV":
                    cur_text_browser = memoEdit6;
                    cur_web_browser = IFNS_Final_Browser;
                    break;
                case "KV":
                    cur_text_browser = memoEdit5;
                    cur_web_browser = IFNS_Check_Browser;
                    break;
                case "UO":
                    cur_text_browser = memoEdit5;
                    cur_web_browser = IFNS_Check_Browser;
                    break;
                case "PD":
                    cur_text_browser = memoEdit3;
                    cur_web_browser = Send_Browser;
                    break;
                case "IZ":
                    cur_text_browser = memoEdit4;
                    cur_web_browser = Delivery_Browser;
                    break;
            }

            xml_doc = cur_text_browser.Text;

            // Within each code, the XSL variant depends on whether str.instr reports a positive
            // position for the given opening tag in the XML. That case uses the UL file; otherwise
            // the FL file is used.
            switch (place)
            {
                case "IV":
                    if (str.instr(xml_doc, "<НПЮЛ ") > 0)
                    {
                        xsl_adress = base_path + "UL-IV_OTCH_1_098_00_05_04_01.xsl";
                    }
                    else
                    {
                        xsl_adress = base_path + "FL-IV_OTCH_1_098_00_05_04_01.xsl";
                    }
                    break;
                case "KV":
                    if (str.instr(xml_doc, "<ОтпрЮЛ ") > 0)
                    {
                        xsl_adress = base_path + "UL_KV_OTCH_1_095_00_05_04_01.xsl";
                    }
                    else
                    {
                        xsl_adress = base_path + "FL_KV_OTCH_1_095_00_05_04_01.xsl";
                    }
                    break;
                case "UO":
                    if (str.instr(xml_doc, "<ОтпрЮЛ ") > 0)
                    {
                        xsl_adress = base_path + "UL-UO_OTCH.xsl";
                    }
                    else
                    {
                        xsl_adress = base_path + "FL-UO_OTCH.xsl";
                    }
                    break;
                case "PD":
                    if (str.instr(xml_doc, "<ОтпрЮЛ ") > 0)
                    {
                        xsl_adress = base_path + "UL-PD.xsl";
                    }
                    else
                    {
                        xsl_adress = base_path + "FL-PD.xsl";
                    }
                    break;
                case "IZ":
                    if (str.instr(xml_doc, "<ЮЛ ") > 0)
                    {
                        xsl_adress = base_path + "UL-IZ.xsl";
                    }
                    else
                    {
                        xsl_adress = base_path + "FL-IZ.xsl";
                    }
                    break;
            }

            // An unknown place leaves xsl_adress empty, which forces the text view and skips the
            // transform.
            if (xsl_adress == "")
            {
                make_visible = false;
            }
            // The memo and the browser are shown in turn, so exactly one of the two is visible
            // after this point.
            cur_text_browser.Visible = !make_visible;

            cur_web_browser.Visible = make_visible;

            if (make_visible == false)
            {
                return;
            }

            // A subfolder of the user's temp path holds the work files and is created on first
            // use.
            if (!Directory.Exists(tmp_folder))
            {
                Directory.CreateDirectory(tmp_folder);
            }
            
            // A GUID name keeps each call from overwriting earlier files. The HTML name is the XML
            // name with ".html" appended.
            xml_file = tmp_folder + Guid.NewGuid().ToString() + ".xml";
            html_file = xml_file + ".html";
            
            // The XML is written as code page 1251 before the transform loads it from disk.
            System.IO.File.WriteAllText(xml_file, xml_doc, System.Text.Encoding.GetEncoding(1251));
            var xslt = new XslCompiledTransform();

            xslt.Load(xsl_adress);
            xslt.Transform(xml_file, html_file);
            // Only the XML copy is removed after the transform. The HTML file must stay on disk
            // because the browser navigates to it next.
            File.Delete(xml_file);

            cur_web_browser.Navigate(html_file);
        }

        /// <summary>
        /// Toggles the status labels and connector lines together. Showing reveals only these
        /// items. Hiding also clears the date labels and every status picture, so showing later
        /// does not bring back stale marks.
        /// </summary>
        private void show_arrow(bool show)
        {
            ready_lbl.Visible = show;
            sent_lbl.Visible = show;
            delivered_lbl.Visible = show;
            acceptance_lbl.Visible = show;
            complete_lbl.Visible = show;
            line1.Visible = show;
            line2.Visible = show;
            line3.Visible = show;

            if (!show)
            {
                date1_lbl.Visible = false;
                date2_lbl.Visible = false;
                date3_lbl.Visible = false;

                picture0.Visible = false;
                picture1.Visible = false;
                picture2.Visible = false;
                picture3.Visible = false;
                picture4.Visible = false;
                picture5.Visible = false;
                picture_.Visible = false;
            }
        }
        
        /// <summary>
        /// Returns 0 when the KE API path is active or nothing was changed, 1 when a new status was
        /// written to the stored document, and 2 on any failure, after telling the user. sfr is set
        /// before the API check, so it is valid on every return path.
        /// </summary>
        public byte get_dc( NavigatorReportSlotInfo Doc_Slot_)
        {
            bool fact_include = false;

            Doc_Slot = Doc_Slot_;

            sfr = false;
            if (KELite.for_sfr.Contains(Doc_Slot.DocFormNum))
            {
                sfr = true;
            }

            if (KELite.use_ke_api())
            {
                return 0;
            }

            // Without the exchange GUID the service cannot be queried, so the method stops before
            // the wait form is shown.
            if (Doc_Slot.DocKonGuid == "")
            {
                MessageBox.Show("Не найден уникальный номер документооборота в базе данных Баланс-2Н.", "Свойства документооборота");
                return 2;
            }

            // From here on, every exit path closes the wait form before it returns.
            KELite.SplashManager1.ShowWaitForm();
            KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля КЭ-Лайт");

            Fact_Status = DocumentKonStatus.NotExist;

            // get_core fills the dynamic service core by reference. A false result means the core
            // is unavailable.
            dynamic DCProviderService_core = null;
            if (!KELite.get_core(ref DCProviderService_core, "DCProviderService"))
            {
                KELite.SplashManager1.CloseWaitForm();
                return 2;
            }

            try
            {
                fnsdc = DCProviderService_core.FindDCById(Doc_Slot.DocKonGuid);
            }
            catch (Exception ex)
            {
                KELite.SplashManager1.CloseWaitForm();
                MessageBox.Show(ex.Message, "Ошибка");
                return 2;
            }

            KELite.SplashManager1.CloseWaitForm();

            if (fnsdc != null)
            {
                Fact_Status = KELite.DocumentKonStatusByKonturStatus(fnsdc.Status);
            }
            else
            {
                MessageBox.Show("Не удалось получить данные о документообороте в Контур.Экстерн.", "Ошибка");
                return 2;
            }

            // Acceptance is raised to Accepted when the record carries an
            // "acceptanceResultPositive" value. Errors from reading that value are ignored, which
            // leaves the status at Acceptance.
            if (Fact_Status == DocumentKonStatus.Acceptance)
            {
                dynamic ke_doc_val = null;
                try
                {
                    ke_doc_val = KELite.get_ke_data(fnsdc, "acceptanceResultPositive");
                }
                catch { }
                if (ke_doc_val != null)
                {
                    Fact_Status = DocumentKonStatus.Accepted;
                }
            }

            // Syncs only when the stored status is not one of the listed end states and differs
            // from the fetched one. For example, a stored Sent with a fetched Delivered is written
            // back, but a stored Approved is never overwritten here.
            if (Doc_Slot.DocKonStatus != DocumentKonStatus.Canceled &&
                Doc_Slot.DocKonStatus != DocumentKonStatus.NotExist &&
                Doc_Slot.DocKonStatus != DocumentKonStatus.Approved &&
                Doc_Slot.DocKonStatus != DocumentKonStatus.NotApproved &&
                Doc_Slot.DocKonStatus != DocumentKonStatus.CheckedErrors &&
                Doc_Slot.DocKonStatus != DocumentKonStatus.Forwarded &&                
                Doc_Slot.DocKonStatus != Fact_Status)
            {
                // For documents whose form number is in for_sfr, Approved, Forwarded, Delivered
                // and Forwarding are stored as their SFR counterparts. All other statuses pass
                // through unchanged.
                if (sfr)
                {
                    DocumentKonStatus Fact_Status_SFR = Fact_Status;
                    if (Fact_Status == DocumentKonStatus.Approved)
                    {
                        Fact_Status_SFR = DocumentKonStatus.SFR_Approved;
                    }
                    if (Fact_Status == DocumentKonStatus.Forwarded)
                    {
                        Fact_Status_SFR = DocumentKonStatus.SFR_Forwarded;
                    }
                    if (Fact_Status == DocumentKonStatus.Delivered || Fact_Status == DocumentKonStatus.Forwarding)
                    {
                        Fact_Status_SFR = DocumentKonStatus.Sent_SFR;
                    }
                    UpdateDocKonStatusCommand.Execute((Guid)Doc_Slot.DocumentId, DocumentKonStatus.NotExist, Fact_Status_SFR);
                }
                else
                {
                    UpdateDocKonStatusCommand.Execute((Guid)Doc_Slot.DocumentId, DocumentKonStatus.NotExist, Fact_Status);
                }
                fact_include = true;

                // A final decision also moves the document itself from Exported to Opened.
                if (Fact_Status == DocumentKonStatus.Approved || Fact_Status == DocumentKonStatus.NotApproved || Fact_Status == DocumentKonStatus.SFR_Approved)
                {
                    // обновим статус документа
                    DrasaVex.Domain.DocumentLight.Command.UpdateDocStatusCommand.Execute((Guid)Doc_Slot.DocumentId, DocumentStatus.Exported, DocumentStatus.Opened, 0);
                }
            }

            // SendTime is turned into the _date1 text shifted by three hours. For example, a date,
            // then "T", then 10:00 becomes the same date, then a space, then 13:00. A value that
            // cannot be parsed leaves _date1 as it was.
            try
            {
                if (fnsdc.SendTime != null)
                {                    
                    string st = str.replace(fnsdc.SendTime, "T", " ");
                    DateTime dt = Convert.ToDateTime(st);                    
                    dt = dt.AddHours(3);
                    _date1 = dt.ToString();                    
                }
            }
            catch { }

            if (fact_include)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// NotExist and Committed get fixed texts. Any other status returns stroka, with "ИФНС"
        /// replaced by "СФР" for SFR documents. The result is empty when no stroka is given.
        /// </summary>
        private string Short_description(DocumentKonStatus KonStatus, string stroka="")
        {
            if (KonStatus == DocumentKonStatus.NotExist)
            {
                return "Документооборот не найден";
            }
            if (KonStatus == DocumentKonStatus.Committed)
            {
                return "Документооборот создан";
            }
            if (sfr)
            {
                stroka = str.replace(stroka, "ИФНС", "СФР");
            }
            if (stroka != "")
            {
                return stroka;
            }
            return "";
        }
    }
}
