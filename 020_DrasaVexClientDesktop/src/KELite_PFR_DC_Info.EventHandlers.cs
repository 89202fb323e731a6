/*
 * Loads one document-flow record for a report slot, maps its status and shows it in a modal
 * dialog. get_dc gets a service through KELite.get_core and looks the record up by the slot's
 * DocKonGuid. From the record it sets Fact_Status and DC_SendTime, and it may write the new status
 * back to the slot's document. Its 0/1/2 result is what total_result displays. execute reads
 * Doc_Slot, Fact_Status and DC_SendTime, so get_dc has to run first. The remaining handlers switch
 * the shown package text or check page, list signatures, save the record and delete temp files on
 * close.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.UserInterface;
using System.IO;
using DevExpress.XtraSplashScreen;
using DrasaVex.Client.Desktop;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Server;
using DevExpress.XtraEditors;
using SevenZipExtractor;
using Csla;
using DrasaVex.Domain.DocumentLight.Command;
using System.Xml.XPath;
using DrasaVex.Domain.Document.Command;
using RENBERIO.Report;

namespace DrasaVex.Client.Desktop {
	public partial class KELite_PFR_DC_Info : XtraForm{

		#region System methods
		/// <summary>
		/// Returns 2 on any failure: empty guid, no service, a lookup exception or a null record.
		/// Returns 1 when the stored status was rewritten, and 0 otherwise.
		/// </summary>
		public byte get_dc(NavigatorReportSlotInfo Doc_Slot_){
			bool use_flag = false;
			// Cleared first so that a failed or missing send time leaves execute showing an empty
			// date.
			this.DC_SendTime = "";
			
			Doc_Slot = Doc_Slot_;
			if (Doc_Slot.DocKonGuid == ""){
				MessageBox.Show("Не найден уникальный номер документооборота в базе данных Баланс-2Н.", "Свойства документооборота");
				return 2;
			}
			
			KELite.SplashManager1.ShowWaitForm();
			KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля КЭ-Лайт");
			this.Fact_Status = DocumentKonStatus.NotLoaded;

			object core = null;
			if (!KELite.get_core(ref core, "DCProviderService")){
				KELite.SplashManager1.CloseWaitForm();
				return 2;
			}

			try{
				// Late-bound call, so the members of dc are resolved only at run time.
				dc = ((dynamic)core).FindDCById(Doc_Slot.DocKonGuid);
			}
			catch (Exception ex){
				KELite.SplashManager1.CloseWaitForm();
				MessageBox.Show(ex.Message, "Ошибка");
				return 2;
			}
			KELite.SplashManager1.CloseWaitForm();

			if (dc != null){
				this.Fact_Status = KELite.DocumentKonStatusByKonturStatus(dc.Status);
			}
			else{
				MessageBox.Show("Не удалось получить данные о документообороте в базе КЭ-Лайт.", "Ошибка");
				return 2;
			}

			try{
				if (dc != null && dc.SendTime != null){
					// The "T" separator is replaced so Convert.ToDateTime can parse the text.
					// Three hours are then added, and any parse error leaves DC_SendTime empty.
					string s = str.replace(dc.SendTime, "T", " ");
					DateTime d = Convert.ToDateTime(s);
					d = d.AddHours(3);
					this.DC_SendTime = d.ToString();
				}
			}
			catch{ }
			
			// для вновь созданных документов, после загрузкик в ПФР
			if (this.Fact_Status == DocumentKonStatus.NotExist){
				// A result of "+" gives Loaded and "-" gives CheckedErrors; any other result keeps
				// NotExist.
				string retval = KELite.parse_pfr_result(dc);
				if (retval == "+") {
					this.Fact_Status = DocumentKonStatus.Loaded;
				}
				if (retval == "-") {
					this.Fact_Status = DocumentKonStatus.CheckedErrors;
				}
			}
			
			if (this.Fact_Status == DocumentKonStatus.AddressedToYourself)
				this.Fact_Status = DocumentKonStatus.Received;
			
			// Writes back only when the stored status is outside these four values and differs
			// from Fact_Status. When the new status is Loaded, UpdateDocStatusCommand also runs
			// with Printing and PrintEnded.
			if (Doc_Slot.DocKonStatus != DocumentKonStatus.NotLoaded
			   && Doc_Slot.DocKonStatus != DocumentKonStatus.Loaded
			   && Doc_Slot.DocKonStatus != DocumentKonStatus.NotExist
			   && Doc_Slot.DocKonStatus != DocumentKonStatus.CheckedErrors
			   && Doc_Slot.DocKonStatus != this.Fact_Status)
			{
				UpdateDocKonStatusCommand.Execute((Guid)Doc_Slot.DocumentId, DocumentKonStatus.NotLoaded, this.Fact_Status);
				use_flag = true;
				if (this.Fact_Status == DocumentKonStatus.Loaded)
					UpdateDocStatusCommand.Execute((Guid) Doc_Slot.DocumentId, DocumentStatus.Printing, DocumentStatus.PrintEnded, 0);
			}
			
			if (use_flag)
				return 1;
			else 
				return 0;
		}

		/// <summary>
		/// Both pictures are hidden first, so 0 or any code above 2 shows neither of them.
		/// </summary>
		private void total_result(byte result_code){
			picture_bad.Visible = false;
			picture_good.Visible = false;
			
			if (result_code == 0) return;
			if (result_code == 1) picture_good.Visible = true;
			if (result_code == 2) picture_bad.Visible = true;	
		}
		
		#endregion

		public void execute(){
			this.multiple = false;
			this.total_result(0);
			this.doc_type_label.Text = Doc_Slot.ReportSlotName;
			
			var tp = Csla.DataPortal.Fetch<DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo> (Doc_Slot.TaxPayerId.Value);
			// The short name is used when it is present; otherwise the full name is shown.
			this.inn_label.Text = "["+ tp.Inn + "] " + (tp.TaxPayerShortName != "" ? tp.TaxPayerShortName : tp.TaxPayerFullName);
			
			this.doc_info_label.Text = EnumUtils<DocumentKonStatus>.DocumentKonStatusToStr(this.Fact_Status);
			// Falls back to fixed text when the converter yields nothing for a slot still marked
			// Created.
			if (this.doc_info_label.Text == "" && Doc_Slot.DocKonStatus == DocumentKonStatus.Created)
				this.doc_info_label.Text = "Документооборот создан";
	
			this.FillTabs();
			// Keeps the first 19 characters of the formatted send time.
			this. date_send_lbl.Text = str.left(str.replace(this.DC_SendTime, "T", " "), 19);
			this.signs_btn.Enabled = false;
	
			ShowDialog(Application.OpenForms["MainForm"]);
		}
		
		#region General button events
		private void close_btn_Click(object sender, EventArgs e){
			try{
				// The first failed delete ends the loop, and any remaining files are left in
				// place; the form still closes.
				foreach (string file in this.temp_files){
					File.Delete(file);
				}
			}
			catch{}
			this.Close();
		}

		/// <summary>
		/// Replaces any previous collection with a copy made through a late-bound enumerator.
		/// </summary>
		private void BuildSignCollection(dynamic signs){
			this.signs_collection = new ArrayList();
			dynamic enumerator = signs.GetEnumerator();
			while (enumerator.MoveNext()){
				this.signs_collection.Add(enumerator.Current);
			}
		}

		private void pack_cmb_SelectedIndexChanged(object sender, EventArgs e){
			this.report_memo.Text = this.bunches_text_coll[this.pack_cmb.SelectedIndex].ToString();
			this.report_memo.Refresh();
		}
		private void check_cmb_SelectedIndexChanged(object sender, EventArgs e){
			// Pages are named with a 1-based number, so combo index 0 opens tempcheck1.html.
			this.Check_Browser.Navigate(Path.GetTempPath()+"tempcheck"+(this.check_cmb.SelectedIndex+1).ToString()+".html");
		}
		private void signs_btn_Click(object sender, EventArgs e){
			new KELite_DC_Signatures().Execute(signs_collection);
		}
		#endregion

		#region Save file event
		/// <summary>
		/// Positions are 1-based, with 0 meaning not found. For example, ИмяФайла="a.xml" gives
		/// n=1, and mid from 11 yields a.xml" with n1=6, so left 5 gives a.xml.
		/// </summary>
		private string get_report_filename(string file_content){
			int n = str.instr(file_content, "ИмяФайла=\"");
			if (n ==0) return "";
			string s = str.mid(file_content, n+10, str.len(file_content));
			int n1 = str.instr(s, "\"");
			if (n1 == 0) return "";
			
			return str.left(s, n1-1);
		}

		private void save_pfr_do_Click(object sender, EventArgs e){
			this.path = "";
			this.path = new KELite_Save_DC().Execute(Doc_Slot);
			if (str.trim(this.path) == "") return;
			
			this.path = B2Utils.slash(this.path);
			// Paths longer than 247 characters are rejected before saving.
			if (str.len(this.path) > 247){
				MessageBox.Show("Путь для сохранения слишком длинный.", "Сохранить");
				return;
			}
			
			this.save_dc();
		}
		
		/// <summary>
		/// When the file exists, "(add)" goes before the extension in the same folder. The new name
		/// is not checked again.
		/// </summary>
		private string unique_filename(string filename, string add){
			if (File.Exists(filename))
				return B2Utils.slash(Path.GetDirectoryName(filename)) + Path.GetFileNameWithoutExtension(filename) + "(" + add + ")" + Path.GetExtension(filename);
			else
				return filename;
		}
		#endregion
	}
}
