/*
 * Runs a modal WinForms dialog that confirms and sends one report document to the ПФР or СФР
 * through Kontur.Extern, using either the local KE-Lite services or the KE API, as
 * KELite.use_ke_api() decides. A caller passes the report slot to execute, which stores it, picks
 * the СФР or ПФР mode, fills the form in init_form and returns Dialog_Result once the dialog
 * closes. The send button checks the МЧД field, the sign-date choice and the office code, then
 * calls start_send_pfr. That method exports the document, can run a format-logic check, creates
 * and checks the document flow, sends it and sets Dialog_Result. Most state passes through static
 * KELite fields: the office code, the МЧД value, the temp folder and the error text. Most failures
 * are left in KELite.KELite_Error_Text instead of being shown here.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop
{
    public class KELite_PFR_Send : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by execute before init_form runs, and read by every handler, so none of them can
        /// work before execute has been called.
        /// </summary>
        private DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo Doc_Slot;
        /// <summary>
        /// True when KELite.for_sfr contains the slot's form number. It selects the captions, the
        /// KE-Lite service names, the version check, the queue prefixes and the final status for a
        /// successful send.
        /// </summary>
        private bool sfr;
        /// <summary>
        /// Used only on the API path, where it times draft creation and checking, and then sending
        /// alone. The elapsed seconds go into the event-log messages.
        /// </summary>
        private System.Diagnostics.Stopwatch dTimer;
        
        /// <summary>
        /// Returned by execute. start_send_pfr resets it to NotExist and only changes it once a
        /// flow has been created, sent or found with errors.
        /// </summary>
        private DrasaVex.Domain.Enums.DocumentKonStatus Dialog_Result;
        /// <summary>
        /// Была ли уже выдача вопроса о смене даты
        /// </summary>
        private bool current_signdate_asked = false;

        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.SimpleButton close_btn;
        private DevExpress.XtraEditors.SimpleButton send_pfr_btn;
        private DevExpress.XtraEditors.CheckEdit FLK_Check;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl text_pfr_lbl;
        private DevExpress.XtraEditors.LabelControl doc_name_lbl;
        private DevExpress.XtraEditors.LabelControl np_name_lbl;
        private DevExpress.XtraEditors.CheckEdit currentSignDate_check;
        /// <summary>
        /// Shown only for three form numbers on documents without the head's signature. Its
        /// visibility decides whether send_pfr_btn_Click checks its contents.
        /// </summary>
        private System.Windows.Forms.TextBox txt_mchd;
        private System.Windows.Forms.Label lbl_mchd;
        private System.Windows.Forms.Label lbl_podp;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        /// <summary>
        /// Hidden in the designer, so its print handler can only run if the button is made visible.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.LabelControl labelControl4;

        public KELite_PFR_Send()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the labels and the check boxes from Doc_Slot and from the local settings, and
        /// resets the shared KELite fields tied to this document. It needs Doc_Slot and sfr to be
        /// set already.
        /// </summary>
        private void init_form()
        {
            // Cleared first so a previous document's office code cannot carry over. An empty code
            // later blocks sending in send_pfr_btn_Click.
            KELite.sfr_accstream_code = "";
            // Any exception here leaves the office code empty, which later stops the send with a
            // message.
            try
            {
                if (Doc_Slot.StateAgencyOfficeCode2 != null)
                {
                    KELite.sfr_accstream_code = str.trim(Doc_Slot.StateAgencyOfficeCode2);
                }
            }
            catch {  }
            

            // Fetches the period through the Csla DataPortal by the slot's PeriodId, only to get
            // its full name for the caption.
            string persYear_name = Csla.DataPortal
                .Fetch<DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo>(
                new DrasaVex.Domain.ReportPeriod.Criteria.ReportPeriodByID(Doc_Slot.PeriodId)).PeriodFullName;
            // The cast to Guid needs DocumentId to hold a value. A null id throws here, before the
            // dialog is shown.
            DrasaVex.Domain.ReportStream.Info.ReportStreamInfo rs_inf = DrasaVex.Domain.ReportStream.Info.ReportStreamInfo
                .GetReportStream(new DrasaVex.Domain.ReportStream.Criteria.ReportStreamByDocIdCriteria((Guid)Doc_Slot.DocumentId));
            string rs_inn = rs_inf.TaxPayerInn;
            string delivery_kpp = rs_inf.DeliveryKpp;

            doc_name_lbl.Text = Doc_Slot.ReportSlotName + " за " + persYear_name;
            // Only an empty string counts as "no КПП". For example, INN 1234567890 with КПП
            // 123456789 gives "ИНН-КПП 1234567890-123456789", and an empty КПП gives "ИНН
            // 1234567890". A null КПП takes the КПП branch and ends in a bare "-".
            np_name_lbl.Text = "Налогоплательщик: " + rs_inf.TaxPayerName+
                ", ИНН"+(delivery_kpp == "" ? " " : "-КПП ")+rs_inn+(delivery_kpp == "" ? "" : "-"+delivery_kpp);
            

            // The format-logic check box starts unchecked on every call. The asked flag is reset
            // and then read again from the settings.
            FLK_Check.Checked = false;
            current_signdate_asked = false;

            // The value "1" means the sign-date question has already been asked once.
            // send_pfr_btn_Click writes this setting.
            string current_signdate_q = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.GetValue("Current_SignDate_Q");
            if (current_signdate_q != null && current_signdate_q != "")
            {
                if (current_signdate_q == "1")
                {
                    current_signdate_asked = true;
                }
            }
            // Restores the sign-date check box from the value SaveSettings stores. If the setting
            // is missing or empty, the box keeps its current state.
            string currentSignDate = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.GetValue("FNS_Current_SignDate");
            if (currentSignDate != null && currentSignDate != "")
            {
                if (currentSignDate == "1")
                {
                    currentSignDate_check.Checked = true;
                }
                else
                {
                    currentSignDate_check.Checked = false;
                }
            }

            this.Text = "Отправка документов в "+(sfr ? "СФР" : "ПФР")+" через Контур.Экстерн";
            text_pfr_lbl.Text = "Вы собираетесь отправить в "+(sfr ? "СФР" : "ПФР")+" следующий документ:";
            // By default the МЧД field is hidden and KELite.ke_sfr_mchd is cleared. Only the
            // branch below can show the field again.
            txt_mchd.Text = "";
            txt_mchd.Visible = false;
            lbl_mchd.Visible = false;
            KELite.ke_sfr_mchd = "";
            string warrant_guid = "";

            // For these three form numbers the МЧД is needed only when the head did not sign. A
            // head-signed document keeps the field hidden.
            if (Doc_Slot.DocFormNum == "963" || Doc_Slot.DocFormNum == "961" || Doc_Slot.DocFormNum == "968")
            {
                if (Doc_Slot.IsHeadSigned)
                {
                    txt_mchd.Visible = false;
                    lbl_mchd.Visible = false;
                }
                else
                {
                    txt_mchd.Visible = true;
                    lbl_mchd.Visible = true;

                    ArrayList results = null;
                    ArrayList columns = null;
                    ArrayList defaults = null;
                    ArrayList displayNames = null;
                    try
                    {
                        // Looks up the warrant GUID linked to the document. If the query fails or
                        // returns no rows, the field falls back to the last value saved under
                        // "Mchd_Guid" when sending.
                        DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("SELECT WARRANT_GUID FROM B2N_WARRANT where id = (SELECT ENVOY_WARRANT_ID FROM B2N_DOCUMENT where ID = '" + Doc_Slot.DocumentId.ToString() + "')", out results, out columns, out defaults, out displayNames);
                        if (results.Count > 0)
                        {
                            warrant_guid = results[0].ToString();
                        }
                    }
                    catch { }
                    if (warrant_guid != "")
                    {
                        txt_mchd.Text = warrant_guid;
                    }
                    else
                    {
                        txt_mchd.Text = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.GetValue("Mchd_Guid");
                    }
                }

            }

            // The signer caption is built from database lookups. An envoy signature is handled
            // first and a head signature afterwards, so when both flags are set the head's name
            // replaces the envoy's.
            string podp_from = "Подписывающее лицо: ";
            string signer = "";
            ArrayList results1 = null;
            ArrayList columns1 = null;
            ArrayList defaults1 = null;
            ArrayList displayNames1 = null;
            if (Doc_Slot.IsEnvoySigned)
            {
                try
                {
                    // The name is formed from the first entries of results1, columns1 and
                    // defaults1, joined with spaces. A failed query leaves signer unchanged.
                    DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select LAST_NAME,FIRST_NAME,PATR_NAME from B2N_PRIVATE_PERSON where id = (select PRIVATE_PERSON_ID from B2N_EMPLOYEE where id = (SELECT EMPLOYEE_ID FROM [Balance2N].[dbo].[B2N_ENVOY] where ID = '" + Doc_Slot.EnvoySignerId.ToString() + "'))", out results1, out columns1, out defaults1, out displayNames1);
                    if (results1.Count > 0)
                    {
                        signer = results1[0].ToString() + " " + columns1[0].ToString() + " " + defaults1[0].ToString();
                    }
                }
                catch { }
                try
                {
                    // The position is appended after a comma even if the name lookup found
                    // nothing, which gives a caption such as ", position".
                    DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select full_name from B2N_EMPLOYEE_POSITION where id = (select POSITION_ID from B2N_EMPLOYEE where id = (SELECT EMPLOYEE_ID FROM [Balance2N].[dbo].[B2N_ENVOY] where ID = '" + Doc_Slot.EnvoySignerId.ToString() + "'))", out results1, out columns1, out defaults1, out displayNames1);
                    if (results1.Count > 0)
                    {
                        signer = signer + ", " + results1[0].ToString();
                    }
                }
                catch { }
            }

            if (Doc_Slot.IsHeadSigned)
            {
                try
                {
                    // The head branch assigns signer instead of appending to it, so it drops
                    // whatever the envoy branch found.
                    DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select LAST_NAME,FIRST_NAME,PATR_NAME from B2N_PRIVATE_PERSON where id = (select PRIVATE_PERSON_ID from B2N_EMPLOYEE where id = '" + Doc_Slot.HeadSignerId.ToString() + "')", out results1, out columns1, out defaults1, out displayNames1);
                    if (results1.Count > 0)
                    {
                        signer = results1[0].ToString() + " " + columns1[0].ToString() + " " + defaults1[0].ToString();
                    }
                }
                catch { }

                try
                {
                    DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select full_name from B2N_EMPLOYEE_POSITION where id = (select POSITION_ID from B2N_EMPLOYEE where id = '" + Doc_Slot.HeadSignerId.ToString() + "')", out results1, out columns1, out defaults1, out displayNames1);
                    if (results1.Count > 0)
                    {
                        signer = signer + ", " + results1[0].ToString();
                    }
                }
                catch { }

                // If neither head lookup produced text, the caption falls back to the slot's own
                // HeadSign value.
                if (signer == "")
                {
                    if (Doc_Slot.IsHeadSigned)
                    {
                        podp_from = podp_from + "Руководитель " + Doc_Slot.HeadSign;
                    }
                    else
                    {
                        podp_from = podp_from + "Представитель " + Doc_Slot.SignedByAuthorizedRepresent;
                    }
                }
            }
            // When an envoy signature finds no rows, the label shows only the prefix.
            lbl_podp.Text = podp_from + signer;
            
        }

        /// <summary>
        /// The entry point for callers. With the API in use it first needs
        /// KELite.ke_outer_call(false) to succeed, and if it fails it returns NotExist without
        /// showing the dialog. Doc_Slot and sfr have to be set before init_form reads them.
        /// </summary>
        public DrasaVex.Domain.Enums.DocumentKonStatus execute(DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo Doc_Slot_)
        {
            if (KELite.use_ke_api())
            {
                if (!KELite.ke_outer_call(false))
                {
                    return DrasaVex.Domain.Enums.DocumentKonStatus.NotExist;
                }
            }
            Doc_Slot = Doc_Slot_;
            sfr = KELite.for_sfr.Contains(Doc_Slot_.DocFormNum);
            // Clears the shared KELite.ke_rosstat flag before this dialog's work begins.
            KELite.ke_rosstat = false;
            init_form();
            // Owned by the open form named "MainForm" when there is one. The call blocks until the
            // dialog closes, and Dialog_Result then holds the outcome of the last send attempt.
            ShowDialog(System.Windows.Forms.Application.OpenForms["MainForm"]);
            return Dialog_Result;
        }
        /// <summary>
        /// Stores the check box as "1" or "0", the values init_form reads back.
        /// </summary>
        private void SaveSettings()
        {
            DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("FNS_Current_SignDate", currentSignDate_check.Checked ? "1" : "0");
        }
        /// <summary>
        /// The cancel button clears the shared error text so nothing is reported, and leaves
        /// Dialog_Result unchanged.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            KELite.KELite_Error_Text = "";
            Close();
        }

        /// <summary>
        /// Runs the checks in this order: the МЧД, then the sign-date question, then the office
        /// code. Any failed check returns with the dialog still open, so the user can correct it
        /// and click again.
        /// </summary>
        private void send_pfr_btn_Click(object sender, EventArgs e)
        {
            string n = System.Environment.NewLine;
            KELite.ke_sfr_mchd = "";
            // An empty МЧД only asks for confirmation. OK continues with KELite.ke_sfr_mchd left
            // empty, and Cancel stops.
            if (txt_mchd.Visible)
            {
                if (str.trim(txt_mchd.Text) == "")
                {
                    if (System.Windows.Forms.MessageBox.Show("Вы отправляете отчетность в СФР не от руководителя, а от представителя организации. При отправке необходимо указать номер МЧД в СФР этого представителя...", "Отправка в СФР", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }
                else
                {
                    System.Guid guid;
                    // Any non-empty text must parse as a GUID. A valid value is stored for the
                    // send and saved as the default for the next document.
                    bool goodGuid = System.Guid.TryParse(txt_mchd.Text, out guid);
                    if( !goodGuid)
                    {
                        System.Windows.Forms.MessageBox.Show("Невозможно отправить отчет, так как указанное значение номера МЧД не имеет формат GUID.", "Отправка документа в СФР", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        KELite.ke_sfr_mchd = txt_mchd.Text;
                        DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("Mchd_Guid", KELite.ke_sfr_mchd);
                    }
                }
            }
            // The question appears only when the box is off and the settings do not mark it as
            // asked. Either answer saves the "asked" mark, and Yes also ticks the box.
            if (!currentSignDate_check.Checked)
            {
                if (!current_signdate_asked)
                {
                    if (System.Windows.Forms.MessageBox.Show("Внимание!" + n +
                        "Вы имеете возможность изменить дату подписания на дату подписания электронной подписью при отправке по каналам связи. Данное изменение будет далее распространено на все документы, отправляемые из программы. При желании изменить это нужно будет изменить соответствующий  признак на форме отправки." + n + n + "Изменить дату подписания?",
                        "Вопрос", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        currentSignDate_check.Checked = true;
                    }
                    DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("Current_SignDate_Q", "1");
                }
            }
            // Checked after the steps above, so the sign-date mark may already be saved when this
            // stops the send.
            if (KELite.sfr_accstream_code == "")
            {
                System.Windows.Forms.MessageBox.Show("Невозможно отправить отчет, так как в комплекте отчетности не указано отделение СФР.", "Невозможно отправить отчет");
                return;
            }


            start_send_pfr();
        }

        /// <summary>
        /// Performs the send after hiding the dialog. It exports the document and creates its flow
        /// when the status is NotExist, and otherwise reuses the stored flow id. The API path
        /// checks and sends inside its own branch. The KE-Lite path then checks and sends through
        /// queue jobs and reads the final status back.
        /// </summary>
        private void start_send_pfr()
        {
            // Saved first, so the sign-date choice persists even if the send fails later.
            SaveSettings();
            ArrayList outFileNames = new ArrayList();
            ArrayList fns_files = new ArrayList(); //Имена выгруженных XMLей для КЭ-Лайт
            List<string> out_filenames;
            string draft_uuid = "";
            bool success;

            object coreObject = null;
            object dsObject = null;
            object jqObject = null;
            object dcpObject = null;
            dynamic found_dc = null;

            string temp_folder = "";

            string allerrors;

            DrasaVex.Client.Main.Export.SenderProperties serprops = null;
            // Clears the shared error fields so that any text found there after this method ran
            // came from this attempt.
            KELite.KELite_Error_File = "";
            KELite.KELite_Error_Text = "";
            KELite.KELite_FLK_Error = "";
            KELite.KELite_Temp_Folder = "";

            Boolean FLK_Exchange = this.FLK_Check.Checked;
            
            // Every early return below leaves NotExist, unless a flow was already created at the
            // KELite.UpdateDocKonGUIDCommand step.
            Dialog_Result = DrasaVex.Domain.Enums.DocumentKonStatus.NotExist;

            // Runs before the version check and the export, so it is applied even if a later step
            // stops the send.
            if (currentSignDate_check.Checked)
            {
                B2Utils.Current_Sign_Date(Doc_Slot.DocumentId.ToString());
            }

            // From here on only the splash wait form is visible. Later messages are owned by
            // "MainForm".
            this.Hide();
            if (!KELite.use_ke_api())
            {
                // A non-API setup must pass KELite.Check_KELiteVersion with 6,24,1 for СФР or
                // 1,10,0 for ПФР. This check returns before the wait form is shown.
                if ((sfr && !KELite.Check_KELiteVersion(6, 24, 1)) || (!sfr && !KELite.Check_KELiteVersion(1, 10, 0)))
                {
                    KELite.KELite_Error_Text = "У Вас установлена устаревшая версия КЭ-Лайт, которая не позволяет отправлять документы в "+(sfr ? "СФР" : "ПФР")+". Рекомедуется обновить КЭ-Лайт!";
                    return;
                }
            }
            KELite.SplashManager1.ShowWaitForm();
            if (KELite.use_ke_api())
            {
                KELite.SplashManager1.SetWaitFormDescription("Загрузка " + "Контур.Экстерн");
            }
            else
            {
                KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля " + "КЭ-Лайт");
            }
            // The KE-Lite path needs an active account. СФР loads "SfrReportDCService" into
            // jqObject and ПФР loads "PfrDCService" into coreObject, and both modes also load the
            // queue and provider services. Each failure closes the wait form and returns.
            if ( !KELite.use_ke_api())
            {
                if (!KELite.has_active_accounts())
                {
                    KELite.SplashManager1.CloseWaitForm();
                    KELite.KELite_Error_Text = "У Вас нет ни одной активной учетной записи КЭ-Лайт. Активируйте существующую или создайте новую учетную запись с помощью пункта меню \"Контур -> Настройки Контур.Экстерн Лайт\".";
                    return;
                }
                if (sfr)
                {
                    if (!KELite.get_core(ref jqObject, "SfrReportDCService"))
                    {
                        KELite.KELite_Error_Text = "Ошибка запуска службы " + "SfrReportDCService";
                        KELite.SplashManager1.CloseWaitForm();
                        return;
                    }
                }
                else
                if (!KELite.get_core(ref coreObject, "PfrDCService"))
                {
                    KELite.KELite_Error_Text = "Ошибка запуска службы " + "PfrDCService";
                    KELite.SplashManager1.CloseWaitForm();
                    return;
                }
                
                if (!KELite.get_core(ref dsObject, "JobQueueService"))
                {
                    KELite.KELite_Error_Text = "Ошибка запуска службы " + "JobQueueService";
                    KELite.SplashManager1.CloseWaitForm();
                    return;
                }
                if (!KELite.get_core(ref dcpObject, "DCProviderService"))
                {
                    KELite.KELite_Error_Text = "Ошибка запуска службы " + "DCProviderService";
                    KELite.SplashManager1.CloseWaitForm();
                    return;
                }
            }

            // Only a document with no flow yet is exported and gets a new flow. Any other status
            // goes to the else branch and reuses the saved DocKonGuid.
            if (Doc_Slot.DocKonStatus == DrasaVex.Domain.Enums.DocumentKonStatus.NotExist)
            {
                KELite.SplashManager1.SetWaitFormDescription("Выгрузка документа");
                switch (Doc_Slot.DocFormNum)
                {
                    
                    default:
                        // Each send gets a new folder under the system temp path, named by a fresh
                        // GUID and published in KELite.KELite_Temp_Folder.
                        string tempdir = System.IO.Path.GetTempPath();
                        Guid guid = System.Guid.NewGuid();
                        temp_folder = System.IO.Path.Combine(tempdir, guid.ToString());
                        KELite.KELite_Temp_Folder = temp_folder; // для каждой сессии создаем новый каталог

                        DrasaVex.Client.Main.Export.Exporter exporter;
                        exporter = new DrasaVex.Client.Main.Export.Exporter();
                        exporter.Sender = serprops;
                        // Schema checking during export follows the format-logic check box.
                        exporter.CheckSchema = FLK_Exchange;
                        
                        if (exporter.ExportDocument(Doc_Slot.DocumentId.Value, temp_folder))
                        {

                            out_filenames = exporter.ExportResult.AllFileNames();

                            // With the check on, critical errors stop the send. Lesser errors open
                            // KELite_FLK with the HTML log, and the send continues only if that
                            // window returns true. With no errors, no window appears.
                            if (FLK_Exchange)
                            {
                                if (exporter.ExportResult.HasCriticalErrors())
                                {
                                    KELite.SplashManager1.CloseWaitForm();
                                    KELite.KELite_Error_Text = "При проверке отчета на форматно-логический контроль произошла критическая ошибка: " + System.Environment.NewLine + exporter.ExportResult.GetFirstCriticalErrorText();
                                    return;
                                }
                                else
                                if (out_filenames.Count > 0)
                                {
                                    KELite_FLK frmFLK;
                                    
                                    frmFLK = new KELite_FLK();
                                    string flfHtmlReport = exporter.ExportResult.BuildLogReportText(DrasaVex.Client.Main.Export.ExchangeReportFormat.Html, null);

                                    Boolean flag = !(exporter.ExportResult.MaxErrorLevel() == DrasaVex.Enums.ErrorLevel.None);
                                    if (flag)
                                    {
                                        KELite.SplashManager1.CloseWaitForm();
                                        bool fd_good = frmFLK.execute(flfHtmlReport);
                                        if (!fd_good)
                                        {
                                            return;
                                        }
                                        KELite.SplashManager1.ShowWaitForm();
                                    }
                                } 
                            }
                        }
                        else
                        {
                    
                            KELite.SplashManager1.CloseWaitForm();
                            // When the user aborted the export, the method returns without setting
                            // any error text.
                            if (!exporter.ExportResult.AbortedByUser)
                            {
                                if (exporter.ExportResult.HasErrorToShow())
                                {
                                    KELite.KELite_Error_Text = exporter.ExportResult.GetErrorToShow();
                                }
                                else
                                {
                                    KELite.KELite_Error_Text = "При выгрузке произошла ошибка.";
                                }
                                
                            }
                            return;
                        }

                        break;

                }
                // Two guards follow: no exported files at all, then no names left once blank ones
                // are dropped. For example, ["a.xml", " "] leaves fns_files as ["a.xml"].
                if (out_filenames.Count == 0)
                {
                    KELite.SplashManager1.CloseWaitForm();
                    KELite.KELite_Error_Text = "Документ не был выгружен, поэтому отправка невозможна.";
                    return;
                }

                foreach (string file_name in out_filenames)
                {
                    if (str.trim(file_name) != "")
                    {
                        fns_files.Add(file_name);
                    }
                }
                if (fns_files.Count == 0)
                {
                    KELite.SplashManager1.CloseWaitForm();
                    KELite.KELite_Error_Text = "Документ не выгружен или выгружен некорректно, поэтому отправка невозможна.";
                    return;
                }

                KELite.SplashManager1.SetWaitFormDescription("Создание документооборота");
                if (!KELite.use_ke_api())
                {
                    try
                    {
                        // СФР creates the flow from the first file only, through jqObject. ПФР
                        // passes every file, along with the empty outFileNames list, to
                        // coreObject.
                        switch (Doc_Slot.DocFormNum)
                        {
                            
                            default:
                                if (sfr) {
                                    found_dc = ((dynamic)jqObject).CreateDCFromFile(fns_files[0].ToString());
                                } else
                                {
                                    found_dc = ((dynamic)coreObject).CreateDCFromFiles(fns_files, outFileNames);
                                }
                                
                                break;
                                
                        }

                    }
                    catch (System.Exception se)
                    {
                        KELite.SplashManager1.CloseWaitForm();
                        KELite.KELite_Error_Text = "Ошибка создания документооборота: " + se.Message;
                        return;
                    }

                    if (found_dc == null)
                    {
                        KELite.SplashManager1.CloseWaitForm();
                        KELite.KELite_Error_Text = "Ошибка создания документооборота: КЭ-Лайт завершил операцию без ошибок, но документооборот не создан.";
                        return;
                    }

                    // The new flow id is saved on the document and the result becomes Created.
                    // Control then continues to the check and send steps below.
                    draft_uuid = found_dc.Id;
                    DrasaVex.Domain.DocumentLight.Command.UpdateDocKonGUIDCommand.Execute((System.Guid)Doc_Slot.DocumentId, draft_uuid);
                    Dialog_Result = DrasaVex.Domain.Enums.DocumentKonStatus.Created;
                }
                else
                {
                    KELite.SplashManager1.SetWaitFormDescription("Создание документооборота");
                    // The API path uses the form number as the template id and sends only the
                    // first exported file. The stopwatch covers both creation and checking.
                    KELite.ke_template_id = Doc_Slot.DocFormNum;
                    dTimer = new System.Diagnostics.Stopwatch();
                    dTimer.Restart();
                    if (!KELite.ke_create_sfr_draft(fns_files[0].ToString()))
                    {
                        dTimer.Stop();
                        KELite.KELite_Error_Text = KELite.ke_error;
                        KELite.SplashManager1.CloseWaitForm();
                        return;
                    }
                    KELite.SplashManager1.SetWaitFormDescription("Проверка документа");
                    if (!KELite.ke_check_draft(true, false))
                    {
                        dTimer.Stop();
                        KELite.KELite_Error_Text = KELite.ke_error;
                        KELite.SplashManager1.CloseWaitForm();
                        return;
                    }
                    // Logs the account id, the draft id, the elapsed seconds and the trace id
                    // against the document once the check has passed.
                    DrasaVex.Client.Desktop.Module.Interface.INewEvent evt = global::Unity.UnityContainerExtensions.Resolve<DrasaVex.Client.Desktop.Module.Interface.INewEvent>(CommonServiceLocator.ServiceLocator.Current.GetInstance<global::Unity.IUnityContainer>(), new global::Unity.Resolution.ResolverOverride[0]);
                    evt.Create(DrasaVex.Domain.EventLog.EventType.ElectronicRegistersNDFL6, Doc_Slot.DocumentId.Value, "ID сессии: " + KELite.ke_account_id + "_" + KELite.ke_draft_id + " Время = " + dTimer.Elapsed.TotalSeconds.ToString() + " TraceId = " + KELite.ke_trace_id);
                    allerrors = KELite.ke_check_errors();
                    // When the check finds errors, they are written to a temp file, shown in
                    // KELite_Check_Errors and the file is deleted. Dialog_Result stays NotExist,
                    // while KELite_Error_File still holds the path of the deleted file.
                    if (KELite.ke_errors)
                    {
                        KELite.SplashManager1.CloseWaitForm();
                        string file_path = System.IO.Path.GetTempFileName();
                        System.IO.File.WriteAllText(file_path, allerrors);
                        KELite.KELite_Error_File = file_path;
                        KELite_Check_Errors fce = new KELite_Check_Errors();
                        fce.execute(DrasaVex.Domain.Enums.DocumentKonStatus.CheckedErrors, KELite.KELite_Error_File);
                        if (System.IO.File.Exists(KELite.KELite_Error_File))
                        {
                            try{
                            System.IO.File.Delete(KELite.KELite_Error_File);
                            }
                            catch{}
                        }
                        return;
                    }
                    KELite.SplashManager1.SetWaitFormDescription("Отправка документа" + (KELite.ke_test_mode? "\n(тестовый)" : ""));
                    // Restarted so that the second log entry times only the send.
                    dTimer.Restart();
                    if (!KELite.ke_send_draft())
                    {
                        dTimer.Stop();
                        KELite.KELite_Error_Text = KELite.ke_error;
                        KELite.SplashManager1.CloseWaitForm();
                        return;
                    }
                    KELite.SplashManager1.CloseWaitForm();
                    dTimer.Stop();
                    // The sent flow id is read from the JSON answer at "task-result:id" and stored
                    // as account id, underscore, flow id, for example "A1_D7". The status then
                    // moves from NotExist to CheckedOK.
                    draft_uuid = KELite.json_get_value(KELite.ke_answer, "task-result:id", true);
                    DrasaVex.Domain.DocumentLight.Command.UpdateDocKonGUIDCommand.Execute((System.Guid)Doc_Slot.DocumentId, KELite.ke_account_id + "_" + draft_uuid);
                    evt = global::Unity.UnityContainerExtensions.Resolve<DrasaVex.Client.Desktop.Module.Interface.INewEvent>(CommonServiceLocator.ServiceLocator.Current.GetInstance<global::Unity.IUnityContainer>(), new global::Unity.Resolution.ResolverOverride[0]);
                    evt.Create(DrasaVex.Domain.EventLog.EventType.ElectronicDICsSent, Doc_Slot.DocumentId.Value, "ID сессии: " + KELite.ke_account_id + "_" + draft_uuid + " Время = " + dTimer.Elapsed.TotalSeconds.ToString() + " TraceId = " + KELite.ke_trace_id);
                    DrasaVex.Domain.DocumentLight.Command.UpdateDocKonStatusCommand.Execute((System.Guid)Doc_Slot.DocumentId, DrasaVex.Domain.Enums.DocumentKonStatus.NotExist, DrasaVex.Domain.Enums.DocumentKonStatus.CheckedOK);
                    Dialog_Result = DrasaVex.Domain.Enums.DocumentKonStatus.CheckedOK;
                    System.Windows.Forms.MessageBox.Show("Отчет отправлен в СФР.", "Отправка отчета");
                    return;
                }
            }
            else
            {
                draft_uuid = Doc_Slot.DocKonGuid;
            }

            // From here on, this is the non-API path only. jqObject, coreObject and dcpObject are
            // null here if the API is in use. For a document that is not NotSent, the API path
            // returns before these calls.
            if (KELite.use_ke_api())
            {
                KELite.SplashManager1.CloseWaitForm();
                KELite.KELite_Error_Text = "Отправка документа с текущим статусом через Контур.Экстерн невозможна.";
                return;
            }
            // Asks the KE-Lite service whether the flow can be checked. When it can, a queue job
            // named by a prefix plus the flow id is run: "70" for СФР and "50" for ПФР, so "abc"
            // becomes "70abc".
            if (sfr)
            {
                success = ((dynamic)jqObject).CanCheck(draft_uuid);
            }
            else
            {
                success = ((dynamic)coreObject).CanCheck(draft_uuid);
            }
            if (success)
            { 
                KELite.SplashManager1.SetWaitFormDescription("Проверка документа");
                try
                {
                    KELite.Run_Queue((sfr ? "70" : "50") + draft_uuid);
                }
                catch (System.Exception pe)
                {
                    KELite.SplashManager1.CloseWaitForm();
                    KELite.KELite_Error_Text = "В процессе проверки отчета произошла ошибка: " + pe.Message;
                    return;
                }
                // Errors raised while handling the check job come back through KELite_Error_Text.
                // They are shown, cleared, and the send still goes on.
                KELite.Event_Catcher_Local();

                if (KELite.KELite_Error_Text != "")
                {
                    KELite.SplashManager1.CloseWaitForm();
                    System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms["MainForm"], "В процессе проверки отчета произошла ошибка: " + System.Environment.NewLine + System.Environment.NewLine + KELite.KELite_Error_Text, "Ошибка");
                    KELite.SplashManager1.ShowWaitForm();
                    KELite.KELite_Error_Text = "";
                }
            }

            // The flow must still exist after the check. Both an exception and a null result stop
            // the send.
            try
            {
                found_dc = ((dynamic)dcpObject).FindDCById(draft_uuid); 
            }
            catch
            {
                KELite.SplashManager1.CloseWaitForm();
                KELite.KELite_Error_Text = "Документооборот создан, но не найден после проверки. Отправка невозможна.";
                return;
            }

            if (found_dc == null)
            {
                KELite.SplashManager1.CloseWaitForm();
                KELite.KELite_Error_Text = "Документооборот создан, но не найден после проверки. Отправка невозможна.";
                return;
            }


            // A refusal from CanSend stops the send before any queue job runs.
            if (sfr)
            {
                success = ((dynamic)jqObject).CanSend(draft_uuid);
            }
            else
            {
                success = ((dynamic)coreObject).CanSend(draft_uuid);
            }
            
            if (!success)
            {
                KELite.SplashManager1.CloseWaitForm();
                KELite.KELite_Error_Text = "Получен отказ в отправке документа от программы КЭ-Лайт: форма не поддерживается или этот документ уже отправлялся. Отправка невозможна.";
                return;
            }
            KELite.SplashManager1.SetWaitFormDescription("Отправка документа в "+(sfr ? "СФР" : "ПФР"));
            try
            {
                // The send job follows the same naming as the check job, with the prefix "80" for
                // СФР and "60" for ПФР.
                KELite.Run_Queue((sfr ? "80" : "60") + draft_uuid);
            }
            catch (System.Exception pe)
            {
                KELite.SplashManager1.CloseWaitForm();
                KELite.KELite_Error_Text = "Во время отправки отчета в " + (sfr ? "СФР" : "ПФР") + " произошла ошибка: " + pe.Message;
                return;
            }
            // Errors from the send job are shown and cleared. The flow is then looked up again to
            // read its real status.
            KELite.Event_Catcher_Local();
            KELite.SplashManager1.CloseWaitForm();
            if (KELite.KELite_Error_Text != "")
            {
                System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms["MainForm"], "Во время отправки отчета в "+(sfr ? "СФР" : "ПФР") + " произошла ошибка: " + System.Environment.NewLine + System.Environment.NewLine + KELite.KELite_Error_Text, "Ошибка");
                KELite.KELite_Error_Text = "";
            }
            found_dc = null;
            found_dc = ((dynamic)dcpObject).FindDCById(draft_uuid);

            if (found_dc == null)
            {
                KELite.KELite_Error_Text = "Документооборот с указанным номером не найден в базе данных КЭ-Лайт.";
                return;
            }
            else
            {
                // Maps the Kontur status. NotExist and Created leave Dialog_Result as it was, and
                // CheckedErrors passes through with a warning. Any other status counts as sent,
                // giving CheckedOK for СФР and KonTransfer for ПФР.
                DrasaVex.Domain.Enums.DocumentKonStatus DocStatus = KELite.DocumentKonStatusByKonturStatus(found_dc.Status);

                switch (DocStatus)
                {
                    case DrasaVex.Domain.Enums.DocumentKonStatus.NotExist:
                    case DrasaVex.Domain.Enums.DocumentKonStatus.Created:
                        break;
                    case DrasaVex.Domain.Enums.DocumentKonStatus.CheckedErrors:
                        Dialog_Result = DocStatus;
                        System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms["MainForm"], "Документ не был отправлен в " + (sfr ? "СФР" : "ПФР") + " из-за ошибок.", "Отправка в "+(sfr ? "СФР" : "ПФР"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;
                    default:
                        Dialog_Result = sfr ? DrasaVex.Domain.Enums.DocumentKonStatus.CheckedOK : DrasaVex.Domain.Enums.DocumentKonStatus.KonTransfer;
                        System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms["MainForm"], "Документ отправлен в " + (sfr ? "СФР" : "ПФР") + ".", "Отправка в "+(sfr ? "СФР" : "ПФР"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                }
            }
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            // Shows the XML for the current slot so it can be viewed before sending.
            KELite.Show_XML(Doc_Slot, null, true);
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            DrasaVex.Client.Main.Controller.Print.B2StandardPrint b2RegularPrint = new DrasaVex.Client.Main.Controller.Print.B2StandardPrint();
            b2RegularPrint.StandardPrint((System.Guid)Doc_Slot.DocumentId);
        }

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // The standard designer cleanup, which frees the component container when one was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_PFR_Send));
            this.close_btn = new DevExpress.XtraEditors.SimpleButton();
            this.send_pfr_btn = new DevExpress.XtraEditors.SimpleButton();
            this.FLK_Check = new DevExpress.XtraEditors.CheckEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.text_pfr_lbl = new DevExpress.XtraEditors.LabelControl();
            this.doc_name_lbl = new DevExpress.XtraEditors.LabelControl();
            this.np_name_lbl = new DevExpress.XtraEditors.LabelControl();
            this.currentSignDate_check = new DevExpress.XtraEditors.CheckEdit();
            this.txt_mchd = new System.Windows.Forms.TextBox();
            this.lbl_mchd = new System.Windows.Forms.Label();
            this.lbl_podp = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.FLK_Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentSignDate_check.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // close_btn
            // 
            this.close_btn.Image = ((System.Drawing.Image)(resources.GetObject("close_btn.Image")));
            this.close_btn.Location = new System.Drawing.Point(516, 303);
            this.close_btn.Name = "close_btn";
            this.close_btn.Size = new System.Drawing.Size(123, 30);
            this.close_btn.TabIndex = 0;
            this.close_btn.Text = "Отмена";
            this.close_btn.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // send_pfr_btn
            // 
            this.send_pfr_btn.Image = ((System.Drawing.Image)(resources.GetObject("send_pfr_btn.Image")));
            this.send_pfr_btn.Location = new System.Drawing.Point(377, 303);
            this.send_pfr_btn.Name = "send_pfr_btn";
            this.send_pfr_btn.Size = new System.Drawing.Size(123, 30);
            this.send_pfr_btn.TabIndex = 0;
            this.send_pfr_btn.Text = "Отправить";
            this.send_pfr_btn.Click += new System.EventHandler(this.send_pfr_btn_Click);
            // 
            // FLK_Check
            // 
            this.FLK_Check.Location = new System.Drawing.Point(39, 176);
            this.FLK_Check.Name = "FLK_Check";
            this.FLK_Check.Properties.Caption = "Перед отправкой на сервер провести собственный форматно-логический контроль";
            this.FLK_Check.Size = new System.Drawing.Size(488, 19);
            this.FLK_Check.TabIndex = 5;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit1.EditValue = ((object)(resources.GetObject("pictureEdit1.EditValue")));
            this.pictureEdit1.Location = new System.Drawing.Point(39, 21);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.ZoomAccelerationFactor = 1D;
            this.pictureEdit1.Size = new System.Drawing.Size(49, 49);
            this.pictureEdit1.TabIndex = 6;
            // 
            // text_pfr_lbl
            // 
            this.text_pfr_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.text_pfr_lbl.Appearance.Options.UseFont = true;
            this.text_pfr_lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.text_pfr_lbl.Location = new System.Drawing.Point(105, 39);
            this.text_pfr_lbl.Name = "text_pfr_lbl";
            this.text_pfr_lbl.Size = new System.Drawing.Size(463, 18);
            this.text_pfr_lbl.TabIndex = 7;
            this.text_pfr_lbl.Text = "Вы собираетесь отправить в ПФР через КЭ-Лайт следующий документ:";
            // 
            // doc_name_lbl
            // 
            this.doc_name_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.doc_name_lbl.Appearance.Options.UseFont = true;
            this.doc_name_lbl.Appearance.Options.UseTextOptions = true;
            this.doc_name_lbl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.doc_name_lbl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.doc_name_lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.doc_name_lbl.Location = new System.Drawing.Point(39, 88);
            this.doc_name_lbl.Name = "doc_name_lbl";
            this.doc_name_lbl.Size = new System.Drawing.Size(603, 38);
            this.doc_name_lbl.TabIndex = 7;
            this.doc_name_lbl.Text = "СЗВ-М за период: 1 квартал 2018 года";
            // 
            // np_name_lbl
            // 
            this.np_name_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.np_name_lbl.Appearance.Options.UseFont = true;
            this.np_name_lbl.Appearance.Options.UseTextOptions = true;
            this.np_name_lbl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.np_name_lbl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.np_name_lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.np_name_lbl.Location = new System.Drawing.Point(39, 132);
            this.np_name_lbl.Name = "np_name_lbl";
            this.np_name_lbl.Size = new System.Drawing.Size(626, 38);
            this.np_name_lbl.TabIndex = 7;
            this.np_name_lbl.Text = "Налогоплательщик: Организация";
            // 
            // currentSignDate_check
            // 
            this.currentSignDate_check.Location = new System.Drawing.Point(39, 201);
            this.currentSignDate_check.Name = "currentSignDate_check";
            this.currentSignDate_check.Properties.Caption = "Изменить Дату подписания на текущую";
            this.currentSignDate_check.Size = new System.Drawing.Size(488, 19);
            this.currentSignDate_check.TabIndex = 8;
            // 
            // txt_mchd
            // 
            this.txt_mchd.Location = new System.Drawing.Point(109, 254);
            this.txt_mchd.Name = "txt_mchd";
            this.txt_mchd.Size = new System.Drawing.Size(279, 21);
            this.txt_mchd.TabIndex = 9;
            // 
            // lbl_mchd
            // 
            this.lbl_mchd.AutoSize = true;
            this.lbl_mchd.Location = new System.Drawing.Point(9, 257);
            this.lbl_mchd.Name = "lbl_mchd";
            this.lbl_mchd.Size = new System.Drawing.Size(91, 13);
            this.lbl_mchd.TabIndex = 10;
            this.lbl_mchd.Text = "UUID МЧД в СФР";
            // 
            // lbl_podp
            // 
            this.lbl_podp.AutoSize = true;
            this.lbl_podp.Location = new System.Drawing.Point(42, 228);
            this.lbl_podp.Name = "lbl_podp";
            this.lbl_podp.Size = new System.Drawing.Size(321, 13);
            this.lbl_podp.TabIndex = 11;
            this.lbl_podp.Text = "Подписывающее лицо: руководитель Иванов Иван Иванович";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButton3);
            this.groupBox1.Controls.Add(this.labelControl5);
            this.groupBox1.Controls.Add(this.simpleButton4);
            this.groupBox1.Controls.Add(this.labelControl4);
            this.groupBox1.Location = new System.Drawing.Point(12, 290);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(266, 45);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Просмотреть перед подписанием и отправкой";
            // 
            // simpleButton3
            // 
            this.simpleButton3.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton3.Image")));
            this.simpleButton3.Location = new System.Drawing.Point(16, 18);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(23, 21);
            this.simpleButton3.TabIndex = 8;
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(66, 51);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(123, 13);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Печатная форма отчета";
            this.labelControl5.Visible = false;
            // 
            // simpleButton4
            // 
            this.simpleButton4.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton4.Image")));
            this.simpleButton4.Location = new System.Drawing.Point(16, 47);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(23, 21);
            this.simpleButton4.TabIndex = 8;
            this.simpleButton4.Visible = false;
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(65, 22);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(88, 13);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "XML-файл отчета";
            // 
            // KELite_PFR_Send
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 344);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbl_podp);
            this.Controls.Add(this.lbl_mchd);
            this.Controls.Add(this.txt_mchd);
            this.Controls.Add(this.currentSignDate_check);
            this.Controls.Add(this.np_name_lbl);
            this.Controls.Add(this.doc_name_lbl);
            this.Controls.Add(this.text_pfr_lbl);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.FLK_Check);
            this.Controls.Add(this.send_pfr_btn);
            this.Controls.Add(this.close_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KELite_PFR_Send";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Отправка документов в ПФР через КЭ-Лайт";
            ((System.ComponentModel.ISupportInitialize)(this.FLK_Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentSignDate_check.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
#pragma warning restore 1591
