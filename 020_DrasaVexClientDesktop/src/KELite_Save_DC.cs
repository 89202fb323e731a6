/*
 * A modal dialog that asks where to save a document flow on disk and returns the chosen folder
 * path. Execute stores the report slot, prefills a subfolder name from the document's taxpayer,
 * KPP, period and slot name, restores the last folder and subfolder flag from local settings, then
 * blocks on ShowDialog. The OK handler validates and normalizes the input, builds full_path,
 * persists the settings and sets the static KELite save flags before closing. Cancel, or closing
 * the window before validation passes, leaves full_path empty, so callers get "" when nothing
 * should be saved.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Desktop {
	/// <summary>
	///  Диалог сохранения документооборота на диск
	/// </summary>
	public class KELite_Save_DC : DevExpress.XtraEditors.XtraForm {

		/// <summary>
		/// The dialog's result, read by Execute after ShowDialog returns; it is set only once every
		/// OK check has passed.
		/// </summary>
		private string full_path;
		private NavigatorReportSlotInfo doc;

		/// <summary>
		/// simpleButton1 is the Cancel button and is wired to simpleButton1_Click_1; simpleButton2
		/// is the OK button and is wired to simpleButton1_Click.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.CheckEdit subfolder_check;
		private DevExpress.XtraEditors.TextEdit subfolder_name_edit;
		private DevExpress.XtraEditors.TextEdit path_edit;
		private DevExpress.XtraEditors.SimpleButton simpleButton3;
		private FolderBrowserDialog folder_dialog;
		private CheckBox chk_only_pdf;
		private System.ComponentModel.IContainer components = null;

		public KELite_Save_DC() {
			InitializeComponent();
		}

		public string Execute(NavigatorReportSlotInfo doc_slot) {

			// doc must be set before get_doc_info runs, because that method reads its ids.
			doc = doc_slot;
			full_path = "";
			subfolder_check.Checked = false;
			subfolder_name_edit.Text = get_doc_info();
			subfolder_name_edit.Enabled = false;

			// 20161114 сохранять только PDF для документов для ПФР недоступно, и флаг им всегда false
			chk_only_pdf.Checked = false;
			chk_only_pdf.Visible = true;
			if (KELite.for_pfr.Contains(doc_slot.DocFormNum)) {
				chk_only_pdf.Visible = false;
			}

			// Runs after the defaults above so a saved subfolder flag overrides them; checking the
			// box fires CheckedChanged, which re-enables the name field that was just disabled.
			read_settings();
			ShowDialog(Application.OpenForms["MainForm"]);

			return full_path;
		}

		private void simpleButton1_Click(object sender, EventArgs e) {
			if (path_edit.Text.Trim() == "") {
				MessageBox.Show("Введите путь для сохранения документооборота.", "Сохранить");
				return;
			}

			// An empty subfolder name is rejected only when the subfolder option is ticked.
			if (subfolder_name_edit.Text.Trim() == "" && subfolder_check.Checked) {
				MessageBox.Show("Чтобы создать подпапку, задайте её имя.", "Сохранить");
				return;
			}

			if (subfolder_check.Checked) {
				string s = subfolder_name_edit.Text;
				int l = s.Length;
				// Dots, commas and colons become underscores, then runs of underscores collapse.
				// The loop repeats once per original character, which is enough passes: "a.,b"
				// becomes "a__b" and then "a_b".
				s = s.Replace(".", "_"); s = s.Replace(",", "_"); s = s.Replace(":", "_");
				for (int i = 1; i <= l; i++) {
					s = s.Replace("__", "_");
				}
				subfolder_name_edit.Text = s;
				Refresh();
			}

			// Going by the messages, the subfolder name also forbids slashes and colons, while the
			// base path allows them.
			if (subfolder_check.Checked && !B2Utils.good_filename(subfolder_name_edit.Text, false)) {
				MessageBox.Show("Имя подпапки не может содержать следующие символы: /\\:*?\"<>|", "Сохранить");
				return;
			}

			if (!B2Utils.good_filename(path_edit.Text, true)) {
				MessageBox.Show("Путь для сохранения не может содержать следующие символы: *?\"<>|", "Сохранить");
				return;
			}

			if (!System.IO.Directory.Exists(path_edit.Text)) {
				MessageBox.Show("Папка, выбранная для сохранения документооборота, не существует. Возможно, она была удалена или перемещена.", "Сохранить");
				return;
			}

			full_path = B2Utils.slash(path_edit.Text) + (subfolder_check.Checked ? subfolder_name_edit.Text : "");
			full_path = B2Utils.slash(full_path);

			// Combined paths longer than 247 characters are refused, and the settings are left
			// unsaved.
			if (full_path.Length > 247) {
				MessageBox.Show("Путь для сохранения слишком длинный.", "Сохранить");
				return;
			}

			save_settings();

			// For forms in KELite.for_pfr the checkbox was hidden and forced unchecked in Execute,
			// so save_only_pdf is false for them.
			KELite.save_only_pdf = chk_only_pdf.Checked;
			// 20161114 длинные имена файлов печатных копий недоступно, и флаг им всегда false
			KELite.long_pdf_filename = false;

			Close();
		}

		private void save_settings() {
			LocalSettings.SetValue("Save_KELite_DC_Path", path_edit.Text);
			LocalSettings.SetValue("Save_KELite_DC_Use_SubFolder", subfolder_check.Checked ? "1" : "0");
		}

		/// <summary>
		/// Lowercases the text and swaps Russian month names for two-digit numbers, so "Январь
		/// 2016" becomes "01 2016"; other text passes through lowercased.
		/// </summary>
		private string month_to_number(string month) {

			string s = month.ToLower();

			s = s.Replace("январь", "01");
			s = s.Replace("февраль", "02");
			s = s.Replace("март", "03");
			s = s.Replace("апрель", "04");
			s = s.Replace("май", "05");
			s = s.Replace("июнь", "06");
			s = s.Replace("июль", "07");
			s = s.Replace("август", "08");
			s = s.Replace("сентябрь", "09");
			s = s.Replace("октябрь", "10");
			s = s.Replace("ноябрь", "11");
			s = s.Replace("декабрь", "12");

			return s;
		}

		/// <summary>
		/// Strings of up to 50 characters return unchanged. Otherwise it scans 1-based positions 50
		/// down to 2 for a separator and returns the text before it, with dots turned into
		/// underscores. A space at position 30 yields the first 29 characters. If no separator is
		/// found, i ends at 1 and the whole string returns uncut.
		/// </summary>
		private string correct_cut(string long_str) {

			if (long_str.Length <= 50) return long_str;
			int i;

			for (i = 50; i > 1; i--) {
				if ((long_str.Substring(i - 1, 1) == " ") || (long_str.Substring(i - 1, 1) == ".")
					|| (long_str.Substring(i - 1, 1) == ",") || (long_str.Substring(i - 1, 1) == ";") || (long_str.Substring(i - 1, 1) == "+") || (long_str.Substring(i - 1, 1) == "-") ||
					(long_str.Substring(i - 1, 1) == "(") || (long_str.Substring(i - 1, 1) == ")") || (long_str.Substring(i - 1, 1) == "/") || (long_str.Substring(i - 1, 1) == "\\")
				   )
					break;

			}

			long_str = long_str.Replace(".", "_");

			if (i == 1)
				return long_str;

			return long_str.Substring(0, i - 1);
		}

		private string get_doc_info() {

			DrasaVex.Domain.ReportStream.Info.ReportStreamInfo reportStream = DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.GetReportStream(
				new DrasaVex.Domain.ReportStream.Criteria.ReportStreamByDocIdCriteria((Guid)doc.DocumentId));
			string period_name = Csla.DataPortal.Fetch<DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo>(new DrasaVex.Domain.ReportPeriod.Criteria.ReportPeriodByID(doc.PeriodId)).PeriodFullName;

			// Builds "INN-KPP-period-slot name", with the slot name passed through str.left with
			// 45.
			return (reportStream.TaxPayerInn + "-" + doc.Kpp + "-" + period_name + "-" + str.left(doc.ReportSlotName, 45));
		}

		private void read_settings() {
			string s = LocalSettings.GetValue("Save_KELite_DC_Path");
			// A missing or empty saved path leaves the text box as it is.
			if (s != null && s != "")
				path_edit.Text = s;

			s = LocalSettings.GetValue("Save_KELite_DC_Use_SubFolder");
			if (s != null && s == "1")
				subfolder_check.Checked = true;
		}

		private void subfolder_check_CheckedChanged(object sender, EventArgs e) {
			if (subfolder_check.Checked)
				subfolder_name_edit.Enabled = true;
			else
				subfolder_name_edit.Enabled = false;
		}

		private void simpleButton3_Click(object sender, EventArgs e) {

			// The browser opens at the current path only if that folder still exists.
			if (path_edit.Text.Trim() != "" && System.IO.Directory.Exists(path_edit.Text))
				folder_dialog.SelectedPath = path_edit.Text;

			DialogResult dr = folder_dialog.ShowDialog();
			if (dr == DialogResult.OK)
				path_edit.Text = folder_dialog.SelectedPath;

		}

		private void simpleButton1_Click_1(object sender, EventArgs e) {
			// Clearing full_path makes Execute report cancellation.
			full_path = "";
			Close();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_Save_DC));
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.subfolder_check = new DevExpress.XtraEditors.CheckEdit();
			this.subfolder_name_edit = new DevExpress.XtraEditors.TextEdit();
			this.path_edit = new DevExpress.XtraEditors.TextEdit();
			this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
			this.folder_dialog = new System.Windows.Forms.FolderBrowserDialog();
			this.chk_only_pdf = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.subfolder_check.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.subfolder_name_edit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.path_edit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButton1
			// 
			this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
			this.simpleButton1.Location = new System.Drawing.Point(499, 228);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(92, 35);
			this.simpleButton1.TabIndex = 0;
			this.simpleButton1.Text = "Отмена";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click_1);
			// 
			// simpleButton2
			// 
			this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.Image")));
			this.simpleButton2.Location = new System.Drawing.Point(392, 228);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(92, 35);
			this.simpleButton2.TabIndex = 0;
			this.simpleButton2.Text = "ОК";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Navy;
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(22, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(574, 72);
			this.labelControl1.TabIndex = 1;
			this.labelControl1.Text = resources.GetString("labelControl1.Text");
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Navy;
			this.labelControl2.Appearance.Options.UseForeColor = true;
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl2.Location = new System.Drawing.Point(22, 90);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(569, 36);
			this.labelControl2.TabIndex = 2;
			this.labelControl2.Text = "Укажите папку, в которой необходимо  сохранить документооборот и общее название" +
	" группы файлов, под которым документооборот будет сохранен.";
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(22, 142);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(119, 13);
			this.labelControl3.TabIndex = 3;
			this.labelControl3.Text = "Папка для сохранения:";
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(22, 197);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(129, 13);
			this.labelControl4.TabIndex = 3;
			this.labelControl4.Text = "Наименование подпапки:";
			// 
			// subfolder_check
			// 
			this.subfolder_check.Location = new System.Drawing.Point(22, 172);
			this.subfolder_check.Name = "subfolder_check";
			this.subfolder_check.Properties.Caption = "Создать подпапку для файлов документооборота";
			this.subfolder_check.Size = new System.Drawing.Size(320, 19);
			this.subfolder_check.TabIndex = 4;
			this.subfolder_check.CheckedChanged += new System.EventHandler(this.subfolder_check_CheckedChanged);
			// 
			// subfolder_name_edit
			// 
			this.subfolder_name_edit.Location = new System.Drawing.Point(157, 194);
			this.subfolder_name_edit.Name = "subfolder_name_edit";
			this.subfolder_name_edit.Size = new System.Drawing.Size(397, 20);
			this.subfolder_name_edit.TabIndex = 5;
			// 
			// path_edit
			// 
			this.path_edit.Location = new System.Drawing.Point(157, 139);
			this.path_edit.Name = "path_edit";
			this.path_edit.Size = new System.Drawing.Size(397, 20);
			this.path_edit.TabIndex = 5;
			// 
			// simpleButton3
			// 
			this.simpleButton3.Location = new System.Drawing.Point(560, 138);
			this.simpleButton3.Name = "simpleButton3";
			this.simpleButton3.Size = new System.Drawing.Size(31, 21);
			this.simpleButton3.TabIndex = 6;
			this.simpleButton3.Text = "...";
			this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
			// 
			// chk_only_pdf
			// 
			this.chk_only_pdf.AutoSize = true;
			this.chk_only_pdf.Location = new System.Drawing.Point(22, 238);
			this.chk_only_pdf.Name = "chk_only_pdf";
			this.chk_only_pdf.Size = new System.Drawing.Size(270, 17);
			this.chk_only_pdf.TabIndex = 7;
			this.chk_only_pdf.Text = "Сохранять только печатные копии документов";
			this.chk_only_pdf.UseVisualStyleBackColor = true;
			// 
			// KELite_Save_DC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(613, 277);
			this.Controls.Add(this.chk_only_pdf);
			this.Controls.Add(this.simpleButton3);
			this.Controls.Add(this.path_edit);
			this.Controls.Add(this.subfolder_name_edit);
			this.Controls.Add(this.subfolder_check);
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.simpleButton1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "KELite_Save_DC";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Сохранение документооборота на диск";
			((System.ComponentModel.ISupportInitialize)(this.subfolder_check.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.subfolder_name_edit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.path_edit.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
