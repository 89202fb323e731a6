namespace DrasaVex.Client.Desktop
{
    partial class KELite_Group_Save
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_Group_Save));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.select_all_btn = new DevExpress.XtraEditors.SimpleButton();
            this.deselect_all_btn = new DevExpress.XtraEditors.SimpleButton();
            this.save_btn = new DevExpress.XtraEditors.SimpleButton();
            this.cancel_btn = new DevExpress.XtraEditors.SimpleButton();
            this.foldersave_lbl = new DevExpress.XtraEditors.LabelControl();
            this.folder_txt = new DevExpress.XtraEditors.TextEdit();
            this.change_folder_btn = new DevExpress.XtraEditors.SimpleButton();
            this.choosedocs_lbl = new DevExpress.XtraEditors.LabelControl();
            this.data_table = new System.Windows.Forms.DataGridView();
            this.check_col = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Doc_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ekz_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.utoch_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.period_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inn_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kpp_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.complekt_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.k_org_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.link_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doc_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.draft_do = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progress_lbl = new DevExpress.XtraEditors.LabelControl();
            this.progress = new DevExpress.XtraEditors.ProgressBarControl();
            this.chk_only_pdf = new System.Windows.Forms.CheckBox();
            this.chk_long_pdf_filename = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.folder_txt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // select_all_btn
            // 
            this.select_all_btn.Location = new System.Drawing.Point(12, 402);
            this.select_all_btn.Name = "select_all_btn";
            this.select_all_btn.Size = new System.Drawing.Size(120, 35);
            this.select_all_btn.TabIndex = 0;
            this.select_all_btn.Text = "Пометить всё";
            this.select_all_btn.Click += new System.EventHandler(this.select_all_btn_Click);
            // 
            // deselect_all_btn
            // 
            this.deselect_all_btn.Location = new System.Drawing.Point(138, 402);
            this.deselect_all_btn.Name = "deselect_all_btn";
            this.deselect_all_btn.Size = new System.Drawing.Size(120, 35);
            this.deselect_all_btn.TabIndex = 0;
            this.deselect_all_btn.Text = "Снять все отметки";
            this.deselect_all_btn.Click += new System.EventHandler(this.deselect_all_btn_Click);
            // 
            // save_btn
            // 
            this.save_btn.Image = ((System.Drawing.Image)(resources.GetObject("save_btn.Image")));
            this.save_btn.Location = new System.Drawing.Point(608, 402);
            this.save_btn.Name = "save_btn";
            this.save_btn.Size = new System.Drawing.Size(120, 35);
            this.save_btn.TabIndex = 0;
            this.save_btn.Text = "Выгрузить";
            this.save_btn.Click += new System.EventHandler(this.save_btn_Click);
            // 
            // cancel_btn
            // 
            this.cancel_btn.Image = ((System.Drawing.Image)(resources.GetObject("cancel_btn.Image")));
            this.cancel_btn.Location = new System.Drawing.Point(735, 401);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(120, 35);
            this.cancel_btn.TabIndex = 0;
            this.cancel_btn.Text = "Выход";
            this.cancel_btn.Click += new System.EventHandler(this.cancel_btn_Click);
            // 
            // foldersave_lbl
            // 
            this.foldersave_lbl.Location = new System.Drawing.Point(14, 351);
            this.foldersave_lbl.Name = "foldersave_lbl";
            this.foldersave_lbl.Size = new System.Drawing.Size(119, 13);
            this.foldersave_lbl.TabIndex = 1;
            this.foldersave_lbl.Text = "Папка для сохранения:";
            // 
            // folder_txt
            // 
            this.folder_txt.Location = new System.Drawing.Point(139, 348);
            this.folder_txt.Name = "folder_txt";
            this.folder_txt.Properties.ReadOnly = true;
            this.folder_txt.Size = new System.Drawing.Size(678, 20);
            this.folder_txt.TabIndex = 2;
            // 
            // change_folder_btn
            // 
            this.change_folder_btn.Location = new System.Drawing.Point(823, 345);
            this.change_folder_btn.Name = "change_folder_btn";
            this.change_folder_btn.Size = new System.Drawing.Size(32, 23);
            this.change_folder_btn.TabIndex = 3;
            this.change_folder_btn.Text = "...";
            this.change_folder_btn.Click += new System.EventHandler(this.change_folder_btn_Click);
            // 
            // choosedocs_lbl
            // 
            this.choosedocs_lbl.Location = new System.Drawing.Point(12, 12);
            this.choosedocs_lbl.Name = "choosedocs_lbl";
            this.choosedocs_lbl.Size = new System.Drawing.Size(395, 13);
            this.choosedocs_lbl.TabIndex = 1;
            this.choosedocs_lbl.Text = "Выберите документы, чей документооборот необходимо сохранить на диск:";
            // 
            // data_table
            // 
            this.data_table.AllowUserToAddRows = false;
            this.data_table.AllowUserToDeleteRows = false;
            this.data_table.AllowUserToResizeRows = false;
            this.data_table.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.data_table.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.check_col,
            this.Doc_col,
            this.ekz_col,
            this.utoch_col,
            this.period_col,
            this.inn_col,
            this.kpp_col,
            this.name_col,
            this.complekt_col,
            this.k_org_col,
            this.link_col,
            this.doc_type,
            this.draft_do});
            this.data_table.Location = new System.Drawing.Point(12, 37);
            this.data_table.MultiSelect = false;
            this.data_table.Name = "data_table";
            this.data_table.RowHeadersVisible = false;
            this.data_table.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.data_table.Size = new System.Drawing.Size(843, 293);
            this.data_table.TabIndex = 4;
            // 
            // check_col
            // 
            this.check_col.HeaderText = "";
            this.check_col.Name = "check_col";
            this.check_col.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.check_col.Width = 20;
            // 
            // Doc_col
            // 
            this.Doc_col.HeaderText = "Документ";
            this.Doc_col.Name = "Doc_col";
            this.Doc_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Doc_col.Width = 150;
            // 
            // ekz_col
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ekz_col.DefaultCellStyle = dataGridViewCellStyle1;
            this.ekz_col.HeaderText = "№экз";
            this.ekz_col.Name = "ekz_col";
            this.ekz_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ekz_col.Width = 40;
            // 
            // utoch_col
            // 
            this.utoch_col.HeaderText = "№ут";
            this.utoch_col.Name = "utoch_col";
            this.utoch_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.utoch_col.Width = 40;
            // 
            // period_col
            // 
            this.period_col.HeaderText = "Период";
            this.period_col.Name = "period_col";
            this.period_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.period_col.Width = 120;
            // 
            // inn_col
            // 
            this.inn_col.HeaderText = "ИНН";
            this.inn_col.Name = "inn_col";
            this.inn_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.inn_col.Width = 80;
            // 
            // kpp_col
            // 
            this.kpp_col.HeaderText = "КПП";
            this.kpp_col.Name = "kpp_col";
            this.kpp_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.kpp_col.Width = 80;
            // 
            // name_col
            // 
            this.name_col.HeaderText = "Наименование/ФИО";
            this.name_col.Name = "name_col";
            this.name_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.name_col.Width = 140;
            // 
            // complekt_col
            // 
            this.complekt_col.HeaderText = "Комплект отчетности";
            this.complekt_col.Name = "complekt_col";
            this.complekt_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.complekt_col.Width = 130;
            // 
            // k_org_col
            // 
            this.k_org_col.HeaderText = "К.Орг.";
            this.k_org_col.Name = "k_org_col";
            this.k_org_col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.k_org_col.Width = 70;
            // 
            // link_col
            // 
            this.link_col.HeaderText = "Ссылка на документ";
            this.link_col.Name = "link_col";
            this.link_col.Visible = false;
            // 
            // doc_type
            // 
            this.doc_type.HeaderText = "Тип документа";
            this.doc_type.Name = "doc_type";
            this.doc_type.ReadOnly = true;
            this.doc_type.Visible = false;
            // 
            // draft_do
            // 
            this.draft_do.HeaderText = "Черновик_ДО";
            this.draft_do.Name = "draft_do";
            this.draft_do.Visible = false;
            // 
            // progress_lbl
            // 
            this.progress_lbl.Location = new System.Drawing.Point(339, 402);
            this.progress_lbl.Name = "progress_lbl";
            this.progress_lbl.Size = new System.Drawing.Size(185, 13);
            this.progress_lbl.TabIndex = 1;
            this.progress_lbl.Text = "Идёт выгрузка (сохранено 1 из 1)...";
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(270, 421);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(329, 15);
            this.progress.TabIndex = 5;
            // 
            // chk_only_pdf
            // 
            this.chk_only_pdf.AutoSize = true;
            this.chk_only_pdf.Location = new System.Drawing.Point(12, 379);
            this.chk_only_pdf.Name = "chk_only_pdf";
            this.chk_only_pdf.Size = new System.Drawing.Size(270, 17);
            this.chk_only_pdf.TabIndex = 6;
            this.chk_only_pdf.Text = "Сохранять только печатные копии документов";
            this.chk_only_pdf.UseVisualStyleBackColor = true;
            // 
            // chk_long_pdf_filename
            // 
            this.chk_long_pdf_filename.AutoSize = true;
            this.chk_long_pdf_filename.Location = new System.Drawing.Point(314, 379);
            this.chk_long_pdf_filename.Name = "chk_long_pdf_filename";
            this.chk_long_pdf_filename.Size = new System.Drawing.Size(233, 17);
            this.chk_long_pdf_filename.TabIndex = 6;
            this.chk_long_pdf_filename.Text = "Расширенное имя файла печатной копии";
            this.chk_long_pdf_filename.UseVisualStyleBackColor = true;
            // 
            // KELite_Group_Save
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(866, 447);
            this.Controls.Add(this.chk_long_pdf_filename);
            this.Controls.Add(this.chk_only_pdf);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.data_table);
            this.Controls.Add(this.change_folder_btn);
            this.Controls.Add(this.folder_txt);
            this.Controls.Add(this.choosedocs_lbl);
            this.Controls.Add(this.progress_lbl);
            this.Controls.Add(this.foldersave_lbl);
            this.Controls.Add(this.cancel_btn);
            this.Controls.Add(this.save_btn);
            this.Controls.Add(this.deselect_all_btn);
            this.Controls.Add(this.select_all_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KELite_Group_Save";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Сохранение документооборотов Контур.Экстерн на диск";
            ((System.ComponentModel.ISupportInitialize)(this.folder_txt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton select_all_btn;
        private DevExpress.XtraEditors.SimpleButton deselect_all_btn;
        private DevExpress.XtraEditors.SimpleButton save_btn;
        private DevExpress.XtraEditors.SimpleButton cancel_btn;
        private DevExpress.XtraEditors.LabelControl foldersave_lbl;
        private DevExpress.XtraEditors.TextEdit folder_txt;
        private DevExpress.XtraEditors.SimpleButton change_folder_btn;
        private DevExpress.XtraEditors.LabelControl choosedocs_lbl;
        private System.Windows.Forms.DataGridView data_table;
        private DevExpress.XtraEditors.LabelControl progress_lbl;
        private DevExpress.XtraEditors.ProgressBarControl progress;
        private System.Windows.Forms.CheckBox chk_only_pdf;
        private System.Windows.Forms.CheckBox chk_long_pdf_filename;
        private System.Windows.Forms.DataGridViewCheckBoxColumn check_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn Doc_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn ekz_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn utoch_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn period_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn inn_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn kpp_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn name_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn complekt_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn k_org_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn link_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn doc_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn draft_do;
    }
}
