namespace DrasaVex.Client.Desktop
{
    partial class ImportExcelBD
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExcelBD));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.excel_file_text = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton7 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton8 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton9 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton10 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.line_num_text = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.empty_radio = new System.Windows.Forms.RadioButton();
            this.equal_radio = new System.Windows.Forms.RadioButton();
            this.add_lines_check = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.import_file_text = new DevExpress.XtraEditors.TextEdit();
            this.data_table = new System.Windows.Forms.DataGridView();
            this.col_excel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_st1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_separator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_st2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.list_num_combo = new System.Windows.Forms.ComboBox();
            this.line_num_combo = new System.Windows.Forms.ComboBox();
            this.open_dialog = new System.Windows.Forms.OpenFileDialog();
            this.Doc_Description_Label = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton11 = new DevExpress.XtraEditors.SimpleButton();
            this.Excel_Column_Combo = new System.Windows.Forms.ComboBox();
            this.save_dialog = new System.Windows.Forms.SaveFileDialog();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.stage_lbl = new DevExpress.XtraEditors.LabelControl();
            this.vers_format_label = new DevExpress.XtraEditors.LabelControl();
            this.vers_format_combo = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.edit_rules_chk = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton12 = new DevExpress.XtraEditors.SimpleButton();
            this.rules_editor_grp = new System.Windows.Forms.GroupBox();
            this.import_modes_grp = new System.Windows.Forms.GroupBox();
            this.standart_radio = new System.Windows.Forms.RadioButton();
            this.auto_radio = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.excel_file_text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.line_num_text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.add_lines_check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.import_file_text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.data_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edit_rules_chk.Properties)).BeginInit();
            this.rules_editor_grp.SuspendLayout();
            this.import_modes_grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 62);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(115, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Excel-файл с данными:";
            // 
            // excel_file_text
            // 
            this.excel_file_text.Location = new System.Drawing.Point(148, 60);
            this.excel_file_text.Name = "excel_file_text";
            this.excel_file_text.Properties.ReadOnly = true;
            this.excel_file_text.Size = new System.Drawing.Size(622, 20);
            this.excel_file_text.TabIndex = 1;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(776, 58);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(30, 22);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "...";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(812, 58);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(81, 22);
            this.simpleButton2.TabIndex = 4;
            this.simpleButton2.Text = "Просмотр";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(427, 529);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(113, 22);
            this.simpleButton3.TabIndex = 4;
            this.simpleButton3.Text = "Автонастройка";
            this.simpleButton3.Visible = false;
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(771, 21);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(85, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Сдвиг столбцов:";
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(818, 40);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(51, 22);
            this.simpleButton5.TabIndex = 3;
            this.simpleButton5.Text = ">>";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new System.Drawing.Point(509, 40);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(113, 22);
            this.simpleButton6.TabIndex = 4;
            this.simpleButton6.Text = "Загрузить";
            this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Location = new System.Drawing.Point(509, 12);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new System.Drawing.Size(113, 22);
            this.simpleButton7.TabIndex = 4;
            this.simpleButton7.Text = "Сохранить";
            this.simpleButton7.Click += new System.EventHandler(this.simpleButton7_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(761, 40);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(51, 22);
            this.simpleButton4.TabIndex = 3;
            this.simpleButton4.Text = "<<";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton8
            // 
            this.simpleButton8.Location = new System.Drawing.Point(628, 40);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new System.Drawing.Size(113, 22);
            this.simpleButton8.TabIndex = 4;
            this.simpleButton8.Text = "Очистить всё";
            this.simpleButton8.Click += new System.EventHandler(this.simpleButton8_Click);
            // 
            // simpleButton9
            // 
            this.simpleButton9.Location = new System.Drawing.Point(758, 588);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new System.Drawing.Size(139, 30);
            this.simpleButton9.TabIndex = 4;
            this.simpleButton9.Text = "Выход";
            this.simpleButton9.Click += new System.EventHandler(this.simpleButton9_Click);
            // 
            // simpleButton10
            // 
            this.simpleButton10.Location = new System.Drawing.Point(758, 541);
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Size = new System.Drawing.Size(139, 30);
            this.simpleButton10.TabIndex = 4;
            this.simpleButton10.Text = "Импорт в Баланс-2Н";
            this.simpleButton10.Click += new System.EventHandler(this.simpleButton10_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(552, 524);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(111, 13);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Настройки для файла";
            this.labelControl4.Visible = false;
            // 
            // line_num_text
            // 
            this.line_num_text.Location = new System.Drawing.Point(203, 127);
            this.line_num_text.Name = "line_num_text";
            this.line_num_text.Size = new System.Drawing.Size(43, 20);
            this.line_num_text.TabIndex = 1;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(23, 81);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(126, 13);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Данные заканчиваются:";
            // 
            // empty_radio
            // 
            this.empty_radio.AutoSize = true;
            this.empty_radio.Location = new System.Drawing.Point(49, 104);
            this.empty_radio.Name = "empty_radio";
            this.empty_radio.Size = new System.Drawing.Size(104, 17);
            this.empty_radio.TabIndex = 6;
            this.empty_radio.TabStop = true;
            this.empty_radio.Text = "пустой строкой";
            this.empty_radio.UseVisualStyleBackColor = true;
            // 
            // equal_radio
            // 
            this.equal_radio.AutoSize = true;
            this.equal_radio.Location = new System.Drawing.Point(49, 130);
            this.equal_radio.Name = "equal_radio";
            this.equal_radio.Size = new System.Drawing.Size(76, 17);
            this.equal_radio.TabIndex = 6;
            this.equal_radio.TabStop = true;
            this.equal_radio.Text = "строкой N";
            this.equal_radio.UseVisualStyleBackColor = true;
            // 
            // add_lines_check
            // 
            this.add_lines_check.Location = new System.Drawing.Point(9, 29);
            this.add_lines_check.Name = "add_lines_check";
            this.add_lines_check.Properties.Caption = "Добавлять данные в конец таблицы";
            this.add_lines_check.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.add_lines_check.Size = new System.Drawing.Size(228, 19);
            this.add_lines_check.TabIndex = 7;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(24, 32);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(160, 13);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "Данные находятся на листе №";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(24, 56);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(173, 13);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "Данные начинаются со строки №";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(101, 44);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(125, 13);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Файл настроек импорта:";
            // 
            // import_file_text
            // 
            this.import_file_text.Location = new System.Drawing.Point(232, 41);
            this.import_file_text.Name = "import_file_text";
            this.import_file_text.Properties.ReadOnly = true;
            this.import_file_text.Size = new System.Drawing.Size(271, 20);
            this.import_file_text.TabIndex = 1;
            // 
            // data_table
            // 
            this.data_table.AllowUserToAddRows = false;
            this.data_table.AllowUserToDeleteRows = false;
            this.data_table.AllowUserToResizeColumns = false;
            this.data_table.AllowUserToResizeRows = false;
            this.data_table.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.data_table.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_excel,
            this.col_date,
            this.col_st1,
            this.col_separator,
            this.col_st2});
            this.data_table.Location = new System.Drawing.Point(6, 68);
            this.data_table.Name = "data_table";
            this.data_table.ReadOnly = true;
            this.data_table.RowHeadersVisible = false;
            this.data_table.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.data_table.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.data_table.Size = new System.Drawing.Size(863, 244);
            this.data_table.TabIndex = 12;
            this.data_table.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.data_table_CellDoubleClick);
            // 
            // col_excel
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_excel.DefaultCellStyle = dataGridViewCellStyle1;
            this.col_excel.HeaderText = "Excel";
            this.col_excel.Name = "col_excel";
            this.col_excel.ReadOnly = true;
            this.col_excel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_excel.Width = 40;
            // 
            // col_date
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_date.DefaultCellStyle = dataGridViewCellStyle2;
            this.col_date.HeaderText = "Дата";
            this.col_date.Name = "col_date";
            this.col_date.ReadOnly = true;
            this.col_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_date.Width = 40;
            // 
            // col_st1
            // 
            this.col_st1.HeaderText = "Баланс-2Н, столбец №1";
            this.col_st1.Name = "col_st1";
            this.col_st1.ReadOnly = true;
            this.col_st1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_st1.Width = 360;
            // 
            // col_separator
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_separator.DefaultCellStyle = dataGridViewCellStyle3;
            this.col_separator.HeaderText = "Разделитель";
            this.col_separator.Name = "col_separator";
            this.col_separator.ReadOnly = true;
            this.col_separator.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_separator.Width = 80;
            // 
            // col_st2
            // 
            this.col_st2.HeaderText = "Баланс-2Н, столбец №2";
            this.col_st2.Name = "col_st2";
            this.col_st2.ReadOnly = true;
            this.col_st2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_st2.Width = 360;
            // 
            // list_num_combo
            // 
            this.list_num_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.list_num_combo.FormattingEnabled = true;
            this.list_num_combo.Location = new System.Drawing.Point(203, 29);
            this.list_num_combo.Name = "list_num_combo";
            this.list_num_combo.Size = new System.Drawing.Size(43, 21);
            this.list_num_combo.TabIndex = 14;
            // 
            // line_num_combo
            // 
            this.line_num_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.line_num_combo.FormattingEnabled = true;
            this.line_num_combo.Location = new System.Drawing.Point(203, 53);
            this.line_num_combo.Name = "line_num_combo";
            this.line_num_combo.Size = new System.Drawing.Size(43, 21);
            this.line_num_combo.TabIndex = 14;
            // 
            // open_dialog
            // 
            this.open_dialog.FileName = "openFileDialog1";
            // 
            // Doc_Description_Label
            // 
            this.Doc_Description_Label.Appearance.Options.UseTextOptions = true;
            this.Doc_Description_Label.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.Doc_Description_Label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.Doc_Description_Label.Location = new System.Drawing.Point(11, 13);
            this.Doc_Description_Label.Name = "Doc_Description_Label";
            this.Doc_Description_Label.Size = new System.Drawing.Size(727, 29);
            this.Doc_Description_Label.TabIndex = 16;
            this.Doc_Description_Label.Text = "описание документа";
            // 
            // simpleButton11
            // 
            this.simpleButton11.Location = new System.Drawing.Point(405, 500);
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.Size = new System.Drawing.Size(123, 23);
            this.simpleButton11.TabIndex = 17;
            this.simpleButton11.Text = "По умолчанию";
            this.simpleButton11.Visible = false;
            this.simpleButton11.Click += new System.EventHandler(this.simpleButton11_Click);
            // 
            // Excel_Column_Combo
            // 
            this.Excel_Column_Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Excel_Column_Combo.FormattingEnabled = true;
            this.Excel_Column_Combo.Location = new System.Drawing.Point(339, 516);
            this.Excel_Column_Combo.Name = "Excel_Column_Combo";
            this.Excel_Column_Combo.Size = new System.Drawing.Size(51, 21);
            this.Excel_Column_Combo.TabIndex = 18;
            this.Excel_Column_Combo.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 588);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(740, 28);
            this.progressBar.TabIndex = 19;
            this.progressBar.Visible = false;
            // 
            // stage_lbl
            // 
            this.stage_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.stage_lbl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.stage_lbl.Appearance.Options.UseFont = true;
            this.stage_lbl.Appearance.Options.UseForeColor = true;
            this.stage_lbl.Location = new System.Drawing.Point(290, 569);
            this.stage_lbl.Name = "stage_lbl";
            this.stage_lbl.Size = new System.Drawing.Size(75, 13);
            this.stage_lbl.TabIndex = 20;
            this.stage_lbl.Text = "labelControl9";
            this.stage_lbl.Visible = false;
            // 
            // vers_format_label
            // 
            this.vers_format_label.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.vers_format_label.Appearance.Options.UseFont = true;
            this.vers_format_label.Location = new System.Drawing.Point(777, 11);
            this.vers_format_label.Name = "vers_format_label";
            this.vers_format_label.Size = new System.Drawing.Size(95, 13);
            this.vers_format_label.TabIndex = 0;
            this.vers_format_label.Text = "Версия формата";
            this.vers_format_label.Visible = false;
            // 
            // vers_format_combo
            // 
            this.vers_format_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vers_format_combo.FormattingEnabled = true;
            this.vers_format_combo.Location = new System.Drawing.Point(777, 28);
            this.vers_format_combo.Name = "vers_format_combo";
            this.vers_format_combo.Size = new System.Drawing.Size(117, 21);
            this.vers_format_combo.TabIndex = 14;
            this.vers_format_combo.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.list_num_combo);
            this.groupBox1.Controls.Add(this.labelControl5);
            this.groupBox1.Controls.Add(this.labelControl6);
            this.groupBox1.Controls.Add(this.labelControl7);
            this.groupBox1.Controls.Add(this.line_num_text);
            this.groupBox1.Controls.Add(this.empty_radio);
            this.groupBox1.Controls.Add(this.line_num_combo);
            this.groupBox1.Controls.Add(this.equal_radio);
            this.groupBox1.Location = new System.Drawing.Point(12, 424);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(263, 158);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Местоположение данных";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.add_lines_check);
            this.groupBox2.Location = new System.Drawing.Point(281, 424);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(247, 67);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Настройки";
            // 
            // edit_rules_chk
            // 
            this.edit_rules_chk.Location = new System.Drawing.Point(551, 433);
            this.edit_rules_chk.Name = "edit_rules_chk";
            this.edit_rules_chk.Properties.Caption = "Редактировать правила перед импортом данных";
            this.edit_rules_chk.Size = new System.Drawing.Size(302, 19);
            this.edit_rules_chk.TabIndex = 23;
            this.edit_rules_chk.CheckedChanged += new System.EventHandler(this.edit_rules_chk_CheckedChanged);
            // 
            // simpleButton12
            // 
            this.simpleButton12.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.simpleButton12.Appearance.Options.UseFont = true;
            this.simpleButton12.Location = new System.Drawing.Point(15, 40);
            this.simpleButton12.Name = "simpleButton12";
            this.simpleButton12.Size = new System.Drawing.Size(80, 21);
            this.simpleButton12.TabIndex = 24;
            this.simpleButton12.Text = "<< Назад";
            this.simpleButton12.Click += new System.EventHandler(this.simpleButton12_Click);
            // 
            // rules_editor_grp
            // 
            this.rules_editor_grp.Controls.Add(this.simpleButton12);
            this.rules_editor_grp.Controls.Add(this.labelControl8);
            this.rules_editor_grp.Controls.Add(this.labelControl2);
            this.rules_editor_grp.Controls.Add(this.import_file_text);
            this.rules_editor_grp.Controls.Add(this.simpleButton5);
            this.rules_editor_grp.Controls.Add(this.simpleButton4);
            this.rules_editor_grp.Controls.Add(this.simpleButton6);
            this.rules_editor_grp.Controls.Add(this.simpleButton7);
            this.rules_editor_grp.Controls.Add(this.simpleButton8);
            this.rules_editor_grp.Controls.Add(this.data_table);
            this.rules_editor_grp.Location = new System.Drawing.Point(11, 100);
            this.rules_editor_grp.Name = "rules_editor_grp";
            this.rules_editor_grp.Size = new System.Drawing.Size(881, 318);
            this.rules_editor_grp.TabIndex = 25;
            this.rules_editor_grp.TabStop = false;
            this.rules_editor_grp.Text = "Редактор правил";
            // 
            // import_modes_grp
            // 
            this.import_modes_grp.Controls.Add(this.standart_radio);
            this.import_modes_grp.Controls.Add(this.auto_radio);
            this.import_modes_grp.Location = new System.Drawing.Point(12, 100);
            this.import_modes_grp.Name = "import_modes_grp";
            this.import_modes_grp.Size = new System.Drawing.Size(880, 318);
            this.import_modes_grp.TabIndex = 26;
            this.import_modes_grp.TabStop = false;
            this.import_modes_grp.Text = "Режимы импорта";
            // 
            // standart_radio
            // 
            this.standart_radio.Location = new System.Drawing.Point(31, 137);
            this.standart_radio.Name = "standart_radio";
            this.standart_radio.Size = new System.Drawing.Size(824, 105);
            this.standart_radio.TabIndex = 1;
            this.standart_radio.TabStop = true;
            this.standart_radio.Text = "Стандартный";
            this.standart_radio.UseVisualStyleBackColor = true;
            this.standart_radio.CheckedChanged += new System.EventHandler(this.standart_radio_CheckedChanged);
            // 
            // auto_radio
            // 
            this.auto_radio.Location = new System.Drawing.Point(31, 44);
            this.auto_radio.Name = "auto_radio";
            this.auto_radio.Size = new System.Drawing.Size(824, 87);
            this.auto_radio.TabIndex = 0;
            this.auto_radio.TabStop = true;
            this.auto_radio.Text = "Автоматический";
            this.auto_radio.UseVisualStyleBackColor = true;
            this.auto_radio.CheckedChanged += new System.EventHandler(this.auto_radio_CheckedChanged);
            // 
            // ImportExcelBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(905, 626);
            this.ControlBox = false;
            this.Controls.Add(this.edit_rules_chk);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.stage_lbl);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.Excel_Column_Combo);
            this.Controls.Add(this.simpleButton11);
            this.Controls.Add(this.Doc_Description_Label);
            this.Controls.Add(this.vers_format_combo);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton10);
            this.Controls.Add(this.simpleButton9);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.excel_file_text);
            this.Controls.Add(this.vers_format_label);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.import_modes_grp);
            this.Controls.Add(this.rules_editor_grp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportExcelBD";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Импорт из Excel в Баланс-2Н";
            ((System.ComponentModel.ISupportInitialize)(this.excel_file_text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.line_num_text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.add_lines_check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.import_file_text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.data_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edit_rules_chk.Properties)).EndInit();
            this.rules_editor_grp.ResumeLayout(false);
            this.rules_editor_grp.PerformLayout();
            this.import_modes_grp.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
