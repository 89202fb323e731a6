/*
 * Exports stored reports and copies document workflows between the local database and the external
 * reporting client, and holds the shared state for those jobs. Check_If_Installed creates the
 * client's COM object and records the installed flag and version. QueueProvider_Present checks
 * separately for the queue provider and its linker executable. Show_XML exports one document to a
 * temp folder and opens its main file. CopyKLiteDo downloads a document's workflow files into a
 * throwaway folder and loads them into the database. build_text and build_bin turn enumerable COM
 * results into a string or a byte array.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using DevExpress.XtraEditors;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using DrasaVex.Client.Main.Export;
using System.IO.Compression;
using DrasaVex.Client.Desktop.Workflow.Utils;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Controller;
using System.Linq;
using Microsoft.SqlServer.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop
{
	public static partial class KELite
	{
		/// <summary>
		/// Resolved against the application's startup folder, so the linker must sit next to the
		/// executable.
		/// </summary>
		private static string KELite_Linker = Application.StartupPath + @"\kelite_link.exe";
		public static bool silent = false;
		public static string events_file = "";
		public static string ke_active_account = "";
		public static ArrayList loaded_accounts_ids = new ArrayList();
		public static ArrayList loaded_accounts_inns = new ArrayList();
		public static ArrayList loaded_accounts_kpps = new ArrayList();
        public static bool inside_group = false;
		public static string closed = "Данная функция недоступна, так как включен режим отправки отчетности через веб-службу Контур.Экстерн.";
        public static bool change_account = false;
		public static string for_ke_clients_name = "<client-name>";
		public static string for_ke_clients_key = "<client-key>";
		public static string for_ke_clients_name_test = "<test-client-name>";
		public static string for_ke_clients_key_test = "<test-client-key>";
		public static ArrayList can_sign_b2b = new ArrayList() {"1004", "891", "1024", "955", "974", "1058"};
		/// <summary>
		/// Document number codes, compared as strings against docNum-style values.
		/// </summary>
		public static ArrayList prohibited = new ArrayList() {"536", "724", "734", "891", "1004", "1058", "1062", "1066", "1098"};
		/// <summary>
		/// Codes listed here make CopyKLiteDo use the "PFR" postfix, and it refuses them in
		/// web-service mode.
		/// </summary>
		public static ArrayList for_pfr = new ArrayList() {"623", "735", "660", "661"};
		public static ArrayList for_fns_dop = new ArrayList() {"607", "822", "903", "605", "638", "780", "918", "940", "825", "908", "934", "945", "971", "993", "994", "997", "1035", "1090"};
        /// <summary>
        /// Codes listed here make CopyKLiteDo use the "SFR" postfix; no code is in both this list
        /// and for_pfr, so the order of the two checks does not matter.
        /// </summary>
        public static ArrayList for_sfr = new ArrayList() {"961", "968", "963", "965", "967"};
        public static ArrayList for_sfr_link = new ArrayList() {"961", "963", "967"};
        public static ArrayList submissions = new ArrayList() {"784", "1052", "1065", "1070", "1080"};

		public static bool permit_use_ke_api = true;

        public static bool executor_in_progress = false;
		public static bool save_only_pdf = false;
        public static bool ke_copy_all_do = false;
        public static bool long_pdf_filename = false;
        public static bool auto_cert_vkl = true;
		public static string KELite_Error_File = "";
		public static string KELite_Error_Text = "";
		public static string KELite_Temp_Folder = "";
		public static string answer_ = "";
		public static string KELite_FLK_Error = "";
		public static bool KELite_Warrant_Error = false;

		/// <summary>
		/// Builds the string by appending str.chr of each enumerated element in order; an empty
		/// collection yields "".
		/// </summary>
		public static string build_text(dynamic doc)
		{
			var res = "";
			var en = doc.GetEnumerator();
			while (en.MoveNext()) res += str.chr(en.Current);
			return res;
		}
		
		/// <summary>
		/// The array is sized from doc.Count before enumerating, so the enumerator must yield no
		/// more items than Count or the write overflows; each element must convert implicitly to
		/// byte at run time.
		/// </summary>
		public static byte[] build_bin(dynamic doc)
		{
			var res = new byte[doc.Count];
			var index = 0;
			var en = doc.GetEnumerator();
			while (en.MoveNext())
            {
				res[index] = en.Current;
				index++;
            }
			return res;
		}
		
		/// <summary>
		/// Returns true only when both the linker file exists and the COM ProgID resolves to a
		/// type; the object is never created here.
		/// </summary>
		public static bool QueueProvider_Present()
		{
			if (!File.Exists(KELite_Linker)) return false;
			Type type_Core = null;
			type_Core = Type.GetTypeFromProgID("QueueProvider.KELite_Queue");
			if (type_Core == null) return false;
            return true;
		}
        
        /// <summary>
        /// Clears installed, kernel_inited and Core first, so a missing ProgID or a failed
        /// CreateInstance leaves the client marked as not installed. installed is set before
        /// ApplicationVersion is read, so an exception on that read leaves installed true with the
        /// version unset.
        /// </summary>
        public static void Check_If_Installed()
		{
			installed = false;
			kernel_inited = false;
			Core = null;
			Type type_Core = null;
			type_Core = Type.GetTypeFromProgID("SKBKontur.LIT.KELite.Integration.COM.KELiteApp");
			if (type_Core == null) return;
			try
			{
				Core = Activator.CreateInstance(type_Core);
				installed = true;
				KELiteVersion = Core.ApplicationVersion;
			}
			catch
			{
			}
		}

        /// <summary>
        /// Exports the document with schema checking off into a fixed temp subfolder. On success it
        /// opens the last MainFile of the first exported document: in Notepad when notepadom is
        /// true, otherwise .xml through str.open_ie and .txt in report_text. Any other extension or
        /// a failed export only shows a message.
        /// </summary>
        public static void Show_XML(DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo Doc_Slot, DrasaVex.Client.Main.Export.SenderProperties sp, bool notepadom = false)
        {
			var temp_folder = Path.Combine(Path.GetTempPath(), "b2nview");
			// Leftovers from a previous view are removed first; a failed delete, such as a locked
			// file, is ignored and the export goes ahead.
			if (Directory.Exists(temp_folder))
			{
				try { Directory.Delete(temp_folder, true); } catch { }
			}
			var exporter = new DrasaVex.Client.Main.Export.Exporter();
			var sender = new DrasaVex.Client.Main.Export.SenderProperties();
			exporter.Sender = sp;
			exporter.CheckSchema = false;
			bool result = false;
			SplashManager1.ShowWaitForm();
			SplashManager1.SetWaitFormDescription("Формирование файла отчета...");
			result = exporter.ExportDocument(Doc_Slot.DocumentId.Value, temp_folder);
			SplashManager1.CloseWaitForm();
			if (result)
			{
				exporter.ExportResult.AllFileNames();
			}
			else
			{
				if (exporter.ExportResult.AbortedByUser) MessageBox.Show("Выгрузка документа отменена.", "Просмотр документа");
				else MessageBox.Show("Не удалось выгрузить документ для просмотра.", "Просмотр документа");
				return;
			}
			string file_name = "";
			// Later MainFile entries overwrite earlier ones, so the last match wins.
			foreach (var d in exporter.ExportResult.Documents[0].Files) if (d.Type == DrasaVex.Client.Main.Export.FileType.MainFile) file_name = d.FileName;
			if (file_name == "") 
			{
				MessageBox.Show("Не удалось выгрузить основной файл документа для просмотра.", "Просмотр документа");
				return;
			}
			// Compares the last four characters in lower case, so "REPORT.XML" passes as ".xml".
			var ext = str.right(str.lcase(file_name), 4);
			if ((ext != ".xml") && (ext != ".txt"))
			{
				MessageBox.Show("Неподдерживаемый формат выгруженного файла: просмотр невозможен.", "Просмотр документа");
				return;
			}
			if (notepadom) { Process.Start("notepad.exe", file_name); return; }
			if (ext == ".xml")
			{
				str.open_ie(file_name);
				return;
			}
			else
			{
				// Text reports are decoded with the DOS Cyrillic code page 866, not the default
				// encoding.
				var txt = File.ReadAllText(file_name, System.Text.Encoding.GetEncoding(866));
				new report_text().execute(txt);
			}
		}
		
		/// <summary>
		/// The parameter silent hides the static field of the same name, so every check below uses
		/// the argument. Returns true only when files were downloaded and LoadWorkflowToDb
		/// succeeded. The finally block removes the temp folder on every exit path.
		/// </summary>
		public static bool CopyKLiteDo(string docId, string docNum, string docKonGuid, bool silent = false)
		{
            // In API mode ke_outer_call must succeed before anything is touched.
            if (use_ke_api()) { if (!ke_outer_call(false)) return false; }
            string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            try
            {
                Guid selectedDocId = new Guid(docId.ToString());
                // An existing stored workflow is cleared before the new one is loaded: without
                // asking in silent mode, otherwise only after OK.
                if (!DrasaVex.Domain.Workflow.Command.IsEmptyWorkflowCommand.Execute(selectedDocId))
                {
                    if (silent)
                    {
                        DrasaVex.Domain.Workflow.Command.ClearWorkflowCommand.Execute(selectedDocId);
                    }
                    else
                    {
                        var result = MessageBox.Show("У данного документа уже есть сохранённый документооборот. Удалить его и сохранить новый?",
                        "Необходимо подтверждение", MessageBoxButtons.OKCancel);

                        if (result != DialogResult.OK)
                        {
                            return false;
                        }
                        DrasaVex.Domain.Workflow.Command.ClearWorkflowCommand.Execute(selectedDocId);
                    }
                }
				if (!Directory.Exists(tempPath)) Directory.CreateDirectory(tempPath);
				string postfix = "FNS";
				if (for_pfr.Contains(docNum)) 
				{ 
					postfix = "PFR"; 
					if (use_ke_api()) { if (!silent) MessageBox.Show("В режиме отправки через веб-службу Контур.Экстерн работа с отчетами ПФР не производится.", "Копировать ДО из Контур.Экстерн в БД Баланс-2Н"); return false; }
				}
				if (for_sfr.Contains(docNum)) postfix = "SFR";
                if (docKonGuid == "")
                {
                    if (!silent) MessageBox.Show("У выбранного документа отсутствует номер ДО в системе Контур.Экстерн, поэтому сохранение невозможно.", "Копировать ДО из Контур.Экстерн в БД Баланс-2Н");
					return false;
                }
                DocumentKonStatus status;
				// If the status text does not parse, status stays at its default of 0 and is
				// treated as "no workflow created".
				Enum.TryParse(get_kon_status_by_id(selectedDocId.ToString()), out status);
                if (status == 0)
                {
                    if (!silent) MessageBox.Show("У выбранного документа не создан документооборот, поэтому сохранение невозможно.", "Копировать ДО из Контур.Экстерн в БД Баланс-2Н");
					return false;
                }
				// Any status below SentReply is saved as "draft", others as "docflow". Exceptions
				// from dc_save are swallowed, and failure is instead detected by the empty folder
				// check below.
				try { dc_save(tempPath, docKonGuid, postfix, (status < DocumentKonStatus.SentReply) ? "draft" : "docflow"); } catch {}
				string[] filePaths = Directory.GetFiles(tempPath);
                // An empty folder after the download means nothing usable was saved, and the
                // method returns false.
                if (filePaths.Count() == 0)
                {
                    if (!silent) MessageBox.Show("Документооборот не сохранен, так как ни одного файла не было выгружено.", "Сохранение");
					return false;
                }
                var saved = false;
                var errorMessage = "неизвестная ошибка";
                if (!silent) { SplashManager1.ShowWaitForm(); SplashManager1.SetWaitFormDescription("Сохранение документооборота..."); }
                // Exceptions from the loader are turned into a false result with the exception's
                // message, so the wait form is still closed afterwards.
                try
                {
                    saved = DrasaVex.Client.Desktop.Workflow.Utils.WorkflowListFormer.LoadWorkflowToDb(selectedDocId, tempPath, out errorMessage, true);
                }
                catch (Exception ex)
                {
                    saved = false;
                    errorMessage = ex.Message;
                }
                if (!silent) SplashManager1.CloseWaitForm();
                if (!saved)
                {
                    if (!silent) MessageBox.Show("Произошла ошибка при записи ДО: " + errorMessage, "Ошибка");
					return false;
                }
                else
                {
                    if (!silent) new MessageForm().Execute("Файлы документооборота успешно сохранены в БД Баланс-2Н.", "Копирование ДО из Контур.Экстерн в БД");
					return true;
                }
            }
            finally
            {
                if (tempPath != "" && Directory.Exists(tempPath)) Directory.Delete(tempPath, true);
            }
        }
    }
}
