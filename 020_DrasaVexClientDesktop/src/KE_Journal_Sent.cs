/*
 * Shows a journal of reports sent through a reporting service, reached through the KELite calls.
 * The constructor lists usable signing certificates from the current user's personal store. If the
 * saved certificate is among them, it signs in at once. do_auth signs in with the selected
 * certificate and fills the account list with the accounts allowed for it. load_docs fetches the
 * document flows for the selected account, turns each into an authority, status and period, and
 * adds the rows that pass the filter combo boxes. vkl_kontr decides whether a filter change
 * triggers a reload. cert_sn and acc_ids are index-parallel to the certificate and account lists.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Core;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Desktop
{
  public class KE_Journal_Sent : Form
  {
    /// <summary>
    /// Picks test or production credentials in do_auth; it is set only through
    /// chk_test_cert_CheckedChanged.
    /// </summary>
    bool           test_ke;
    /// <summary>
    /// While false, filter combo index changes neither update the filter fields nor reload, so code
    /// can set SelectedIndex without starting a server call.
    /// </summary>
    bool           vkl_kontr;
    /// <summary>
    /// When true, load_docs also shows non-final statuses and the request/demand documents it
    /// otherwise hides; it can only be switched on in debug builds, where the checkbox is visible.
    /// </summary>
    bool           see_all;
    /// <summary>
    /// Filter values are the SelectedIndex of the matching combo box, where 0 means no filtering;
    /// load_docs compares them against fixed index numbers.
    /// </summary>
    int filter_doc_type;
    int filter_doc_status;
    int filter_doc_datesend;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btn_exit;
    private System.Windows.Forms.Label lbl_info;
    private System.Windows.Forms.DataGridView data_table;
    private System.Windows.Forms.Label lbl_wait;
    private System.Windows.Forms.Button btn_docflows;
    private System.Windows.Forms.Label lbl_choose_cert;
    private System.Windows.Forms.Label lbl_choose_account;
    private System.Windows.Forms.CheckBox chk_test_cert;
    private System.Windows.Forms.ComboBox list_certs;
    private System.Windows.Forms.ComboBox list_accounts;
    private System.Windows.Forms.Button btn_auth;
    private System.Windows.Forms.Label lbl_kontr_organ;
    private System.Windows.Forms.ComboBox cmb_kontr_organ;
    private System.Windows.Forms.Label lbl_status;
    private System.Windows.Forms.ComboBox cmb_status;
    private System.Windows.Forms.Label lbl_datesend;
    private System.Windows.Forms.ComboBox cmb_datesend;
    private System.Windows.Forms.CheckBox chk_see_all;
    private System.Windows.Forms.DataGridViewTextBoxColumn contr_organ;
    private System.Windows.Forms.DataGridViewTextBoxColumn vid;
    private System.Windows.Forms.DataGridViewTextBoxColumn receiver;
    private System.Windows.Forms.DataGridViewTextBoxColumn ke_status;
    private System.Windows.Forms.DataGridViewTextBoxColumn date_of_send;
    private System.Windows.Forms.DataGridViewTextBoxColumn period;
    private System.Windows.Forms.DataGridViewTextBoxColumn payer_inn;

    /// <summary>
    /// Serial numbers of the listed certificates, at the same index as their entry in list_certs.
    /// </summary>
    System.Collections.ArrayList cert_sn = new System.Collections.ArrayList();
    /// <summary>
    /// Account ids returned by the server, at the same index as their entry in list_accounts.
    /// </summary>
    System.Collections.ArrayList acc_ids = new System.Collections.ArrayList();

    public KE_Journal_Sent()
    {
      InitializeComponent();
      string serial_num;
      // Both settings are written back elsewhere in this class: Journal_Test_Auth by the test
      // checkbox handler and Journal_Cert after a successful sign-in.
      string sval=LocalSettings.GetValue("Journal_Test_Auth");
      string cert=LocalSettings.GetValue("Journal_Cert");
      if (sval=="1") chk_test_cert.Checked=true;
      else           chk_test_cert.Checked=false;
      // Outside debug builds the test server option is forced off and hidden, so do_auth always
      // uses production credentials.
      if (!B2LocalContext.IsDebug)
      {
        chk_test_cert.Checked=false;
        chk_test_cert.Visible=false;
      }
      chk_see_all.Checked=false;
      chk_see_all.Visible=false;
      if (B2LocalContext.IsDebug) chk_see_all.Visible=true;
      cmb_kontr_organ.SelectedIndex=0;
      cmb_status.SelectedIndex=0;
      cmb_datesend.SelectedIndex=0;
      filter_doc_datesend=0;
      filter_doc_type=0;
      filter_doc_status=0;
      vkl_kontr=false;
      list_accounts.Items.Clear();
      list_accounts.Enabled=false;
      list_certs.Items.Clear();
      buttons_off();
      btn_exit.Enabled=true;
      btn_docflows.Enabled=false;
      System.Security.Cryptography.X509Certificates.X509Store store=new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My);
      store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);
      System.Security.Cryptography.X509Certificates.X509Certificate2Collection certs=store.Certificates;
      cert_sn.Clear();
      btn_auth.Enabled=false;
      int nom=-1;
      for (int i=0; i<certs.Count; i++)
      {
        // A certificate is listed only if it has a private key, a public key algorithm whose
        // friendly name contains GOST in Cyrillic or Latin letters, and an expiry later than the
        // start of today.
        if (certs[i].HasPrivateKey)
        {
          if (certs[i].PublicKey.Oid.FriendlyName.IndexOf("ГОСТ")>=0 || certs[i].PublicKey.Oid.FriendlyName.IndexOf("GOST")>=0)
          {
            if (certs[i].NotAfter>DateTime.Today)
            {
              serial_num=certs[i].GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false);
              list_certs.Items.Add(serial_num+" до "+certs[i].NotAfter.ToShortDateString()+" "+certs[i].NotAfter.ToLongTimeString());
              cert_sn.Add(certs[i].GetSerialNumberString());
              // Remembers the list position of the certificate saved by the last successful
              // sign-in, if it is still valid.
              if (cert!="" && certs[i].GetSerialNumberString()==cert) nom=cert_sn.Count-1;
            }            
          }
        }
      }
      store.Close();
      if (list_certs.Items.Count>0) 
      {
        lbl_choose_cert.Enabled=true;
        list_certs.Enabled=true;
        btn_auth.Enabled=true;
        // Setting SelectedIndex fires list_certs_SelectedIndexChanged, which clears accounts and
        // sets the filter fields to 0, 0 and 3. do_auth must run after it, or that handler would
        // wipe what do_auth loaded.
        if (nom>-1)
        {
          list_certs.SelectedIndex=nom;
          do_auth(false);
        }
        else list_certs.SelectedIndex=0;
      }
    }

    private void button1_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Имя периода по датам
    /// </summary>
    /// <param name="p_start">Начало периода</param>
    /// <param name="p_end">Конец периода</param>
    private string period_name(string p_start, string p_end, bool pfr=false)
    {
      // Equal start and end strings give an empty name.
      if (p_start==p_end) return "";
      string mes;
      string file_year;
      string date_beg;
      string date_end;
      // Expects ISO-like strings such as "2023-04-01T00:00:00". The year is the first four
      // characters, and each date becomes day.month, so 2023-04-01 to 2023-06-30 becomes
      // "01.04"/"30.06" and returns quarter 2 of 2023.
      file_year=str.left(p_start, 4);     
      date_beg=str.mid(p_start, 9, 2)+"."+str.mid(p_start, 6, 2);
      date_end=str.mid(p_end, 9, 2)+"."+str.mid(p_end, 6, 2);
      if (date_beg=="01.01" && date_end=="31.12") return "год "+file_year;
      if (date_beg=="01.01" && date_end=="30.06") return "1 полугодие "+file_year;
      if (date_beg=="01.01" && date_end=="31.03") return "1 квартал "+file_year;
      if (date_beg=="01.07" && date_end=="31.12") return "2 полугодие "+file_year;
      if (date_beg=="01.04" && date_end=="30.06") return "2 квартал "+file_year;
      if (date_beg=="01.07" && date_end=="30.09") return "3 квартал "+file_year;
      if (date_beg=="01.10" && date_end=="31.12") return "4 квартал "+file_year;
      if (date_beg=="01.01" && date_end=="30.09") return "9 месяцев "+file_year;
      // Any pair that is not a standard half-year, quarter or nine months is named by the month of
      // the period end. For example, 2023-03-01 to 2023-03-31 gives "31.03", month "03", so March
      // 2023.
      mes=str.right(date_end, 2);
      if (mes=="01") return "январь "+file_year;
      if (mes=="02") return "февраль "+file_year;
      if (mes=="03") return "март "+file_year;
      if (mes=="04") return "апрель "+file_year;
      if (mes=="05") return "май "+file_year;
      if (mes=="06") return "июнь "+file_year;
      if (mes=="07") return "июль "+file_year;
      if (mes=="08") return "август "+file_year;
      if (mes=="09") return "сентябрь "+file_year;
      if (mes=="10") return "октябрь "+file_year;
      if (mes=="11") return "ноябрь "+file_year;
      if (mes=="12") return "декабрь "+file_year;
      return "";
    }

    /// <summary>
    /// Disables the filter and action controls and hides the wait label; Refresh repaints at once
    /// because the slow work that follows runs on the UI thread.
    /// </summary>
    private void buttons_off()
    {
      lbl_wait.Visible=false;
      btn_exit.Enabled=false;
      lbl_kontr_organ.Enabled=false;
      cmb_kontr_organ.Enabled=false;
      lbl_status.Enabled=false;
      cmb_status.Enabled=false;
      cmb_datesend.Enabled=false;
      lbl_datesend.Enabled=false;
      btn_auth.Enabled=false;
      btn_docflows.Enabled=false;
      this.Refresh();
    }

    private void buttons_on()
    {
      btn_exit.Enabled=true;
      lbl_kontr_organ.Enabled=true;
      cmb_kontr_organ.Enabled=true;
      lbl_status.Enabled=true;
      cmb_status.Enabled=true;
      cmb_datesend.Enabled=true;
      lbl_datesend.Enabled=true;
      btn_auth.Enabled=true;
      btn_docflows.Enabled=true;
      this.Refresh();
    }

    private void btn_docflows_Click(object sender, EventArgs e)
    {
      // vkl_kontr stays false during the load; afterwards filter changes reload the list
      // automatically.
      vkl_kontr=false;
      load_docs();
      vkl_kontr=true;
    }

    /// <summary>
    /// Downloads all document flows for the selected account, then applies every filter locally, so
    /// each filter change repeats the full download.
    /// </summary>
    void load_docs()
    {
      string doc_num;
      string doc_name;
      string doc_period;
      string ke_type;
      string doc_rec;
      string doc_frec;
      string doc_stat;
      string doc_status;
      string sdate;
      string payerinn;
      string per_beg;
      string per_end;
      string ke_status;
      bool fo;
      DateTime dt_of_send;
      DateTime dt_today;
      TimeSpan dt_diff;
      int days;
      int kol;
      bool ok_type;
      bool ok_stat;
      bool ok_datesend;
      // Failures at any stage return early. The two failures after buttons_off re-enable the
      // controls first; an earlier exit leaves them as they were.
      if (!KELite.use_ke_api()) return;
      kol=0;
      buttons_off();
      lbl_wait.Text="Получение документооборотов из Контур.Экстерн";
      lbl_wait.Visible=true;
      lbl_wait.Refresh();
      // The account id is taken from acc_ids at the selected list position, so an account must be
      // selected before this runs.
      KELite.ke_account_id=acc_ids[list_accounts.SelectedIndex].ToString();
      if (!KELite.ke_command("get_docflows", false, true))
      {
        lbl_wait.Visible=false;
        buttons_on();
        return;
      }
      lbl_wait.Text="Разбор документооборотов из Контур.Экстерн";
      lbl_wait.Refresh();
      if (!KELite.json_start_array(KELite.ke_answer, "docflows-page-item", false))
      {
        lbl_wait.Visible=false;
        buttons_on();
        return;
      }
      dt_today=DateTime.Today;
      // Rows are cleared before parsing, so kol counts the rows added in this pass and indexes
      // each new row directly.
      data_table.Rows.Clear();
      do
      {
        doc_num=KELite.json_get_array_value("id");
        doc_name=KELite.json_get_array_value("form-shortname");
        ke_type=KELite.json_get_array_value("type");
        doc_rec=KELite.json_get_array_value("recipient");
        doc_frec=KELite.json_get_array_value("final-recipient");
        // When the recipient and the final recipient differ, both are shown as "recipient->final".
        if (doc_rec!=doc_frec) doc_frec=doc_rec+"->"+doc_frec;      
        ke_status=KELite.json_get_array_value("status");
        doc_stat=KELite.json_get_array_value("success-state");
        sdate="";
        sdate=KELite.json_get_array_value("send-date");
        // Cuts the timestamp to its first 19 characters and replaces T with a space, so
        // "2023-05-10T12:34:56.123+03:00" becomes "2023-05-10 12:34:56", which is both shown and
        // parsed.
        sdate=str.left(sdate, 19);
        sdate=str.replace(sdate, "T", " ");
        dt_of_send=Convert.ToDateTime(sdate);
        payerinn=KELite.json_get_array_value("payer-inn");
        per_beg=KELite.json_get_array_value("period-begin");
        per_end=KELite.json_get_array_value("period-end");
        fo=false;
        // A period end equal to the minimum DateTime text marks a document with no reporting
        // period, whose period cell stays empty.
        if (per_end=="0001-01-01T00:00:00.0000000") fo=true;        
        doc_period="";
        if (!fo) doc_period=period_name(per_beg, per_end, false);
        doc_status="";
        // A finished flow gets a label from its success state. The checks below run in order, and
        // a later match overwrites an earlier one. A status none of them recognises is shown raw
        // as the status and success state joined by a comma.
        if (str.instr(ke_status, ":finished")>0)
        {
          if (str.instr(doc_stat, ":failed")>0) doc_status="Не принят";
          if (str.instr(doc_stat, ":warning")>0) doc_status="Принят с пред-ми";
          if (str.instr(doc_stat, ":successful")>0) doc_status="Принят";
          if (doc_status=="") doc_status="Завершен";
        }
        if (str.instr(ke_status, ":delivered")>0) doc_status="Доставлен";
        if (str.instr(ke_status, ":sent")>0) doc_status="Отправлен";
        if (str.instr(ke_status, ":response-processed")>0) doc_status="Доставлен";
        if (str.instr(ke_status, ":response-arrived")>0) doc_status="Получен ответ";
        if (str.instr(ke_status, ":received")>0) doc_status="Получен";
        if (str.instr(ke_status, ":arrived")>0) doc_status="Получен";
        if (str.instr(ke_status, ":processed")>0) doc_status="Обработан";
        if (doc_status=="") doc_status=ke_status+","+doc_stat;
        ok_type=false;
        if (filter_doc_type==0) ok_type=true;
        else
        {
          // Filter indices 1-3 match the combo items ФНС, СФР and Росстат. Documents that doc_type
          // labels ПФР, or leaves unmapped, pass only when the filter is 0.
          if (filter_doc_type==1 && doc_type(ke_type)=="ФНС") ok_type=true;
          if (filter_doc_type==2 && doc_type(ke_type)=="СФР") ok_type=true;
          if (filter_doc_type==3 && doc_type(ke_type)=="Росстат") ok_type=true;
        }
        ok_stat=false;
        if (filter_doc_status==0) ok_stat=true;
        else 
        {
          // Compares with the combo item text, so these items must match the status strings built
          // above character for character.
          if (doc_status==cmb_status.Items[filter_doc_status].ToString())  ok_stat=true;
        }
        ok_datesend=false;
        if (filter_doc_datesend==0) ok_datesend=true;
        else
        {
          // Days counts whole days from the send time to the start of today. Indices 1-4 allow up
          // to 365, 91, 31 and 1 days, so a document sent 40 days ago passes index 2 but not index
          // 3.
          dt_diff=dt_today-dt_of_send;
          days=dt_diff.Days;
          if ((filter_doc_datesend==1 && days<=365) ||
              (filter_doc_datesend==2 && days<=91) ||
              (filter_doc_datesend==3 && days<=31) ||
              (filter_doc_datesend==4 && days<=1)) ok_datesend=true;
        }
        if (ok_type)
        {
          if (ok_stat)
          {
            if (ok_datesend)
            {
              // Without see_all, only the three final acceptance outcomes are listed, and
              // informational requests, documents whose name starts with Требование, and summons
              // notices are hidden.
              if (doc_status=="Принят" || doc_status=="Не принят" || doc_status=="Принят с пред-ми" || see_all)
              {
                if ((str.lcase(doc_name)!="ион запрос" && 
                     str.left(doc_name, 10)!="Требование" && 
                     doc_name!="О вызове налогоплательщика") || see_all)
                {
                  data_table.Rows.Add();
                  // The colour is reset to black first, then overridden to green, red or orange
                  // for accepted, rejected and accepted-with-warnings rows.
                  data_table.Rows[kol].DefaultCellStyle.ForeColor=System.Drawing.Color.Black;
                  if (doc_status=="Принят") data_table.Rows[kol].DefaultCellStyle.ForeColor=System.Drawing.Color.Green;
                  if (doc_status=="Не принят") data_table.Rows[kol].DefaultCellStyle.ForeColor=System.Drawing.Color.Red;
                  if (doc_status=="Принят с пред-ми") data_table.Rows[kol].DefaultCellStyle.ForeColor=System.Drawing.Color.Orange;
                  data_table.Rows[kol].Cells[0].Value=doc_type(ke_type);
                  data_table.Rows[kol].Cells[1].Value=doc_name;
                  data_table.Rows[kol].Cells[2].Value=doc_frec;
                  data_table.Rows[kol].Cells[3].Value=doc_status;
                  data_table.Rows[kol].Cells[4].Value=sdate;
                  data_table.Rows[kol].Cells[5].Value=doc_period;
                  data_table.Rows[kol].Cells[6].Value=payerinn;
                  kol++;
                }
              }
            }  
          }          
        }
      }
      while (KELite.json_next_array("id", true));
      lbl_wait.Visible=false;
      buttons_on();
    }

    /// <summary>
    /// Maps a type code to the short authority name by substring match in this order; an
    /// unrecognised code is returned unchanged.
    /// </summary>
    private string doc_type(string ke_doc_type)
    {
      if (str.instr(ke_doc_type, ":fns534")>0) return "ФНС";
      if (str.instr(ke_doc_type, ":sfr")>0) return "СФР";
      if (str.instr(ke_doc_type, ":stat")>0) return "Росстат";
      if (str.instr(ke_doc_type, ":pfr")>0) return "ПФР";
      return ke_doc_type;
    }

    private void btn_auth_Click(object sender, EventArgs e)
    {
      do_auth(true);
    }

    /// <summary>
    /// Авторизация в Контур.Экстерн
    /// </summary>
    /// <param name="show_ok">Показать сообщение об успешной авторизации или нет</param>
    void do_auth(bool show_ok=true)
    {
      // Without the CAdES component the sign-in is not attempted at all.
      if (!B2Utils.cades_present())
      {
        System.Windows.Forms.MessageBox.Show("Отсутствует необходимый компонент: Cadescom");
        return;
      }
      // Client credentials are chosen by the test server checkbox state held in test_ke.
      if (test_ke)
      {
        KELite.ke_test_mode=true;
        KELite.ke_client_id="YOUR_TEST_CLIENT_ID";
        KELite.ke_client_secret="YOUR_TEST_CLIENT_SECRET";
      }
      else
      {
        KELite.ke_test_mode=false;
        KELite.ke_client_id="YOUR_CLIENT_ID";
        KELite.ke_client_secret="YOUR_CLIENT_SECRET";        
      }
      // Uses the serial number stored at the same index as the selected certificate.
      KELite.ke_ser_num=cert_sn[list_certs.SelectedIndex].ToString();
      if (KELite.ke_auth())
      {
        if (show_ok) System.Windows.Forms.MessageBox.Show("Авторизация выполнена успешно.", "Авторизация");
      }
      else 
      {
        System.Windows.Forms.MessageBox.Show("При попытке авторизации произошла ошибка.", "Авторизация");
        return;
      }
      // The serial is saved only after a successful sign-in, so the next constructor run can
      // reselect this certificate and sign in automatically.
      LocalSettings.SetValue("Journal_Cert", KELite.ke_ser_num);
      if (!KELite.ke_command("get_accounts", false, false)) 
      {
        System.Windows.Forms.MessageBox.Show("При получении списка учетных записей произошла ошибка.", "Авторизация");
        return;
      }
      list_accounts.Items.Clear();
      data_table.Rows.Clear();
      acc_ids.Clear();
      string total_count=KELite.json_get_value(KELite.ke_answer, "total-count", true);
      // A total of zero, or no accounts array in the answer, disables document loading and leaves
      // the account list empty.
      if (str.trim(total_count)=="0" || !KELite.json_start_array(KELite.ke_answer, "accounts", false))
      {
        btn_docflows.Enabled=false;
        list_accounts.Enabled=false;
        System.Windows.Forms.MessageBox.Show("У выбранного пользователя нет учетных записей в Контур.Экстерн.", "Авторизация");
        return;
      }      
      do
      {
        int pos;
        string accname=KELite.json_get_array_value("organization-name");
        accname=KELite.minus_quotas(accname);
        accname=str.replace(accname, "\\", "");
        string web_access=KELite.json_get_array_value("has-web-access");
        string inn=KELite.json_get_array_value("inn");
        // An account is listed only if its INN equals the certificate's INN, or the certificate
        // has no INN, and it has web access.
        if (inn==KELite.ke_cert_inn || KELite.ke_cert_inn=="")
        {
          if (web_access=="true")
          {
            string acc;
            string kpp="";
            // A failure while reading KPP is ignored and the label then shows only the INN, as
            // "Name (INN)" instead of "Name (INN-KPP)".
            try { kpp=KELite.json_get_array_value("kpp"); }
            catch { }
            if (kpp!="") acc=accname+" ("+inn+"-"+kpp+")";
            else acc=accname+" ("+inn+")";
            list_accounts.Items.Add(acc);
            acc_ids.Add(KELite.json_get_array_value("id"));
          }
        }
        // Moves the parser position to the next "abonent-id" key, searching from the current
        // position, before stepping to the next account.
        pos=str.instr(KELite.json_pos, KELite.ke_answer, "\"abonent-id\": ");
        KELite.json_pos=pos;
      }
      while (KELite.json_accounts_next_array("id", false));
      if (list_accounts.Items.Count==0) return; // Если пользователь имеет учетные записи, но нет прав web-доступа (как у IT-шника)
      list_accounts.Enabled=true;
      list_accounts.SelectedIndex=0;
      lbl_choose_account.Enabled=true;
      btn_docflows.Enabled=true;
      // These assignments run while vkl_kontr is false only if the certificate handler cleared it.
      // In that case they do not reload, and the filter fields keep the 0, 0, 3 set by that
      // handler, which matches these combo positions.
      cmb_kontr_organ.SelectedIndex=0;
      cmb_status.SelectedIndex=0;
      cmb_datesend.SelectedIndex=3;
      buttons_on();
      vkl_kontr=true;
    }

    /// <summary>
    /// Persists the choice so the constructor restores it next time; the constructor's assignment
    /// to Checked reaches test_ke through this handler.
    /// </summary>
    private void chk_test_cert_CheckedChanged(object sender, EventArgs e)
    {
      if (chk_test_cert.Checked) 
      {
        test_ke=true;
        LocalSettings.SetValue("Journal_Test_Auth", "1");
      }
      else
      {
        test_ke=false;
        LocalSettings.SetValue("Journal_Test_Auth", "0");        
      }
    }

    /// <summary>
    /// The three filter handlers act only after a successful sign-in or a first manual load has
    /// raised vkl_kontr. Each stores the new index and reloads.
    /// </summary>
    private void cmb_kontr_organ_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (vkl_kontr)
      {
        filter_doc_type=cmb_kontr_organ.SelectedIndex;
        buttons_off();
        load_docs();
        buttons_on();
      }
    }

    private void cmb_status_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (vkl_kontr)
      {
        filter_doc_status=cmb_status.SelectedIndex;
        buttons_off();
        load_docs();
        buttons_on();
      }
    }

    private void cmb_datesend_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (vkl_kontr)
      {
        filter_doc_datesend=cmb_datesend.SelectedIndex;
        buttons_off();
        load_docs();
        buttons_on();
      }
    }

    /// <summary>
    /// Changing the certificate invalidates the session data. Accounts and rows are cleared, only
    /// sign-in and close stay enabled, and filters are reset so the datesend filter matches index
    /// 3, which do_auth selects.
    /// </summary>
    private void list_certs_SelectedIndexChanged(object sender, EventArgs e)
    {
      vkl_kontr=false;
      buttons_off();
      btn_auth.Enabled=true;
      btn_exit.Enabled=true;
      data_table.Rows.Clear();
      list_accounts.Items.Clear();
      list_accounts.Enabled=false;
      filter_doc_type=0;
      filter_doc_status=0;
      filter_doc_datesend=3;
    }

    private void chk_see_all_CheckedChanged(object sender, EventArgs e)
    {
      if (chk_see_all.Checked) see_all=true;
      else see_all=false;
    }

    /// <summary>
    /// Keeps the buttons and checkboxes at fixed offsets from the right edge and sizes the grid to
    /// the form. Column widths are fractions summing to 0.93 of the form width; at width 1000 the
    /// document name column gets 290.
    /// </summary>
    private void on_resize(object sender, EventArgs e)
    {
      btn_exit.Left=Width-175;
      btn_auth.Left=Width-175;
      btn_docflows.Left=Width-175;
      chk_test_cert.Left=Width-310;
      chk_see_all.Left=Width-278;
      data_table.Width=Width-40;
      data_table.Height=Height-290;
      data_table.Columns[0].Width=(int)(0.06*Width);
      data_table.Columns[1].Width=(int)(0.29*Width);
      data_table.Columns[2].Width=(int)(0.1*Width);
      data_table.Columns[3].Width=(int)(0.11*Width);
      data_table.Columns[4].Width=(int)(0.12*Width);
      data_table.Columns[5].Width=(int)(0.11*Width);
      data_table.Columns[6].Width=(int)(0.14*Width);
    }

    protected override void Dispose(bool disposing)
    {
      // components is never assigned in this class, so the null check skips it.
      if (disposing && components!=null) components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls, fills the filter combo items whose order the filter indices rely on,
    /// and wires the event handlers.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle header_style=new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(KE_Journal_Sent));
      btn_exit=new System.Windows.Forms.Button();
      lbl_info=new System.Windows.Forms.Label();
      data_table=new System.Windows.Forms.DataGridView();
      contr_organ=new System.Windows.Forms.DataGridViewTextBoxColumn();
      vid=new System.Windows.Forms.DataGridViewTextBoxColumn();
      receiver=new System.Windows.Forms.DataGridViewTextBoxColumn();
      ke_status=new System.Windows.Forms.DataGridViewTextBoxColumn();
      date_of_send=new System.Windows.Forms.DataGridViewTextBoxColumn();
      period=new System.Windows.Forms.DataGridViewTextBoxColumn();
      payer_inn=new System.Windows.Forms.DataGridViewTextBoxColumn();
      lbl_wait=new System.Windows.Forms.Label();
      btn_docflows=new System.Windows.Forms.Button();
      lbl_choose_cert=new System.Windows.Forms.Label();
      lbl_choose_account=new System.Windows.Forms.Label();
      chk_test_cert=new System.Windows.Forms.CheckBox();
      list_certs=new System.Windows.Forms.ComboBox();
      list_accounts=new System.Windows.Forms.ComboBox();
      btn_auth=new System.Windows.Forms.Button();
      lbl_kontr_organ=new System.Windows.Forms.Label();
      cmb_kontr_organ=new System.Windows.Forms.ComboBox();
      lbl_status=new System.Windows.Forms.Label();
      cmb_status=new System.Windows.Forms.ComboBox();
      lbl_datesend=new System.Windows.Forms.Label();
      cmb_datesend=new System.Windows.Forms.ComboBox();
      chk_see_all=new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)data_table).BeginInit();
      SuspendLayout();

      btn_exit.Location=new System.Drawing.Point(776, 9);
      btn_exit.Name="btn_exit";
      btn_exit.Size=new System.Drawing.Size(148, 30);
      btn_exit.TabIndex=0;
      btn_exit.Text="Закрыть";
      btn_exit.UseVisualStyleBackColor=true;
      btn_exit.Click+=new EventHandler(button1_Click);

      lbl_info.AutoSize=true;
      lbl_info.Font=new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
      lbl_info.Location=new System.Drawing.Point(12, 18);
      lbl_info.Name="lbl_info";
      lbl_info.Size=new System.Drawing.Size(449, 13);
      lbl_info.TabIndex=1;
      lbl_info.Text="Журнал отправленных через Экстерн отчетов в ФНС РФ, СФР и Росстат";

      data_table.AllowUserToAddRows=false;
      data_table.AllowUserToDeleteRows=false;
      data_table.AllowUserToResizeRows=false;
      header_style.Alignment=System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      header_style.BackColor=System.Drawing.Color.WhiteSmoke;
      header_style.Font=new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
      header_style.ForeColor=System.Drawing.SystemColors.WindowText;
      header_style.SelectionBackColor=System.Drawing.SystemColors.Highlight;
      header_style.SelectionForeColor=System.Drawing.SystemColors.HighlightText;
      header_style.WrapMode=System.Windows.Forms.DataGridViewTriState.True;
      data_table.ColumnHeadersDefaultCellStyle=header_style;
      data_table.ColumnHeadersHeightSizeMode=System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      data_table.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { contr_organ, vid, receiver, ke_status, date_of_send, period, payer_inn });
      data_table.EnableHeadersVisualStyles=false;
      data_table.Location=new System.Drawing.Point(12, 239);
      data_table.MultiSelect=false;
      data_table.Name="data_table";
      data_table.RowHeadersVisible=false;
      data_table.RowHeadersWidthSizeMode=System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      data_table.SelectionMode=System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      data_table.Size=new System.Drawing.Size(912, 253);
      data_table.TabIndex=3;

      contr_organ.HeaderText="К.Орган";
      contr_organ.Name="contr_organ";
      contr_organ.ReadOnly=true;
      contr_organ.SortMode=System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      contr_organ.Width=60;

      vid.HeaderText="Вид отчета";
      vid.Name="vid";
      vid.ReadOnly=true;
      vid.SortMode=System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      vid.Width=270;

      receiver.HeaderText="Получатель";
      receiver.Name="receiver";
      receiver.ReadOnly=true;
      receiver.SortMode=System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      receiver.Width=90;

      ke_status.HeaderText="Статус";
      ke_status.Name="ke_status";
      ke_status.ReadOnly=true;
      ke_status.SortMode=System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

      date_of_send.HeaderText="Дата отправки";
      date_of_send.Name="date_of_send";
      date_of_send.ReadOnly=true;
      date_of_send.SortMode=System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      date_of_send.Width=120;

      period.HeaderText="Период";
      period.Name="period";
      period.ReadOnly=true;
      period.SortMode=System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

      payer_inn.HeaderText="ИНН плательщика";
      payer_inn.Name="payer_inn";
      payer_inn.ReadOnly=true;
      payer_inn.SortMode=System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      payer_inn.Width=140;

      lbl_wait.AutoSize=true;
      lbl_wait.Font=new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
      lbl_wait.ForeColor=System.Drawing.Color.FromArgb(192, 64, 0);
      lbl_wait.Location=new System.Drawing.Point(467, 18);
      lbl_wait.Name="lbl_wait";
      lbl_wait.Size=new System.Drawing.Size(85, 13);
      lbl_wait.TabIndex=4;
      lbl_wait.Text="Подождите...";
      lbl_wait.Visible=false;

      btn_docflows.Location=new System.Drawing.Point(776, 118);
      btn_docflows.Name="btn_docflows";
      btn_docflows.Size=new System.Drawing.Size(148, 37);
      btn_docflows.TabIndex=12;
      btn_docflows.Text="Загрузить/обновить список документов";
      btn_docflows.UseVisualStyleBackColor=true;
      btn_docflows.Click+=new EventHandler(btn_docflows_Click);

      lbl_choose_cert.AutoSize=true;
      lbl_choose_cert.Location=new System.Drawing.Point(12, 55);
      lbl_choose_cert.Name="lbl_choose_cert";
      lbl_choose_cert.Size=new System.Drawing.Size(240, 13);
      lbl_choose_cert.TabIndex=13;
      lbl_choose_cert.Text="Выберите актуальный сертификат из списка:";

      lbl_choose_account.AutoSize=true;
      lbl_choose_account.Location=new System.Drawing.Point(12, 111);
      lbl_choose_account.Name="lbl_choose_account";
      lbl_choose_account.Size=new System.Drawing.Size(204, 13);
      lbl_choose_account.TabIndex=14;
      lbl_choose_account.Text="Выберите актуальную учетную запись:";

      chk_test_cert.AutoSize=true;
      chk_test_cert.CheckAlign=System.Drawing.ContentAlignment.MiddleRight;
      chk_test_cert.Location=new System.Drawing.Point(645, 73);
      chk_test_cert.Name="chk_test_cert";
      chk_test_cert.Size=new System.Drawing.Size(115, 17);
      chk_test_cert.TabIndex=15;
      chk_test_cert.Text="Тестовый сервер";
      chk_test_cert.UseVisualStyleBackColor=true;
      chk_test_cert.CheckedChanged+=new EventHandler(chk_test_cert_CheckedChanged);

      list_certs.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
      list_certs.FormattingEnabled=true;
      list_certs.Location=new System.Drawing.Point(15, 71);
      list_certs.Name="list_certs";
      list_certs.Size=new System.Drawing.Size(587, 21);
      list_certs.TabIndex=16;
      list_certs.SelectedIndexChanged+=new EventHandler(list_certs_SelectedIndexChanged);

      list_accounts.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
      list_accounts.FormattingEnabled=true;
      list_accounts.Location=new System.Drawing.Point(15, 127);
      list_accounts.Name="list_accounts";
      list_accounts.Size=new System.Drawing.Size(587, 21);
      list_accounts.TabIndex=17;

      btn_auth.Location=new System.Drawing.Point(776, 65);
      btn_auth.Name="btn_auth";
      btn_auth.Size=new System.Drawing.Size(148, 30);
      btn_auth.TabIndex=18;
      btn_auth.Text="Авторизоваться";
      btn_auth.UseVisualStyleBackColor=true;
      btn_auth.Click+=new EventHandler(btn_auth_Click);

      lbl_kontr_organ.AutoSize=true;
      lbl_kontr_organ.Location=new System.Drawing.Point(12, 174);
      lbl_kontr_organ.Name="lbl_kontr_organ";
      lbl_kontr_organ.Size=new System.Drawing.Size(74, 13);
      lbl_kontr_organ.TabIndex=19;
      lbl_kontr_organ.Text="Контр.Орган:";

      cmb_kontr_organ.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
      cmb_kontr_organ.FormattingEnabled=true;
      cmb_kontr_organ.Items.AddRange(new object[] { "Все", "ФНС", "СФР", "Росстат" });
      cmb_kontr_organ.Location=new System.Drawing.Point(92, 168);
      cmb_kontr_organ.Name="cmb_kontr_organ";
      cmb_kontr_organ.Size=new System.Drawing.Size(113, 21);
      cmb_kontr_organ.TabIndex=20;
      cmb_kontr_organ.SelectedIndexChanged+=new EventHandler(cmb_kontr_organ_SelectedIndexChanged);

      lbl_status.AutoSize=true;
      lbl_status.Location=new System.Drawing.Point(12, 203);
      lbl_status.Name="lbl_status";
      lbl_status.Size=new System.Drawing.Size(44, 13);
      lbl_status.TabIndex=21;
      lbl_status.Text="Статус:";

      cmb_status.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
      cmb_status.FormattingEnabled=true;
      cmb_status.Items.AddRange(new object[] { "Все", "Принят", "Принят с пред-ми", "Не принят", "Доставлен", "Отправлен" });
      cmb_status.Location=new System.Drawing.Point(92, 200);
      cmb_status.Name="cmb_status";
      cmb_status.Size=new System.Drawing.Size(113, 21);
      cmb_status.TabIndex=22;
      cmb_status.SelectedIndexChanged+=new EventHandler(cmb_status_SelectedIndexChanged);

      lbl_datesend.AutoSize=true;
      lbl_datesend.Location=new System.Drawing.Point(362, 198);
      lbl_datesend.Name="lbl_datesend";
      lbl_datesend.Size=new System.Drawing.Size(86, 13);
      lbl_datesend.TabIndex=27;
      lbl_datesend.Text="Дата отправки:";

      cmb_datesend.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
      cmb_datesend.FormattingEnabled=true;
      cmb_datesend.Items.AddRange(new object[] { "Все", "За последний год", "За последние 3 месяца", "За последний месяц", "Сегодня" });
      cmb_datesend.Location=new System.Drawing.Point(454, 195);
      cmb_datesend.Name="cmb_datesend";
      cmb_datesend.Size=new System.Drawing.Size(148, 21);
      cmb_datesend.TabIndex=28;
      cmb_datesend.SelectedIndexChanged+=new EventHandler(cmb_datesend_SelectedIndexChanged);

      chk_see_all.AutoSize=true;
      chk_see_all.CheckAlign=System.Drawing.ContentAlignment.MiddleRight;
      chk_see_all.Location=new System.Drawing.Point(677, 129);
      chk_see_all.Name="chk_see_all";
      chk_see_all.Size=new System.Drawing.Size(83, 17);
      chk_see_all.TabIndex=29;
      chk_see_all.Text="Видеть все";
      chk_see_all.UseVisualStyleBackColor=true;
      chk_see_all.CheckedChanged+=new EventHandler(chk_see_all_CheckedChanged);

      AutoScaleDimensions=new System.Drawing.SizeF(6f, 13f);
      AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
      ClientSize=new System.Drawing.Size(936, 504);
      Controls.Add(chk_see_all);
      Controls.Add(cmb_datesend);
      Controls.Add(lbl_datesend);
      Controls.Add(cmb_status);
      Controls.Add(lbl_status);
      Controls.Add(cmb_kontr_organ);
      Controls.Add(lbl_kontr_organ);
      Controls.Add(btn_auth);
      Controls.Add(list_accounts);
      Controls.Add(list_certs);
      Controls.Add(chk_test_cert);
      Controls.Add(lbl_choose_account);
      Controls.Add(lbl_choose_cert);
      Controls.Add(btn_docflows);
      Controls.Add(lbl_wait);
      Controls.Add(data_table);
      Controls.Add(lbl_info);
      Controls.Add(btn_exit);
      FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
      Icon=(System.Drawing.Icon)resources.GetObject("$this.Icon");
      MinimizeBox=false;
      Name="KE_Journal_Sent";
      StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
      Text="Журнал отправленных через Экстерн отчетов";
      Resize+=new EventHandler(on_resize);
      ((System.ComponentModel.ISupportInitialize)data_table).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
