/*
 * Connects the desktop client to a remote electronic filing service through shared static state.
 * Stored settings fill the token, account and certificate fields, and lookups in the current
 * user's personal certificate store fill the thumbprint, INN and raw certificate data. JSON
 * answers held in ke_answer are walked with json_pos to collect accounts and organizations into
 * database tables and in-memory lists. ke_outer_call is the entry gate: it checks the signing
 * component, rereads settings, and either tidies the certificate tables or asks for authorization.
 * ke_create_draft then parses the report file name, picks an account, creates a draft and signs
 * and uploads content, with ke_error carrying failure text back to callers.
 */
namespace DrasaVex.Client.Desktop
{
	using System;
	using System.Windows.Forms;
	using System.Net.WebSockets;
	using System.Net.Sockets;
	using System.Diagnostics;
	using System.Threading;
	using System.IO;
	using System.Security.Cryptography;
	using System.Collections;
	using System.Security.Cryptography.X509Certificates;
	using System.Runtime.InteropServices;
	using System.Text;
    using RENBERIO.SysLib;
    using DevExpress.XtraRichEdit.Commands;
    using DevExpress.XtraRichEdit.Model;
    using DevExpress.XtraSplashScreen;
    using DrasaVex.Client.Desktop.Module.Interface;
    using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
    using DrasaVex.Core;
    using DrasaVex.Client.Main.Controller;
    using DevExpress.XtraBars;
    using RENBERIO.Report;
    using DrasaVex.Domain.SQLCommand.Select;
    using DrasaVex.Domain.SQLCommand.DML;
    using DrasaVex.CoreLib;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Wordprocessing;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraEditors.Mask;
    using System.ServiceProcess;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Client;
    using DevExpress.XtraWizard;
    using DrasaVex.Client.UserInterface;
    using DevExpress.XtraEditors;
    using System.Linq;

    public static partial class KELite
	{
		public static bool installed = false;
		/// <summary>
		/// Filled by ke_read_registry from the stored expiry; when that is missing or unparseable
		/// it is set to the current time.
		/// </summary>
		public static DateTime ke_token_expired;
		public static string KELiteVersion = "4.92";
		public static KELite.ke_org ke_cur_org;

		/// <summary>
		/// Cursor into ke_answer used by the JSON helpers; the account loops move it forward by
		/// hand to the next "abonent-id" occurrence.
		/// </summary>
		public static int json_pos;
		public static int docs_kol_vo;

		public static KELite.ke_org[] orgs;
		public static KELite.ke_doc[] docs;

		private static bool kernel_inited;
		public static bool found_warnings;
		public static string ke_account_id;
		public static string ke_trace_id;
		public static string ke_token;
		public static string ke_ser_num;
		/// <summary>
		/// Reset to equal ke_ser_num on every settings read.
		/// </summary>
		public static string ke_ser_num_new;
		public static string ke_cert_name;
		public static string ke_client_id;
		public static string ke_client_secret;
		public static string ke_thumbprint;
		public static string ke_task_id;
		public static string ke_template_id;
		/// <summary>
		/// Chooses which client id and secret pair ke_read_registry loads.
		/// </summary>
		public static bool ke_test_mode;
		/// <summary>
		/// True unless the stored setting is exactly "0".
		/// </summary>
		public static bool ke_all_accounts;
		public static bool ke_attachment;
		public static bool ke_warrant;
		public static bool ke_submission;
		public static bool sub_plus;
		public static bool sub_minus;
		public static bool ke_rosstat;
		public static bool ke_rosstat_headsign;
		/// <summary>
		/// Read by ke_dc_check_status together with ke_errors, which takes precedence.
		/// </summary>
		public static bool ke_warnings;
		public static bool ke_errors;
		public static bool ke_show_auth_messages;
		public static bool download_only_first;
		public static bool dc_info_view;
		public static bool file_was_cut;
		public static bool send_fns_now;
		public static bool silent_get_news;
		/// <summary>
		/// Proxy data kept for one draft only: ke_create_draft copies it into the dover_ fields and
		/// clears it, and ke_outer_call also clears it.
		/// </summary>
		public static string rosstat_guid;
		public static string rosstat_inn_dov;
		public static string rosstat_inn_pred;
		public static string ke_inn;
		public static string ke_kpp;
		public static string ke_ifns;
		public static string ke_mri_code;
		public static string ke_sfr_code;
		public static string ke_sfr_reg_code;
		public static string acc_naim;
		public static string acc_inn;
		public static string acc_kpp;
		public static string ke_content_range;
		public static string dover_guid;
		public static string dover_inn_dov;
		public static string dover_inn_pred;
		public static string ke_okpo;
		public static string json_cont;
		public static string json_value;
		/// <summary>
		/// Failure text left for the caller whenever a draft step returns false.
		/// </summary>
		public static string ke_error;
		/// <summary>
		/// Body of the last command answer, which the json_ helpers parse.
		/// </summary>
		public static string ke_answer;
		public static string ke_headers;
		public static string ke_cur_acc;
		public static string ke_auth_answer;
		public static string ke_reply_id;
		public static string ke_answer_code;
		public static string ke_docflow_id;
		public static string ke_draft_id;
		public static string ke_document_id;
		public static string ke_signature_id;
		public static string ke_content_id;
		public static string ke_report_content_sig;
		public static string ke_sign;
		public static string ke_report_content;
		public static string ke_sfr_mchd;
		public static bool ke_reestr_use_api;
		public static bool ke_success;
		public static string ke_dsign;
		public static string ke_report_filename;
		public static string ke_blob_cert;
		public static string ke_cur_acc_text;
		public static string ke_cert_inn;
		public static string ke_payer_inn;
		public static string ke_payer_kpp;
		public static string ke_payer_fio;
		/// <summary>
		/// SQL list literal built by refresh_certs; it always starts with an empty-string item, so
		/// it is never an empty list.
		/// </summary>
		public static string local_certs;
		/// <summary>
		/// Bytes of the file most recently loaded for upload; this is what gets signed.
		/// </summary>
		public static byte[] ke_content_blob;
		public static byte[] ke_content_part;
		public static string sfr_accstream_code;
		public static string period_start;
		public static string period_finish;
		public static string knd;
		public static string active_cert_sn;
		public static long range_from;
		public static long range_to;
		public static ArrayList loaded_inns;
		public static ArrayList loaded_kpps;
		public static bool KE_got_news;
		public static bool active_cert_mode;
		public static int OFR_answer;
		public static System.Windows.Forms.Timer timer_out;
		public static BarStaticItem nav_Attention;
		private static dynamic Core;
		public static SplashScreenManager SplashManager1;

		// -----------------------------------
		public static void Event_Catcher_Local()
		{
			// event_text keeps the last code read, so the outer loop stops only after a message
			// starting with "6" has been handled and its file removed.
			string event_text = "";
			string event_tmp = "";

			while (event_text != "6")
			{
				// The UI is pumped on each pass, so the caller's forms keep repainting while this
				// method blocks.
				if (File.Exists(events_file))
				{
					// Возник какой-то то эвент
					event_tmp = "";
					// The read can fail while the other process is still writing; the failure is
					// swallowed and the file is tried again on the next pass.
					try
					{
						event_tmp = System.IO.File.ReadAllText(events_file, Encoding.GetEncoding(1251));
					}
					catch { }
					if (event_tmp != "")
					{
						// Only the first character is the code; the rest of the text is payload,
						// used only for code "7".
						event_text = event_tmp.Substring(0, 1);
						if (event_text == "4" && !silent)
						{
							SplashManager1.CloseWaitForm();
						}
						if (event_text == "5" && !silent)
						{
							SplashManager1.ShowWaitForm();
						}
						// Если возникла ошибка
						if (event_text == "7")
						{
							// For example a file holding "7Bad data" sets the error text to "Bad
							// data".
							KELite_Error_Text = event_tmp.Substring(1);
						}
						// Deletion is repeated until the file is gone, so the same event is not
						// handled twice; a locked file just keeps the loop retrying.
						while (File.Exists(events_file))
						{
							try
							{
								File.Delete(events_file);
							}
							catch { }
							Application.DoEvents();
						}
					}
				}
				Application.DoEvents();
			}
		}
		public static void Run_Queue(string arg)
		{
			init_events_file();
			// The argument goes into a companion file named with a trailing underscore, and the
			// linker process receives the events file path; replies then arrive in the events
			// file, which Event_Catcher_Local watches.
			File.WriteAllText(events_file + "_", arg);
			Process.Start(KELite_Linker, events_file);
		}
		public static void send_plural_id(string id)
		{
			// Waits until the other process has consumed the previous id file, so ids are handed
			// over strictly one at a time.
			while (File.Exists(events_file + "_"))
			{
			}
			File.WriteAllText(events_file + "_", id);
		}
		//---------------------------------------------------

		public static bool use_ke_api()
		{
			if (permit_use_ke_api)
			{
				return true;
			}
			return false;
		}

		public static bool ke_outer_call(bool auth_form = false)
		{
			// Without the signing component nothing else runs; the user may open the download
			// page, and the call returns false in either case.
			if (!B2Utils.cades_present())
			{
				if (MessageBox.Show("Не установлен КриптоПро или модуль CADESCOM для интеграции с ним. Если КриптоПро уже установлен, Вам необходимо скачать модуль CADESCOM актуальной версии (Вам нужен файл " + (Environment.Is64BitOperatingSystem ? "cadescom-x64.msi" : "cadescom-win32.msi") + ") и выполнить его установку. Перед установкой модуля, рекомендуется закрыть программу Баланс-2Н. Открыть сайт для скачивания модуля CADESCOM?", "Подписание и шифрование", MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					Process.Start("http://www.cryptopro.ru/downloads");
				}
				else
				{
					MessageBox.Show("Операция не может быть выполнена без Крипто и модуля CADESCOM.", "Подписание и шифрование");
				}
				return false;
			}

			// Settings are reread on every call, so token, account and serial number reflect the
			// stored values before the checks below.
			ke_read_registry();
			// Proxy data left from an earlier call is discarded here, because ke_create_draft
			// reads these fields.
			KELite.rosstat_guid = "";
			KELite.rosstat_inn_dov = "";
			KELite.rosstat_inn_pred = "";

			if (auto_cert_vkl)
			{
				KELite.change_account = false;

				//delete certs
				ArrayList sns = null;
				ArrayList ids = null;
				ArrayList vals = null;
				ArrayList last_gets = null;

				// A dd.MM.yyyy string fits both the PostgreSQL mask DD.MM.YYYY and SQL Server
				// style 104, so one value serves both branches.
				string sdd = DateTime.Today.ToString("dd.MM.yyyy");
				if (B2LocalContext.IsPgSql)
				{
					SelectCommand.Execute("select sn from b2n_ke_certificates where issuer<>'-' and date_to<TO_DATE('" + sdd + "','DD.MM.YYYY')", out sns, out ids, out vals, out last_gets);
				}
				else
				{
					SelectCommand.Execute("select sn from b2n_ke_certificates where issuer<>'-' and date_to<CONVERT(datetime, N'" + sdd + "',104)", out sns, out ids, out vals, out last_gets);
				}
				// Expired certificates are marked by setting issuer to '-', which removes them
				// from every later query here that filters on issuer<>'-'.
				if (sns.Count > 0)
				{
					for (int r = 0; r < sns.Count; r++)
					{
						DMLCommand.Execute("update b2n_ke_certificates set issuer='-' where sn='" + sql_text(sns[r].ToString()) + "'");
					}
				}

				//clear errors
				if (B2LocalContext.IsPgSql)
				{
					// Finds live rows whose issuer is null or not GUID-shaped, meaning 36
					// characters with hyphens at positions 9, 14 and 19.
					SelectCommand.Execute("select sn from b2n_ke_certificates where issuer<>'-' and (issuer is null or length(issuer)<>36 or substring(issuer,9,1)<>'-' or substring(issuer,14,1)<>'-' or substring(issuer,19,1)<>'-')", out sns, out ids, out vals, out last_gets);
				}
				else
				{
					SelectCommand.Execute("select sn from b2n_ke_certificates where issuer<>'-' and (issuer is null or len(issuer)<>36 or substring(issuer,9,1)<>'-' or substring(issuer,14,1)<>'-' or substring(issuer,19,1)<>'-')", out sns, out ids, out vals, out last_gets);
				}
				if (sns.Count > 0)
				{
					for (int r = 0; r < sns.Count; r++)
					{
						// A bad issuer is replaced with the ke_acc_id of the first account row
						// linked to that serial number; with no linked account the row is left as
						// is.
						SelectCommand.Execute("select ke_acc_id from b2n_ke_account where certificate_sn='" + sql_text(sns[r].ToString()) + "'", out last_gets, out ids, out vals, out last_gets);
						if (last_gets.Count > 0)
						{
							DMLCommand.Execute("update b2n_ke_certificates set issuer='" + sql_text(last_gets[0].ToString()) + "' where sn='" + sql_text(sns[r].ToString()) + "'");
						}
					}
				}

				// Rebuilt after the table edits above, so local_certs lists only certificates
				// still in the database and present in the store.
				refresh_certs();

				if (!auth_form)
				{
					SelectCommand.Execute("select id from b2n_ke_certificates", out sns, out ids, out vals, out last_gets);
					// Outside the authorization form, an empty certificate table opens that form
					// and the call fails.
					if (sns.Count == 0)
					{
						MessageBox.Show("Сейчас вы не можете выполнять операции через Контур.Экстерн, так как в списке используемых сертификатов нет ни одного сертификата.", "Операция через Контур.Экстерн");
						KE_Auth open_window = new KE_Auth();
						open_window.start();
						return false;
					}
				}
			}
			else
			{
				// In manual mode a missing token, account or serial opens authorization, except
				// when called from the form itself, which falls through to return true.
				if (KELite.ke_token == "" || KELite.ke_account_id == "" || KELite.ke_ser_num == "")
				{
					if (!auth_form)
					{
						KE_Auth open_window = new KE_Auth();
						open_window.start();
						return false;
					}
				}
				if (!auth_form || (auth_form && !ke_show_auth_messages))
				{
					// Certificate details are loaded unless this is the authorization form with
					// its messages turned on.
					get_cert();
				}
			}

			return true;
		}
		public static X509Certificate2 get_cert_by_sn(string ser_num)
		{
			X509Store certStore = new X509Store(StoreName.My);
			certStore.Open(OpenFlags.ReadOnly);
			X509Certificate2Collection certCollection = certStore.Certificates;

			// validOnly is false, so expired or untrusted certificates still match; the first
			// match is returned, or null when there is none.
			X509Certificate2Collection col2 = certStore.Certificates.Find(X509FindType.FindBySerialNumber, ser_num, false);

			certStore.Close();

			if (col2.Count == 0)
			{
				return null;
			}
			else
			{
				return col2[0];
			}
		}
		public static void refresh_certs()
		{
			ArrayList sns = null;
			ArrayList ids = null;
			ArrayList vals = null;
			ArrayList last_gets = null;

			// For example, with two of three stored serials present in the store, the result is
			// "'','A1','B2'", a list usable in an SQL IN clause.
			local_certs = "''";
			SelectCommand.Execute("select sn from b2n_ke_certificates", out sns, out ids, out vals, out last_gets);
			if (sns.Count > 0)
			{
				for (int r = 0; r < sns.Count; r++)
				{
					// есть в базе
					X509Certificate2 tmp_cert = get_cert_by_sn(sns[r].ToString());
					if (tmp_cert != null)
					{
						local_certs += ",'" + sns[r].ToString() + "'";
					}
				}
			}
		}
		public static string get_inn_ip(string subj)
		{
			// A result of 0 means the marker is absent; otherwise the 12 characters right after
			// the four-character marker are taken.
			int p_inn = str.instr(str.ucase(subj), "ИНН=");
			if (p_inn == 0)
			{
				return "";
			}
			else
			{
				return str.mid(subj, p_inn + 4, 12);
			}
		}
		public static string get_inn_ul(string subj)
		{
			// Markers are tried in this order, and the offset added to each position equals the
			// length of the marker that matched.
			int p_inn = str.instr(str.ucase(subj), "ИНН ЮЛ=");
			if (p_inn > 0)
			{
				p_inn = p_inn + 7;
			}
			else
			{
				p_inn = str.instr(str.ucase(subj), "INNLE=");
				if (p_inn > 0)
				{
					p_inn = p_inn + 6;
				}
				else
				{
					p_inn = str.instr(str.ucase(subj), "INN LE=");
					if (p_inn > 0)
					{
						p_inn = p_inn + 7;
					}
					else
					{
						// The individual-entrepreneur marker returns a 12-character INN directly,
						// skipping the 10-character handling below.
						p_inn = str.instr(str.ucase(subj), "ИНН ИП=");
						if (p_inn > 0)
						{
							p_inn = p_inn + 7;
							return str.mid(subj, p_inn, 12);
						}
						else
						{
							return "";
						}
					}
				}
			}
			// A legal-entity INN has 10 characters; when the field starts with "00" it is read as
			// 12 and the last 10 are kept, e.g. "007701234567" gives "7701234567".
			string INNstr = str.mid(subj, p_inn, 10);
			if (str.left(INNstr, 2) == "00")
			{
				INNstr = str.mid(subj, p_inn, 12);
				return str.right(INNstr, 10);
			}
			return INNstr;
		}
		public static void get_long_docflow(string id_docflow, bool docflow)
		{
			// Set before the length check, so it is set whichever format the id has.
			KELite.change_account = true;
			// The length picks the format: 32 or 36 characters take the account from settings, and
			// 73 characters hold a 36-character account, one separator and a 36-character id.
			if (str.len(id_docflow) == 32)
			{
				KELite.ke_account_id = LocalSettings.GetValue("account_id");
				if (KELite.ke_account_id == null) KELite.ke_account_id = "";
				if (docflow)
				{
					KELite.ke_docflow_id = id_docflow;
				}
				else
				{
					// A 32-character value is stored only as a docflow id; in draft mode the draft
					// id is cleared.
					KELite.ke_draft_id = "";
				}
			}
			else
			{
				if (str.len(id_docflow) == 36)
				{
					KELite.ke_account_id = LocalSettings.GetValue("account_id");
					if (KELite.ke_account_id == null) KELite.ke_account_id = "";
					if (docflow)
					{
						KELite.ke_docflow_id = id_docflow;
					}
					else
					{
						KELite.ke_draft_id = id_docflow;
					}
				}
				else
				{
					if (str.len(id_docflow) == 73)
					{
						KELite.ke_account_id = str.left(id_docflow, 36);
						if (docflow)
						{
							KELite.ke_docflow_id = str.right(id_docflow, 36);
						}
						else
						{
							KELite.ke_draft_id = str.right(id_docflow, 36);
						}
					}
					else
					{
						// Any other length clears the chosen id and leaves the account unchanged.
						if (docflow)
						{
							KELite.ke_docflow_id = "";
						}
						else
						{
							KELite.ke_draft_id = "";
						}
					}
				}
			}
		}

		public static bool load_cert()
		{
			Collection col_acc_naim = new Collection();
			Collection col_acc_inn = new Collection();
			Collection col_acc_kpp = new Collection();
			Collection col_acc_id = new Collection();

			// The loop reads items with json_get_array_value, so ke_answer must already hold the
			// account list, positioned by an earlier JSON call.
			loaded_accounts_ids = new ArrayList();

			int pp;
			string cur_name;
			string cur_inn;
			string cur_kpp;
			string cur_id;
			bool cur_web_access;
			do
			{
				cur_name = json_get_array_value("organization-name");
				cur_name = minus_spec_symbols(cur_name);
				acc_inn = json_get_array_value("inn");
				acc_kpp = json_get_array_value("kpp");
				cur_web_access = json_get_array_value("has-web-access") == "true";
				cur_id = json_get_array_value("id");
				// Only accounts with web access are kept, and the first one kept becomes
				// ke_active_account.
				if (cur_web_access)
				{
					loaded_accounts_ids.Add(cur_id);
					col_acc_naim.add(cur_name);
					col_acc_inn.add(acc_inn);
					col_acc_kpp.add(acc_kpp);
					col_acc_id.add(cur_id);
					if (col_acc_id.count() == 1)
					{
						ke_active_account = col_acc_id.get_string_by_index(0);
					}
				}
				// json_pos moves to the next "abonent-id" occurrence, so the search for the next
				// "id" resumes from there.
				pp = str.instr(json_pos, ke_answer, "\"abonent-id\": ");
				json_pos = pp;
			} while (json_accounts_next_array("id", false));

			// With no usable account the method stops before any insert.
			if (loaded_accounts_ids.Count == 0)
			{
				MessageBox.Show("Выбранный сертификат не может быть добавлен, так как у него нет учетных записей в Контур.Экстерн.", "Добавление сертификата");
				return false;
			}

			// Each kept account gets a new GUID row tied to the current serial number; the five
			// collections stay index-aligned because they are filled together.
			for (int i = 0; i < loaded_accounts_ids.Count; i++)
			{
				Guid cur_guid = Guid.NewGuid();
				string id_account = cur_guid.ToString();
				DMLCommand.Execute("insert into B2N_KE_Account(id,acc_name,acc_inn,acc_kpp,certificate_sn,ke_acc_id)values('" + id_account + "','" + sql_text(col_acc_naim.get_string_by_index(i)) + "','" + sql_text(col_acc_inn.get_string_by_index(i)) + "','" + sql_text(col_acc_kpp.get_string_by_index(i)) + "','" + sql_text(ke_ser_num) + "','" + sql_text(col_acc_id.get_string_by_index(i)) + "')");
			}

			// ke_cur_acc tells get_organizations which account to query; a failure returns false
			// and leaves rows already inserted in place.
			for (int i = 0; i < loaded_accounts_ids.Count; i++)
			{
				ke_cur_acc = loaded_accounts_ids[i].ToString();
				if (!ke_command("get_organizations", false)) return false;
				if (!json_start_array(ke_answer, "organizations")) return false;
				do
				{
					cur_inn = json_get_array_value("inn");
					string cur_inn2;
					// An organization without a KPP raises here, and the KPP is stored as empty.
					try { cur_inn2 = json_get_array_value("kpp"); } catch { cur_inn2 = ""; }
					cur_kpp = cur_inn2;
					cur_id = json_get_array_value("id");
					cur_name = json_get_array_value("name");
					cur_name = minus_spec_symbols(cur_name);
					Guid cur_guid = Guid.NewGuid();
					string cur_guid_str = cur_guid.ToString();
					DMLCommand.Execute("insert into B2N_KE_Organization(id,org_name,org_inn,org_kpp,account_id,certificate_sn,ke_org_id)values('" + cur_guid_str + "','" + sql_text(cur_name) + "','" + sql_text(cur_inn) + "','" + sql_text(cur_kpp) + "','" + sql_text(ke_cur_acc) + "','" + sql_text(ke_ser_num) + "','" + sql_text(cur_id) + "')");
				} while (json_next_array("id", true));
			}
			return true;
		}
		public static bool load_accounts()
		{
			// Acts as a cache: a non-empty id list returns true without any request, so the lists
			// persist between drafts.
			if (loaded_accounts_ids.Count > 0) return true;

			if (!ke_command("get_accounts", false)) return false;
			int pp;
			string total_count = json_get_value(ke_answer, "total-count");
			if (str.trim(total_count) == "0" || !json_start_array(ke_answer, "accounts"))
			{
				MessageBox.Show("У текущего пользователя нет доступных учетных записей либо не удалось загрузить информацию о них.", "Загрузка учетных записей");
				return false;
			}
			do
			{
				var cur_inn = json_get_array_value("inn");
				var cur_web_access = json_get_array_value("has-web-access") == "true";
				// Keeps accounts whose INN matches the certificate's; an empty certificate INN
				// accepts every account with web access.
				if (cur_inn == ke_cert_inn || ke_cert_inn == "")
				{
					if (cur_web_access)
					{
						loaded_accounts_ids.Add(json_get_array_value("id"));
					}
				}
				pp = str.instr(json_pos, ke_answer, "\"abonent-id\": ");
				json_pos = pp;
			} while (json_accounts_next_array("id", false));

			if (loaded_accounts_ids.Count == 0)
			{
				MessageBox.Show("У текущего пользователя нет доступных учетных записей либо не удалось загрузить информацию о них.", "Загрузка учетных записей");
				return false;
			}

			for (int i = 0; i < loaded_accounts_ids.Count; i++)
			{
				ke_cur_acc = loaded_accounts_ids[i].ToString();
				if (!ke_command("get_organizations", false)) return false;
				// Each account adds one INN list and one KPP list, index-aligned with
				// loaded_accounts_ids; acc_by_inn_kpp relies on that alignment.
				ArrayList tmp_all_inns = new ArrayList();
				ArrayList tmp_all_kpps = new ArrayList();
				if (!json_start_array(ke_answer, "organizations")) return false;
				do
				{
					tmp_all_inns.Add(json_get_array_value("inn"));
					string tmp_kpp = "";
					try
					{
						tmp_kpp = json_get_array_value("kpp");
					}
					catch
					{
					}
					tmp_all_kpps.Add(tmp_kpp);
				} while (json_next_array("id", true));
				loaded_accounts_inns.Add(tmp_all_inns);
				loaded_accounts_kpps.Add(tmp_all_kpps);
			}
			return true;
		}
		public static void get_cert()
		{
			// Runs only when the thumbprint is empty and a serial is set; ke_read_registry clears
			// the thumbprint, so each reread triggers a fresh lookup.
			if (ke_thumbprint == "" && str.trim(ke_ser_num) != "")
			{
				X509Certificate2 tmp_cert = get_cert_by_sn(ke_ser_num);
				if (tmp_cert == null)
				{
					return;
				}
				else
				{
					ke_thumbprint = tmp_cert.Thumbprint;
					ke_cert_inn = get_inn_ul(tmp_cert.Subject);
					ke_blob_cert = Convert.ToBase64String(tmp_cert.RawData);
				}
			}
		}
		public static void save_cert()
		{
			X509Certificate2 tmp_cert = get_cert_by_sn(ke_ser_num);
			if (tmp_cert == null)
			{
				return;
			}
			else
			{
				// The serial number is replaced by the store's own form of it, along with
				// thumbprint, INN and Base64 certificate data.
				ke_ser_num = tmp_cert.SerialNumber;
				ke_thumbprint = tmp_cert.Thumbprint;
				ke_cert_inn = get_inn_ul(tmp_cert.Subject);
				ke_blob_cert = Convert.ToBase64String(tmp_cert.RawData);
			}
		}

		public static DocumentKonStatus ke_dc_check_status()
		{
			DocumentKonStatus ret = DocumentKonStatus.Accepted;
			if (ke_warnings)
			{
				ret = DocumentKonStatus.CheckedWarnings;
			}
			// Errors are checked after warnings, so when both flags are set the result is
			// CheckedErrors.
			if (ke_errors)
			{
				ret = DocumentKonStatus.CheckedErrors;
			}
			return ret;
		}

		public static void ke_read_registry()
		{
			ke_reestr_use_api = true;

			// Получим код учетной записи
			ke_account_id = LocalSettings.GetValue("account_id");
			if (ke_account_id == null) ke_account_id = "";

			// Получим Token
			ke_token = LocalSettings.GetValue("token");
			if (ke_token == null) ke_token = "";

			// Получим серийный номер сертификата
			ke_thumbprint = "";
			ke_ser_num = LocalSettings.GetValue("ke_ser_num");
			if (ke_ser_num == null) ke_ser_num = "";
			ke_ser_num_new = ke_ser_num;

			// Получим название сертификата
			ke_cert_name = LocalSettings.GetValue("ke_cert_name");
			if (ke_cert_name == null) ke_cert_name = "";

			// Признак отображения связанных с сертификатами учетных записей
			string tmp_str = LocalSettings.GetValue("All_Accounts");
			// A missing value means true; only "0" turns the flag off.
			if (tmp_str == null)
			{
				ke_all_accounts = true;
			}
			else
			{
				if (tmp_str == "0")
				{
					ke_all_accounts = false;
				}
				else
				{
					ke_all_accounts = true;
				}
			}

			// Тестовый / боевой режим
			tmp_str = LocalSettings.GetValue("test_mode");
			// When no mode is stored, the debug flag of the local context decides.
			if (tmp_str == null)
			{
				if (B2LocalContext.IsDebug == true)
				{
					ke_test_mode = true;
				}
				else
				{
					ke_test_mode = false;
				}
			}
			else
			{
				if (tmp_str == "0")
				{
					ke_test_mode = false;
				}
				else
				{
					ke_test_mode = true;
				}
			}

			if (ke_test_mode)
			{
				ke_client_id = for_ke_clients_name_test;
				ke_client_secret = for_ke_clients_key_test;
			}
			else
			{
				ke_client_id = for_ke_clients_name;
				ke_client_secret = for_ke_clients_key;

			}

			// Получим дату окончания срока действия токена
			tmp_str = DateTime.Now.ToString();
			tmp_str = LocalSettings.GetValue("token_expired");
			if (tmp_str == null)
			{
				tmp_str = "";
			}
			// A missing or unparseable value makes the token count as expiring right now.
			if (!DateTime.TryParse(tmp_str, out ke_token_expired))
			{
				ke_token_expired = DateTime.Now;
			}

			active_cert_mode = false;
			active_cert_sn = "";
			string tmp_active_mode = LocalSettings.GetValue("Active_Cert_Mode");
			if (tmp_active_mode == "1")
			{
				active_cert_mode = true;
			}
			// Taken as stored, without the null-to-empty substitution used for the values above.
			active_cert_sn = LocalSettings.GetValue("Active_Cert_Num");
		}
		public static string minus_spec_symbols(string spec_text)
		{
			// Escaped forms are removed before bare characters, so a backslash-quote pair goes as
			// a whole, e.g. O\"Key becomes OKey.
			string tmp_str = str.replace(spec_text, "\\'", "");
			tmp_str = str.replace(tmp_str, "\\'", "");
			tmp_str = str.replace(tmp_str, "'", "");
			tmp_str = str.replace(tmp_str, "'", "");
			tmp_str = str.replace(tmp_str, "\\\"", "");
			tmp_str = str.replace(tmp_str, "\"", "");
			tmp_str = str.replace(tmp_str, "\\\\", "");
			tmp_str = str.replace(tmp_str, "\\", "");
			return tmp_str;
		}
		public static string minus_quotas(string qoutas_text)
		{
			return str.replace(qoutas_text, "\"", "");
		}
		public static string minus_slash(string qoutas_text)
		{
			return str.replace(qoutas_text, "\\", "");
		}
		public static string plus_quotas(string no_qoutas_text)
		{
			return no_qoutas_text;
		}

		public static string ke_rus(string text)
		{
			var ret = "";
			switch (str.lcase(text))
			{
				case "error":
					ret = "Ошибка";
					break;
				case "warning":
					ret = "Предупреждение";
					break;
			}
			return ret;
		}

		public static string ke_ekran(string cert)
		{
			if (cert == null) return "";
			var ret = cert;
			// For example "a+b=" becomes "a%2Bb%3D"; a backslash becomes %2F.
			ret = ret.Replace("=", "%3D");
			ret = ret.Replace("\\", "%2F");
			ret = ret.Replace("+", "%2B");
			return ret;
		}

		private static void soft_wait()
		{
			// Five 500 ms pauses, about 2.5 seconds in all, with messages pumped between them so
			// the UI stays responsive.
			for (byte delay_test = 1; delay_test <= 5; delay_test++)
			{
				Thread.Sleep(500);
				Application.DoEvents();
			}
		}

		public static bool ke_check_draft(bool silent, bool nds)
		{
			if (!ke_command("check_report", false, false)) return false;
			// For nds the check is only submitted; the task result is not awaited.
			if (nds) return true;
			ke_task_id = json_get_value(ke_answer, "id");
			// Polls the check task until its state is anything but "running"; the loop ends only
			// then or when a command fails.
			while (true)
			{
				soft_wait();
				if (!ke_command("check_task", false, false)) return false;
				if (json_get_value(ke_answer, "task-state") != "running") break;
			}
			// json_value holds the state read last. Any state other than "succeed" fails, with the
			// server's error message or, when it sent none, a text of our own.
			if (json_value == "failed" || json_value != "succeed")
			{
				ke_error = json_get_value(ke_answer, "error:message");
				if (ke_error == "")
				{
					ke_error = "Сервер вернул неудачный статус проверки.";
				}
				return false;
			}
			return true;
		}
		public static void free_mem()
		{
			// Called around signing so that large content buffers are collected before and after
			// the signature is built.
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
		private static string sql_text(string value)
		{
			if (value == null) return "";
			// Doubles single quotes for SQL string literals and maps null to empty, e.g. O'Neil
			// becomes O''Neil.
			return value.Replace("'", "''");
		}
		public static string acc_by_inn_kpp(string inn_, string kpp_ = "")
		{
			// Returns the first account whose organization list has both an equal INN and an equal
			// KPP, with an empty KPP matching only an empty one; returns "" when none matches.
			for (int i = 0; i < loaded_accounts_inns.Count; i++)
			{
				ArrayList tmp_all_inns = new ArrayList();
				tmp_all_inns = (ArrayList)(loaded_accounts_inns[i]);
				ArrayList tmp_all_kpps = new ArrayList();
				tmp_all_kpps = (ArrayList)(loaded_accounts_kpps[i]);
				for (int j = 0; j < tmp_all_inns.Count; j++)
				{
					if (tmp_all_inns[j].ToString() == inn_ && tmp_all_kpps[j].ToString() == kpp_)
					{
						return loaded_accounts_ids[i].ToString();
					}
				}
			}
			return "";
		}
		public static bool ke_create_draft(string aReportContentFile, string warrant_file, string n_inn, string n_kpp, bool wdefine, ArrayList att_col_, ArrayList att_filenames_col_, bool silent)
		{
			int i;
			string ke_path = "";
			ke_path = System.IO.Path.GetDirectoryName(aReportContentFile);
			// A trailing backslash lets attachment file names be appended directly below.
			if (str.right(ke_path, 1) != @"\") ke_path = ke_path + @"\";

			dover_guid = "";
			dover_inn_dov = "";
			dover_inn_pred = "";
			// Proxy data reaches the dover_ fields only for statistics reports, and the source
			// fields are cleared in every case, so it is used by at most one draft.
			if (ke_rosstat)
			{
				if (rosstat_guid != "")
				{
					dover_guid = rosstat_guid;
					dover_inn_dov = rosstat_inn_dov;
					dover_inn_pred = rosstat_inn_pred;
				}
			}
			KELite.rosstat_guid = "";
			KELite.rosstat_inn_dov = "";
			KELite.rosstat_inn_pred = "";

			ke_sfr_code = "";
			ke_sfr_reg_code = "";
			ke_payer_fio = "";

			ke_report_filename = aReportContentFile;
			ke_error = "";

			// For statistics reports the payer is the subscriber itself, and the office code must
			// be five characters with a hyphen third, e.g. "12-34".
			if (ke_rosstat)
			{
				warrant_file = "";
				ke_mri_code = "";
				ke_payer_inn = ke_inn;
				ke_payer_kpp = ke_kpp;
				get_fns_xml_payer(ke_report_filename);
				if (str.len(ke_ifns) != 5 || str.mid(ke_ifns, 3, 1) != "-")
				{
					if (ke_error == "")
					{
						ke_error = "Номер отделения Росстат имеет некорректный формат: " + ke_ifns;
					}
					return false;
				}
				if (ke_payer_fio == "")
				{
					if (ke_error == "")
					{
						if (ke_rosstat_headsign)
							ke_error = "В документе не заполнено поле <Руководитель организации (ФИО)>.";
						else
							ke_error = "В документе не заполнено поле <Должностное лицо, ответственное за составление формы (ФИО)>.";
					}
					return false;
				}
			}
			else
			{
				// Tries the XML naming rules first and the text-file rules second; a message is
				// supplied only if the parsers left none.
				if (!ke_split_fns_xml(ke_report_filename))
				{
					if (!ke_split_fns_txt(ke_report_filename))
					{
						if (ke_error == "")
						{
							ke_error = "Выгруженный файл отчетности имеет некорректное имя.";
						}
						return false;
					}
				}
			}

			if (warrant_file != "")
			{
				ke_warrant = true;
			}
			else
			{
				ke_warrant = false;
			}

			if (auto_cert_vkl)
			{
				if (!choose_cert())
				{
					return false;
				}
			}
			else
			{
				if (!load_accounts())
				{
					return false;
				}
				string tmp_acc = acc_by_inn_kpp(ke_inn, ke_kpp);
				if (tmp_acc == "")
				{
					ke_error = "Выбранный при авторизации сертификат не поддерживает в Контур.Экстерн абонента с ИНН-КПП " + ke_inn + (ke_kpp != "" ? "-" + ke_kpp : "");
					return false;
				}

				// The subscriber's INN-KPP must only be supported; the payer's account becomes
				// ke_account_id, which the draft is created under.
				string tmp_payer_acc = acc_by_inn_kpp(ke_payer_inn, ke_payer_kpp);
				if (tmp_payer_acc == "")
				{
					ke_error = "Выбранный при авторизации сертификат не поддерживает в Контур.Экстерн абонента с ИНН-КПП " + ke_payer_inn + (ke_payer_kpp != "" ? "-" + ke_payer_kpp : "");
					return false;
				}

				ke_account_id = tmp_payer_acc;
			}

			if (!ke_command("create_draft", false, silent))
			{
				return false;
			}
			// The draft id from the answer is what the following add_content_to_draft commands
			// target.
			ke_draft_id = json_get_value(ke_answer, "id");

			ke_attachment = false;
			if (!ke_load_content(ke_report_filename)) return false;

			free_mem();
			// The content just loaded is signed with the configured serial number;
			// ke_report_content_sig must be set before each upload.
			ke_report_content_sig = B2Utils.cades_sign(ke_content_blob, true, ke_ser_num);
			free_mem();
			if (warrant_file != "")
			{
				ke_warrant = true;
			}
			else
			{
				ke_warrant = false;
			}
            // Uploads run in order: report, then warrant, then attachments, with
            // ke_report_filename switched before each; any failure returns false and leaves the
            // draft partly filled.
            if (!ke_command("add_content_to_draft", false, silent)) return false;
			if (warrant_file != "")
			{
				if (!ke_load_content(warrant_file)) return false;
				ke_report_content_sig = B2Utils.cades_sign(ke_content_blob, true, ke_ser_num);
				ke_report_filename = warrant_file;
				if (!ke_command("add_content_to_draft", false, silent)) return false;
			}
			for (i = 0; i < att_filenames_col_.Count; i++)
			{
				ke_attachment = true;
				// Attachments are looked up in the report's folder by file name only, e.g. report
				// C:\out\r.xml and attachment D:\x\a.pdf give C:\out\a.pdf.
				ke_report_filename = ke_path + System.IO.Path.GetFileName(att_filenames_col_[i].ToString());
				if (!ke_load_content(ke_report_filename)) return false;
				ke_report_content_sig = B2Utils.cades_sign(ke_content_blob, true, ke_ser_num);
				if (!ke_command("add_content_to_draft", false, silent)) return false;
			}
			return true;
		}
	}
}
