/*
 * Manages the certificates, accounts and organizations that the static KELite helper uses to sign
 * in to the reporting web service, and keeps its choices in KELite fields and LocalSettings keys.
 * start() is the entry point. It copies KELite state into the check boxes, then takes one of two
 * paths and finally shows the form modally. With KELite.auto_cert_vkl set, it works from the
 * certificate list: read_certs, draw_accounts and accounts_combo_SelectedIndexChanged read and
 * update the b2n_ke_certificates, b2n_ke_account and b2n_ke_organization tables, which are keyed
 * by certificate serial number. Otherwise one chosen certificate is authorized live through
 * on_command5_click and refresh_orgs. The form also holds raw HTTP and text-scanning helpers
 * (execute_task, ck_json_get_value) and handlers for buttons that the designer hides.
 */
using System;
using System.Windows.Forms;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Module.Interface;
using System.Security.Cryptography.X509Certificates;
using Unity;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.SQLCommand.Select;
using System.IO;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.SQLCommand.DML;
using System.Text;

namespace DrasaVex.Client.Desktop
{
    public partial class KE_Auth : Form
    {
        /// <summary>
        /// Index in combo_account to select after on_command5_click refills the account list.
        /// </summary>
        int acc_list_index;
        /// <summary>
        /// Account ids stored in the same order as combo_account items, so
        /// combo_account_SelectedIndexChanged can turn a list position into an id.
        /// </summary>
        Collection acc_ids;
        /// <summary>
        /// Resolved once, when the form is constructed, from the global service locator. It is used
        /// only to get the IX509Cert2UI certificate picker.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        /// Static scanning state shared by ck_json_get_value and ck_json_get_to_elem. ck_json_cont
        /// holds the text being scanned and ck_json_pos the position of the last key match, where 0
        /// means not found. Because the fields are static, every instance of the form shares them.
        /// </summary>
        private static string ck_json_value = "";
        private static string ck_json_cont = "";
        private static int ck_json_pos = 0;

        private static string task_result = "";
        /// <summary>
        /// Base address read from the OuterHosts settings, with a fallback when the setting is
        /// absent. button1_Click adds each request path to it.
        /// </summary>
        private static readonly string CbrPortalTest = OuterHosts.Setting("CbrPortalTestAddress", "http://127.0.0.1:8099");
        private static string task_error = "";
        private static bool task_success = true;


        /// <summary>
        /// The next fields are filled by the out parameters of the late-bound calls in
        /// button5_Click and button6_Click. access_token, save_account_id and save_do_id are
        /// produced by button5_Click and read by button6_Click, so button5_Click must run first on
        /// the same form instance.
        /// </summary>
        private string status_do = "";
        Collection db_acc_ids;
        private string access_token;
        private string save_account_id;
        private string save_do_id;
        private string error_text;
        private string save_doc_ids;
        private string sign1;
        private string sign2;
        public KE_Auth()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a single-quoted SQL literal; null
        /// becomes an empty string. For example, ab'c becomes ab''c. Every SQL string built in this
        /// form passes its text values through here, except the generated id, the test flag and the
        /// dates.
        /// </summary>
        private static string sql_text(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Bound to both btn_close and cmd_close.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Switches KELite between the test and production client id and secret, and persists the
        /// choice as test_mode. It also runs when start() or add_cert_Click changes Checked in
        /// code, but only if the value actually changes. on_command5_click repeats the same two
        /// branches so the credentials match the box right before it authorizes.
        /// </summary>
        private void chk_test_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_test.Checked)
            {
                KELite.ke_test_mode = true;
                LocalSettings.SetValue("test_mode", "1");
                KELite.ke_client_id = KELite.for_ke_clients_name_test;
                KELite.ke_client_secret = KELite.for_ke_clients_key_test;
            }
            else
            {
                KELite.ke_test_mode = false;
                LocalSettings.SetValue("test_mode", "0");
                KELite.ke_client_id = KELite.for_ke_clients_name;
                KELite.ke_client_secret = KELite.for_ke_clients_key;
            }
        }

        /// <summary>
        /// Depends on refresh_orgs having filled KELite.orgs in exactly the same order as the
        /// combo_org items, so a list position is also an array index.
        /// </summary>
        private void combo_org_SelectedIndexChanged(object sender, EventArgs e)
        {
            KELite.ke_cur_org = KELite.orgs[combo_org.SelectedIndex];
        }

        /// <summary>
        /// Makes two passes over the organizations array in KELite.ke_answer. The first pass only
        /// counts entries, to size KELite.orgs. json_start_array is then called again to rewind the
        /// scan, and the second pass fills the array and combo_org in step. On any failed call the
        /// method returns and leaves combo_org empty.
        /// </summary>
        private void refresh_orgs()
        {
            combo_org.Items.Clear();
            string org_full;
            KELite.ke_org org;
            int count = 0;
            int last_index = 0;
            int work_index = 0;
            bool f = KELite.ke_command("get_organizations", false, false);
            if (!f) {
                return;
            }
            if (!KELite.json_start_array(KELite.ke_answer, "organizations", false)) {
                return;
            }
            // A do-while, because json_start_array has already positioned on the first entry. With
            // three organizations, json_next_array returns true twice and count ends at 3.
            do
            {
                count++;
            }
            while (KELite.json_next_array("id", true));
            KELite.orgs = new KELite.ke_org[count];
            if (!KELite.json_start_array(KELite.ke_answer, "organizations", false))
            {
                return;
            }
            // Starts at -1 so the increment at the top of the loop gives 0 for the first
            // organization.
            work_index = -1;
            do
            {
                work_index++;
                org.org_id = KELite.json_get_array_value("id");
                org.org_name = KELite.minus_slash(KELite.json_get_array_value("name"));
                org.org_inn = KELite.json_get_array_value("inn");
                org.org_kpp = "";
                // KPP is optional. An exception from the lookup is swallowed and the value stays
                // empty, which selects the shorter display format below.
                try
                {
                    org.org_kpp = KELite.json_get_array_value("kpp");
                }
                catch { }
                // Display text is "name (INN-KPP)", or "name (INN)" when there is no KPP.
                if (org.org_kpp != "")
                {
                    org_full = org.org_name + " (" + org.org_inn + "-" + org.org_kpp + ")";
                }
                else
                {
                    org_full = org.org_name + " (" + org.org_inn + ")";
                }
                combo_org.Items.Add(org_full);
                // The organization whose display text equals the text of the selected account,
                // ignoring surrounding spaces, becomes the preselected one. With no match the
                // first entry is preselected.
                if (str.trim(org_full) == str.trim(KELite.ke_cur_acc_text))
                {
                    last_index = work_index;
                }
                KELite.orgs[work_index] = org;
            }
            while (KELite.json_next_array("id", true));
            // Setting SelectedIndex raises combo_org_SelectedIndexChanged, which stores the
            // matching entry in KELite.ke_cur_org.
            if (combo_org.Items.Count > 0)
            {
                combo_org.Enabled = true;
                combo_org.SelectedIndex = last_index;
                lbl_spis_org.Enabled = true;
            }
        }

        /// <summary>
        /// Handles two transitions, and each asks the user to confirm. On Cancel the box is reset,
        /// which raises this handler again. Neither branch runs the second time, because
        /// KELite.ke_reestr_use_api has not changed and now agrees with the box.
        /// </summary>
        private void chk_use_web_CheckedChanged(object sender, EventArgs e)
        {
            if (!KELite.ke_reestr_use_api && chk_use_web.Checked)
            {
                if (MessageBox.Show("Перейти в режим отправки отчетности через веб-службу Контур.Экстерн (а не программой КЭ-Лайт)?", "Переход в другой режим отправки", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    chk_use_web.Checked = false;
                    return;
                }
                // The flag and the use_ke_api setting are stored before Check_If_Installed runs,
                // so they stay switched on even when the method leaves early below.
                KELite.ke_reestr_use_api = true;
                LocalSettings.SetValue("use_ke_api", "1");
                KELite.Check_If_Installed();
                if (!KELite.installed)
                {
                    MessageBox.Show("Программа КЭ-Лайт не установлена, при этом установлен режим \"Отправка через КЭ-Лайт\". Поэтому сейчас не отображаются элементы меню, связанные с отправкой отчетности. Чтобы отобразить их, закройте Баланс-2Н и запустите его снова.", "Переход в другой режим отправки");
                    return;
                }
                lbl_1.Enabled = true;
                choose_cert_button.Enabled = true;
                // Brings back the previously chosen certificate only when both its serial number
                // and display name are known.
                if (KELite.ke_ser_num != "" && KELite.ke_cert_name != "")
                {
                    combo_cert.Text = KELite.ke_cert_name;
                    combo_cert.Enabled = true;
                    btn_run.Enabled = true;
                    btn_preview.Enabled = true;
                }
            }
            // Leaving web mode disables and empties every control that depends on authorization,
            // and forgets the shown certificate name.
            if (KELite.ke_reestr_use_api && !chk_use_web.Checked)
            {
                if (MessageBox.Show("Перейти в режим отправки отчетности программой КЭ-Лайт (а не через веб-службу Контур.Экстерн)?", "Переход в другой режим отправки", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    chk_use_web.Checked = true;
                    return;
                }
                lbl_1.Enabled = false;
                choose_cert_button.Enabled = false;
                btn_run.Enabled = false;
                KELite.ke_reestr_use_api = false;
                LocalSettings.SetValue("use_ke_api", "0");
                combo_account.Enabled = false;
                lbl_auth_complete.Visible = false;
                combo_account.Items.Clear();
                combo_org.Enabled = false;
                combo_org.Items.Clear();
                btn_add_org.Enabled = false;
                btn_edit_org.Enabled = false;
                btn_del_org.Enabled = false;
                lbl_2.Enabled = false;
                lbl_spis_org.Enabled = false;
                combo_cert.Text = "";
                combo_cert.Enabled = false;
                btn_preview.Enabled = false;
            }
        }

        /// <summary>
        /// Asks for confirmation, then asks KELite to delete and reloads the organization list on
        /// success.
        /// </summary>
        private void btn_del_org_Click(object sender, EventArgs e)
        {
            string mess;
            // CR followed by LF. It is used twice to leave a blank line between the question and
            // the organization name.
            char c1 = Convert.ToChar(13);
            char c2 = Convert.ToChar(10);
            mess = c1.ToString() + c2.ToString();
            if (MessageBox.Show("Вы уверены, что хотите удалить выбранную организацию?" + mess + mess + combo_org.Text, "Удалить организацию", MessageBoxButtons.YesNo) == DialogResult.No) {
                return;
            }
            // No organization is passed to this call, so it can only act on state already held in
            // KELite, such as ke_cur_org.
            bool ff = KELite.ke_command("delete_org", false, true);
            if (!ff) {
                MessageBox.Show("Нельзя удалить выбранную организацию.", "Удалить организацию");
                return;
            }
            MessageBox.Show("Организация успешно удалена.", "Удалить организацию");
            refresh_orgs();
        }

        /// <summary>
        /// Turns the selected position into an account id through acc_ids, stores it in KELite and
        /// LocalSettings, and makes it the current account. The account text is kept because
        /// refresh_orgs compares organization texts against it when it picks the preselection.
        /// </summary>
        private void combo_account_SelectedIndexChanged(object sender, EventArgs e)
        {
            KELite.ke_account_id = acc_ids.get_string_by_index(combo_account.SelectedIndex);
            LocalSettings.SetValue("account_id", KELite.ke_account_id);
            KELite.ke_cur_acc = KELite.ke_account_id;
            KELite.ke_cur_acc_text = combo_account.Text;
            refresh_orgs();

        }

        /// <summary>
        /// Runs the full authorization for the certificate chosen with choose_cert_button. It sets
        /// the client credentials and clears the stored token, account and lists. It then resolves
        /// the certificate, calls ke_auth and get_accounts, keeps the accounts that pass the
        /// filter, and finally loads organizations. With show_messages false, as start() uses it,
        /// every outcome stays silent.
        /// </summary>
        private void on_command5_click(bool show_messages)
        {
            KELite.ke_show_auth_messages = show_messages;
            if (chk_test.Checked)
            {
                KELite.ke_test_mode = true;
                LocalSettings.SetValue("test_mode", "1");
                KELite.ke_client_id = KELite.for_ke_clients_name_test;
                KELite.ke_client_secret = KELite.for_ke_clients_key_test;
            }
            else
            {
                KELite.ke_test_mode = false;
                LocalSettings.SetValue("test_mode", "0");
                KELite.ke_client_id = KELite.for_ke_clients_name;
                KELite.ke_client_secret = KELite.for_ke_clients_key;
            }
            // The token and account id are cleared in memory and in LocalSettings before
            // authorizing, so values from an earlier certificate or mode are not reused.
            KELite.ke_token = "";
            LocalSettings.SetValue("token", "");
            KELite.ke_account_id = "";
            LocalSettings.SetValue("account_id", "");
            combo_account.Items.Clear();
            lbl_2.Enabled = false;
            combo_account.Enabled = false;
            lbl_auth_complete.Visible = false;
            combo_org.Items.Clear();
            combo_org.Enabled = false;
            lbl_spis_org.Enabled = false;
            // An empty thumbprint after save_cert is treated as a certificate that cannot be used
            // to sign in.
            KELite.save_cert();
            if (KELite.ke_thumbprint == "")
            {
                if (show_messages)
                {
                    MessageBox.Show("Не удается авторизоваться в Контур.Экстерн. Выберите другой сертификат.", "Авторизация");
                }
                return;
            }
            LocalSettings.SetValue("ke_ser_num", KELite.ke_ser_num);
            LocalSettings.SetValue("ke_cert_name", KELite.ke_cert_name);
            bool f = KELite.ke_auth();
            if (!f)
            {
                return;
            }
            bool ff = KELite.ke_command("get_accounts", false, false);
            if (!ff)
            {
                return;
            }
            // A total-count of "0" and a missing accounts array both mean there are no accounts to
            // show.
            String zz = KELite.json_get_value(KELite.ke_answer, "total-count", true);
            if (str.trim(zz) == "0" || !KELite.json_start_array(KELite.ke_answer, "accounts", false))
            {
                if (!show_messages)
                {
                    return;
                }
                MessageBox.Show("У выбранного пользователя нет учетных записей в Контур.Экстерн. Отправка отчетности невозможна.", "Результат авторизации");
                return;
            }
            combo_account.Items.Clear();
            combo_account.Enabled = true;
            lbl_auth_complete.Visible = true;
            lbl_2.Enabled = true;
            string acc_inn, real_name, has_web_access, acc_kpp, show_txt;
            acc_ids = new Collection();
            acc_list_index = 0;
            // For each account, fields are read at the current scan position. KELite.json_pos is
            // then moved to this account's "abonent-id" key, so json_accounts_next_array searches
            // for the next id from there.
            do
            {
                real_name = KELite.minus_quotas(KELite.json_get_array_value("organization-name"));
                has_web_access = KELite.json_get_array_value("has-web-access");
                acc_inn = KELite.json_get_array_value("inn");
                // An account is kept only when its INN equals the certificate's INN, or the
                // certificate has no INN, and when has-web-access is the literal text "true".
                if (acc_inn == KELite.ke_cert_inn || KELite.ke_cert_inn == "")
                {
                    if (has_web_access == "true")
                    {
                        acc_kpp = "";
                        try
                        {
                            acc_kpp = KELite.json_get_array_value("kpp");
                        }
                        catch { }
                        if (acc_kpp != "")
                        {
                            show_txt = real_name + " (" + acc_inn + "-" + acc_kpp + ")";
                        }
                        else
                        {
                            show_txt = real_name + " (" + acc_inn + ")";
                        }
                        combo_account.Items.Add(show_txt);
                        // The id is appended right after its display text, keeping acc_ids aligned
                        // with combo_account.
                        acc_ids.add(KELite.json_get_array_value("id"), "");
                        // Remembers the position of the account whose id matches the stored
                        // KELite.ke_account_id, so it can be selected again.
                        if (KELite.ke_account_id != "" && acc_ids.get_string_by_index(acc_ids.count()) == KELite.ke_account_id)
                        {
                            acc_list_index = acc_ids.count() - 1;
                        }
                    }
                }
                int abonent_pos = str.instr(KELite.json_pos, KELite.ke_answer, "\"abonent-id\": ");
                KELite.json_pos = abonent_pos;
            }
            while (KELite.json_accounts_next_array("id", false));
            if (combo_account.Items.Count > 0)
            {
                // combo_account was just cleared, so this assignment always raises
                // combo_account_SelectedIndexChanged. That handler already stores the account and
                // calls refresh_orgs once before the explicit call below.
                combo_account.SelectedIndex = acc_list_index;
                btn_close.Enabled = true;
            }
            else
            {
                // No account passed the filter, so the token, account id and thumbprint are
                // cleared to leave KELite unauthorized.
                lbl_2.Enabled = false;
                combo_account.Enabled = false;
                lbl_auth_complete.Visible = false;
                KELite.ke_token = "";
                LocalSettings.SetValue("Token", "");
                KELite.ke_account_id = "";
                LocalSettings.SetValue("Account_Id", "");
                KELite.ke_thumbprint = "";
                if (!show_messages)
                {
                    return;
                }
                MessageBox.Show("У выбранного пользователя нет учетных записей в Контур.Экстерн. Отправка отчетности невозможна.", "Результат авторизации");
                return;
            }
            // After the accounts are shown, KELite loads its own account data and sends an "empty"
            // command whose result is ignored. The current account is then set from the combo
            // before the organizations are reloaded.
            KELite.load_accounts();
            KELite.ke_command("empty", false, false);
            KELite.ke_cur_acc = acc_ids.get_string_by_index(combo_account.SelectedIndex);
            refresh_orgs();
            // refresh_orgs can leave combo_org empty, which is why the index is checked before
            // KELite.orgs is read.
            if (combo_org.SelectedIndex >= 0)
            {
                KELite.ke_cur_org = KELite.orgs[combo_org.SelectedIndex];
            }
            btn_add_org.Enabled = true;
            btn_edit_org.Enabled = true;
            btn_del_org.Enabled = true;

            if (!show_messages)
            {
                return;
            }
            MessageBox.Show("Авторизация выполнена. Отправка отчетности через веб-службу Контур.Экстерн активна.", "Авторизация");

        }

        /// <summary>
        /// Entry point. It returns without showing the form when API use is not permitted or
        /// ke_outer_call fails. Otherwise it copies KELite state into the check boxes, fills the
        /// form by one of two paths, and then blocks in ShowDialog until the form is closed.
        /// </summary>
        public void start()
        {
            if (!KELite.permit_use_ke_api) {
                MessageBox.Show("В настоящей реализации программы отчетность отправляется через КЭ-Лайт. Авторизация не требуется.", "Авторизация в Контур.Экстерн");
                return;
            }
            if (!KELite.ke_outer_call(true))
            {
                return;
            }
            // Setting Checked raises chk_use_web_CheckedChanged, but neither of its branches runs
            // because the box now agrees with KELite.ke_reestr_use_api. The box is disabled in web
            // mode, so the user cannot leave web mode from this form.
            if (KELite.ke_reestr_use_api)
            {
                chk_use_web.Checked = true;
                chk_use_web.Enabled = false;
                choose_cert_button.Enabled = true;
                lbl_1.Enabled = true;
            }
            else
            {
                chk_use_web.Checked = false;
                choose_cert_button.Enabled = false;
                lbl_1.Enabled = false;
            }
            // Any change here raises chk_test_CheckedChanged, which also rewrites test_mode and
            // the client credentials.
            if (KELite.ke_test_mode)
            {
                chk_test.Checked = true;
            }
            else
            {
                chk_test.Checked = false;
            }
            // Any change here raises check_all_accounts_CheckedChanged, which writes the
            // All_Accounts setting back.
            if (KELite.ke_all_accounts)
            {
                check_all_accounts.Checked = true;
            }
            else
            {
                check_all_accounts.Checked = false;
            }
            // Outside debug builds, test mode and all-accounts mode are forced off and the test
            // box is hidden. Unchecking the box here also switches KELite back to the production
            // credentials through its handler.
            if (!B2LocalContext.IsDebug)
            {
                chk_test.Checked = false;
                KELite.ke_test_mode = false;
                KELite.ke_all_accounts = false;
                chk_test.Visible = false;
            }
            // A checked chk_one_cert means the active certificate is chosen automatically. Its
            // handler listens to Click, which user clicks raise and assigning Checked in code does
            // not, so these assignments write no settings.
            chk_one_cert.Checked = true;
            make_one_cert.Enabled = false;
            KELite.active_cert_mode = false;
            KELite.active_cert_sn = "";
            // Single-certificate mode is used only when the setting is "1" and a serial number is
            // stored with it.
            if (LocalSettings.GetValue("Active_Cert_Mode") == "1")
            {
                KELite.active_cert_sn = LocalSettings.GetValue("Active_Cert_Num");
                if (KELite.active_cert_sn != "")
                {
                    KELite.active_cert_mode = true;
                }
            }
            if (KELite.active_cert_mode)
            {
                chk_one_cert.Checked = false;
                make_one_cert.Enabled = true;
            }
            combo_account.Items.Clear();
            combo_org.Items.Clear();
            combo_org.Enabled = false;
            lbl_spis_org.Enabled = false;
            btn_add_org.Enabled = false;
            btn_edit_org.Enabled = false;
            btn_del_org.Enabled = false;
            btn_run.Enabled = false;
            combo_account.Enabled = false;
            lbl_auth_complete.Visible = false;
            lbl_2.Enabled = false;
            // With auto_cert_vkl the form works from the certificate list in the database.
            // Otherwise it shows the single stored certificate and, when an account id is stored
            // and ke_auth_check passes, authorizes again silently.
            if (KELite.auto_cert_vkl)
            {
                users_lbl.Enabled = false;
                accounts_combo.Items.Clear();
                accounts_combo.Enabled = false;
                grid_org.Rows.Clear();
                read_certs();
            }
            else
            {
                fullfil_cert();
                if (KELite.use_ke_api() && KELite.ke_account_id != "")
                {
                    if (KELite.ke_auth_check(true))
                    {
                        on_command5_click(false);
                    }
                }
            }
            ShowDialog();
        }

        /// <summary>
        /// Rebuilds grid_cert from b2n_ke_certificates and looks up each serial number in the
        /// current user's My store. A row is skipped when the certificate is not found or any
        /// required field fails. Column positions are fixed: 0 holder name, 1 organization or
        /// entrepreneur, 2 INN, 3 valid-to date, 4 serial (hidden), 5 test flag, 6 note. Other
        /// methods read Cells[4] and compare Cells[6] against these notes.
        /// </summary>
        void read_certs()
        {
            grid_cert.Rows.Clear();
            grid_org.Rows.Clear();
            accounts_combo.Items.Clear();
            accounts_combo.Enabled = false;
            users_lbl.Enabled = false;
            if (B2LocalContext.IsDebug)
            {
                // Column 5, the test-server flag, is shown only in debug builds.
                grid_cert.Columns[5].Visible = true;
            }
            else
            {
                grid_cert.Columns[5].Visible = false;
            }
            ArrayList zz_sn = null;
            ArrayList zz_server_type = null;
            ArrayList zz_issuer = null;
            ArrayList zz_extra = null;
            // SelectCommand.Execute returns one ArrayList per selected column, all with the same
            // row order. Only three columns are selected here, so the fourth list is not read.
            SelectCommand.Execute("select sn, server_type, issuer from b2n_ke_certificates", out zz_sn, out zz_server_type, out zz_issuer, out zz_extra);
            if (zz_sn.Count == 0)
            {
                return;
            }
            string FIO, real_name, personal, sn, server, inn_ul, has_err;
            bool is_ip;
            int s;
            String acc_txt = "";
            // s counts from 1, so each list is indexed with s-1.
            for (s = 1; s <= zz_sn.Count; s++)
            {
                X509Certificate2 x = get_cert(zz_sn[s-1].ToString());
                if (x != null)
                {
                    has_err = "";
                    real_name = "";
                    personal = "";
                    FIO = "";
                    sn = "";
                    server = "";
                    inn_ul = "";
                    is_ip = false;
                    try
                    {
                        real_name = x.GetNameInfo(X509NameType.SimpleName, false);
                        personal = x.NotAfter.ToShortDateString();
                        // The holder name is built from the subject's SN and G attributes. If
                        // either is missing, Parse returns null, the indexing throws, and the
                        // catch marks the row as failed.
                        FIO = Parse(x.Subject, "SN")[0] + " " + Parse(x.Subject, "G")[0];
                        sn = x.GetSerialNumberString();
                        server = zz_server_type[s - 1].ToString();
                        // A stored server_type of "1" is shown as the test marker; any other value
                        // shows as blank.
                        if (server == "1")
                        {
                            server = "Тест";
                        }
                        else
                        {
                            server = "";
                        }
                        inn_ul = KELite.get_inn_ul(x.Subject);
                        // A subject containing ОГРНИП= (compared in upper case) marks an
                        // individual entrepreneur, and for such a certificate the INN is taken
                        // with get_inn_ip instead.
                        if (str.instr(str.ucase(x.Subject), @"ОГРНИП=") > 0)
                        {
                            is_ip = true;
                        }
                        if (is_ip)
                        {
                            inn_ul = KELite.get_inn_ip(x.Subject);
                        }
                    }
                    catch
                    {
                        has_err = "1";
                    }
                    // A row is added only when the name, expiry date, holder name and serial are
                    // all present and non-empty.
                    if (real_name == null || personal == null || FIO == null || sn == null)
                    {
                        has_err = "1";
                    }
                    if (real_name == "" || personal == "" || FIO == "" || sn == "")
                    {
                        has_err = "1";
                    }
                    if (has_err == "")
                    {
                        grid_cert.Rows.Add();
                        grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[0].Value = FIO;
                        grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[6].Value = "";
                        // Marks the row of the stored active certificate when single-certificate
                        // mode is on.
                        if (KELite.active_cert_mode && sn == KELite.active_cert_sn)
                        {
                            grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[6].Value = "Активный";
                        }
                        // A stored issuer of "-" marks a certificate as invalid. The whole row
                        // turns red, and the "Недействителен" note replaces any "Активный" note
                        // set just above.
                        if (zz_issuer[s - 1].ToString() == "-")
                        {
                            for (int j = 0; j <= 6; j++)
                            {
                                grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[j].Style.ForeColor = System.Drawing.Color.Red;
                                grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[j].Style.SelectionForeColor = System.Drawing.Color.Red;
                                grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[6].Value = "Недействителен";
                            }
                        }
                        // When the certificate's common name differs from the holder's name, it is
                        // shown as the organization. When they match, the row shows "ИП" plus the
                        // name for an entrepreneur, or nothing otherwise.
                        if (real_name != FIO)
                        {
                            acc_txt = real_name;
                        }
                        else
                        {
                            if (is_ip)
                            {
                                acc_txt = "ИП " + FIO;
                            }
                            else
                            {
                                acc_txt = "";
                            }
                        }
                        grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[1].Value = acc_txt;
                        grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[2].Value = inn_ul;
                        grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[4].Value = sn;
                        grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[3].Value = personal;
                        grid_cert.Rows[grid_cert.Rows.Count - 1].Cells[5].Value = server;
                    }
                }
            }
            // Selecting a row in code does not raise CellClick, so the accounts of the first row
            // are drawn explicitly.
            if (grid_cert.Rows.Count > 0)
            {
                grid_cert.Rows[0].Selected = true;
            }
            draw_accounts();
        }

        /// <summary>
        /// Shows the stored certificate name, and enables the buttons that need it, only in web
        /// mode and only when a name is stored.
        /// </summary>
        private void fullfil_cert()
        {
            combo_cert.Text = "";
            combo_cert.Enabled = false;
            btn_preview.Enabled = false;
            btn_run.Enabled = false;

            if (KELite.use_ke_api() && KELite.ke_cert_name != "")
            {
                combo_cert.Text = KELite.ke_cert_name;
                combo_cert.Enabled = true;
                btn_preview.Enabled = true;
                btn_run.Enabled = true;
            }
        }
        private void btn_run_Click(object sender, EventArgs e)
        {
            on_command5_click(true);
        }

        /// <summary>
        /// Lets the user pick one certificate from the current user's My store through the resolved
        /// picker. The display text is the subject common name, the expiry date, the issuer common
        /// name (the true argument asks for the issuer) and the INN. The serial and text are
        /// persisted.
        /// </summary>
        private void choose_cert_button_Click(object sender, EventArgs e)
        {
            X509Store store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            IX509Cert2UI certSelector = _container.Resolve<IX509Cert2UI>();
            X509Certificate2Collection scollection = certSelector.SelectFromCollection(store.Certificates, "Выберите сертификат отправителя", string.Empty, X509SelectionFlag.SingleSelection);
            if (scollection.Count > 0)
            {
                combo_cert.Text = scollection[0].GetNameInfo(X509NameType.SimpleName, false) + " - до " + scollection[0].NotAfter.ToShortDateString() + " (" + scollection[0].GetNameInfo(X509NameType.SimpleName, true) + ") " + KELite.get_inn_ul(scollection[0].Subject);
                KELite.ke_ser_num = scollection[0].GetSerialNumberString();
                KELite.ke_cert_name = combo_cert.Text;
                LocalSettings.SetValue("ke_ser_num", KELite.ke_ser_num);
                LocalSettings.SetValue("ke_cert_name", KELite.ke_cert_name);
                combo_cert.Enabled = true;
                btn_run.Enabled = true;
                btn_preview.Enabled = true;
                store.Close();
            }
            else
            {
                store.Close();
                return;
            }
            // The token, account and organization lists all belonged to the previous certificate,
            // so they are cleared until btn_run authorizes again.
            LocalSettings.SetValue("token", "");
            KELite.ke_token = "";
            LocalSettings.SetValue("account_id", "");
            KELite.ke_account_id = "";
            combo_account.Enabled = false;
            lbl_auth_complete.Visible = false;
            combo_account.Items.Clear();
            combo_org.Enabled = false;
            combo_org.Items.Clear();
            btn_add_org.Enabled = false;
            btn_del_org.Enabled = false;
            btn_edit_org.Enabled = false;
            lbl_2.Enabled = false;
            lbl_spis_org.Enabled = false;
        }

        /// <summary>
        /// Finds the certificate with this serial in the current user's My store. With validOnly
        /// set to false, expired and untrusted certificates are found too. Returns the first match,
        /// or null when none is found.
        /// </summary>
        private X509Certificate2 get_cert(string cert_sn)
        {
            X509Store uStore = new X509Store("My");
            uStore.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certCollection = new X509Certificate2Collection();
            certCollection = uStore.Certificates.Find(X509FindType.FindBySerialNumber, cert_sn, false);
            if (certCollection.Count == 0)
            {
                return null;
            }
            uStore.Close();
            return (certCollection[0]);
        }

        /// <summary>
        /// Opens the standard certificate dialog for the first certificate with this serial; when
        /// none is found nothing is shown.
        /// </summary>
        private void view_cert(string cert_sn)
        {
            X509Store uStore = new X509Store("My");
            uStore.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certCollection = new X509Certificate2Collection();
            certCollection = uStore.Certificates.Find(X509FindType.FindBySerialNumber, cert_sn, false);
            if (certCollection.Count != 0)
            {
                X509Certificate2 x = certCollection[0];
                X509Certificate2UI.DisplayCertificate(x);
            }
        }

        private void btn_preview_Click(object sender, EventArgs e)
        {
            if (KELite.ke_ser_num != "")
            {
                view_cert(KELite.ke_ser_num);
            }
        }

        /// <summary>
        /// KE_Add_Org handles the input and the request itself; this handler only reports success
        /// and reloads the list.
        /// </summary>
        private void btn_edit_org_Click(object sender, EventArgs e)
        {
            KE_Add_Org add_form = new KE_Add_Org();
            bool z = add_form.rename_org();
            if (!z)
            {
                return;
            }
            MessageBox.Show("Организация успешно переименована.", "Переименовать организацию");
            refresh_orgs();

        }

        private void btn_add_org_Click(object sender, EventArgs e)
        {
            KE_Add_Org add_form = new KE_Add_Org();
            bool z = add_form.add_org();
            if (!z)
            {
                return;
            }
            MessageBox.Show("Организация успешно создана.", "Создать организацию");
            refresh_orgs();
        }

        /// <summary>
        /// Collects every value of one attribute from a distinguished-name string and appends "="
        /// to the attribute name when it is missing. Each value ends at the next comma or at the
        /// end of the string. After a value, the method calls itself on the rest of the string. For
        /// example, with "SN=A, G=B, CN=C" and "G" it takes "B", then finds no "G=" in ", CN=C" and
        /// returns ["B"]. It returns null for null input, a missing attribute, or an empty value
        /// followed directly by a comma.
        /// </summary>
        public static List<string> Parse(string data, string delimiter)
        {
            if (data == null) return null;
            if (!delimiter.EndsWith("=")) delimiter += "=";
            if (!data.Contains(delimiter)) return null;
            List<string> result = new List<string>();
            int i = data.IndexOf(delimiter) + delimiter.Length;
            int j = data.IndexOf(',', i) - i;
            if (j == 0) return null;
            if (j > 0)
            {
                result.Add(data.Substring(i, j));
                List<string> list = Parse(data.Substring(i + j), delimiter);
                if (list != null)
                {
                    result.AddRange(list);
                }
            }
            else result.Add(data.Substring(i));
            return result;
        }

        /// <summary>
        /// Adds a certificate picked from the store to the list. A chain of checks runs first, and
        /// each failure shows a reason and closes the store: private key, owner, expiry, holder
        /// name, serial, duplicate and start date. The certificate must then sign in and have
        /// accounts. Only after load_cert succeeds is the row inserted and the grid reloaded; if
        /// load_cert fails nothing is shown.
        /// </summary>
        private void add_cert_Click(object sender, EventArgs e)
        {
            string zz_head = "Добавление сертификата";
            string zz_sn, zz_owner, zz_fio, zz_date_by, zz_date_to, zz_ke_id, zz_ul_inn;
            X509Store store = new X509Store(StoreName.My);
            DateTime zz_datetime, zz_it;
            store.Open(OpenFlags.ReadOnly);
            IX509Cert2UI certSelector = _container.Resolve<IX509Cert2UI>();
            X509Certificate2Collection scollection = certSelector.SelectFromCollection(store.Certificates, "Выберите сертификат отправителя", string.Empty, X509SelectionFlag.SingleSelection);
            if (scollection.Count > 0)
            {
                zz_sn = "";
                zz_owner = "";
                zz_fio = "";
                zz_date_by = "";
                zz_date_to = "";
                if (!scollection[0].HasPrivateKey)
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как он не имеет закрытого ключа.", zz_head);
                    store.Close();
                    return;
                }
                try
                {
                    zz_owner = scollection[0].GetNameInfo(X509NameType.SimpleName, false);
                }
                catch { }
                if (zz_owner == "")
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как не найдена информация о его владельце.", zz_head);
                    store.Close();
                    return;
                }
                try
                {
                    zz_date_to = scollection[0].NotAfter.ToShortDateString();
                }
                catch { }
                if (zz_date_to == "")
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как не найдена информация о сроке его действия.", zz_head);
                    store.Close();
                    return;
                }
                // The date is turned into text in the current culture, parsed back and written as
                // dd.MM.yyyy. That fixed layout is what TO_DATE with 'DD.MM.YYYY' and SQL Server
                // CONVERT style 104 read in the insert below.
                if (!DateTime.TryParse(zz_date_to, out zz_datetime))
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как информация о сроке его действия некорректна.", zz_head);
                    store.Close();
                    return;
                }
                zz_date_to = zz_datetime.ToString("dd.MM.yyyy");
                // Certificates whose NotAfter is earlier than the local current time are refused.
                if (DateTime.Compare(zz_datetime, DateTime.Now) < 0)
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как срок его действия закончился.", zz_head);
                    store.Close();
                    return;
                }
                // The holder name needs both SN and G. If G is missing, the partial value is reset
                // to empty so the check below refuses the certificate.
                try
                {
                    List<string> tmp = Parse(scollection[0].Subject, "SN");
                    string tmp_s = "";
                    if (tmp != null)
                    {
                        tmp_s = tmp[0];
                        List<string> tmp2 = Parse(scollection[0].Subject, "G");
                        if (tmp2 != null)
                        {
                            tmp_s = tmp_s + " " + tmp2[0];
                        } else
                        {
                            tmp_s = "";
                        }
                    }
                        if (tmp_s != "")
                    {
                        zz_fio = tmp_s;
                    }
                }
                catch { }
                if (zz_fio == "")
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как не найдено ФИО его владельца.", zz_head);
                    store.Close();
                    return;
                }
                try
                {
                    zz_sn = scollection[0].GetSerialNumberString();
                }
                catch { }
                if (zz_sn == "")
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как не найден его серийный номер.", zz_head);
                    store.Close();
                    return;
                }
                ArrayList zz_id = null;
                ArrayList zz_owner_w = null;
                ArrayList zz_issuer = null;
                ArrayList zz_extra = null;
                // Refuses a serial that already has a row in b2n_ke_certificates.
                SelectCommand.Execute("select id from b2n_ke_certificates where sn='" + sql_text(zz_sn) + "'", out zz_id, out zz_owner_w, out zz_issuer, out zz_extra);
                if (zz_id.Count > 0)
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как он уже есть в списке.", zz_head);
                    store.Close();
                    return;
                }
                zz_date_by = scollection[0].NotBefore.ToShortDateString();
                if (zz_date_by == "")
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как не найдена информация о сроке его начала действия.", zz_head);
                    store.Close();
                    return;
                }
                if (!DateTime.TryParse(zz_date_by, out zz_it))
                {
                    MessageBox.Show("Сертификат не может быть добавлен, так как информация о сроке его действия некорректна.", zz_head);
                    store.Close();
                    return;
                }
                zz_date_by = zz_it.ToString("dd.MM.yyyy");
                string orgname1 = scollection[0].GetNameInfo(X509NameType.SimpleName, true);
                // A new GUID becomes the row id.
                zz_ke_id = System.Guid.NewGuid().ToString();
                zz_ul_inn = KELite.get_inn_ul(scollection[0].Subject);
                // Test mode is reset to off, and only a debug build with the test box checked
                // turns it on. zz_test is stored as server_type, which read_certs shows as the
                // test marker.
                KELite.ke_test_mode = false;
                string zz_test = "0";
                if (B2LocalContext.IsDebug)
                {
                    if (chk_test.Checked)
                    {
                        zz_test = "1";
                        KELite.ke_test_mode = true;
                    }
                }
                // KELite.ke_ser_num tells ke_auth below which certificate to sign in with.
                KELite.ke_ser_num = zz_sn;
                string sn1 = KELite.ke_ser_num;
                // Clears any rows left for this serial in all three tables before the certificate
                // is loaded again.
                DMLCommand.Execute("delete from b2n_ke_certificates where sn='" + sql_text(sn1) + "'");
                DMLCommand.Execute("delete from b2n_ke_account where certificate_sn='" + sql_text(sn1) + "'");
                DMLCommand.Execute("delete from b2n_ke_organization where certificate_sn='" + sql_text(sn1) + "'");
                bool ff = KELite.ke_auth();
                if (!ff)
                {
                    MessageBox.Show("Выбранный сертификат не может быть добавлен, так как он не зарегистрован в Контур.Экстерн.", "Добавление сертификата");
                    store.Close();
                    return;
                }
                bool ff_acc = KELite.ke_command("get_accounts", false, false);
                if (!ff_acc)
                {
                    MessageBox.Show("Выбранный сертификат не может быть добавлен, так как у него нет учетных записей в Контур.Экстерн.", "Добавление сертификата");
                    store.Close();
                    return;
                }
                string zz2 = KELite.json_get_value(KELite.ke_answer, "total-count", true);
                if (str.trim(zz2) == "0" || !KELite.json_start_array(KELite.ke_answer, "accounts", false))
                {
                    MessageBox.Show("Выбранный сертификат не может быть добавлен, так как у него нет учетных записей в Контур.Экстерн.", "Добавление сертификата");
                    store.Close();
                    return;
                }

                // The issuer column receives KELite.ke_active_account. draw_accounts later uses a
                // 36-character issuer as the default account id, and read_certs treats "-" as
                // invalid.
                if (KELite.load_cert())
                {
                    zz_owner = KELite.minus_spec_symbols(zz_owner);
                    zz_fio = KELite.minus_spec_symbols(zz_fio);
                    // Dates are written with TO_DATE on PostgreSQL and with CONVERT style 104 on
                    // other servers.
                    if (B2LocalContext.IsPgSql)
                    {
                        DMLCommand.Execute("insert into B2N_KE_Certificates(id,sn,date_from,date_to,owner,fio,issuer,server_type,ul_inn) values ('" + zz_ke_id + "','" + sql_text(zz_sn) + "',TO_DATE('" + zz_date_by + "','DD.MM.YYYY'),TO_DATE('" + zz_date_to + "','DD.MM.YYYY'),'" + sql_text(zz_owner) + "','" + sql_text(zz_fio) + "','" + sql_text(KELite.ke_active_account) + "','" + zz_test + "','" + sql_text(zz_ul_inn) + "')");
                    }
                    else
                    {
                        DMLCommand.Execute("insert into B2N_KE_Certificates(id,sn,date_from,date_to,owner,fio,issuer,server_type,ul_inn) values ('" + zz_ke_id + "','" + sql_text(zz_sn) + "',CONVERT(datetime, N'" + zz_date_by + "',104),CONVERT(datetime, N'" + zz_date_to + "',104),'" + sql_text(zz_owner) + "','" + sql_text(zz_fio) + "','" + sql_text(KELite.ke_active_account) + "','" + zz_test + "','" + sql_text(zz_ul_inn) + "')");
                    }
                    KELite.refresh_certs();
                    read_certs();
                    MessageBox.Show("Сертификат успешно добавлен.", "Добавление сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                store.Close();
            }
        }

        /// <summary>
        /// Removes the selected certificate's rows from all three tables, using the serial in
        /// hidden column 4, and reloads KELite's list and the grid. In single-certificate mode
        /// every deletion reassigns the active certificate to the first valid row. If no valid row
        /// is left, automatic mode is switched back on. The final read_certs shows the new
        /// "Активный" marker.
        /// </summary>
        private void del_cert_Click(object sender, EventArgs e)
        {
            if (grid_cert.SelectedRows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show("Вы уверены, что хотите удалить выбранный сертификат из списка используемых сертификатов?", "Удаление сертификата", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            string cert_sn = @grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[4].Value.ToString();
            DMLCommand.Execute("delete from b2n_ke_certificates where sn='" + sql_text(cert_sn) + "'");
            DMLCommand.Execute("delete from b2n_ke_account where certificate_sn='" + sql_text(cert_sn) + "'");
            DMLCommand.Execute("delete from b2n_ke_organization where certificate_sn='" + sql_text(cert_sn) + "'");
            KELite.refresh_certs();
            read_certs();
            if (KELite.active_cert_mode)
            {
                if (!make_first_cert_active())
                {
                    chk_one_cert.Checked = true;
                    make_one_cert.Enabled = false;
                    KELite.active_cert_mode = false;
                    KELite.active_cert_sn = "";
                    LocalSettings.SetValue("Active_Cert_Mode", "0");
                    LocalSettings.SetValue("Active_Cert_Num", "");
                    MessageBox.Show("Нет ни одного действующего сертификата, включен режим автоматического определения активного сертификата.", "Удаление сертификата");
                }
            }
            read_certs();
        }

        private void viewer_cert_Click(object sender, EventArgs e)
        {
            if (grid_cert.SelectedRows.Count != 1)
            {
                return;
            }
            view_cert(@grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[4].Value.ToString());
        }

        /// <summary>
        /// Fills accounts_combo with the stored accounts of the selected certificate. The default
        /// is the account whose id equals the certificate's issuer value, and position 0 when none
        /// matches. The list was just cleared, so setting SelectedIndex always raises
        /// accounts_combo_SelectedIndexChanged, which saves the choice and loads the organizations.
        /// With no stored accounts the method returns and the combo stays empty.
        /// </summary>
        void draw_accounts()
        {
            if (grid_cert.SelectedRows.Count == 0)
            {
                return;
            }
            ArrayList zz_name = null;
            ArrayList zz_inn = null;
            ArrayList zz_kpp = null;
            ArrayList zz_id = null;
            ArrayList vv_sn = null;
            ArrayList vv_owner = null;
            ArrayList vv_issuer = null;
            ArrayList vv_extra = null;
            SelectCommand.Execute("select acc_name, acc_inn, acc_kpp, ke_acc_id from b2n_ke_account where certificate_sn='" + sql_text(grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[4].Value.ToString()) + "'", out zz_name, out zz_inn, out zz_kpp, out zz_id);
            if (zz_name.Count == 0)
            {
                return;
            }
            string ss, default_account_id;
            int i, k;
            k = 0;
            default_account_id = "";
            SelectCommand.Execute("select issuer from b2n_ke_certificates where sn='" + sql_text(grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[4].Value.ToString()) + "'", out vv_sn, out vv_owner, out vv_issuer, out vv_extra);
            if (vv_sn.Count > 0)
            {
                // 36 is the length of a GUID in text form (32 hex digits and 4 hyphens). A length
                // of 36 separates a stored account id from "-" and other short values.
                if (str.len(vv_sn[0].ToString()) == 36)
                {
                    default_account_id = vv_sn[0].ToString();
                }
            }
            users_lbl.Enabled = true;
            accounts_combo.Enabled = true;
            accounts_combo.Items.Clear();
            db_acc_ids = new Collection();
            // Display text is "name (INN)", or "name (INN-KPP)" when a KPP is stored.
            for (i = 0; i <= zz_name.Count-1; i++)
            {
                if (zz_kpp[i].ToString() == "")
                {
                    ss = zz_name[i] + " (" + zz_inn[i] + ")";
                }
                else
                {
                    ss = zz_name[i] + " (" + zz_inn[i] + "-" + zz_kpp[i] + ")";
                }
                accounts_combo.Items.Add(ss);
                db_acc_ids.add(zz_id[i], "");
                if (zz_id[i].ToString() == default_account_id)
                {
                    k = i;
                }
            }
            accounts_combo.SelectedIndex = k;
            accounts_count.Text = "Всего учетных записей: " + accounts_combo.Items.Count;
        }
        /// <summary>
        /// Bound to CellClick, so a click anywhere in a row redraws the accounts of the selected
        /// row.
        /// </summary>
        private void grid_cert_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            draw_accounts();
        }

        /// <summary>
        /// Saves the chosen account id as the selected certificate's issuer. The issuer&lt;&gt;'-'
        /// condition keeps the invalid marker unchanged. It then loads the organizations stored for
        /// that certificate and account, sorts them by name in ascending order, and selects the
        /// first. With no organizations the method returns before the grid is cleared.
        /// </summary>
        private void accounts_combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ArrayList zz_org_name = null;
            ArrayList zz_org_inn = null;
            ArrayList zz_org_kpp = null;
            ArrayList zz_fictive = null;
            DMLCommand.Execute("update b2n_ke_certificates set issuer='" + sql_text(db_acc_ids.get_string_by_index(accounts_combo.SelectedIndex)) + "' where issuer<>'-' and sn='" + sql_text(grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[4].Value.ToString()) + "'");
            SelectCommand.Execute("select org_name, org_inn, org_kpp from b2n_ke_organization where certificate_sn='" + sql_text(grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[4].Value.ToString()) + "' and account_id='" + sql_text(db_acc_ids.get_string_by_index(accounts_combo.SelectedIndex)) + "'", out zz_org_name, out zz_org_inn, out zz_org_kpp, out zz_fictive);
            if (zz_org_name.Count == 0)
            {
                return;
            }
            grid_org.Rows.Clear();
            for (int i = 0; i <= zz_org_name.Count - 1; i++)
            {
                grid_org.Rows.Add();
                grid_org.Rows[grid_org.Rows.Count - 1].Cells[0].Value = zz_org_name[i];
                grid_org.Rows[grid_org.Rows.Count - 1].Cells[1].Value = zz_org_inn[i];
                grid_org.Rows[grid_org.Rows.Count - 1].Cells[2].Value = zz_org_kpp[i];
            }
            grid_org.Sort(col_name, System.ComponentModel.ListSortDirection.Ascending);
            grid_org.Rows[0].Selected = true;
           
        }

        /// <summary>
        /// Redraws the accounts when the user presses PageUp, PageDown, Up or Down in the grid.
        /// </summary>
        private void on_key_down_grid_cert(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.PageUp || e.KeyValue == (int)Keys.PageDown || e.KeyValue == (int)Keys.Up || e.KeyValue == (int)Keys.Down)
            {
                draw_accounts();
            }
        }

        /// <summary>
        /// Runs a fixed sequence of requests against CbrPortalTest: log in, read the token, then
        /// send account, user and message queries with that token. It stops at the first error.
        /// Values are read with ck_json_get_value using colon-separated key paths.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string answer, answer_err;
            execute_task("POST", CbrPortalTest + "/api/Auth/LogIn", "", "{\"login\":\"<LOGIN>\",\"password\":\"<PASSWORD>\",\"Lang\":\"Ru\",\"ReturnUrl\":\"/\"}", out answer, out answer_err);
            if (answer_err != "")
            {
                MessageBox.Show("Ошибка при логировании: " + answer_err);
                return;
            }
            
            string UserId = ck_json_get_value(task_result, "User:Id", true);
            string token = ck_json_get_value(answer, "AccessToken", true);
            MessageBox.Show("Токен: " + token);
            execute_task("GET", CbrPortalTest + "/api/Account/Get", token, "", out answer, out answer_err);
            if (answer_err != "")
            {
                MessageBox.Show("Ошибка получения информации об Account-е: " + answer_err);
                return;
            }
            MessageBox.Show("Информация об Account-е получена успешно. AccountShortName: " + ck_json_get_value(task_result, "data:AccountShortName", true));

            execute_task("GET",  CbrPortalTest + "/api/Users/GetItem?itemId=" + UserId, token, "", out answer, out answer_err);
            if (answer_err != "")
            {
                MessageBox.Show("Ошибка получения информации о User'e: " + answer_err);
                return;
            }
            MessageBox.Show("Информация о User-e получена успешно. Avatar: " + ck_json_get_value(task_result, "Avatar", true));
            execute_task("GET", CbrPortalTest + "/back/rapi2/messages?Task=Zadacha_2-1&Status=registered", token, "", out answer, out answer_err);
            if (answer_err != "")
            {
                MessageBox.Show("Ошибка получения информации о документах со статусом registered: " + answer_err);
                return;
            }
            MessageBox.Show("Информация о документах со статусом Registered получена успешно.");
            execute_task("GET", CbrPortalTest + "/back/rapi2/messages?Task=Zadacha_3-1&Status=new", token, "", out answer, out answer_err);
            if (answer_err != "")
            {
                MessageBox.Show("Ошибка получения информации о документах со статусом new: " + answer_err);
                return;
            }
            MessageBox.Show("Информация о документах со статусом new получена успешно.");
            MessageBox.Show("до запроса к загрузке файле");
            execute_task("POST", CbrPortalTest + "/back/rapi2/messages/messages/{msgId}/files/{fileId}/createUploadSession", token, "", out answer, out answer_err);
            MessageBox.Show("после запроса к загрузке файле");
        }

        /// <summary>
        /// Persists the all-accounts choice as "1" or "0" and mirrors it in KELite.ke_all_accounts.
        /// </summary>
        private void check_all_accounts_CheckedChanged(object sender, EventArgs e)
        {
            if (check_all_accounts.Checked)
            {
                LocalSettings.SetValue("All_Accounts", "1");
                KELite.ke_all_accounts = true;
            }
            else
            {
                LocalSettings.SetValue("All_Accounts", "0");
                KELite.ke_all_accounts = false;
            }
        }

        /// <summary>
        /// Tries to sign in with the selected row's certificate and reports the result.
        /// KELite.ke_ser_num stays set to that serial after the call.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (grid_cert.SelectedRows.Count == 0)
            {
                return;
            }
            KELite.ke_ser_num = grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[4].Value.ToString();
            bool ff = KELite.ke_auth();
            if (ff)
            {
                MessageBox.Show("Проверка доступности активной учетной записи выполнена успешно.", "Проверка учетной записи");
            }
            else
            {
                MessageBox.Show("Доступ в Контур.Экстерн по выбранной учетной записи не доступен.", "Проверка учетной записи");
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (grid_cert.SelectedRows.Count != 1)
            {
                return;
            }
            view_cert(@grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[4].Value.ToString());
        }

        /// <summary>
        /// Sends one HTTP request and returns the body decoded as UTF-8, or an empty answer plus
        /// the exception message. The default proxy is used, with credentials set on the object
        /// WebRequest.DefaultWebProxy returns. Content type is always JSON. A Bearer header is
        /// added only for a non-empty token, and a body is written only when non-empty. GetResponse
        /// throws for error status codes, so those arrive through the error parameter.
        /// </summary>
        private static void execute_task(string type_task, string adres, string authorize, string body, out string answer, out string error)
        {
            HttpWebResponse response;
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(adres);
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            request.Proxy = proxy;
            request.Method = type_task;

            request.ContentType = "application/json;charset=UTF-8";
            if (authorize != "")
                request.Headers.Add("Authorization", "Bearer " + authorize);
            byte[] bodyBytes = null;
            byte[] bytes = null;
            try
            {
            if (body != "")
            {
                bodyBytes = System.Text.Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bodyBytes, 0, bodyBytes.Length);
                }
            }

                response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                int readByte = 0;
                List<byte> bytesList = new List<byte>();
                // Reads the response one byte at a time until ReadByte returns -1 at end of
                // stream, then copies the bytes into an array of the exact length.
                while (true)
                {
                    readByte = responseStream.ReadByte();
                    if (readByte == -1)
                    {
                        break;
                    }
                    bytesList.Add((byte)readByte);
                }
                bytes = new byte[bytesList.Count];
                long i = 0;
                foreach (var item in bytesList)
                {
                    bytes[i] = item;
                    i++;
                }
            }
            catch (System.Exception T)
            {
                error = T.Message;
                answer = "";
                return;
            }

            string answerByteStringVar = System.Text.Encoding.UTF8.GetString(bytes);
            answer = answerByteStringVar;
            error = "";
        }

        /// <summary>
        /// Finds a value by scanning the text, not by parsing JSON. elem may be a colon path such
        /// as "data:AccountShortName". Each part is found in turn by ck_json_get_to_elem, and tmp
        /// keeps the last part. The value must follow the colon directly. A quoted value is read up
        /// to the next quote that has no backslash before it, with escape sequences left as they
        /// are. Any other value ends at the nearest comma, closing brace or closing bracket.
        /// </summary>
        private static string ck_json_get_value(string contents, string elem, bool from_start = true)
        {
            string tmp, result, tmp2;
            int i, i2, i_one, i_after, i_arr;
            ck_json_value = "";
            if (str.trim(contents) == "")
            {
                return "";
            }
            ck_json_cont = contents;
            if (str.instrrev(elem, ":", -1) == 0)
            {
                tmp = elem;
            }
            else
            {
                tmp = str.mid(elem, str.instrrev(elem, ":", -1) + 1, str.len(elem));
            }
            result = "";
            ck_json_get_to_elem(elem, from_start);
            if (ck_json_pos == 0)
            {
                return "";
            }

            // A match points at the opening quote of "key":, and that pattern is the key length
            // plus 3 characters. For the key "id" the pattern "id": has 5 characters, so adding 3
            // plus 2 lands on the first character of the value.
            ck_json_pos = ck_json_pos + 3 + str.len(tmp);
            i = 0;
            i2 = 0;
            i_one = 0;
            i_after = 0;
            i_arr = 0;
            if (str.mid(ck_json_cont, ck_json_pos, 1) == "\"")
            {
                i2 = ck_json_pos;
                while (true)
                {
                    i = str.instr(i2 + 1, ck_json_cont, "\"");
                    if (str.mid(ck_json_cont, i - 1, 1) != "\\")
                    {
                        break;
                    }
                    i2 = i;
                }
                tmp2 = str.mid(ck_json_cont, ck_json_pos + 1, i - ck_json_pos - 1);
            }
            else
            {
                // The three searches find the nearest terminator. For {"n":5,"m":1} the comma
                // comes before the brace, so the value read is "5".
                i = 0;
                i_one = str.instr(ck_json_pos + 1, ck_json_cont, ",");
                i_after = str.instr(ck_json_pos + 1, ck_json_cont, "}");
                i_arr = str.instr(ck_json_pos + 1, ck_json_cont, "]");
                if (i_one != 0)
                {
                    i = i_one;
                }
                if (i_after != 0)
                {
                    i = i_after;
                }
                if (i_arr != 0)
                {
                    i = i_arr;
                }
                if (i_one != 0 && i_one < i)
                {
                    i = i_one;
                }
                if (i_after != 0 && i_after < i)
                {
                    i = i_after;
                }
                if (i_arr != 0 && i_arr < i)
                {
                    i = i_arr;
                }
                tmp2 = str.mid(ck_json_cont, ck_json_pos, i - ck_json_pos);
            }
            ck_json_value = tmp2;
            result = tmp2;
            return result;
        }

        /// <summary>
        /// Searches for each part of the colon path as the text "part": after the previous match.
        /// Only the order in the text is checked, not how the keys are nested. On the first miss
        /// ck_json_pos is 0. With from_start false, the search continues from the last stored
        /// position.
        /// </summary>
        private static void ck_json_get_to_elem(string elem, bool from_start = true)
        {
            if (from_start)
            {
                ck_json_pos = 0;
            }
            string[] results = elem.Split(':');
            for (int i = 0; i < results.Count(); i++)
            {
                ck_json_pos = str.instr(ck_json_pos + 1, ck_json_cont, "\"" + results[i] + "\":");
                if (ck_json_pos == 0)
                {
                    return;
                }
            }
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            string answer, answer_err;
            gardia_getdocs(out answer, out answer_err);
            if (answer_err != "")
            {
                MessageBox.Show("Ошибка: " + answer_err);
                return;
            }
            MessageBox.Show("Ответ: " + answer);
        }

        /// <summary>
        /// Builds the request body by joining strings. id and status are put in quotes, while
        /// errorcode and error are inserted bare, so callers pass JSON literals such as "0" and
        /// "null", as button4_Click does.
        /// </summary>
        private void gardia_setdocstatus(string id, string status, string errorcode, string error, out string answer_text, out string error_text)
        {
            string js = "{\"id\":\"" + id + "\",\"status\":\"" + status + "\",\"errorCode\":" + errorcode + ",\"error\":" + error + "}";
            execute_task("POST", "http://127.0.0.1:8094/setdocstatus", "", js, out answer_text, out error_text);
        }

        private void gardia_getdocs(out string answer_text, out string error_text)
        {
            execute_task("GET", "http://127.0.0.1:8094/getdocs", "", "", out answer_text, out error_text);
        }

        private void gardia_getdocbyid(string id, out string answer_text, out string error_text)
        {
            execute_task("GET", "http://127.0.0.1:8094/getdocbyid?id=" + id, "", "", out answer_text, out error_text);
        }

        private void gardia_getrevokedocs(out string answer_text, out string error_text)
        {
            execute_task("GET", "http://127.0.0.1:8094/getrevokedocs", "", "", out answer_text, out error_text);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string answer, answer_err;
            gardia_getdocbyid("40aa7c4a-9309-0515-e063-c2204f0af3cd", out answer, out answer_err);
            if (answer_err != "")
            {
                MessageBox.Show("Ошибка: " + answer_err);
                return;
            }
            // Shows at most the first 500 characters of the answer.
            MessageBox.Show("Ответ: " + str.left(answer, 500));

        }

        private void button3_Click(object sender, EventArgs e)
        {
            string answer, answer_err;
            gardia_getrevokedocs(out answer, out answer_err);
            if (answer_err != "")
            {
                MessageBox.Show("Ошибка: " + answer_err);
                return;
            }
            MessageBox.Show("Ответ: " + answer);

        }

        private void button4_Click(object sender, EventArgs e)
        {
            string answer, answer_err;
            string id = "40aa7c4a-9309-0515-e063-c2204f0af3cd";
            string status = "loaded";
            string errorcode= "0";
            string error1 = "null";
            gardia_setdocstatus(id, status, errorcode, error1, out answer, out answer_err);
            if (answer_err != "")
            {
                MessageBox.Show("Ошибка: " + answer_err);
                return;
            }
            MessageBox.Show("Ответ: " + answer);
        }

        /// <summary>
        /// Creates the b2_ke.KE_Actions COM object by its ProgID and calls it late-bound through
        /// dynamic. Three calls run in order: authorize, check a package and send it. The token,
        /// account id and sent document id are kept in fields for button6_Click.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            Byte err_code;
            string tmp, session_id, zip_name;
            string om_type_do = "rosstat";
            zip_name = @"D:\11\0608003_014_012_00000000_2026_1201__202601051054_c988bfa3-88ba-4a44-87de-fc38552788ee.xml";

            Type ke_actions_type = Type.GetTypeFromProgID("b2_ke.KE_Actions");
            dynamic dd = Activator.CreateInstance(ke_actions_type);
            if (dd != null)
            {
                //обмен с КЭ
                dd.b2_ke_auth("<CERT_SERIAL>", true, out access_token, out error_text);
                dd.b2_ke_make_check
                    (access_token, true, om_type_do, "7700000000", "770001001", "<CERT_SERIAL>", "00-87", "00000000", zip_name, "", "", "", out save_account_id, out session_id, out err_code, out tmp, out error_text);
                dd.b2_ke_send(access_token,           true,    save_account_id,   session_id,                          out save_do_id,                          out error_text);
            }
        }

        /// <summary>
        /// Using the fields that button5_Click filled, it asks for the document's status and file
        /// ids. Then for each ';'-separated id it fetches the file and writes it to disk, together
        /// with up to two signature files.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {

            Type ke_actions_type = Type.GetTypeFromProgID("b2_ke.KE_Actions");
            dynamic dd = Activator.CreateInstance(ke_actions_type);
            string file_names, file_descrs, file_data;
            if (dd != null)
            {
                dd.b2_ke_get_do
                    (access_token, true, save_account_id, save_do_id, "<CERT_SERIAL>", out status_do, out save_doc_ids, out error_text);
            }
            MessageBox.Show("снаружи do: конец");
            file_names = "";
            file_descrs = "";
            file_data = "";
            if (error_text == "")
            {
                MessageBox.Show("Ошибок нет.");
                MessageBox.Show("Статус ДО = " + status_do);
                MessageBox.Show("ID файлов: " + save_doc_ids);
                //разбираем и записываем
                string[] zzz_parts = save_doc_ids.Split(';');
                if (zzz_parts.Length == 0)
                {
                    MessageBox.Show("parts пустое");
                    return;
                }
                int zzz_i;
                for (zzz_i = 0; zzz_i < zzz_parts.Length; zzz_i++)
                {
                    sign1 = "";
                    sign2 = "";
                    dd.b2_ke_get_files(zzz_parts[zzz_i], out file_names, out file_descrs, out file_data, out sign1, out sign2, out error_text);
                    if (error_text != "")
                    {
                        MessageBox.Show("Ошибка при вызове b2_ke_get_files:" + error_text);
                        return;
                    }
                    // Files whose names start with "IZ_" are written in code page 1251 and all
                    // others in UTF-8. The signatures go to files with the same name plus .sig and
                    // .sig2.
                    if (str.left(file_names, 3) == "IZ_")
                    {
                        File.WriteAllText(@"c:\b2n-proba\" + file_names, file_data, System.Text.Encoding.GetEncoding(1251));
                    }
                    else
                    {
                        File.WriteAllText(@"c:\b2n-proba\" + file_names, file_data, System.Text.Encoding.UTF8);
                    }
                    if (sign1 != "")
                    {
                        File.WriteAllText(@"c:\b2n-proba\" + file_names + ".sig", sign1);
                    }
                    if (sign2 != "")
                    {
                        File.WriteAllText(@"c:\b2n-proba\" + file_names + ".sig2", sign2);
                    }
                }

            }
            else
            {
                MessageBox.Show("ОШИБКА: " + error_text);
            }
        }

        /// <summary>
        /// Picks the serial of the first grid row whose note is not "Недействителен" and stores it
        /// as the active certificate in KELite and LocalSettings. Returns false, changing nothing,
        /// when the grid is empty or every row is invalid. It reads the grid, so call it after
        /// read_certs has reloaded the table.
        /// </summary>
        private bool make_first_cert_active()
        {
            string sn = "";
            for (int i = 0; i < grid_cert.Rows.Count; i++)
            {
                if (grid_cert.Rows[i].Cells[6].Value.ToString()!="Недействителен")
                {
                    if (sn=="")
                    {
                        sn = grid_cert.Rows[i].Cells[4].Value.ToString();
                    }
                }
            }
            if (sn=="")
            {
                return false;
            }
            KELite.active_cert_sn = sn;
            KELite.active_cert_mode = true;
            LocalSettings.SetValue("Active_Cert_Num", KELite.active_cert_sn);
            LocalSettings.SetValue("Active_Cert_Mode", "1");
            return true;
        }

        /// <summary>
        /// Makes the selected certificate the active one. Invalid rows are refused and an already
        /// active row is ignored. read_certs then moves the "Активный" marker.
        /// </summary>
        private void make_one_cert_Click(object sender, EventArgs e)
        {
            if (grid_cert.SelectedRows.Count != 1)
            {
                return;
            }
            if (grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[6].Value.ToString() == "Недействителен")
            {
                MessageBox.Show("Данный сертификат недействителен. Его нельзя сделать активным.", "Сделать активным");
                return;
            }
            if (grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[6].Value.ToString() == "Активный")
            {
                return;
            }
            KELite.active_cert_sn = grid_cert.Rows[grid_cert.SelectedRows[0].Index].Cells[4].Value.ToString();
            KELite.active_cert_mode = true;
            LocalSettings.SetValue("Active_Cert_Num", KELite.active_cert_sn);
            LocalSettings.SetValue("Active_Cert_Mode", "1");
            read_certs();
        }

        /// <summary>
        /// Click runs after a user click has already toggled Checked, so Checked holds the new
        /// state. A checked box means automatic choice, so single-certificate mode and its settings
        /// are cleared. An unchecked box makes the first valid certificate active, and if there is
        /// none the box is checked again.
        /// </summary>
        private void chk_one_cert_Click(object sender, EventArgs e)
        {
            if (chk_one_cert.Checked)
            {
                make_one_cert.Enabled = false;
                KELite.active_cert_mode = false;
                LocalSettings.SetValue("Active_Cert_Mode", "0");
                LocalSettings.SetValue("Active_Cert_Num", "");
                read_certs();
            }
            else
            {
                if (!make_first_cert_active())
                {
                    MessageBox.Show("Невозможно переключить на использование одного сертификата, так как нет ни одного действующего сертификата.", "Выбор активного сертификата");
                    chk_one_cert.Checked = true;
                    return;
                }
                make_one_cert.Enabled = true;
                read_certs();
            }
        }
    }
}
