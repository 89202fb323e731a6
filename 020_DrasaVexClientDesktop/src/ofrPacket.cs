/*
 * Collects the settings for one report submission and builds a signed zip transport container for
 * it. The settings are the output folder, the subscriber id, the signing certificate and, for some
 * forms, PDF copies of a request and of its translation. Execute (or Execute_Many for a batch of
 * 830 slots) sets the mode flags fns, crs, buh and many_uved, fills the form from local settings
 * and the personal certificate store, then shows it modally. The generate button validates the
 * input, checks for the signing module and exports the report files into many_filenames. It then
 * calls make_container once for all files, or once per file. make_container calls package() to
 * write the GUID-named entries of the package description, then writes the matching zipped, signed
 * and, in fns mode, encrypted .bin files and archives them. Most state moves between these steps
 * through instance fields, so the order Execute, check_form_data, package, then the file writes
 * must hold.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Csla;
using DevExpress.XtraEditors;
using Unity;
using CommonServiceLocator;
using DrasaVex.Domain.ReportPeriod;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.ReportStream.Criteria;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Desktop
{
	public class OFRpacket : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Name of the last container built by make_container. The click handler reads it for the
		/// event log and copies it into containers.
		/// </summary>
		private string container_name;
		/// <summary>
		/// One container name per entry of many_filenames when each file gets its own container.
		/// </summary>
		private string[] containers;
		/// <summary>
		/// Set in Execute for forms 716, 730 and 777. It switches the package header and the
		/// container name between the CRS and UFR/FR variants.
		/// </summary>
		private bool crs;
		/// <summary>
		/// True only when not in fns mode, chk_all_in_one is checked and the form is 777 or 716.
		/// All files then go into a single container.
		/// </summary>
		private bool all_in_one;
		/// <summary>
		/// Number of PDF attachments found beside the export in buh mode. It indexes buh_filenames,
		/// BuhFileContent, buh_conts and buh_signs from 1 to with_add, and the click handler resets
		/// it to 0.
		/// </summary>
		private int with_add;
		/// <summary>
		/// Set for the financial statement form types. In fns mode, PDF files found next to the
		/// export are then packed as attachments.
		/// </summary>
		private bool buh;
		private DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo Doc_Slot;
		/// <summary>
		/// Request copy bytes, loaded by check_form_data and later zipped and signed by
		/// make_container.
		/// </summary>
		private byte[] zapros_content;
		/// <summary>
		/// Translation bytes, loaded the same way as zapros_content.
		/// </summary>
		private byte[] perevod_content;
		/// <summary>
		/// Bytes of the file currently being packed, read from ready_filename in make_container.
		/// </summary>
		private byte[] MainFileContent;
		private byte[] FNSFileContent;
		private byte[] tr_dekl_content;
		/// <summary>
		/// Serial number looked up in the AddressBook store before work starts. It is passed to
		/// cades_cypher as the encryption recipient.
		/// </summary>
		private string fns_serial = "4BADD4002DABEF9E4A52C6F0A0B32E3B";
		/// <summary>
		/// Office code for TR_DEKL.xml. When empty, tr_dekl fills it from the slot, and the field
		/// keeps that value afterwards.
		/// </summary>
		private string mri = "";
		/// <summary>
		/// GUID base names of the content files in all-in-one mode, filled by package and used by
		/// make_container at the same indexes.
		/// </summary>
		private string[] bin_filenames;
		private string[] bin_sgn_filenames;
		/// <summary>
		/// Period code read from the exported file in fns mode and written by tr_dekl when it is
		/// not empty.
		/// </summary>
		private string period_code;
		private bool fns;
		/// <summary>
		/// Path of the file make_container packs in per-file mode. Execute resets it to empty.
		/// </summary>
		private string ready_filename = "";
		/// <summary>
		/// Report files to pack. When it is null on generate, the handler exports the slot itself
		/// and fills this list.
		/// </summary>
		private System.Collections.ArrayList many_filenames;
		/// <summary>
		/// PDF attachment paths collected for buh mode. Their order matches buh_conts and
		/// buh_signs.
		/// </summary>
		private System.Collections.ArrayList buh_filenames;
		/// <summary>
		/// GUID names of the encrypted attachment contents. package creates them and make_container
		/// writes files under them.
		/// </summary>
		private System.Collections.ArrayList buh_conts;
		/// <summary>
		/// GUID names of the attachment signatures, parallel to buh_conts.
		/// </summary>
		private System.Collections.ArrayList buh_signs;
		private System.Collections.ArrayList BuhFileContent;
	  
		/// <summary>
		/// Resolved once per form. It supplies the certificate picker and the event writer.
		/// </summary>
		private readonly IUnityContainer _container =
			// Получение экземпляра зарегистрированного IUnityContainer у SL.
		ServiceLocator.Current.GetInstance<IUnityContainer>();
		
		/// <summary>
		/// Package description XML from package(), written as packageDescription.xml.
		/// </summary>
		private string package_text = "";
		/// <summary>
		/// Original file name recorded in the document entry of the package description.
		/// </summary>
		private string native_filename = "";
		/// <summary>
		/// Serial of the signing certificate, set by the picker, by Execute defaults or from local
		/// settings. Every sign and encrypt call uses it.
		/// </summary>
		private string cert_serial_number = "";
		/// <summary>
		/// GUID names of the single-file content and signature. package() sets them afresh on each
		/// call.
		/// </summary>
		private string bin_filename = "";
		private string bin_sgn_filename = "";
        private string tr_dekl_filename = "";
        private string z_bin_filename = "";
		private string z_bin_sgn_filename = "";
		private string p_bin_filename = "";
		private string p_bin_sgn_filename = "";

		/// <summary>
		/// Slots passed to Execute_Many. Only the ones with form 830 are exported.
		/// </summary>
		private List<DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo> Doc_Slots;
		/// <summary>
		/// Batch mode flag, set only by Execute_Many.
		/// </summary>
		private bool many_uved;
		private string inn_kpp = "";

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.TextEdit path_edit;
		private DevExpress.XtraEditors.SimpleButton path_button;
		private System.Windows.Forms.FolderBrowserDialog folder_dialog;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.TextEdit id_edit;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.TextEdit cert_edit;
		private DevExpress.XtraEditors.SimpleButton cert_button;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.TextEdit zapros_edit;
		private DevExpress.XtraEditors.SimpleButton zapros_button;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.TextEdit perevod_edit;
		private DevExpress.XtraEditors.SimpleButton perevod_button;
		private System.Windows.Forms.OpenFileDialog file_dialog;
		private DevExpress.XtraEditors.CheckEdit test_mode;
		private DevExpress.XtraEditors.TextEdit mri_edit;
		private DevExpress.XtraEditors.CheckEdit mri_check;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.CheckEdit chk_all_in_one;
      
        public OFRpacket()
		{
		    InitializeComponent();
		}

		/// <summary>
		/// Cancel button: closes the form without building anything.
		/// </summary>
		private void simpleButton1_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void path_button_Click(object sender, EventArgs e)
		{
			DialogResult ret = folder_dialog.ShowDialog();
			if (ret == DialogResult.OK)
			{
				path_edit.Text = folder_dialog.SelectedPath;
			}
		}
		/// <summary>
		/// Opens the current user's personal store and asks for one certificate through the
		/// resolved IX509Cert2UI. It shows the chosen certificate's name and expiry and keeps its
		/// serial for signing. If nothing is chosen, the previous choice stays.
		/// </summary>
		private void cert_button_Click(object sender, EventArgs e)
		{
			X509Store s = new X509Store(StoreName.My);
			s.Open(OpenFlags.ReadOnly);
			IX509Cert2UI certForm = _container.Resolve<IX509Cert2UI>();
			X509Certificate2Collection sel = certForm.SelectFromCollection(s.Certificates, "Выберите сертификат отправителя", string.Empty, X509SelectionFlag.SingleSelection);
			if (sel.Count > 0)
			{
				cert_edit.Text = sel[0].GetNameInfo(X509NameType.SimpleName, false) + " до " + sel[0].NotAfter.ToShortDateString() + " " + sel[0].NotAfter.ToLongTimeString();
				cert_serial_number = sel[0].GetSerialNumberString();
			}
			s.Close();
		}

		private void zapros_button_Click(object sender, EventArgs e)
		{
			// Clearing FileName first keeps the dialog from offering the last chosen path. The
			// translation button works the same way.
			file_dialog.FileName = "";
			DialogResult ret = file_dialog.ShowDialog();
			if (ret == DialogResult.OK)
			{
				zapros_edit.Text = file_dialog.FileName;
			}
		}

		private void perevod_button_Click(object sender, EventArgs e)
		{
			file_dialog.FileName = "";
			DialogResult ret = file_dialog.ShowDialog();
			if (ret == DialogResult.OK)
			{
				perevod_edit.Text = file_dialog.FileName;
			}
		}

		/// <summary>
		/// Checks the fields in order and stops at the first problem with a message. As a side
		/// effect it reads the request copy and translation files into memory, so it must run
		/// before make_container.
		/// </summary>
		private bool check_form_data()
		{
			if (path_edit.Text == "")
			{
				MessageBox.Show("Поле \"Папка для выгрузки транспортного контейнера\" не заполнено.", "Заполните поле");
				return false;
			}
			if (!System.IO.Directory.Exists(path_edit.Text))
			{
				MessageBox.Show("Не найдена папка для сохранения контейнера.", "Сформировать транспортный контейнер");
				return false;
			}
			if (id_edit.Text == "")
			{
				MessageBox.Show("Поле \"Идентификатор абонента в системе сдачи налоговой отчетности\" не заполнено.", "Заполните поле");
				return false;
			}

            if (fns)
            {
                // Only the first three characters are compared, after uppercasing, against the
                // Latin and the Cyrillic spelling. A mismatch only asks for confirmation, and
                // Cancel stops generation.
                if (str.ucase(str.left(id_edit.Text, 3)) != "1KK" && str.ucase(str.left(id_edit.Text, 3)) != "1КК")
                {
                    if (MessageBox.Show("Идентификатор абонента в системе сдачи налоговой отчетности обычно начинается с \"1KK\". Вы уверены, что поле заполнено правильно? Если нет, нажмите <Отмена>.", "Подтвердите действие", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }

			if (cert_edit.Text == "")
			{
				MessageBox.Show("Поле \"Сертификат для подписи файлов в транспортном контейнере\" не заполнено.", "Заполните поле");
				return false;
			}
			// A translation without a request copy is rejected. A request copy without a
			// translation is allowed.
			if (zapros_edit.Text == "")
			{
				if (perevod_edit.Text != "")
				{
					MessageBox.Show("Поле \"Копия запроса\" обязательно для заполнения, если заполнено поле \"Перевод запроса на русский язык\".", "Заполните поле");
					return false;
				}
			}
			if (zapros_edit.Text != "")
			{
				if (!System.IO.File.Exists(zapros_edit.Text))
				{
					MessageBox.Show("Не найден файл копии запроса.", "Сформировать транспортный контейнер");
					return false;
				}
				zapros_content = System.IO.File.ReadAllBytes(zapros_edit.Text);
			}
			if (perevod_edit.Text != "")
			{
				if (!System.IO.File.Exists(perevod_edit.Text))
				{
					MessageBox.Show("Не найден файл перевода запроса на русский язык.", "Сформировать транспортный контейнер");
					return false;
				}
				perevod_content = System.IO.File.ReadAllBytes(perevod_edit.Text);
			}
			if (mri_check.Checked)
			{
				if (str.trim(mri_edit.Text) == "")
				{
					MessageBox.Show("Вы указали, что отчетность отправляется через МРИ, но не указали код МРИ.", "Сформировать транспортный контейнер");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Builds the TR_DEKL.xml description used only in fns mode. It gives the form name, the
		/// KND code, primary or corrective type, the period year, the optional period code and two
		/// office codes. It fetches the report period through the CSLA DataPortal.
		/// </summary>
		private string tr_dekl()
		{
			string st = "<?xml version=\"1.0\" encoding = \"windows-1251\" standalone=\"no\"?>";
			st += "<описание>";
			st += "<имяФормы>" + Doc_Slot.ReportSlotName + "</имяФормы>";
			st += "<КНДФормы>" + Doc_Slot.KndCode + "</КНДФормы>";
			st += "<видДокумента>";
			// CorrectionNumber 0 means a primary document. Any other value makes it corrective.
			if (Doc_Slot.CorrectionNumber == 0)
			{
				st = st + "первичный";
			}
			else
			{
				st = st + "корректирующий";
			}
			st += "</видДокумента>";
			ReportPeriodInfo Period = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(Doc_Slot.PeriodId));
			string s = Period.BeginDate.ToString();
			// Takes four characters starting at position 7 of the start date text. With a
			// dd.MM.yyyy rendering these are the year digits.
			st = st + "<год>" + str.mid(s, 7, 4) + "</год>";
			// period_code stays null when make_container did not set it, so it is normalised
			// before the empty check.
			if (period_code == null)
			{
				period_code = "";
			}
			if (period_code != "")
			{
				st = st + "<кодПериода>" + period_code + "</кодПериода>";
			}
			// The office of record defaults to the slot's office when no MRI code was given. Both
			// tags then carry the same value.
			if (mri == "")
			{
				mri = Doc_Slot.StateAgencyOfficeCode;
			}
			st = st + "<НОПоМестуУчета>" + mri + "</НОПоМестуУчета>";
			st = st + "<НОПоМестуНахождения>" + Doc_Slot.StateAgencyOfficeCode + "</НОПоМестуНахождения>";
			st += "</описание>";
			return st;
		}

		/// <summary>
		/// Returns the package description XML and, on every call, creates new GUID names for all
		/// content, signature and description files. make_container writes its files under these
		/// same names, so package must run before those writes and only once per container.
		/// </summary>
		private string package()
		{
			string ver = "Баланс-2Н: " + Application.ProductVersion;
			string rnd = B2Utils.GetNewGuidWithoutHyphens();
			string rnd2 = B2Utils.GetNewGuidWithoutHyphens();
			bin_filename = B2Utils.GetNewGuidWithoutHyphens();
			bin_sgn_filename = B2Utils.GetNewGuidWithoutHyphens();
			tr_dekl_filename = B2Utils.GetNewGuidWithoutHyphens();
			z_bin_filename = "";
			z_bin_sgn_filename = "";
			p_bin_filename = "";
			p_bin_sgn_filename = "";
			if (zapros_edit.Text != "")
			{
				z_bin_filename = B2Utils.GetNewGuidWithoutHyphens();
				z_bin_sgn_filename = B2Utils.GetNewGuidWithoutHyphens();
			}
			if (perevod_edit.Text != "")
			{
				p_bin_filename = B2Utils.GetNewGuidWithoutHyphens();
				p_bin_sgn_filename = B2Utils.GetNewGuidWithoutHyphens();
			}
			string sender_id = id_edit.Text;
			DateTime Dt = DateTime.Now;
			string file_name;
			// Original names for the request copy and translation entries. They combine the
			// subscriber id, year, month and day passed through B2Utils.format00, and a hyphenated
			// GUID.
			file_name = "KZ_FR_UVED3_9965_9965_" + id_edit.Text + "_" + Dt.Year + B2Utils.format00(Dt.Month.ToString()) + B2Utils.format00(Dt.Day.ToString()) + "_" + B2Utils.GetNewGuidWithHyphens() + ".pdf";
            string file_name_2;
			file_name_2 = "PZ_FR_UVED3_9965_9965_" + id_edit.Text + "_" + Dt.Year + B2Utils.format00(Dt.Month.ToString()) + B2Utils.format00(Dt.Day.ToString()) + "_" + B2Utils.GetNewGuidWithHyphens() + ".pdf";
            string ret = "<?xml version=\"1.0\" encoding = \"windows-1251\" standalone=\"no\"?>";
			// The fns header declares a tax return. Otherwise the header is a notification whose
			// format, code and type labels depend on crs.
			if (fns)
			{
				ret = ret + "<ТрансИнф версияФормата=\"ФНС:1.0\" кодТипаДокументооборота=\"01\" типДокументооборота=\"Декларация\" кодТипаТранзакции=\"01\" типТранзакции=\"ДекларацияНП\" идентификаторДокументооборота =\"" + rnd + "\" ВерсПрог=\"" + ver + "\" >";
			}
			else
			{
				ret = ret + "<ТрансИнф версияФормата=\"" + (crs? "CRS":"UFR") + ":1.0\" кодТипаДокументооборота=\"" + (crs? "US":"UF") + "\" типДокументооборота=\"" + (crs? "УведомлениеФС":"УведомлениеОФР") + "\" кодТипаТранзакции=\"01\" типТранзакции=\"ДокумУведомление\" идентификаторДокументооборота =\"" + rnd + "\" ВерсПрог=\"" + ver + "\" >";
			}
			if (fns)
			{
				ret = ret + "<отправитель идентификаторСубъекта=\"" + sender_id + "\" типСубъекта=\"абонент\" />";
			}
			else
			{
				ret = ret + "<отправитель идентификаторСубъекта=\"" + sender_id + "\" типСубъекта=\"ОФР\" />";
			}
			// The special operator id is the first three characters of the sender id, so "ABCxyz"
			// gives "ABC".
			if (fns)
			{
				ret = ret + "<спецоператор идентификаторСубъекта=\"" + str.left(sender_id, 3) + "\" типСубъекта=\"спецоператор\" />";
			}
			if (fns)
			{
				ret = ret + "<получатель идентификаторСубъекта=\"" + Doc_Slot.StateAgencyOfficeCode + "\" типСубъекта=\"налоговыйОрган\"/>";
			}
			else
			{
				ret = ret + "<получатель идентификаторСубъекта=\"" + 9965 + "\" типСубъекта=\"ФНС\"/>";
			}
			int i;
			// In all-in-one mode each file in many_filenames gets its own document entry with new
			// content and signature names at the same index. All entries carry the identifier
			// rnd2.
			if (all_in_one)
			{
				bin_filenames = new string[many_filenames.Count];
				bin_sgn_filenames = new string[many_filenames.Count];
				for (i = 0; i < many_filenames.Count; i++)
				{
					ret = ret + "<документ кодТипаДокумента=\"01\" типДокумента=\"Уведомление\" типСодержимого=\"xml\" сжат=\"true\" зашифрован=\"false\" идентификаторДокумента=\"" + rnd2 + "\" исходноеИмяФайла=\"" + System.IO.Path.GetFileName(many_filenames[i].ToString()) + "\">";
					bin_filenames[i] = B2Utils.GetNewGuidWithoutHyphens();
					bin_sgn_filenames[i] = B2Utils.GetNewGuidWithoutHyphens();
					ret = ret + "<содержимое имяФайла=\"" + bin_filenames[i] + ".bin\" />";
					ret = ret + "<подпись имяФайла=\"" + bin_sgn_filenames[i] + ".bin\" />";
					ret += "</документ>";
				}
			}
			else
			{
				if (fns)
				{
					// The fns entry says txt unless ExportFormatType is exactly "xml", and it is
					// marked encrypted. The notification entry is always xml and not encrypted.
					ret = ret + "<документ кодТипаДокумента=\"01\" типДокумента=\"декларация\" типСодержимого=\"" + (Doc_Slot.ExportFormatType == "xml" ? "xml" : "txt") + "\" сжат=\"true\" зашифрован=\"true\" идентификаторДокумента=\"" + rnd2 + "\" исходноеИмяФайла=\"" + native_filename + "\">";
				}
				else
				{
					ret = ret + "<документ кодТипаДокумента=\"01\" типДокумента=\"Уведомление\" типСодержимого=\"xml\" сжат=\"true\" зашифрован=\"false\" идентификаторДокумента=\"" + rnd2 + "\" исходноеИмяФайла=\"" + native_filename + "\">";
				}
				ret = ret + "<содержимое имяФайла=\"" + bin_filename + ".bin\" />";
				if (fns)
				{
					ret = ret + "<подпись имяФайла=\"" + bin_sgn_filename + ".bin\" роль=\"абонент\" />";
				}
				else
				{
					ret = ret + "<подпись имяФайла=\"" + bin_sgn_filename + ".bin\" />";
				}
				ret += "</документ>";
			}
			// In fns buh mode each attachment becomes a code 10 entry named after the uppercased
			// PDF file name. New content and signature GUIDs are appended to buh_conts and
			// buh_signs in the same order as buh_filenames, and make_container later writes the
			// attachment files by these indexes.
			if (fns)
			{
				if (buh)
				{
					if (with_add > 0)
					{
						int k;
						buh_conts = new System.Collections.ArrayList();
						buh_signs = new System.Collections.ArrayList();
						for (k = 1; k <= with_add; k++)
						{
							ret = ret + "<документ кодТипаДокумента=\"10\" типДокумента=\"приложение\" типСодержимого=\"pdf\" сжат=\"true\" зашифрован=\"true\" идентификаторДокумента=\"" + B2Utils.GetNewGuidWithHyphens() + "\" исходноеИмяФайла=\"" + str.ucase(System.IO.Path.GetFileName(buh_filenames[k - 1].ToString())) + "\">";
							buh_conts.Add(B2Utils.GetNewGuidWithHyphens());
							ret = ret + "<содержимое имяФайла=\"" + buh_conts[buh_conts.Count - 1] + ".bin\" />";
							buh_signs.Add(B2Utils.GetNewGuidWithHyphens());
							ret = ret + "<подпись имяФайла=\"" + buh_signs[buh_conts.Count - 1] + ".bin\" />";
							ret += "</документ>";
						}
					}
				}
			}
			// The TR_DEKL description entry has no signature element. make_container only zips
			// that file.
			if (fns)
			{
				ret = ret + "<документ кодТипаДокумента=\"02\" типДокумента=\"описание\" типСодержимого=\"xml\" сжат=\"true\" зашифрован=\"false\" идентификаторДокумента=\"" + B2Utils.GetNewGuidWithoutHyphens() + "\" исходноеИмяФайла=\"TR_DEKL.xml\">";
				ret = ret + "<содержимое имяФайла=\"" + tr_dekl_filename + ".bin\" />";
				ret += "</документ>";
			}
			// These entries use the z_ and p_ names created above. They exist only when their
			// fields are filled, which make_container checks the same way.
			if (zapros_edit.Text != "")
			{
				ret = ret + "<документ кодТипаДокумента=\"02\" типДокумента=\"КопияЗапроса\" типСодержимого=\"pdf\" сжат=\"true\" зашифрован=\"false\" идентификаторДокумента=\"" + B2Utils.GetNewGuidWithoutHyphens() + "\" исходноеИмяФайла=\"" + file_name + "\">";
				ret = ret + "<содержимое имяФайла=\"" + z_bin_filename + ".bin\" />";
				ret = ret + "<подпись имяФайла=\"" + z_bin_sgn_filename + ".bin\" />";
				ret += "</документ>";
			}
			if (perevod_edit.Text != "")
			{
				ret = ret + "<документ кодТипаДокумента=\"03\" типДокумента=\"ПереводЗапроса\" типСодержимого=\"pdf\" сжат=\"true\" зашифрован=\"false\" идентификаторДокумента=\"" + B2Utils.GetNewGuidWithoutHyphens() + "\" исходноеИмяФайла=\"" + file_name_2 + "\">";
				ret = ret + "<содержимое имяФайла=\"" + p_bin_filename + ".bin\" />";
				ret = ret + "<подпись имяФайла=\"" + p_bin_sgn_filename + ".bin\" />";
				ret += "</документ>";
			}
			ret += "</ТрансИнф>";
			return ret;
		}

		/// <summary>
		/// The id is stored under a separate key for fns and non-fns mode, so each mode restores
		/// its own subscriber id in Execute.
		/// </summary>
		private void save_settings()
		{
			LocalSettings.SetValue("OFR_Path", path_edit.Text);
			LocalSettings.SetValue(fns ? "FNS_ID" : "OFR_ID", id_edit.Text);
			LocalSettings.SetValue("OFR_Serial", cert_serial_number);
		}

		private void show_error()
		{
			System.Windows.Forms.MessageBox.Show("Ошибка: не удалось загрузить данные из выгруженного XML-файла. Контейнер не будет сформирован.", "Сформировать транспортный контейнер");
		}

		/// <summary>
		/// Returns the attribute's value, or "" for whitespace. A null attribute throws when Value
		/// is read, and the catch turns that into "" as well, so chains of Element lookups can be
		/// compared without null checks.
		/// </summary>
		private string dom_string(System.Xml.Linq.XAttribute value_)
		{
			try
			{
                var temp = value_.Value;
                if (string.IsNullOrWhiteSpace(temp))
                {
                    return "";
                }
                return temp;
            }
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Returns true when the user chooses OK, meaning generation goes on.
		/// </summary>
		private bool show_warning(string pole, string in_xml, string in_cert)
		{
			if (System.Windows.Forms.MessageBox.Show("Внимание! Значение поля " + pole + " в XML-файле (" + in_xml + ") отличается от указанного в сертификате (" + in_cert + "). Продолжить формирование контейнера?", "Сформировать транспортный контейнер", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Appends the continue question to the text. Returns true on OK and false on Cancel.
		/// </summary>
		private bool show_set_warning(string text)
		{
			if (System.Windows.Forms.MessageBox.Show(text + "\nПродолжить формирование контейнера?", "Сформировать транспортный контейнер", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Builds one container in a fresh temp folder and copies it to the output folder. It reads
		/// the report file and checks forms 827 to 830 against the certificate. It reads the period
		/// code in fns mode, then calls package. It zips and signs each file, encrypts in fns mode,
		/// and archives everything. It returns false when a sign or encrypt call returns "", when
		/// the user cancels a warning, when fns data can't be read, or when the copy fails.
		/// </summary>
		private bool make_container()
		{
			string INN_UL_DOC = "";
			string INN_UL_CERT = "";
			string INN_FL_DOC = "";
			string INN_FL_CERT = "";
			string FIO_CERT;
			string file_text = "";
			System.Xml.Linq.XDocument doc = null;
			byte[] BuhFile;
			// Attachment bytes are read in buh_filenames order so that index i-1 matches buh_conts
			// and buh_signs later.
			if (fns)
			{
				if (buh)
				{
					if (with_add > 0)
					{
						int i;
						BuhFileContent = new System.Collections.ArrayList();
						for (i = 1; i <= with_add; i++)
						{
							BuhFile = System.IO.File.ReadAllBytes(buh_filenames[i - 1].ToString());
							BuhFileContent.Add(BuhFile);
						}
					}
				}
			}
			// The file is decoded to text only for forms 716 and 777, the forms listed in the
			// B2Utils.in_ call, or fns mode. The encoding is windows-1251, or 866 when the export
			// format is txt, or UTF-8 for 716 and 777. Otherwise file_text stays "".
			if (ready_filename != "")
			{
				MainFileContent = System.IO.File.ReadAllBytes(ready_filename);
				native_filename = System.IO.Path.GetFileName(ready_filename);
				int kodir = 1251;
				bool coder = false;
				if (str.lcase(Doc_Slot.ExportFormatType) == "txt")
				{
					kodir = 866;
				}
				if (Doc_Slot.DocFormNum == "716" || Doc_Slot.DocFormNum == "777")
				{
					coder = true;
				}
				if (B2Utils.in_(new string[] { Doc_Slot.DocFormNum, "827", "828", "829", "830", "716", "777" }) || fns)
				{
					if (coder)
					{
						file_text = Encoding.GetEncoding("utf-8").GetString(MainFileContent);
						// EF BB BF is the UTF-8 byte order mark. It decodes to a leading character
						// that the mid call drops before parsing.
						if (MainFileContent.Length >= 3 && MainFileContent[0] == 0xEF && MainFileContent[1] == 0xBB && MainFileContent[2] == 0xBF)
						{
							file_text = str.mid(file_text, 2, str.len(file_text));
						}
					}
					else
					{
						file_text = Encoding.GetEncoding(kodir).GetString(MainFileContent);
					}
				}
            }
			// Forms 827 to 830 use their own XML namespace. The check reads the signer, the
			// applicant INN and the signer's name from the notification and compares them with
			// fields of the chosen certificate's subject. Any exception, such as a parse failure,
			// a missing element or a missing certificate, is swallowed, and the checks are then
			// skipped instead of stopping generation.
			if (Doc_Slot.DocFormNum == "830" || Doc_Slot.DocFormNum == "827" || Doc_Slot.DocFormNum == "828" || Doc_Slot.DocFormNum == "829")
			{
				string tag = "";
				bool oblig = false;
				if (Doc_Slot.DocFormNum == "827")
				{
					tag = "{urn://FR_UVED1_05_02_03}";
				}
				if (Doc_Slot.DocFormNum == "828")
				{
					tag = "{urn://FR_UVED2_05_02_03}";
				}
				if (Doc_Slot.DocFormNum == "829")
				{
					tag = "{urn://FR_UVED3_05_02_03}";
				}
				if (Doc_Slot.DocFormNum == "830")
				{
					tag = "{urn://FR_UVED4_05_02_03}";
				}
				try
				{
					dynamic cert_1;
					cert_1 = B2Utils.GetCertBySerialNum("My", cert_serial_number);
					FIO_CERT = " " + cert_1.SubjectName;
					bool error_show = false;
					doc = System.Xml.Linq.XDocument.Parse(file_text);
					// A signer attribute ПрПодп of "2" switches the check from the applicant's
					// legal-entity INN to the signer's personal INN.
					if (dom_string(doc.Element(tag + "Файл").Element(tag + "Документ").Element(tag + "Подписант").Attribute("ПрПодп")) == "2")
					{
						oblig = true;
					}
					if (oblig == false)
					{
                        INN_UL_CERT = B2Utils.FindCertSubject(FIO_CERT, "ИНН ЮЛ");
						INN_UL_DOC = dom_string(doc.Element(tag + "Файл").Element(tag + "Документ").Element(tag + "Заявитель").Attribute("ИННЮЛ"));
						// The comparison runs only when at least one side is not blank, so two
						// blank values pass. A document value with an empty certificate value
						// still raises the warning.
						if (!string.IsNullOrWhiteSpace(INN_UL_DOC) || !string.IsNullOrWhiteSpace(INN_UL_CERT))
						{
							if (INN_UL_DOC != INN_UL_CERT)
							{
								if (!show_set_warning("ИННЮЛ заявителя в уведомлении не соответствует ИННЮЛ в сертификате подписанта."))
								{
									return false;
								}
							}
						}
					}
					if (oblig == true)
					{
						INN_FL_CERT = B2Utils.FindCertSubject(FIO_CERT, "ИНН");
						INN_FL_DOC = dom_string(doc.Element(tag + "Файл").Element(tag + "Документ").Element(tag + "Подписант").Attribute("ИННФЛ"));
						if (!string.IsNullOrWhiteSpace(INN_FL_DOC) || !string.IsNullOrWhiteSpace(INN_FL_CERT))
						{
							if (INN_FL_DOC != INN_FL_CERT)
							{
								if (!show_set_warning("ИННФЛ подписанта в уведомлении не соответствует ИНН в сертификате подписанта."))
								{
									return false;
								}
							}
						}
					}
                    INN_UL_CERT = B2Utils.FindCertSubject(FIO_CERT, "SN");
					if (INN_UL_CERT != "")
					{
						// The ФИО element is looked up with the namespace tag, like its
						// parents.
						INN_UL_DOC = dom_string(doc.Element(tag + "Файл").Element(tag + "Документ").Element(tag + "Подписант").Element(tag + "ФИО").Attribute("Фамилия"));
						if (string.IsNullOrWhiteSpace(INN_UL_DOC))
						{
							if (!show_set_warning("ФИО владельца сертификата не соответствует ФИО подписанта."))
							{
								return false;
							}
							else
							{
								// error_show records that the name warning was already accepted,
								// so the given-name check below doesn't ask again.
								error_show = true;
							}
						}
						else
						{
							if (str.lcase(INN_UL_DOC) != str.lcase(INN_UL_CERT))
							{
								if (!show_set_warning("ФИО владельца сертификата не соответствует ФИО подписанта."))
								{
									return false;
								}
								else
								{
									error_show = true;
								}
							}
						}
					}
                    // The certificate's G field is compared with the given name and, when present,
                    // the patronymic joined by a space, trimmed and lowercased. For example, Имя
                    // "A" and Отчество "B" give "a b".
                    INN_UL_CERT = B2Utils.FindCertSubject(FIO_CERT, "G");
					if (INN_UL_CERT != "")
					{
						INN_UL_DOC = dom_string(doc.Element(tag + "Файл").Element(tag + "Документ").Element(tag + "Подписант").Element(tag + "ФИО").Attribute("Имя"));
						if (string.IsNullOrWhiteSpace(INN_UL_DOC))
						{
							if (!error_show)
							{
								if (!show_set_warning("ФИО владельца сертификата не соответствует ФИО подписанта."))
								{
									return false;
								}
								else
								{
									error_show = true;
								}
							}
						}
						else
						{
							if (dom_string(doc.Element(tag + "Файл").Element(tag + "Документ").Element(tag + "Подписант").Element(tag + "ФИО").Attribute("Отчество")) != "")
							{
								INN_UL_DOC = INN_UL_DOC + " " + dom_string(doc.Element(tag + "Файл").Element(tag + "Документ").Element(tag + "Подписант").Element(tag + "ФИО").Attribute("Отчество"));
							}
							INN_UL_DOC = str.trim(INN_UL_DOC);
							if (str.lcase(INN_UL_DOC) != str.lcase(INN_UL_CERT))
							{
								if (!error_show)
								{
									if (!show_set_warning("ФИО владельца сертификата не соответствует ФИО подписанта."))
									{
										return false;
									}
								}
							}
						}
					}
				}
				catch
				{
				}
			}
			int numb;
			// In fns mode the period code comes from the Период attribute of an xml export. For a
			// text export it comes from the one character after the ПризПериодОтч: marker. A file
			// that can't be parsed, or text without the marker, stops the build with show_error.
			if (fns)
			{
				if (Doc_Slot.ExportFormatType == "xml")
				{
					try
					{
						doc = XDocument.Parse(file_text);
					}
					catch
					{
						show_error();
						return false;
					}
					try
					{
						// If the attribute is missing, the exception is ignored and period_code
						// keeps its previous value.
						period_code = doc.Element("Файл").Element("Документ").Attribute("Период").Value;
					}
					catch
					{
					}
				}
				else
				{
					numb = str.instr(file_text, "ПризПериодОтч:");
					if (numb == 0)
					{
						show_error();
						return false;
					}
					else
					{
						// The marker is 14 characters long. If it starts at position 100, the code
						// takes the single character at position 114.
						period_code = str.mid(file_text, numb + 14, 1);
					}
				}
			}
			// package() must run here, before any .bin file is written, because it sets the GUID
			// names those files are saved under.
			package_text = package();
			string ziped1 = "";
			string ziped2 = "";
			// A unique temp folder per container keeps the GUID-named files of different runs
			// apart.
			string PathTo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
			System.IO.Directory.CreateDirectory(PathTo);
			// In all-in-one mode each file is read, zipped and signed, and both results are
			// written at once under the names package gave that index. do_zip and cades_sign
			// return Base64 text.
			if (all_in_one)
			{
				int i;
				for (i = 0; i < many_filenames.Count; i++)
				{
					byte[] tempFile;
					tempFile = System.IO.File.ReadAllBytes(many_filenames[i].ToString());
					ziped1 = B2Utils.do_zip(tempFile, "file");
					ziped2 = B2Utils.cades_sign(tempFile, true, cert_serial_number);
					if (ziped2 == "")
					{
						return false;
					}
					System.IO.File.WriteAllBytes(PathTo + "\\" + bin_filenames[i] + ".bin", Convert.FromBase64String(ziped1));
					System.IO.File.WriteAllBytes(PathTo + "\\" + bin_sgn_filenames[i] + ".bin", Convert.FromBase64String(ziped2));
				}
			}
			else
			{
				// In single-file mode the results stay in memory until the description has been
				// written below.
				ziped1 = B2Utils.do_zip(MainFileContent, "file");
				ziped2 = B2Utils.cades_sign(MainFileContent, true, cert_serial_number);
				if (ziped2 == "")
				{
					return false;
				}
			}
            string path;
			path = PathTo + "\\packageDescription.xml";
			string pathFNS;
			pathFNS = PathTo + "\\TR_DEKL.xml";
			// In fns mode the zipped main content is encrypted with cades_cypher for the signer
			// and the recipient serial, and the result replaces ziped1. The .bin then holds the
			// encrypted zip, while ziped2 stays a signature over the raw content.
			if (fns)
			{
				FNSFileContent = Convert.FromBase64String(ziped1);
				ziped1 = "";
				ziped1 = B2Utils.cades_cypher(FNSFileContent, cert_serial_number, fns_serial, "");
				if (ziped1 == "")
				{
					return false;
				}
				// Each attachment is signed raw, then zipped and encrypted, and written under the
				// buh_signs and buh_conts names that package created for the same index.
				if (buh)
				{
					if (with_add > 0)
                    {
                        for (var i = 1; i <= with_add; i++)
						{
							string ziped_1;
							ziped_1 = B2Utils.cades_sign((byte[])BuhFileContent[i - 1], true, cert_serial_number);
							if (ziped_1 == "")
							{
								return false;
							}
							System.IO.File.WriteAllBytes(PathTo + "\\" + buh_signs[i - 1].ToString() + ".bin", Convert.FromBase64String(ziped_1));
							string ziped_2;
							ziped_2 = B2Utils.do_zip((byte[])BuhFileContent[i - 1], "file");
							byte[] bin_cont;
							bin_cont = Convert.FromBase64String(ziped_2);
							string ziped_3;
							ziped_3 = B2Utils.cades_cypher(bin_cont, cert_serial_number, fns_serial, "");
							if (ziped_3 == "")
							{
								return false;
							}
							System.IO.File.WriteAllBytes(PathTo + "\\" + buh_conts[i - 1].ToString() + ".bin", Convert.FromBase64String(ziped_3));
						}
					}
				}
			}
			string ziped1_1;
			string ziped2_1;
            ziped1_1 = "";
			ziped2_1 = "";
			// Request copy and translation are zipped and signed but never encrypted, which
			// matches their package entries.
			if (zapros_edit.Text != "")
			{
				ziped1_1 = B2Utils.do_zip(zapros_content, "file");
				ziped2_1 = B2Utils.cades_sign(zapros_content, true, cert_serial_number);
				if (ziped2_1 == "")
				{
					return false;
				}
			}
			string ziped1_2;
			string ziped2_2;
			ziped1_2 = "";
			ziped2_2 = "";
			if (perevod_edit.Text != "")
			{
				ziped1_2 = B2Utils.do_zip(perevod_content, "file");
				ziped2_2 = B2Utils.cades_sign(perevod_content, true, cert_serial_number);
				if (ziped2_2 == "")
				{
					return false;
				}
			}
			// Written in windows-1251 to match the encoding declared in its own XML header.
			// TR_DEKL.xml below is written the same way.
			System.IO.File.WriteAllText(path, package_text, System.Text.Encoding.GetEncoding(1251));
			string ziped1_3;
            if (fns)
            {
                // TR_DEKL.xml is written, read back as bytes and zipped only. No signature or
                // encryption is applied, as its package entry declares.
                System.IO.File.WriteAllText(pathFNS, tr_dekl(), System.Text.Encoding.GetEncoding(1251));
                tr_dekl_content = System.IO.File.ReadAllBytes(pathFNS);
                ziped1_3 = B2Utils.do_zip(tr_dekl_content, "file");
                System.IO.File.WriteAllBytes(PathTo + "\\" + tr_dekl_filename + ".bin", Convert.FromBase64String(ziped1_3));
            }
			if (!all_in_one)
			{
				System.IO.File.WriteAllBytes(PathTo + "\\" + bin_filename + ".bin", Convert.FromBase64String(fns ? ziped1 : ziped1));
				System.IO.File.WriteAllBytes(PathTo + "\\" + bin_sgn_filename + ".bin", Convert.FromBase64String(ziped2));
            }
            if (zapros_edit.Text != "")
            {
                System.IO.File.WriteAllBytes(PathTo + "\\" + z_bin_filename + ".bin", Convert.FromBase64String(ziped1_1));
                System.IO.File.WriteAllBytes(PathTo + "\\" + z_bin_sgn_filename + ".bin", Convert.FromBase64String(ziped2_1));
            }
            if (perevod_edit.Text != "")
            {
                System.IO.File.WriteAllBytes(PathTo + "\\" + p_bin_filename + ".bin", Convert.FromBase64String(ziped1_2));
                System.IO.File.WriteAllBytes(PathTo + "\\" + p_bin_sgn_filename + ".bin", Convert.FromBase64String(ziped2_2));
            }
            // The fns name carries the subscriber id, the office code and a GUID. The other name
            // carries a CRS_ or FR_ prefix with US or UF depending on crs.
            if (fns)
            {
                container_name = "FNS_" + id_edit.Text + "_" + Doc_Slot.StateAgencyOfficeCode + "_" + B2Utils.GetNewGuidWithoutHyphens() + "_01_01_01.zip";
            }
            else
            {
                container_name = (crs ? "CRS_" : "FR_") + id_edit.Text + "_9965_" + B2Utils.GetNewGuidWithoutHyphens() + "_" + (crs ? "US" : "UF") + "_01_01.zip";
            }
			// CreateArchive starts the zip with its first file, and UpdateArchive adds the rest.
			// In all-in-one mode file 0 already created the archive, so the loop adds only its
			// signature.
			string path2 = B2Utils.slash(PathTo) + container_name;
			int i_2;
			if (all_in_one)
			{
				B2Utils.CreateArchive(PathTo + "\\" + bin_filenames[0] + ".bin", path2);
				for (i_2 = 0; i_2 < many_filenames.Count; i_2++)
				{
					if (i_2 != 0)
					{
						B2Utils.UpdateArchive(PathTo + "\\" + bin_filenames[i_2] + ".bin", path2);
					}
					B2Utils.UpdateArchive(PathTo + "\\" + bin_sgn_filenames[i_2] + ".bin", path2);
				}
			}
			else
			{
				B2Utils.CreateArchive(PathTo + "\\" + bin_filename + ".bin", path2);
				B2Utils.UpdateArchive(PathTo + "\\" + bin_sgn_filename + ".bin", path2);
			}
			if (fns)
			{
				B2Utils.UpdateArchive(PathTo + "\\" + tr_dekl_filename + ".bin", path2);
			}
			if (fns)
			{
				if (buh)
				{
					if (with_add > 0)
					{
						for (i_2 = 1; i_2 <= with_add; i_2++)
						{
							B2Utils.UpdateArchive(PathTo + "\\" + buh_conts[i_2 - 1].ToString() + ".bin", path2);
							B2Utils.UpdateArchive(PathTo + "\\" + buh_signs[i_2 - 1].ToString() + ".bin", path2);
						}
					}
				}
			}
			// The package description is added after the content and attachment files and before
			// the request and translation files.
			B2Utils.UpdateArchive(PathTo + "\\packageDescription.xml", path2);
			if (zapros_edit.Text != "")
			{
				B2Utils.UpdateArchive(PathTo + "\\" + z_bin_filename + ".bin", path2);
				B2Utils.UpdateArchive(PathTo + "\\" + z_bin_sgn_filename + ".bin", path2);
			}
			if (perevod_edit.Text != "")
			{
				B2Utils.UpdateArchive(PathTo + "\\" + p_bin_filename + ".bin", path2);
				B2Utils.UpdateArchive(PathTo + "\\" + p_bin_sgn_filename + ".bin", path2);
			}
			// Any copy failure is reported as a lack of write rights. File.Copy without overwrite
			// also fails when the target name already exists.
			try
			{
				System.IO.File.Copy(path2, B2Utils.slash(path_edit.Text) + container_name);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("У программы нет прав на запись в папку " + path_edit.Text + ". Выберите другую папку для выгрузки контейнера.", "Ошибка");
				return false;
			}
			// Temp cleanup errors are ignored because the container has already been delivered.
			try
			{
			    System.IO.Directory.Delete(PathTo, true);
			}
			catch { }
			return true;
		}

		/// <summary>
		/// Generate button. It validates the form and checks the signing module and, in fns mode,
		/// the recipient certificate. It saves settings, exports the report files unless they were
		/// given, builds one or more containers, logs an event and reports the result. Every early
		/// return leaves the form open.
		/// </summary>
		private void simpleButton2_Click(object sender, EventArgs e)
		{
			all_in_one = false;
			if (!fns)
			{
				if (chk_all_in_one.Checked)
				{
                    // Combining files is offered only outside fns mode and only for forms 777 and
                    // 716.
                    if (Doc_Slot.DocFormNum == "777" || Doc_Slot.DocFormNum == "716")
                    {
                        all_in_one = true;
                    }
				}
			}
			bool first_try = true;
			bool need_finish = false;
			string AllPathTo = "";
			X509Certificate cert4;
			cert4 = null;
			if (!check_form_data())
			{
				return;
			}
			// Without the signing module nothing can be signed. The user is either sent to a
			// download page or told the operation is impossible, and the handler returns either
			// way.
			if (!B2Utils.cades_present())
			{
				if (System.Windows.Forms.MessageBox.Show("Не установлен КриптоПро или модуль CADESCOM для интеграции с ним. Если КриптоПро уже установлен, Вам необходимо скачать модуль CADESCOM актуальной версии (Вам нужен файл " + (Environment.Is64BitOperatingSystem ? "cadescom-x64.msi" : "cadescom-win32.msi") + ") и выполнить его установку. Перед установкой модуля, рекомендуется закрыть программу Баланс-2Н. Открыть сайт для скачивания модуля CADESCOM?", "Подписание и шифрование", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
				{
					System.Diagnostics.Process.Start("http://www.cryptopro.ru/downloads");
					return;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Операция не может быть выполнена без Крипто и модуля CADESCOM.", "Подписание и шифрование");
					return;
				}
			}
			// fns mode needs the recipient certificate in the AddressBook store, matched by
			// fns_serial. Lookup errors are ignored and treated as not found. The user may then
			// open a download page, and the handler stops either way.
			if (fns)
			{
				X509Store st;
				try
				{
                    st = new X509Store(StoreName.AddressBook);
					st.Open(OpenFlags.ReadOnly);
					X509Certificate2Collection cert3;
					cert3 = st.Certificates.Find(X509FindType.FindBySerialNumber, fns_serial, false);
					if (cert3.Count > 0)
					{
						cert4 = cert3[0];
					}
					st.Close();
				}
				catch
				{
				}
				if (cert4 == null)
				{
					if (System.Windows.Forms.MessageBox.Show("Сертификат для шифрования отчетов ФНС не установлен на компьютере." + Environment.NewLine + "Для продолжения работы необходимо скачать сертификат и установить его." + Environment.NewLine + Environment.NewLine + "Открыть браузер и скачать требуемый сертификат?", "Не найден сертификат", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
					{
						System.Diagnostics.Process.Start("https://downloads.example/download/fns/fns_cod_nbo_2020.cer");
					}
					return;
				}
			}
			// Settings are saved before export, so the folder, id and certificate are kept even if
			// the build later fails.
			save_settings();
			with_add = 0;
		    // Batch mode exports every slot with form 830 into one shared temp folder and appends
		    // each export's first file to many_filenames. Slots of other forms are skipped. Any
		    // export failure or empty result closes the wait form and stops.
		    if (many_uved)
		    {
		        var count = Doc_Slots.Count;
		        KELite.SplashManager1.ShowWaitForm();
		        KELite.SplashManager1.SetWaitFormDescription("Выгрузка отчетов: 1 из " + count);
                DrasaVex.Client.Main.Export.Exporter Exp = new DrasaVex.Client.Main.Export.Exporter();
			    Exp.CheckSchema = false;
			    AllPathTo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
			    System.IO.Directory.CreateDirectory(AllPathTo);
			    long i = 0;
			    foreach (var Doc in Doc_Slots)
			    {
			        i++;
                    KELite.SplashManager1.SetWaitFormDescription("Выгрузка отчетов: " + i + " из " + count);
                    if (Doc.DocFormNum == "830")
			        {
			            if(Exp.ExportDocument((Guid) Doc.DocumentId, AllPathTo))
			            {
			                List<string> exported_files = Exp.ExportResult.AllFileNames();
			                if (exported_files.Count == 0)
			                {
			                    KELite.SplashManager1.CloseWaitForm();
			                    System.Windows.Forms.MessageBox.Show("Ошибка выгрузки отчета.", "Ошибка");
                                return;
                            }
			                if (many_filenames == null)
			                {
			                    many_filenames = new System.Collections.ArrayList();
			                }
			                many_filenames.Add(exported_files[0]);
			            }
			            else
			            {
			                KELite.SplashManager1.CloseWaitForm();
			                System.Windows.Forms.MessageBox.Show("Ошибка выгрузки отчета.", "Ошибка");
                            return;
                        }
                    }
			    }
			    KELite.SplashManager1.CloseWaitForm();
			}
			// With no files supplied, the slot is exported through getMainFileContent into
			// AllPathTo. The MRI code is passed only in fns mode with the box checked, and test
			// mode follows the checkbox.
			if (many_filenames == null)
			{
                KELite.SplashManager1.ShowWaitForm();
                KELite.SplashManager1.SetWaitFormDescription("Формирование контейнера...");
                mri = "";
				if (fns)
				{
					if (mri_check.Checked)
					{
						mri = mri_edit.Text;
					}
				}
				bool file_ok = B2Utils.getMainFileContent(Doc_Slot, ref MainFileContent, ref native_filename, ref AllPathTo, test_mode.Checked, mri);
                KELite.SplashManager1.CloseWaitForm();
                if (!file_ok)
				{
					return;
				}
				// Every .xml or .txt file in the export folder becomes a file to pack. In fns buh
				// mode every .pdf becomes an attachment and raises with_add.
				string[] files = System.IO.Directory.GetFiles(AllPathTo);
				foreach (string temp_file in files)
				{
					if (str.lcase(System.IO.Path.GetExtension(temp_file)) == ".xml" || str.lcase(System.IO.Path.GetExtension(temp_file)) == ".txt")
					{
						if (many_filenames == null)
						{
							many_filenames = new System.Collections.ArrayList();
						}
						many_filenames.Add(temp_file);
					}
					if (fns)
					{
						if (buh)
						{
							if (str.lcase(System.IO.Path.GetExtension(temp_file)) == ".pdf")
							{
								if (buh_filenames == null)
								{
									buh_filenames = new System.Collections.ArrayList();
								}
								buh_filenames.Add(temp_file);
								with_add++;
							}
						}
					}
				}
			}
		    {
		        var many_filenames_count = many_filenames.Count;
                if (many_uved)
                {
                    KELite.SplashManager1.ShowWaitForm();
                    KELite.SplashManager1.SetWaitFormDescription("Упаковка отчетов: 1 из " + many_filenames_count);
                }
                // Forms 716 and 777 get a wait form whose text depends on whether one container or
                // several are built.
                if (Doc_Slot.DocFormNum == "716" || Doc_Slot.DocFormNum == "777")
                {
                    KELite.SplashManager1.ShowWaitForm();
                    if (many_filenames.Count == 1 || all_in_one)
                    {
                        KELite.SplashManager1.SetWaitFormDescription("Формирование контейнера...");
                    }
                    else
                    {
                        KELite.SplashManager1.SetWaitFormDescription("Формирование контейнеров...");
                    }
                }
				// One make_container call packs every file. first_try is not updated on this path.
				if (all_in_one)
				{
					make_container();
				}
				else
				{
					int i;
                    containers = new string[many_filenames.Count];
                    for (i = 0; i < many_filenames.Count; i++)
                    {
                        if (many_uved)
                        {
                            KELite.SplashManager1.SetWaitFormDescription("Упаковка отчетов: " + (i+1) + " из " + many_filenames_count);
                        }
                        // Before each file, memory is cleared, a collection is forced and
                        // cades_present is called again. ready_filename is set, and make_container
                        // reads that file.
                        B2Utils.clear_memory();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        B2Utils.cades_present();
                        ready_filename = many_filenames[i].ToString();
                        // After the first failed build, no further make_container calls happen.
                        // Later containers entries then repeat the last container_name.
                        if (first_try)
                        {
                            first_try = make_container();
                        }
                        containers[i] = container_name;
                    }
                }
                if (Doc_Slot.DocFormNum == "716" || Doc_Slot.DocFormNum == "777")
                {
                    KELite.SplashManager1.CloseWaitForm();
                }
                if (many_uved)
                {
                    KELite.SplashManager1.CloseWaitForm();
                }
				try
				{
					// The export folder is removed whether or not the build succeeded, and removal
					// errors are ignored.
					if (AllPathTo != "")
					{
					    System.IO.Directory.Delete(AllPathTo, true);
					}
				}
				catch { }
                // More than one file selects the plural success message.
                if (many_filenames.Count > 1)
                {
                    need_finish = true;
                }
                Hide();
				string Pack_Size = "";
				string event_text = "";
				// On success the event log gets an entry. In fns mode it names the container and
				// the first file, and for forms 716 and 777 it lists every container or file.
				if (first_try)
				{
				    if (fns)
				    {
				        if (!String.IsNullOrEmpty(container_name) && container_name != null && many_filenames.Count != 0)
				        {
				            event_text = "Сформированный файл: " + container_name + Environment.NewLine +
				                        "Включенный файл: " + System.IO.Path.GetFileName(many_filenames[0].ToString());
				            _container.Resolve<INewEvent>().Create(EventType.EInomarkaYearSubmitted,
				                Doc_Slot.DocumentId, event_text);
				        }
				    }
				    else if (Doc_Slot.DocFormNum == "716" || Doc_Slot.DocFormNum == "777")
				    {
				        if (many_filenames.Count != 0)
				        {
				            if (all_in_one)
				            {
				                event_text = "Сформированный файл: " + container_name + Environment.NewLine +
				                            "Включенные файлы: " + Environment.NewLine;
				                int i;
				                for (i = 0; i < many_filenames.Count; i++)
				                {
				                    event_text = event_text + System.IO.Path.GetFileName(many_filenames[i].ToString()) + Environment.NewLine;
				                }
				            }
				            else
				            {
				                int i;
                                for (i = 0; i < many_filenames.Count; i++)
                                {
                                    event_text = event_text + "Сформированный файл: " + containers[i] + Environment.NewLine + "Включенный файл: " + Environment.NewLine + System.IO.Path.GetFileName(many_filenames[i].ToString()) + Environment.NewLine;
                                }
                            }
				            _container.Resolve<INewEvent>().Create(EventType.F716_1Submitted, Doc_Slot.DocumentId, event_text);
				        }
				    }
				}
				// Forms 716, 730 and 777 use a different site address and message wording.
				// Pack_Size is empty here, so the optional size line is left out of every message.
				if (first_try)
				{
					bool is_mrps = false;
					if (Doc_Slot.DocFormNum == "716" || Doc_Slot.DocFormNum == "730" || Doc_Slot.DocFormNum == "777")
					{
					    is_mrps = true;
					}
					string MsgCRS = "";
					if (is_mrps)
					{
						MsgCRS = "\"Отчет об иностранных клиентах\" ";
					}
					string InChangeSite = " Перейти на сайт ФНС " + MsgCRS + "для его отправки?";
					string constAddress = "https://service.nalog.ru/nbo/sign-in.do";
					if (is_mrps)
					{
                        constAddress = "https://service.nalog.ru/ofr/fs/index.do";
					}
					if (need_finish)
					{
                        if (all_in_one)
                        {
                            if (MessageBox.Show("Транспортный контейнер сформирован." + (string.IsNullOrEmpty(Pack_Size) ? "" : Environment.NewLine + Pack_Size + Environment.NewLine) + InChangeSite, "Формирование транспортного контейнера", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start(constAddress);
                            }
                        }
                        else
                        {
                            if (MessageBox.Show("Транспортные контейнеры сформированы в " + many_filenames.Count + " файлах." + (string.IsNullOrEmpty(Pack_Size) ? "" : Environment.NewLine + Pack_Size + Environment.NewLine) + InChangeSite, "Формирование транспортных контейнеров", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start(constAddress);
                            }
                        }
                    }
					else
					{
						if (System.Windows.Forms.MessageBox.Show("Транспортный контейнер сформирован." + (string.IsNullOrEmpty(Pack_Size) ? "" : Environment.NewLine + Pack_Size + Environment.NewLine) + InChangeSite, "Формирование транспортного контейнера", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
						{
							System.Diagnostics.Process.Start(constAddress);
						}
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Транспортный контейнер не сформирован.", "Формирование транспортного контейнера");
				}
				// The form closes after the outcome message, whether the build succeeded or not.
				Close();
			}
		}

		/// <summary>
		/// Batch entry point. It keeps all slots, finds the first slot with form 830 and runs
		/// Execute on it in batch mode. Without such a slot it only shows a message.
		/// </summary>
		public void Execute_Many(List<DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo> Doc_Slots_)
		{
			int gg = -1;
			int nom_i = -1;
			Doc_Slots = Doc_Slots_;
			foreach (var ig in Doc_Slots)
			{
				nom_i++;
				if (ig.DocFormNum == "830")
				{
					gg = nom_i;
					break;
				}
			}
			if (gg == -1)
			{
				System.Windows.Forms.MessageBox.Show("Групповое формирование транспортных контейнеров работает только с отчетами <О направлении информации о клиентах-иностранных НП в ИНО>", "Сформировать транспортный контейнер");
				return;
			}
			many_uved = true;
			Execute(Doc_Slots[gg], null);
		}
		/// <summary>
		/// Prepares and shows the form for one slot. The slot's stream type or form type decides
		/// fns mode, and form numbers and types set crs and buh. Fields are filled from the report
		/// stream, the certificate store and local settings. FileNames, when given, skips both the
		/// start dialog and the export step.
		/// </summary>
		public void Execute(DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo Doc_Slot_, System.Collections.ArrayList FileNames = null)
		{
			Doc_Slot = Doc_Slot_;
			fns = false;
			if (Doc_Slot.ReportStreamTypeValue == DrasaVex.Domain.Enums.ReportStreamType.ATG_F0100711_5_02 || Doc_Slot.DocFormTypeName == "6NDFL" || Doc_Slot.DocFormTypeName == "RSV")
			{
				fns = true;
			}
			// In fns mode the form needs an approved export format and must not be a VAT type.
			// Otherwise the form is never shown.
			if (fns) //данный документ можно направлять только в ФНС
			{
				if (!DrasaVex.Client.Main.Export.Exporter.CanExportDocument(Doc_Slot.DocFormNum))
				{
					System.Windows.Forms.MessageBox.Show("Данный отчет не имеет утвержденного формата выгрузки, поэтому для него невозможно сформировать транспортный контейнер.", "Сформировать транспортный контейнер");
					return;
				}
				if (Doc_Slot.DocFormTypeName == "VAT" || Doc_Slot.DocFormTypeName == "VATAddLic")
				{
					System.Windows.Forms.MessageBox.Show("Для отчетов данного типа формирование транспортного контейнера не предусмотрено.", "Сформировать транспортный контейнер");
					return;
				}
			}
			many_filenames = FileNames;
			crs = false;
			buh = false;
			test_mode.Checked = false;
			test_mode.Enabled = false;
			if (Doc_Slot_.DocFormNum == "716" || Doc_Slot_.DocFormNum == "730" || Doc_Slot_.DocFormNum == "777")
			{
				crs = true;
			}
			if (Doc_Slot_.DocFormTypeName == "FinancialStatements" || Doc_Slot_.DocFormTypeName == "FinancialStatementsReorg" || Doc_Slot_.DocFormTypeName == "SimplAccRep" || Doc_Slot_.DocFormTypeName == "SimplAccRepReorg")
			{
				buh = true;
			}
			ready_filename = "";
            // The start dialog appears only for a single non-fns, non-buh slot with no files
            // given. Answer 2 asks the user for XML files to pack, answer 1 enables the test
            // checkbox, and anything else returns.
            if ((FileNames == null) && (many_uved == false) && (fns == false) && (buh == false))
			{
				KELite.OFR_answer = 0;
				OFRPacket_start OFRPacket_start1 = new OFRPacket_start();
				OFRPacket_start1.ShowDialog();
				if (KELite.OFR_answer == 2)
				{
					System.Windows.Forms.OpenFileDialog GetFiles;
					GetFiles = new System.Windows.Forms.OpenFileDialog();
					GetFiles.Filter = "Файлы отчетов|*.xml";
					GetFiles.Title = "Выберите файлы, содержащие отчет об иностранных клиентах";
					GetFiles.Multiselect = true;
					DialogResult ret;
					ret = GetFiles.ShowDialog();
					if (ret == System.Windows.Forms.DialogResult.Cancel)
					{
						return;
					}
					many_filenames = new System.Collections.ArrayList();
					foreach (var items in GetFiles.FileNames)
					{
						many_filenames.Add(items);
					}
				}
				else if (KELite.OFR_answer == 1)
				{
					test_mode.Enabled = true;
				}
				else
				{
					return;
				}
			}
			// For non-fns mode the id defaults to INN followed by KPP from the report stream. A
			// stored id for the mode replaces it below.
			inn_kpp = "";
			id_edit.Text = "";
            Guid idd;
			idd = (Guid)Doc_Slot.DocumentId;
			ReportStreamInfo _ds;
			_ds = ReportStreamInfo.GetReportStream(new ReportStreamByDocIdCriteria(idd));
            inn_kpp = _ds.TaxPayerInn + _ds.TaxPayerKpp;
            if (fns)
			{
				id_edit.Text = "";
			}
			else
			{
				id_edit.Text = inn_kpp;
			}
			path_edit.Text = System.IO.Path.GetTempPath();
			cert_edit.Text = "";
			// The first certificate in the personal store is the default signer. A stored serial
			// that is still present replaces it below, and store errors leave the field empty.
			try
			{
			    X509Store oStoreOF;
			    X509Certificate2Collection oCertColOF;
                oStoreOF = new X509Store(StoreName.My);
				oStoreOF.Open(OpenFlags.ReadOnly);
				oCertColOF = oStoreOF.Certificates;
				if (oCertColOF.Count > 0)
				{
					//выбираем первый в списке
					cert_edit.Text = oCertColOF[0].GetNameInfo(X509NameType.SimpleName, false) + " до " + oCertColOF[0].NotAfter.ToShortDateString() + " " + oCertColOF[0].NotAfter.ToLongTimeString();
				    cert_serial_number = oCertColOF[0].GetSerialNumberString();
				}
				oStoreOF.Close();
			}
			catch
			{

			}
			string id_reg;
			id_reg = "";
			// The stored output folder is used when present, otherwise the temp path.
			path_edit.Text = LocalSettings.GetValue("OFR_Path");
			if (path_edit.Text != null && path_edit.Text != "")
			{
				path_edit.Text = path_edit.Text;
			}
			else
			{
				path_edit.Text = System.IO.Path.GetTempPath();
			}
			id_reg = LocalSettings.GetValue(fns ? "FNS_ID" : "OFR_ID");
			if (id_reg != null && id_reg != "")
			{
				id_edit.Text = id_reg;
			}
			string serial_num;
			serial_num = "";
			serial_num = LocalSettings.GetValue("OFR_Serial");
			if (serial_num != null && serial_num != "")
			{
				try
				{
				    X509Store oStoreOF;
				    X509Certificate2Collection oCertColOF;
					oStoreOF = new X509Store(StoreName.My);
					oStoreOF.Open(OpenFlags.ReadOnly);
					oCertColOF = oStoreOF.Certificates.Find(X509FindType.FindBySerialNumber, serial_num, false);
					if (oCertColOF.Count > 0)
					{
						//выбираем первый в списке
						cert_edit.Text = oCertColOF[0].GetNameInfo(X509NameType.SimpleName, false) + " до " + oCertColOF[0].NotAfter.ToShortDateString() + " " + oCertColOF[0].NotAfter.ToLongTimeString();
					    cert_serial_number = oCertColOF[0].GetSerialNumberString();
					}
					oStoreOF.Close();
				}
				catch
				{
				}
			}
			zapros_edit.Text = "";
			perevod_edit.Text = "";
			zapros_button.Enabled = false;
			perevod_button.Enabled = false;
			labelControl4.Enabled = false;
			labelControl5.Enabled = false;
			// The request copy and translation inputs are enabled only for forms 616 and 829
			// outside crs mode. They are cleared every time, so an old selection doesn't carry
			// over.
			if (!crs)
			{
				if (Doc_Slot.DocFormNum == "616" || Doc_Slot.DocFormNum == "829")
				{
					zapros_button.Enabled = true;
					perevod_button.Enabled = true;
					labelControl4.Enabled = true;
					labelControl5.Enabled = true;
				}
			}
			// The MRI inputs share their place with the test checkbox. fns mode shows the MRI
			// inputs with the code box disabled until the checkbox is ticked.
			mri_check.Checked = false;
			if (fns)
			{
				mri_check.Visible = true;
				mri_edit.Visible = true;
				mri_edit.Enabled = false;
				test_mode.Visible = false;
			}
			else
			{
				mri_check.Visible = false;
				mri_edit.Visible = false;
				test_mode.Visible = true;
			}
			labelControl6.Visible = false;
			labelControl7.Visible = false;
			// Batch mode hides the test checkbox in the same spot and shows the document label and
			// slot count instead.
			if (many_uved)
			{
				test_mode.Visible = false;
				labelControl6.Visible = true;
				labelControl7.Visible = true;
				labelControl7.Text = "Количество: " + Doc_Slots.Count;
			}
			// Both branches hide and clear chk_all_in_one, so all_in_one stays false when
			// generating after Execute.
			if (crs)
			{
				chk_all_in_one.Visible = false;
				chk_all_in_one.Checked = false;
			}
			else
			{
				chk_all_in_one.Visible = false;
				chk_all_in_one.Checked = false;
			}
			if (B2Utils.in_(new string[] { Doc_Slot.DocFormNum, "827", "828", "829", "830" }))
			{
				test_mode.Visible = false;
			}
			// Shows the form modally, owned by the open form named MainForm. The generate handler
			// does the rest.
			this.ShowDialog(System.Windows.Forms.Application.OpenForms["MainForm"]);
		}

		/// <summary>
		/// The MRI code box can be edited only while its checkbox is ticked.
		/// </summary>
		private void mri_check_CheckedChanged(object sender, EventArgs e)
		{
			if (mri_check.Checked)
			{
				mri_edit.Enabled = true;
			}
			else
			{
				mri_edit.Enabled = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. test_mode, mri_check and labelControl6 sit at nearly the same position,
		/// so Execute makes only one set visible per mode.
		/// </summary>
		private void InitializeComponent()
		{
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.path_edit = new DevExpress.XtraEditors.TextEdit();
			this.path_button = new DevExpress.XtraEditors.SimpleButton();
			this.folder_dialog = new System.Windows.Forms.FolderBrowserDialog();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.id_edit = new DevExpress.XtraEditors.TextEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.cert_edit = new DevExpress.XtraEditors.TextEdit();
			this.cert_button = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.zapros_edit = new DevExpress.XtraEditors.TextEdit();
			this.zapros_button = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.perevod_edit = new DevExpress.XtraEditors.TextEdit();
			this.perevod_button = new DevExpress.XtraEditors.SimpleButton();
			this.file_dialog = new System.Windows.Forms.OpenFileDialog();
			this.test_mode = new DevExpress.XtraEditors.CheckEdit();
			this.mri_edit = new DevExpress.XtraEditors.TextEdit();
			this.mri_check = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.chk_all_in_one = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.path_edit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.id_edit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cert_edit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zapros_edit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.perevod_edit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.test_mode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mri_edit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mri_check.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chk_all_in_one.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(279, 383);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(161, 27);
			this.simpleButton1.TabIndex = 0;
			this.simpleButton1.Text = "Отмена";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// simpleButton2
			// 
			this.simpleButton2.Location = new System.Drawing.Point(22, 383);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(161, 27);
			this.simpleButton2.TabIndex = 1;
			this.simpleButton2.Text = "Сформировать";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(22, 22);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(250, 13);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "Папка для выгрузки транспортного контейнера:";
			// 
			// path_edit
			// 
			this.path_edit.Location = new System.Drawing.Point(22, 42);
			this.path_edit.Name = "path_edit";
			this.path_edit.Properties.ReadOnly = true;
			this.path_edit.Size = new System.Drawing.Size(374, 20);
			this.path_edit.TabIndex = 3;
			// 
			// path_button
			// 
			this.path_button.Location = new System.Drawing.Point(402, 41);
			this.path_button.Name = "path_button";
			this.path_button.Size = new System.Drawing.Size(38, 21);
			this.path_button.TabIndex = 4;
			this.path_button.Text = "...";
			this.path_button.Click += new System.EventHandler(this.path_button_Click);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(22, 75);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(340, 13);
			this.labelControl2.TabIndex = 2;
			this.labelControl2.Text = "Идентификатор абонента в системе сдачи налоговой отчетности:";
			// 
			// id_edit
			// 
			this.id_edit.Location = new System.Drawing.Point(22, 95);
			this.id_edit.Name = "id_edit";
			this.id_edit.Size = new System.Drawing.Size(374, 20);
			this.id_edit.TabIndex = 3;
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(22, 133);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(321, 13);
			this.labelControl3.TabIndex = 2;
			this.labelControl3.Text = "Сертификат для подписи файлов в транспортном контейнере:";
			// 
			// cert_edit
			// 
			this.cert_edit.Location = new System.Drawing.Point(22, 153);
			this.cert_edit.Name = "cert_edit";
			this.cert_edit.Properties.ReadOnly = true;
			this.cert_edit.Size = new System.Drawing.Size(374, 20);
			this.cert_edit.TabIndex = 3;
			// 
			// cert_button
			// 
			this.cert_button.Location = new System.Drawing.Point(402, 152);
			this.cert_button.Name = "cert_button";
			this.cert_button.Size = new System.Drawing.Size(38, 21);
			this.cert_button.TabIndex = 4;
			this.cert_button.Text = "...";
			this.cert_button.Click += new System.EventHandler(this.cert_button_Click);
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(22, 185);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(106, 13);
			this.labelControl4.TabIndex = 2;
			this.labelControl4.Text = "Копия запроса в pdf:";
			// 
			// zapros_edit
			// 
			this.zapros_edit.Location = new System.Drawing.Point(22, 205);
			this.zapros_edit.Name = "zapros_edit";
			this.zapros_edit.Properties.ReadOnly = true;
			this.zapros_edit.Size = new System.Drawing.Size(374, 20);
			this.zapros_edit.TabIndex = 3;
			// 
			// zapros_button
			// 
			this.zapros_button.Location = new System.Drawing.Point(402, 204);
			this.zapros_button.Name = "zapros_button";
			this.zapros_button.Size = new System.Drawing.Size(38, 21);
			this.zapros_button.TabIndex = 4;
			this.zapros_button.Text = "...";
			this.zapros_button.Click += new System.EventHandler(this.zapros_button_Click);
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(22, 236);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(205, 13);
			this.labelControl5.TabIndex = 2;
			this.labelControl5.Text = "Перевод запроса на русский язык в pdf:";
			// 
			// perevod_edit
			// 
			this.perevod_edit.Location = new System.Drawing.Point(22, 256);
			this.perevod_edit.Name = "perevod_edit";
			this.perevod_edit.Properties.ReadOnly = true;
			this.perevod_edit.Size = new System.Drawing.Size(374, 20);
			this.perevod_edit.TabIndex = 3;
			// 
			// perevod_button
			// 
			this.perevod_button.Location = new System.Drawing.Point(402, 255);
			this.perevod_button.Name = "perevod_button";
			this.perevod_button.Size = new System.Drawing.Size(38, 21);
			this.perevod_button.TabIndex = 4;
			this.perevod_button.Text = "...";
			this.perevod_button.Click += new System.EventHandler(this.perevod_button_Click);
			// 
			// file_dialog
			// 
			this.file_dialog.FileName = "openFileDialog1";
			this.file_dialog.Filter = "PDF файлы|*.pdf|Все файлы|*.*";
			// 
			// test_mode
			// 
			this.test_mode.Location = new System.Drawing.Point(22, 289);
			this.test_mode.Name = "test_mode";
			this.test_mode.Properties.Caption = "Тестовый отчет";
			this.test_mode.Size = new System.Drawing.Size(418, 19);
			this.test_mode.TabIndex = 5;
			// 
			// mri_edit
			// 
			this.mri_edit.Location = new System.Drawing.Point(326, 290);
			this.mri_edit.Name = "mri_edit";
			this.mri_edit.Size = new System.Drawing.Size(70, 20);
			this.mri_edit.TabIndex = 6;
			// 
			// mri_check
			// 
			this.mri_check.Location = new System.Drawing.Point(22, 289);
			this.mri_check.Name = "mri_check";
			this.mri_check.Properties.Caption = "Код МРИ (для крупнейших)";
			this.mri_check.Size = new System.Drawing.Size(177, 19);
			this.mri_check.TabIndex = 7;
			this.mri_check.CheckedChanged += new System.EventHandler(this.mri_check_CheckedChanged);
			// 
			// labelControl6
			// 
			this.labelControl6.Location = new System.Drawing.Point(22, 292);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(389, 13);
			this.labelControl6.TabIndex = 2;
			this.labelControl6.Text = "Документ: О направлении информации о клиентах – иностранных НП в ИНО";
			// 
			// labelControl7
			// 
			this.labelControl7.Location = new System.Drawing.Point(22, 311);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(73, 13);
			this.labelControl7.TabIndex = 2;
			this.labelControl7.Text = "Количество: 5";
			// 
			// chk_all_in_one
			// 
			this.chk_all_in_one.EditValue = true;
			this.chk_all_in_one.Location = new System.Drawing.Point(22, 330);
			this.chk_all_in_one.Name = "chk_all_in_one";
			this.chk_all_in_one.Properties.Appearance.Options.UseTextOptions = true;
			this.chk_all_in_one.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.chk_all_in_one.Properties.AutoHeight = false;
			this.chk_all_in_one.Properties.Caption = "Включать все файлы разделенного на части большого XML-файла отчета в один файл транспортного контейнера. Иначе, каждый XML-файл – в один ТК.";
			this.chk_all_in_one.Size = new System.Drawing.Size(428, 47);
			this.chk_all_in_one.TabIndex = 10;
			// 
			// OFRpacket
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(449, 419);
			this.Controls.Add(this.chk_all_in_one);
			this.Controls.Add(this.mri_check);
			this.Controls.Add(this.mri_edit);
			this.Controls.Add(this.test_mode);
			this.Controls.Add(this.cert_button);
			this.Controls.Add(this.perevod_button);
			this.Controls.Add(this.zapros_button);
			this.Controls.Add(this.path_button);
			this.Controls.Add(this.id_edit);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.cert_edit);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.perevod_edit);
			this.Controls.Add(this.labelControl7);
			this.Controls.Add(this.labelControl6);
			this.Controls.Add(this.labelControl5);
			this.Controls.Add(this.zapros_edit);
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.path_edit);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.simpleButton2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OFRpacket";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Сформировать транспортный контейнер";
			((System.ComponentModel.ISupportInitialize)(this.path_edit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.id_edit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cert_edit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zapros_edit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.perevod_edit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.test_mode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mri_edit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mri_check.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chk_all_in_one.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
