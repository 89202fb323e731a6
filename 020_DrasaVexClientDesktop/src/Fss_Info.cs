/*
 * Shows how one document's 4-ФСС report is moving through the remote gateway, polls that gateway,
 * and keeps the local database in step. Execute is the entry point: it binds the slot, first links
 * a server id if the report has none, fills the tabs from stored attachments through apply_status,
 * may poll through refresh_dc, and then opens the modal dialog. GetInfoFromWeb posts a SOAP query,
 * stores the returned state page, error text and encrypted ticket as attachments, and updates the
 * statuses; after a successful poll the slot is fetched again and apply_status redraws the form.
 * Doc_Slot and the dynamic info record are shared by nearly every method, so they must be set
 * before apply_status or GetInfoFromWeb runs. The buttons save the ticket, open the gateway's
 * status page, or replace the server id, which clears and rebuilds the tracking data.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.FssDocCircle.Info;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.File.Edit;
using DrasaVex.Domain.SQLCommand.DML;
using DrasaVex.Domain.DocumentLight.Command;

namespace DrasaVex.Client.Desktop
{
    public partial class Fss_Info : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Server-side id of the report, copied from info in apply_status; Save_Ticket_Button_Click
        /// uses it as the default ticket file name.
        /// </summary>
        string SrvFileId_Local = "";

        /// <summary>
        /// The document slot shown in the form; refresh_dc and change_id_btn_Click replace it with
        /// a newly fetched copy once the database changes, so its DocFssStatus reflects the last
        /// fetch, not the last poll.
        /// </summary>
        NavigatorReportSlotInfo Doc_Slot;
       	/// <summary>
       	/// First tracking record for the document, or null; it is dynamic, so SrvFileId,
       	/// ServerAddress and SenDate are resolved only at run time.
       	/// </summary>
       	dynamic info;

        public Fss_Info()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows one stage image and at most one result icon for a status; the three icons sit at
        /// the same spot, so only one may be visible.
        /// </summary>
        private void set_picture_status(DrasaVex.Domain.Enums.DocumentFssStatus status)
        {
            int result_icon = 0;

            picture_failure.Visible = false;
            picture_ok.Visible = false;
            picture_warning.Visible = false;
         	// Stage 1 is the fallback, so SignOK, FormatOK, LogicOK, NotReceived and NotSent all
         	// stay on the first stage image.
         	set_stage(1);
            if ((status == DocumentFssStatus.Sent) || (status == DocumentFssStatus.Received))
                set_stage(2);
            if (status == DocumentFssStatus.SignError)
            	set_stage(3);
            if (status == DocumentFssStatus.FormatError)
           		set_stage(4);
            if (status == DocumentFssStatus.LogicError)
           		set_stage(5);
            if ((status == DocumentFssStatus.Success) || (status == DocumentFssStatus.SuccessNoTicket))
           		set_stage(6);

            // Icon code: 1 is failure for sign or format errors, 2 is warning for a logic error, 3
            // is ok for either success; 0 (every other status) shows no icon.
            if ((status == DocumentFssStatus.SignError) || (status == DocumentFssStatus.FormatError))
                result_icon = 1;
            if (status == DocumentFssStatus.LogicError)
            {
                result_icon = 2;
            }
            if ((status == DocumentFssStatus.Success) || (status == DocumentFssStatus.SuccessNoTicket))
            {
                result_icon = 3;
            }
                

            switch (result_icon)
            {
                case 1:
                    picture_failure.Visible = true;
                    break;
                case 2:
                    picture_warning.Visible = true;
                    break;
                case 3:
                    picture_ok.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the long status text from Doc_Slot.DocFssStatus, so the slot must be set first;
        /// any status not listed gives an empty string.
        /// </summary>
        private string Full_FSS_Status()
        {
            // Appended only to intermediate states, where a later poll may still move the status
            // on.
            string add_info = Environment.NewLine + "Для проверки текущего состояния документооборота, нажмите кнопку 'Обновить'.";

            switch (Doc_Slot.DocFssStatus)
            {
                case DrasaVex.Domain.Enums.DocumentFssStatus.NotSent: return "Нет данных о документообороте";
                case DrasaVex.Domain.Enums.DocumentFssStatus.Sent: return "Отчет отправлен в ФСС." + add_info;
                case DrasaVex.Domain.Enums.DocumentFssStatus.Received: return "Отчет получен в ФСС." + add_info;
                case DrasaVex.Domain.Enums.DocumentFssStatus.NotReceived: return "Отчет не принят. Ошибки обнаружены на этапе получения файла.";
                case DrasaVex.Domain.Enums.DocumentFssStatus.SignOK: return "Отчет получен в ФСС, успешно расшифрован, подпись проверена." + add_info;
                case DrasaVex.Domain.Enums.DocumentFssStatus.SignError: return "Не удалось расшифровать отчет или подпись недействительна.";
                case DrasaVex.Domain.Enums.DocumentFssStatus.FormatOK: return "Отчет успешно прошел форматный контроль." + add_info;
                case DrasaVex.Domain.Enums.DocumentFssStatus.FormatError: return "Отчет не прошел форматный контроль.";
                case DrasaVex.Domain.Enums.DocumentFssStatus.LogicOK: return "Отчет успешно прошел логический контроль." + add_info;
                case DrasaVex.Domain.Enums.DocumentFssStatus.LogicError: return "Отчет принят, но не пройден логический контроль. Требуется уточнение.";
                case DrasaVex.Domain.Enums.DocumentFssStatus.SuccessNoTicket: return "Отчет принят в ФСС. Ошибок и предупреждений нет, однако, квитанция не получена.";
                case DrasaVex.Domain.Enums.DocumentFssStatus.Success: return "Отчет принят в ФСС. Ошибок и предупреждений нет.";
                default: return "";
            }
        }

        /// <summary>
        /// Maps the gateway's STATE_ID text to a status, e.g. "21" gives FormatError and "41" gives
        /// SuccessNoTicket.
        /// </summary>
        private DrasaVex.Domain.Enums.DocumentFssStatus Fss_Status_From_String(string st)
        {
            switch (st)
            {
                case "0": return DrasaVex.Domain.Enums.DocumentFssStatus.NotSent;
                case "9": return DrasaVex.Domain.Enums.DocumentFssStatus.Sent;
                case "-1": return DrasaVex.Domain.Enums.DocumentFssStatus.Received;
                case "-11": return DrasaVex.Domain.Enums.DocumentFssStatus.NotReceived;
                case "1": return DrasaVex.Domain.Enums.DocumentFssStatus.SignOK;
                case "11": return DrasaVex.Domain.Enums.DocumentFssStatus.SignError;
                case "2": return DrasaVex.Domain.Enums.DocumentFssStatus.FormatOK;
                case "21": return DrasaVex.Domain.Enums.DocumentFssStatus.FormatError;
                case "3": return DrasaVex.Domain.Enums.DocumentFssStatus.LogicOK;
                case "31": return DrasaVex.Domain.Enums.DocumentFssStatus.LogicError;
                case "4": return DrasaVex.Domain.Enums.DocumentFssStatus.Success;
                case "41": return DrasaVex.Domain.Enums.DocumentFssStatus.SuccessNoTicket;
                // Any unknown code, an empty string included, falls back to NotSent, which
                // GetInfoFromWeb treats as a report not yet checked or not found.
                default: return DrasaVex.Domain.Enums.DocumentFssStatus.NotSent;
            }
        }

        /// <summary>
        /// Returns the first tracking record fetched for the document, or null when there is none;
        /// callers test for null before reading members.
        /// </summary>
        private dynamic get_fss_info()
        {

            FssDocCircleInfoList fss_info_l = Csla.DataPortal.Fetch<FssDocCircleInfoList>(Doc_Slot.DocumentId);

            if (fss_info_l.Count == 0)
            {
                return null;
            }
            return fss_info_l.ElementAt(0);
        }

        /// <summary>
        /// Hides all six stage images, which share one location, then shows the one for the given
        /// stage; a stage outside 1 to 6 leaves all of them hidden.
        /// </summary>
        private void set_stage(byte stage)
        {
            image1.Visible = false;
            image2.Visible = false;
            image3.Visible = false;
            image4.Visible = false;
            image5.Visible = false;
            image6.Visible = false;

            switch (stage)
            {
                case 1:
                	image1.Visible = true;
                	break;
               	case 2:
                	image2.Visible = true;
                	break;
               	case 3:
                	image3.Visible = true;
                	break;
               	case 4:
                	image4.Visible = true;
                	break;
               	case 5:
                	image5.Visible = true;
                	break;
               	case 6:
                	image6.Visible = true;
                	break;
               	default:
                  	break;
			}
		}

        /// <summary>
        /// Rebuilds the form from Doc_Slot and stored attachments without touching the network;
        /// each early return leaves the later tabs hidden and the ticket button disabled.
        /// </summary>
        private void apply_status()
        {
            // Indexes follow TabPages order: 1 is the report XML tab, 2 the status browser, 3 the
            // error log; the general tab at 0 stays visible.
            info_tab.TabPages.ElementAt(1).PageVisible = false;
            info_tab.TabPages.ElementAt(2).PageVisible = false;
            info_tab.TabPages.ElementAt(3).PageVisible = false;
            
			Send_Date_Text.Visible = false;
            Save_Ticket_Button.Enabled = false;
            Errors_Memo.Text = "";
            // Set before the record lookup so that the text exists even when later steps return
            // early.
            Status_Long_Label.Text = Full_FSS_Status();

            info = get_fss_info();

            // Without a tracking record there is nothing to show beyond this message, so the
            // method stops before reading info.
            if (info == null)
            {
                Status_Long_Label.Text = "";
                Status_Long_Label.Text = "В базе данных не найдено информации о данном документообороте.";
                return;
            }

            if (Doc_Slot.TelecomChannel != "")
            {
                Status_Short_Label.Text = "Статус: " + Doc_Slot.TelecomChannel;
            }

            SrvFileId_Local = info.SrvFileId;
            Srv_ID_Text.Text = SrvFileId_Local;

            // Index 1 of the combo is the test entry and 0 the working one; goto_fss_gate_Click
            // and change_id_btn_Click read the index back the same way.
            if (info.ServerAddress == OuterHosts.Test)
            {
                Server_Address_Combo.SelectedIndex = 1;
                gate_label.Text = "Адрес шлюза ФСС: " + OuterHosts.Test;
                gate_label.ForeColor = Color.Orange;
            }
            else
            {
                Server_Address_Combo.SelectedIndex = 0;
                gate_label.Text = "Адрес шлюза ФСС: " + OuterHosts.Real;
                gate_label.ForeColor = Color.Green;
            }

            // The text "01.01.0001 0:00:00" is taken to mean that no send date was recorded.
            if (info.SenDate.ToString() != "01.01.0001 0:00:00")
            {
                Send_Date_Text.Text = "Документ отправлен из Баланс-2Н " + info.SenDate;
            }
            else
            {
                if (Doc_Slot.DocFssStatus == DocumentFssStatus.NotReceived)
                {
                    Status_Long_Label.Text = "Документ с таким идентификатором не найден на сервере ФСС.";
                }

                Send_Date_Text.Text = "";
            }
            Send_Date_Text.Visible = true;

            FileEdit base_file_edit;

            // The report XML is stored as bytes in code page 1251; a missing file gives a
            // placeholder text, but an empty file ends the method with the XML tab still hidden.
            base_file_edit = FileEdit.GetFile((Guid)Doc_Slot.DocumentId, AttachedFileType.FssXml, false);

            string str;

            if (base_file_edit != null)
            {
                byte[] tfb = base_file_edit.GetBytes();
                if (tfb.Count() == 0)
                    return;
                str = Encoding.GetEncoding(1251).GetString(tfb);
            }
            else
                str = "Текст отчета недоступен";
            	
            xml_memo.Text = str;
            
            info_tab.TabPages.ElementAt(1).PageVisible = true;


            // A report that has only been sent has no state page yet, so the later tabs are not
            // checked.
            if (Doc_Slot.DocFssStatus == DocumentFssStatus.Sent)
            {
                return;
            }

            // The state page is kept as base64 text, so it is decoded from 1251 bytes to a string,
            // from base64 to bytes, and back to a 1251 string; a missing or empty file stops here.
            base_file_edit = FileEdit.GetFile((Guid)Doc_Slot.DocumentId, AttachedFileType.StateHtml, false);
            if (base_file_edit == null)
                return;
            byte[] tfb2 = base_file_edit.GetBytes();
            if (tfb2.Count() == 0)
                return;

            string s;
            string file;

            s = Encoding.GetEncoding(1251).GetString(tfb2);

            tfb2 = Convert.FromBase64String(s);

            str = Encoding.GetEncoding(1251).GetString(tfb2);

            info_tab.TabPages.ElementAt(2).PageVisible = true;

            // WebBrowser shows a file path, so the HTML is written to a new temporary file in the
            // same encoding.
            file = Path.GetTempFileName();
            File.WriteAllText(file, str, Encoding.GetEncoding(1251));
            Status_Browser.Navigate(file);

            // The error log tab is offered only for the four error states, and only when a
            // non-empty exception attachment exists.
            if ((Doc_Slot.DocFssStatus == DocumentFssStatus.FormatError) || 
                (Doc_Slot.DocFssStatus == DocumentFssStatus.LogicError) ||
                (Doc_Slot.DocFssStatus == DocumentFssStatus.NotReceived) ||
                (Doc_Slot.DocFssStatus == DocumentFssStatus.SignError))
            {
                base_file_edit = FileEdit.GetFile((Guid)Doc_Slot.DocumentId, AttachedFileType.ExceptionText, false);
                if (base_file_edit != null)
                {
                    tfb2 = base_file_edit.GetBytes();
                    if (tfb2.Count() != 0)
                    {
                        s = Encoding.GetEncoding(1251).GetString(tfb2);

                        tfb2 = Convert.FromBase64String(s);

                        str = Encoding.GetEncoding(1251).GetString(tfb2);

                        Errors_Memo.Text = str;
                        info_tab.TabPages.ElementAt(3).PageVisible = true;
                    }
                }
            }

            // Only LogicError and Success get an encrypted ticket from GetInfoFromWeb, so only
            // they can enable the save button.
            if ((Doc_Slot.DocFssStatus == DocumentFssStatus.LogicError) || (Doc_Slot.DocFssStatus == DocumentFssStatus.Success))
            {
                base_file_edit = FileEdit.GetFile((Guid)Doc_Slot.DocumentId, AttachedFileType.FssTicketResponseEncrypted, false);
                if (base_file_edit != null)
                {
                    tfb2 = base_file_edit.GetBytes();
                    if (tfb2.Count() != 0)
                    {
                        Save_Ticket_Button.Enabled = true;
                    }
                }
            }

            Refresh();
        }

        /// <summary>
        /// Opens the form for one slot; when the report is NotSent it first asks FSS_Link for a
        /// server id and mode, and cancelling with an empty id returns without showing the form.
        /// </summary>
        public void Execute(NavigatorReportSlotInfo Doc_Slot_)
        {
            string Doc_ID_local = "";
            string add_address_local = "";
            string srv_file_id_local = "";

            Boolean TestMode = false;

            Doc_Slot = Doc_Slot_;

            set_stage(1);

            if (Doc_Slot.DocFssStatus == DocumentFssStatus.NotSent)
            {
                FSS_Link form = new FSS_Link();

                form.Execute(out TestMode, out srv_file_id_local);
                if (srv_file_id_local == "")
                    return;

                // The chosen mode picks which gateway host is stored with the new tracking record.
                add_address_local = (TestMode == true) ? OuterHosts.Test : OuterHosts.Real;

                Guid g = Guid.NewGuid();
            	Doc_ID_local = g.ToString();
                // A single quote in the id is doubled so that the id stays inside the SQL string
                // literal.
                DMLCommand.Execute("insert into B2N_FSS_DOC_CIRCLES (ID, DOC_ID, SRV_FILE_ID, SERVER_ADDRESS) values ('" +
                                   Doc_ID_local + "','" +
                                   Doc_Slot.DocumentId.ToString() + "','" +
                                   srv_file_id_local.Replace("'", "''") + "','" +
                                   add_address_local + "')");

                // The stored code '-11' maps to NotReceived in Fss_Status_From_String, while the
                // in-memory Doc_Slot still says NotSent until it is fetched again.
                DMLCommand.Execute("update B2N_DOCUMENT set FSS_STATUS='-11' where ID = '" + Doc_Slot.DocumentId.ToString() + "'");
            }

            apply_status();
            // These states may still change on the gateway, so an automatic poll runs; NotSent is
            // listed so that a newly linked report is polled at once.
            if ((Doc_Slot.DocFssStatus == DocumentFssStatus.FormatOK) || 
                (Doc_Slot.DocFssStatus == DocumentFssStatus.LogicOK) ||
                (Doc_Slot.DocFssStatus == DocumentFssStatus.Received) ||
                (Doc_Slot.DocFssStatus == DocumentFssStatus.Sent) ||
                (Doc_Slot.DocFssStatus == DocumentFssStatus.SignOK) ||
                (Doc_Slot.DocFssStatus == DocumentFssStatus.SuccessNoTicket) ||
                (Doc_Slot.DocFssStatus == DocumentFssStatus.NotSent))
            {
                refresh_dc();
            }

            // Editing stays locked until change_id_btn_Click switches the form to edit mode.
            Srv_ID_Text.Enabled = false;
            Server_Address_Combo.Enabled = false;
            
            if (Doc_Slot != null)
                set_picture_status(Doc_Slot.DocFssStatus);
            
            // Runs modally over the open form named MainForm; Execute returns only after the
            // dialog closes.
            ShowDialog(Application.OpenForms["MainForm"]);
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Polls the gateway; on a reported change, or when force is set, it fetches the slot again
        /// and redraws, otherwise the form stays as it was.
        /// </summary>
        private void refresh_dc(Boolean force = false)
        {
            Boolean b = GetInfoFromWeb(force);

            if ((b == true) || (force == true))
            {
                Doc_Slot = Csla.DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria((Guid)Doc_Slot.DocumentId));
                apply_status();
            }
        }

        /// <summary>
        /// Manual refresh; the pictures are updated here because apply_status does not set them.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            refresh_dc();
            if (Doc_Slot != null)
                set_picture_status(Doc_Slot.DocFssStatus);
        }

        /// <summary>
        /// Queries the gateway for info.SrvFileId at info.ServerAddress, so info must be non-null;
        /// it returns true once the new state is stored, and false after showing a message or
        /// finding no ticket text.
        /// </summary>
        private Boolean GetInfoFromWeb(Boolean force)
        {
            FileEdit base_file_edit = null;
            Guid g = Guid.NewGuid();

            Boolean add = false;

            string error_text = "";
            string text1 = "";
            string text2 = "";

            string resp = "";

            resp = WebService.PostWebService(true,
                                             info.ServerAddress,
                                             (string)("<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:tem=\"http://tempuri.org/\"><soap:Header xmlns:wsa=\"http://www.w3.org/2005/08/addressing\"><wsa:Action soap:mustUnderstand=\"1\">http://tempuri.org/IExtService/UploadGetByExtID</wsa:Action><wsa:To soap:mustUnderstand=\"1\">http://" + 
                                             info.ServerAddress + 
                                             "/F4ExtService/ExtService.svc</wsa:To></soap:Header>" +
                                             "<soap:Body><tem:UploadGetByExtID><tem:id>" +
                                             info.SrvFileId +
                                             "</tem:id></tem:UploadGetByExtID></soap:Body></soap:Envelope>"),
                                             (string)"http://tempuri.org/IExtService/UploadGetByExtID",
                                             ref error_text,
                                             ref text1,
                                             ref text2);

            // A non-empty error text from the web call means nothing in resp can be used.
            if (error_text != "")
            {
                MessageBox.Show("Произошла ошибка при попытке обновить данные о документообороте: " + error_text, "Обновить");
                return false;
            }

            DocumentFssStatus doc_status = Fss_Status_From_String(WebService.get_field_value(resp, "b:STATE_ID"));

            DocumentFssStatus old_status = Doc_Slot.DocFssStatus;

            // NotSent here also covers unknown or missing STATE_ID values; the message depends on
            // whether a send date was recorded.
            if (doc_status == DocumentFssStatus.NotSent)
            {
                if (info.SenDate.ToString() == "01.01.0001 0:00:00")
                {
                    MessageBox.Show("Документ с таким идентификатором не найден на сервере ФСС.", "Ошибка");
                }
                else
                {
                    MessageBox.Show("Документ еще не проверен. Повторите запрос позже.", "Отправка 4-ФСС");
                }
                return false;
            }


            // The else belongs to the inner if. For an unchanged LogicError or Success with no
            // stored ticket, add is set so that only the ticket step runs; any other unchanged
            // state stops with a message unless force is set.
            if (doc_status == old_status)
                if (((doc_status == DocumentFssStatus.LogicError) || (doc_status == DocumentFssStatus.Success)) && (Save_Ticket_Button.Enabled == false))
                    add = true;
                else
                    if (force == false)
                    {
                        MessageBox.Show("Проверка произведена. Статус документооборота не изменился.", "Обновить");
                        return false;
                    }


            // Full update path: taken for a new status, or for an unchanged one when force is set.
            if (add == false)
            {
                string xml_text;
                xml_text = WebService.get_field_value(resp, "b:FILE_TICKET");

                // Without ticket text nothing is written and the caller does not redraw.
                if (xml_text == "")
                    return false;

                // The document's gateway status is updated to the polled state; a successful state
                // also moves the document status on.
                UpdateDocFssStatusCommand.Execute(Doc_Slot.DocumentId.Value, DocumentFssStatus.NotSent, doc_status);
                if ((doc_status == DocumentFssStatus.Success) || (doc_status == DocumentFssStatus.SuccessNoTicket))
                    UpdateDocStatusCommand.Execute(Doc_Slot.DocumentId.Value, DrasaVex.Domain.Enums.DocumentStatus.Passed, DrasaVex.Domain.Enums.DocumentStatus.Recived, 0);


                g = System.Guid.NewGuid();

                // The record's link to the last state page is cleared before the new file is saved
                // and set again afterwards, with the new Guid and the current time.
                DMLCommand.Execute("update B2N_FSS_DOC_CIRCLES set LAST_HTML_FILE_ID = NULL, LAST_HTML_DATE = NULL where DOC_ID = '" + Doc_Slot.DocumentId + "'");
                base_file_edit = new FileEdit();
                base_file_edit.Id = g;
                base_file_edit.FileData = Encoding.GetEncoding(1251).GetBytes(xml_text);
                base_file_edit.FileName = "";
                base_file_edit.DocId = (Guid)Doc_Slot.DocumentId;
                base_file_edit.FileType = AttachedFileType.StateHtml;
                base_file_edit.Save();

                DMLCommand.Execute("update B2N_FSS_DOC_CIRCLES set LAST_HTML_FILE_ID = '" + g + "', LAST_HTML_DATE = '" + DateTime.Now + "' where DOC_ID = '" + Doc_Slot.DocumentId + "'");
                // Exception text is kept only for the four error states, matching the tab that
                // apply_status shows for them.
                switch (doc_status)
                {
                    case DocumentFssStatus.FormatError:
                    case DocumentFssStatus.LogicError:
                    case DocumentFssStatus.NotReceived:
                    case DocumentFssStatus.SignError:
                        string exception_text;

                        exception_text = WebService.get_field_value(resp, "b:LAST_EXCEPTION");

                        if (exception_text != "")
                        {
                            g = System.Guid.NewGuid();
                            base_file_edit = new FileEdit();
                            base_file_edit.Id = g;
                            base_file_edit.FileData = Encoding.GetEncoding(1251).GetBytes(exception_text);
                            base_file_edit.FileName = "";
                            base_file_edit.DocId = (Guid)Doc_Slot.DocumentId;
                            base_file_edit.FileType = AttachedFileType.ExceptionText;
                            base_file_edit.Save();
                        }
                        break;
                    default:
                        break;
                }
            }

            // Runs on both the full path and the add path; an empty FILE_TICKET_ENC field leaves
            // any earlier ticket link in place.
            if ((doc_status == DocumentFssStatus.LogicError) || (doc_status == DocumentFssStatus.Success))
            {
                string ticket_text;

                ticket_text = WebService.get_field_value(resp, "b:FILE_TICKET_ENC");

                if (ticket_text != "")
                {
                    g = Guid.NewGuid();

                    // The ticket link is cleared, the base64 text is saved as a new encrypted
                    // ticket attachment, and the record then points to it with the current time.
                    DMLCommand.Execute("update B2N_FSS_DOC_CIRCLES set TICKET_FILE_ID = NULL, TICKET_DATE = NULL where DOC_ID = '" + Doc_Slot.DocumentId + "'");
                    base_file_edit = new FileEdit();
                    base_file_edit.Id = g;
                    base_file_edit.FileData = Encoding.GetEncoding(1251).GetBytes(ticket_text);
                    base_file_edit.FileName = "";
                    base_file_edit.DocId = (Guid)Doc_Slot.DocumentId;
                    base_file_edit.FileType = AttachedFileType.FssTicketResponseEncrypted;
                    base_file_edit.Save();

                    DMLCommand.Execute("update B2N_FSS_DOC_CIRCLES set TICKET_FILE_ID = '" + g + "', TICKET_DATE = '" + DateTime.Now + "' where DOC_ID = '" + Doc_Slot.DocumentId + "'");
                }
            }

            return true;
        }

        /// <summary>
        /// Saves the stored encrypted ticket to disk, and decrypts it when the user asks for a
        /// decrypted copy.
        /// </summary>
        private void Save_Ticket_Button_Click(object sender, EventArgs e)
        {
            string file;
            Boolean b;


            if (MessageBox.Show("Квитанция о приеме 4-ФСС, взятая из личного кабинета на сайте ФСС, " +
                                "является зашифрованным файлом. Хранение квитанции в расшифрованном виде " +
                                "при долговременном хранении не потребует для её просмотра наличия ключей, " +
                                "действовавших на момент отправки отчета. Расшифровка файла не повлияет на " +
                                "его юридическую значимость." + Environment.NewLine +
                                "Сохранить квитанцию в расшифрованном файле?", "Сохранение квитанции о приеме 4-ФСС",
                                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                b = true;
            }
            else
            {
                b = false;
            }

            // The answer sets the suggested name and filter: SrvFileId_Local with .sig for a
            // decrypted copy, or with .p7e for the encrypted file.
            if (b == true)
            {
                saveFileDialog1.FileName = SrvFileId_Local + ".sig";
                saveFileDialog1.Filter = "Расшифрованные файлы квитанций (*.sig)|*.sig";
            }
            else
            {
                saveFileDialog1.FileName = SrvFileId_Local + ".p7e";
                saveFileDialog1.Filter = "Зашифрованные файлы квитанций (*.p7e)|*.p7e";
            }

            DialogResult res = saveFileDialog1.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                string file_path = saveFileDialog1.FileName;
                // The last three characters of the chosen path are replaced with p7e, so an
                // encrypted file comes first; e.g. ticket.sig becomes ticket.p7e, and ticket.p7e
                // stays the same.
                file = str.mid(file_path, 1, str.len(file_path) - 3) + "p7e";

                FileEdit base_file_edit;

                base_file_edit = FileEdit.GetFile((Guid)Doc_Slot.DocumentId, AttachedFileType.FssTicketResponseEncrypted, false);
                if (base_file_edit != null)
                {
                    byte[] old_tfb = base_file_edit.GetBytes();
                    if (old_tfb.Count() != 0)
                    {
                        string s;

                        // The attachment holds base64 text, so it is read as ASCII and decoded to
                        // the raw encrypted bytes.
                        s = Encoding.ASCII.GetString(old_tfb);

                        byte[] tfb;

                        tfb = Convert.FromBase64String(s);


                        File.WriteAllBytes(file, tfb);
                        if (b == true)
                        {
                            // When the decrypt module is missing, OK opens the download page and
                            // Cancel returns; either way the .p7e file stays on disk.
                            if (B2Utils.cades_present() == false)
                            {
                                if (MessageBox.Show("Не установлен КриптоПро или модуль CADESCOM для интеграции с ним. " +
                                                    "Если КриптоПро уже установлен, Вам необходимо скачать модуль CADESCOM " +
                                                    "актуальной версии (Вам нужен файл " + (Environment.Is64BitOperatingSystem ? "cadescom-x64.msi" : "cadescom-win32.msi") + 
                                                    ") и выполнить его установку. Перед установкой модуля, рекомендуется " +
                                                    "закрыть программу Баланс-2Н. Открыть сайт для скачивания модуля CADESCOM?",
                                                    "Подписание и шифрование",
                                                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    string call = "http://www.cryptopro.ru/downloads";
                                    Process.Start(call);
                                }
                                else
                                {
                                    MessageBox.Show("Операция не может быть выполнена без Крипто и модуля CADESCOM.", "Расшифровка квитанции");
                                    return;
                                }
                            }
                            else
                            {
                                // On a successful decrypt the intermediate .p7e is deleted; on
                                // failure no message is shown and the .p7e remains.
                                if (B2Utils.cades_decypher_file(file))
                                {
                                    if (File.Exists(file))
                                       File.Delete(file);
                                    MessageBox.Show("Квитанция о приеме 4-ФСС сохранена в расшифрованном виде.", "Сохранение квитанции");
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Квитанция о приеме 4-ФСС сохранена в зашифрованном виде.", "Сохранение квитанции");
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Opens the gateway's status page for the id in the text box in the default browser; a
        /// blank id does nothing.
        /// </summary>
        private void goto_fss_gate_Click(object sender, EventArgs e)
        {
            if (str.trim(Srv_ID_Text.Text) == "")
                return;

            string add;

            if (Server_Address_Combo.SelectedIndex == 1)
            {
                add = "http://" + OuterHosts.Test;
            }
            else
            {
                add = "http://" + OuterHosts.Real;
            }

            // The id is taken from the text box as it stands, so an id being edited is used before
            // it is saved.
            add = add + "/fss/statusreport?id=" + Srv_ID_Text.Text;

            Process.Start(add);
        }

        /// <summary>
        /// Checks the server id layout: if str.mid takes a 1-based start and a length, the id is 4,
        /// 4, 4, 2 and 10 digit groups joined by hyphens, e.g. 1234-5678-9012-34-5678901234.
        /// </summary>
        private bool is_fss_num(string num)
        {
            if (str.isnumeric(str.mid(num, 1, 4)) == false)
                return false;
            if (str.mid(num, 5, 1) != "-")
                return false;
            if (str.isnumeric(str.mid(num, 6, 4)) == false)
                return false;
            if (str.mid(num, 10, 1) != "-")
                return false;
            if (str.isnumeric(str.mid(num, 11, 4)) == false)
                return false;
            if (str.mid(num, 15, 1) != "-")
                return false;
            if (str.isnumeric(str.mid(num, 16, 2)) == false)
                return false;
            if (str.mid(num, 18, 1) != "-")
                return false;
            if (str.isnumeric(str.mid(num, 19, 10)) == false)
                return false;
            return true;
        }

        /// <summary>
        /// The button toggles: while the fields are locked it unlocks them and shows Сохранить;
        /// while they are unlocked it checks and saves the edited id and mode, then locks them
        /// again.
        /// </summary>
        private void change_id_btn_Click(object sender, EventArgs e)
        {
            Boolean save_parameters = false;

            if (Srv_ID_Text.Enabled == true)
            {
                set_picture_status(DocumentFssStatus.NotSent);
                save_parameters = false;
                // The record is fetched again so the edited values are compared with what the
                // database holds now, not with the values shown when the form opened.
                info = get_fss_info();

                // A save is needed only if the id or the selected host differs from the stored
                // record.
                if ((info.SrvFileId != Srv_ID_Text.Text) || (info.ServerAddress != ((Server_Address_Combo.SelectedIndex == 0) ? OuterHosts.Real : OuterHosts.Test)))
                    save_parameters = true;

                // An invalid id is rejected, the stored id is put back in the box, and nothing is
                // saved.
                if (is_fss_num(Srv_ID_Text.Text) == false)
                {
                    MessageBox.Show("Введен некорректный идентификатор ФСС", "Изменить");
                    Srv_ID_Text.Text = info.SrvFileId;
                    save_parameters = false;
                }

                if (save_parameters == true)
                    DMLCommand.Execute("update B2N_FSS_DOC_CIRCLES set SRV_FILE_ID='" + Srv_ID_Text.Text.Replace("'", "''") + "', SERVER_ADDRESS='" + ((Server_Address_Combo.SelectedIndex == 0) ? OuterHosts.Real : OuterHosts.Test) + "' where DOC_ID = '" + Doc_Slot.DocumentId + "'");

                Server_Address_Combo.Enabled = false;
                Srv_ID_Text.Enabled = false;
                change_id_btn.Text = "Изменить";

                // A changed id makes the old tracking data meaningless, so the status goes back to
                // '-11', the record and its gateway attachments are deleted, and a new record is
                // inserted.
                if (save_parameters == true)
                {
                    Guid g;

                    DMLCommand.Execute("update B2N_DOCUMENT set FSS_STATUS='-11' where ID = '" + Doc_Slot.DocumentId + "'");
                    DMLCommand.Execute("delete from B2N_FSS_DOC_CIRCLES where Doc_Id = '" + Doc_Slot.DocumentId + "'");
                    /*
                     * 4 - FssXML
                     * 5 - StateHtml
                     * 6 - FssTicketResponseEncrypted
                     * 7 - ExceptionText
                     */
                    DMLCommand.Execute("delete from B2N_FILE where FILE_TYPE in (4,5,6,7) and Document_ID = '" + Doc_Slot.DocumentId + "'");

                    string add = (Server_Address_Combo.SelectedIndex == 0) ? OuterHosts.Real : OuterHosts.Test;

                    g = System.Guid.NewGuid();
                    DMLCommand.Execute("insert into B2N_FSS_DOC_CIRCLES (ID, DOC_ID, SRV_FILE_ID, SERVER_ADDRESS) values ('" +
                                       g.ToString() + "','" +
                                       Doc_Slot.DocumentId.ToString() + "','" +
                                       Srv_ID_Text.Text.Replace("'", "''") + "','" +
                                       add + "')");

                    // The slot and info are fetched again before the forced poll, because
                    // GetInfoFromWeb reads the new id and host from info.
                    Doc_Slot = Csla.DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria((Guid)Doc_Slot.DocumentId));

                    info = get_fss_info();

                    // force makes the form redraw even when the poll returns false, so the reset
                    // state is shown.
                    refresh_dc(true);
                }
                if (Doc_Slot != null)
                    set_picture_status(Doc_Slot.DocFssStatus);
            }
            else
            {
                // Edit mode: the id box and host combo unlock, and the next click on this button
                // saves.
                Srv_ID_Text.Enabled = true;
                change_id_btn.Text = "Сохранить";
                Server_Address_Combo.Enabled = true;
            }
        }
    }
}
