/*
 * A dialog lists documents that its SQL query finds with a non-empty kondc_guid, status 3,
 * kon_status 12, 17 or 20 and no row in b2n_workflow_document, and lets the user copy the checked
 * ones through KELite.CopyKLiteDo. get_list fills one grid row per document from DataPortal
 * lookups, and btn_save_Click reads the hidden id, guid and form-number cells back by index. Both
 * methods depend on the column order set in InitializeComponent. The grid stays empty until the
 * list button is pressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.ReportStream.Criteria;
using DrasaVex.Domain.Enums;
using Csla;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.Workflow.Info;
using DrasaVex.Domain.Workflow.Command;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.SQLCommand.Select;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Event;
using Prism.Events;
using CommonServiceLocator;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;

namespace DrasaVex.Client.Desktop
{
	/// <summary>
	/// Групповое сохранение потоков Контур-Экстерн в базу данных Б2Н
	/// </summary>
	public class KE_SaveBD_Group : Form
	{
		private IContainer components;
		private Button btn_close;
		private Label lbl_choose;
		private DataGridView data_table;
		private Button btn_choose_all;
		private Button btn_choose_none;
		private Button btn_save;
		private Button btn_get_for_link;
		private DataGridViewCheckBoxColumn col_check;
		private DataGridViewTextBoxColumn col_doc;
		private DataGridViewTextBoxColumn col_ekz;
		private DataGridViewTextBoxColumn col_utoch;
		private DataGridViewTextBoxColumn col_period;
		private DataGridViewTextBoxColumn col_inn;
		private DataGridViewTextBoxColumn col_kpp;
		private DataGridViewTextBoxColumn col_fio;
		private DataGridViewTextBoxColumn col_kompl_otchet;
		private DataGridViewTextBoxColumn col_k_org;
		private DataGridViewTextBoxColumn col_doc_id;
		private DataGridViewTextBoxColumn col_doc_kon_guid;
		private DataGridViewTextBoxColumn col_doc_form_num;
		private Label lbl_wait;
		
		public KE_SaveBD_Group()
		{
			InitializeComponent();
			}
		
		
		
		private void btn_close_Click(object sender, EventArgs e)
		{
			Close();
			}
		
		
		/// <summary>
		/// Two passes over the grid. The first counts the checked rows into j for the "m of j"
		/// progress text, and the second copies them. k records that any row was checked, and n
		/// counts successful copies. Because m is n + 1, skipped or failed rows do not advance it.
		/// For example, with rows A, B and C checked and B skipped, the label shows 1 of 3 for A
		/// and then 2 of 3 for C.
		/// </summary>
		void btn_save_Click(object sender, EventArgs e)
		{
			// An empty grid returns before the confirmation prompt is shown.
			if (data_table.Rows.Count==0) return;
			if (MessageBox.Show("Сохранить отмеченные документообороты в базу данных?",
			                "Сохранение документооборотов из Контур.Экстерн в БД",MessageBoxButtons.OKCancel)==DialogResult.Cancel) return;
			btn_save.Enabled=false;
			bool k=false;
			int n=0;
			int j = 0;
			for (int i = 1; i <= data_table.Rows.Count; i++) {
				// A row counts as checked only when cell 0 is non-null and its lowercased text is
				// "true". A cell that was never set counts as unchecked.
				if (data_table.Rows[i-1].Cells[0].Value!=null &&
				    str.lcase(data_table.Rows[i-1].Cells[0].Value.ToString())=="true") {
				j = j + 1;
			}
			}
			for (int i = 1; i <= data_table.Rows.Count; i++) {
				if (data_table.Rows[i-1].Cells[0].Value!=null &&
				    str.lcase(data_table.Rows[i-1].Cells[0].Value.ToString())=="true") {
					k = true;
					// Cell 10 is the hidden DocumentId column that get_list filled.
					Guid document_guid = new Guid(data_table.Rows[i-1].Cells[10].Value.ToString());
					// Rows for which this command returns false are skipped without a message.
					// They are not counted as saved.
					var docWorkflow = IsEmptyWorkflowCommand.Execute(document_guid);
					if (docWorkflow) {
						int m = n + 1;
						lbl_wait.Text="Подождите! Идет сохранение ДО в базу данных ("+m+" из "+j+")...";
						// The loop holds the UI thread, so Refresh forces the label to repaint now
						// rather than after the loop ends.
						lbl_wait.Refresh();
						if (!lbl_wait.Visible) lbl_wait.Visible=true;
						// The arguments are taken from cells 10, 12 and 11, in that order, which
						// is not the column order.
						if (KELite.CopyKLiteDo(data_table.Rows[i-1].Cells[10].Value.ToString(),
						                       data_table.Rows[i-1].Cells[12].Value.ToString(),
						                       data_table.Rows[i-1].Cells[11].Value.ToString(),
						                       true)
						    ) {
							n=n+1;
							// One refresh event with ItemType WorkflowDocument is published per
							// saved document, through the Prism aggregator taken from the service
							// locator.
							var updateWorkflowDocument = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
							updateWorkflowDocument.Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.WorkflowDocument });
						}
					}
				}
			}
			
			lbl_wait.Visible=false;
			lbl_wait.Refresh();
			btn_save.Enabled=true;
			// If rows were checked but none was copied, no message is shown and the list is not
			// reloaded.
			if (!k) {
				MessageBox.Show("Не выбрано ни одного документа для сохранения.",
			                "Сохранение документооборотов из Контур.Экстерн в БД");
			}
			else {
				if (n>0) {
					MessageBox.Show("Документов сохранено в базу данных: "+n,
					                "Сохранение документооборотов из Контур.Экстерн в БД");
					// Reloading re-runs the query, whose NOT IN clause on b2n_workflow_document
					// decides which rows remain.
					get_list();
				}
			}
		}
		
		
		void btn_choose_all_Click(object sender, EventArgs e)
		{
			for (int i = 1; i <= data_table.Rows.Count; i++) {
				data_table.Rows[i-1].Cells[0].Value=true;
			}
		}
		
		
		void btn_choose_none_Click(object sender, EventArgs e)
		{
			for (int i = 1; i <= data_table.Rows.Count; i++) {
				data_table.Rows[i-1].Cells[0].Value=false;
			}
		}
		
		
		/// <summary>
		/// The method rebuilds the grid from scratch. It runs the SQL query, fetches one
		/// NavigatorReportSlotInfo per returned id, and then per row fetches the period name and
		/// the report stream.
		/// </summary>
		void get_list()
		{
			ArrayList doc_id_list=null;
			ArrayList inn_list=null;
			ArrayList fio_list=null;
			ArrayList kpp_list=null;
			int n = 0;
			List<Guid> document_list = new List<Guid>(); 
			// When KELite is not installed, the method returns before clearing, so the grid keeps
			// its previous rows.
			if (!KELite.installed)
				return;
			data_table.Rows.Clear();
			data_table.Refresh();
			btn_get_for_link.Enabled=false;
			lbl_wait.Text="Подождите! Идет формирование списка...";
			lbl_wait.Visible=true;
			lbl_wait.Refresh();
			//документы с KontExtern
			SelectCommand.Execute("select b2n_document.id from b2n_document,b2n_doc_form where b2n_doc_form.id=b2n_document.doc_form_id and kondc_guid<>'' and status=3 and kon_status in (12,17,20) and b2n_document.id not in (select doc_id from b2n_workflow_document)",
			                      out doc_id_list,out inn_list,out fio_list,out kpp_list);
			// Only doc_id_list is used; the other three output lists are ignored. Each id's text
			// is parsed into a Guid.
			for (int i = 1; i <= doc_id_list.Count; i++) {
				Guid id=new Guid(doc_id_list[i-1].ToString());
				document_list.Add(id);
			}
			List<NavigatorReportSlotInfo> nav_list = new List<NavigatorReportSlotInfo>();
			foreach (Guid rep_id in document_list) {
				nav_list.Add
					(DataPortal.Fetch<NavigatorReportSlotInfo>
					 (new NavigatorReportSlotByIdCriteria(rep_id)));
			}
			foreach (NavigatorReportSlotInfo rep_nav in nav_list) {
				data_table.Rows.Add();
				// Every new row starts checked, so saving copies the whole list unless the user
				// clears some boxes.
				data_table.Rows[n].Cells[0].Value=true;
				data_table.Rows[n].Cells[1].Value=rep_nav.ReportSlotName;
				data_table.Rows[n].Cells[2].Value=str.not_one(rep_nav.InstanceNumber);
				data_table.Rows[n].Cells[3].Value=str.not_zero(rep_nav.CorrectionNumber);
				string period_txt=DataPortal.Fetch<ReportPeriodInfo>(
					new ReportPeriodByID( rep_nav.PeriodId)).PeriodFullName;
				data_table.Rows[n].Cells[4].Value=period_txt;
				ReportStreamInfo report_stream=ReportStreamInfo.GetReportStream(
					new ReportStreamByDocIdCriteria(rep_nav.DocumentId.Value)
				);
				data_table.Rows[n].Cells[5].Value=report_stream.TaxPayerInn;
				data_table.Rows[n].Cells[6].Value=rep_nav.Kpp;
				data_table.Rows[n].Cells[7].Value=report_stream.TaxPayerName;
				data_table.Rows[n].Cells[8].Value=report_stream.ReportStreamShortName;
				data_table.Rows[n].Cells[9].Value=rep_nav.StateAgencyOfficeCode;
				// Hidden columns 10 to 12 carry the values that btn_save_Click passes to
				// CopyKLiteDo.
				data_table.Rows[n].Cells[10].Value=rep_nav.DocumentId;
				data_table.Rows[n].Cells[11].Value=rep_nav.DocKonGuid;
				data_table.Rows[n].Cells[12].Value=rep_nav.DocFormNum;
				n=n+1;
			}
			lbl_wait.Visible=false;
			lbl_wait.Refresh();
			data_table.Refresh();
			btn_get_for_link.Enabled=true;
		}
		
		
		void btn_get_for_link_Click(object sender, EventArgs e)
		{
			get_list();
		}
		
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		
		/// <summary>
		/// The AddRange order of the columns fixes cell indexes 0 to 12, and both get_list and
		/// btn_save_Click address cells by those numbers. col_kompl_otchet is the only text column
		/// left editable.
		/// </summary>
		private void InitializeComponent()
		{
			btn_close = new Button();
			lbl_choose = new Label();
			data_table = new DataGridView();
			btn_choose_all = new Button();
			btn_choose_none = new Button();
			btn_save = new Button();
			btn_get_for_link = new Button();
			col_check = new DataGridViewCheckBoxColumn();
			col_doc = new DataGridViewTextBoxColumn();
			col_ekz = new DataGridViewTextBoxColumn();
			col_utoch = new DataGridViewTextBoxColumn();
			col_period = new DataGridViewTextBoxColumn();
			col_inn = new DataGridViewTextBoxColumn();
			col_kpp = new DataGridViewTextBoxColumn();
			col_fio = new DataGridViewTextBoxColumn();
			col_kompl_otchet = new DataGridViewTextBoxColumn();
			col_k_org = new DataGridViewTextBoxColumn();
			col_doc_id = new DataGridViewTextBoxColumn();
			col_doc_kon_guid = new DataGridViewTextBoxColumn();
			col_doc_form_num = new DataGridViewTextBoxColumn();
			lbl_wait = new Label();
			((ISupportInitialize)data_table).BeginInit();
			SuspendLayout();
			// 
			// btn_close
			// 
			btn_close.Location = new Point(826, 365);
			btn_close.Name = "btn_close";
			btn_close.Size = new Size(150, 31);
			btn_close.TabIndex = 0;
			btn_close.Text = "Выход";
			btn_close.UseVisualStyleBackColor = true;
			btn_close.Click += new EventHandler(btn_close_Click);
			// 
			// lbl_choose
			// 
			lbl_choose.AutoSize = true;
			lbl_choose.Location = new Point(12, 24);
			lbl_choose.Name = "lbl_choose";
			lbl_choose.Size = new Size(427, 13);
			lbl_choose.TabIndex = 1;
			lbl_choose.Text = "Выберите документообороты, которые необходимо сохранить в базу данных Б2Н:";
			// 
			// data_table
			// 
			data_table.AllowUserToAddRows = false;
			data_table.AllowUserToDeleteRows = false;
			data_table.AllowUserToResizeRows = false;
			data_table.Columns.AddRange(new DataGridViewColumn[] {
				col_check,
				col_doc,
				col_ekz,
				col_utoch,
				col_period,
				col_inn,
				col_kpp,
				col_fio,
				col_kompl_otchet,
				col_k_org,
				col_doc_id,
				col_doc_kon_guid,
				col_doc_form_num});
			data_table.Location = new Point(15, 49);
			data_table.MultiSelect = false;
			data_table.Name = "data_table";
			data_table.RowHeadersVisible = false;
			data_table.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			data_table.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			data_table.Size = new Size(961, 310);
			data_table.TabIndex = 2;
			// 
			// btn_choose_all
			// 
			btn_choose_all.Location = new Point(15, 365);
			btn_choose_all.Name = "btn_choose_all";
			btn_choose_all.Size = new Size(133, 31);
			btn_choose_all.TabIndex = 3;
			btn_choose_all.Text = "Пометить все";
			btn_choose_all.UseVisualStyleBackColor = true;
			btn_choose_all.Click += new EventHandler(btn_choose_all_Click);
			// 
			// btn_choose_none
			// 
			btn_choose_none.Location = new Point(154, 365);
			btn_choose_none.Name = "btn_choose_none";
			btn_choose_none.Size = new Size(133, 31);
			btn_choose_none.TabIndex = 4;
			btn_choose_none.Text = "Снять все отметки";
			btn_choose_none.UseVisualStyleBackColor = true;
			btn_choose_none.Click += new EventHandler(btn_choose_none_Click);
			// 
			// btn_save
			// 
			btn_save.Location = new Point(670, 365);
			btn_save.Name = "btn_save";
			btn_save.Size = new Size(150, 31);
			btn_save.TabIndex = 5;
			btn_save.Text = "Сохранить в БД";
			btn_save.UseVisualStyleBackColor = true;
			btn_save.Click += new EventHandler(btn_save_Click);
			// 
			// btn_get_for_link
			// 
			btn_get_for_link.Location = new Point(420, 365);
			btn_get_for_link.Name = "btn_get_for_link";
			btn_get_for_link.Size = new Size(150, 31);
			btn_get_for_link.TabIndex = 6;
			btn_get_for_link.Text = "Получить список";
			btn_get_for_link.UseVisualStyleBackColor = true;
			btn_get_for_link.Click += new EventHandler(btn_get_for_link_Click);
			// 
			// col_check
			// 
			col_check.HeaderText = "";
			col_check.Name = "col_check";
			col_check.Resizable = DataGridViewTriState.False;
			col_check.Width = 20;
			// 
			// col_doc
			// 
			col_doc.HeaderText = "Документ";
			col_doc.Name = "col_doc";
			col_doc.ReadOnly = true;
			col_doc.Resizable = DataGridViewTriState.True;
			col_doc.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_doc.Width = 220;
			// 
			// col_ekz
			// 
			col_ekz.HeaderText = "№экз";
			col_ekz.Name = "col_ekz";
			col_ekz.ReadOnly = true;
			col_ekz.Resizable = DataGridViewTriState.True;
			col_ekz.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_ekz.Width = 40;
			// 
			// col_utoch
			// 
			col_utoch.HeaderText = "№ут";
			col_utoch.Name = "col_utoch";
			col_utoch.ReadOnly = true;
			col_utoch.Resizable = DataGridViewTriState.True;
			col_utoch.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_utoch.Width = 40;
			// 
			// col_period
			// 
			col_period.HeaderText = "Период";
			col_period.Name = "col_period";
			col_period.ReadOnly = true;
			col_period.Resizable = DataGridViewTriState.True;
			col_period.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// col_inn
			// 
			col_inn.HeaderText = "ИНН";
			col_inn.Name = "col_inn";
			col_inn.ReadOnly = true;
			col_inn.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_inn.Width = 80;
			// 
			// col_kpp
			// 
			col_kpp.HeaderText = "КПП";
			col_kpp.Name = "col_kpp";
			col_kpp.ReadOnly = true;
			col_kpp.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_kpp.Width = 70;
			// 
			// col_fio
			// 
			col_fio.HeaderText = "Наименование/ФИО";
			col_fio.Name = "col_fio";
			col_fio.ReadOnly = true;
			col_fio.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_fio.Width = 150;
			// 
			// col_kompl_otchet
			// 
			col_kompl_otchet.HeaderText = "Комплект отчетности";
			col_kompl_otchet.Name = "col_kompl_otchet";
			col_kompl_otchet.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_kompl_otchet.Width = 150;
			// 
			// col_k_org
			// 
			col_k_org.HeaderText = "К.Орг.";
			col_k_org.Name = "col_k_org";
			col_k_org.ReadOnly = true;
			col_k_org.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_k_org.Width = 60;
			// 
			// col_doc_id
			// 
			col_doc_id.HeaderText = "";
			col_doc_id.Name = "col_doc_id";
			col_doc_id.ReadOnly = true;
			col_doc_id.Resizable = DataGridViewTriState.False;
			col_doc_id.Visible = false;
			// 
			// col_doc_kon_guid
			// 
			col_doc_kon_guid.HeaderText = "";
			col_doc_kon_guid.Name = "col_doc_kon_guid";
			col_doc_kon_guid.ReadOnly = true;
			col_doc_kon_guid.Resizable = DataGridViewTriState.False;
			col_doc_kon_guid.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_doc_kon_guid.Visible = false;
			// 
			// col_doc_form_num
			// 
			col_doc_form_num.HeaderText = "";
			col_doc_form_num.Name = "col_doc_form_num";
			col_doc_form_num.ReadOnly = true;
			col_doc_form_num.Resizable = DataGridViewTriState.False;
			col_doc_form_num.SortMode = DataGridViewColumnSortMode.NotSortable;
			col_doc_form_num.Visible = false;
			// 
			// lbl_wait
			// 
			lbl_wait.AutoSize = true;
			lbl_wait.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			lbl_wait.ForeColor = Color.FromArgb(255, 128, 0);
			lbl_wait.Location = new Point(454, 24);
			lbl_wait.Name = "lbl_wait";
			lbl_wait.Size = new Size(307, 13);
			lbl_wait.TabIndex = 7;
			lbl_wait.Text = "Подождите! Идет сохранение ДО в базу данных...";
			lbl_wait.Visible = false;
			// 
			// KE_SaveBD_Group
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(988, 403);
			Controls.Add(lbl_wait);
			Controls.Add(btn_get_for_link);
			Controls.Add(btn_save);
			Controls.Add(btn_choose_none);
			Controls.Add(btn_choose_all);
			Controls.Add(data_table);
			Controls.Add(lbl_choose);
			Controls.Add(btn_close);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "KE_SaveBD_Group";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Групповое сохранение файлов документооборотов Контур.Экстерн в БД Б2Н";
			((ISupportInitialize)data_table).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
