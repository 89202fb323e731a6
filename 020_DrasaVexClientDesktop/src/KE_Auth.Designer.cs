namespace DrasaVex.Client.Desktop
{
    partial class KE_Auth
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_run = new System.Windows.Forms.Button();
            this.btn_preview = new System.Windows.Forms.Button();
            this.btn_del_org = new System.Windows.Forms.Button();
            this.btn_edit_org = new System.Windows.Forms.Button();
            this.btn_add_org = new System.Windows.Forms.Button();
            this.lbl_1 = new System.Windows.Forms.Label();
            this.lbl_2 = new System.Windows.Forms.Label();
            this.lbl_spis_org = new System.Windows.Forms.Label();
            this.chk_use_web = new System.Windows.Forms.CheckBox();
            this.chk_test = new System.Windows.Forms.CheckBox();
            this.combo_account = new System.Windows.Forms.ComboBox();
            this.combo_org = new System.Windows.Forms.ComboBox();
            this.lbl_auth_complete = new System.Windows.Forms.Label();
            this.choose_cert_button = new DevExpress.XtraEditors.SimpleButton();
            this.combo_cert = new DevExpress.XtraEditors.TextEdit();
            this.grid_cert = new System.Windows.Forms.DataGridView();
            this.col_sn_g = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_komy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_inn_ul = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_do = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_test = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_prim = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.add_cert = new System.Windows.Forms.Button();
            this.del_cert = new System.Windows.Forms.Button();
            this.viewer_cert = new System.Windows.Forms.Button();
            this.grid_org = new System.Windows.Forms.DataGridView();
            this.col_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_inn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_kpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.users_lbl = new System.Windows.Forms.Label();
            this.accounts_combo = new System.Windows.Forms.ComboBox();
            this.cmd_close = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.accounts_count = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.check_all_accounts = new System.Windows.Forms.CheckBox();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.chk_one_cert = new System.Windows.Forms.CheckBox();
            this.make_one_cert = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.combo_cert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_cert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_org)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(394, 728);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(153, 30);
            this.btn_close.TabIndex = 0;
            this.btn_close.Text = "Закрыть";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Visible = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_run
            // 
            this.btn_run.Location = new System.Drawing.Point(12, 728);
            this.btn_run.Name = "btn_run";
            this.btn_run.Size = new System.Drawing.Size(153, 30);
            this.btn_run.TabIndex = 0;
            this.btn_run.Text = "Авторизация";
            this.btn_run.UseVisualStyleBackColor = true;
            this.btn_run.Visible = false;
            this.btn_run.Click += new System.EventHandler(this.btn_run_Click);
            // 
            // btn_preview
            // 
            this.btn_preview.Location = new System.Drawing.Point(444, 576);
            this.btn_preview.Name = "btn_preview";
            this.btn_preview.Size = new System.Drawing.Size(100, 20);
            this.btn_preview.TabIndex = 0;
            this.btn_preview.Text = "Сертификат";
            this.btn_preview.UseVisualStyleBackColor = true;
            this.btn_preview.Visible = false;
            this.btn_preview.Click += new System.EventHandler(this.btn_preview_Click);
            // 
            // btn_del_org
            // 
            this.btn_del_org.Location = new System.Drawing.Point(447, 663);
            this.btn_del_org.Name = "btn_del_org";
            this.btn_del_org.Size = new System.Drawing.Size(100, 20);
            this.btn_del_org.TabIndex = 0;
            this.btn_del_org.Text = "Удалить";
            this.btn_del_org.UseVisualStyleBackColor = true;
            this.btn_del_org.Visible = false;
            this.btn_del_org.Click += new System.EventHandler(this.btn_del_org_Click);
            // 
            // btn_edit_org
            // 
            this.btn_edit_org.Location = new System.Drawing.Point(341, 663);
            this.btn_edit_org.Name = "btn_edit_org";
            this.btn_edit_org.Size = new System.Drawing.Size(100, 20);
            this.btn_edit_org.TabIndex = 0;
            this.btn_edit_org.Text = "Редактировать";
            this.btn_edit_org.UseVisualStyleBackColor = true;
            this.btn_edit_org.Visible = false;
            this.btn_edit_org.Click += new System.EventHandler(this.btn_edit_org_Click);
            // 
            // btn_add_org
            // 
            this.btn_add_org.Location = new System.Drawing.Point(235, 663);
            this.btn_add_org.Name = "btn_add_org";
            this.btn_add_org.Size = new System.Drawing.Size(100, 20);
            this.btn_add_org.TabIndex = 0;
            this.btn_add_org.Text = "Добавить";
            this.btn_add_org.UseVisualStyleBackColor = true;
            this.btn_add_org.Visible = false;
            this.btn_add_org.Click += new System.EventHandler(this.btn_add_org_Click);
            // 
            // lbl_1
            // 
            this.lbl_1.AutoSize = true;
            this.lbl_1.Location = new System.Drawing.Point(9, 579);
            this.lbl_1.Name = "lbl_1";
            this.lbl_1.Size = new System.Drawing.Size(258, 13);
            this.lbl_1.TabIndex = 1;
            this.lbl_1.Text = "Выберите сертификат и нажмите <Авторизация>";
            this.lbl_1.Visible = false;
            // 
            // lbl_2
            // 
            this.lbl_2.AutoSize = true;
            this.lbl_2.Location = new System.Drawing.Point(9, 622);
            this.lbl_2.Name = "lbl_2";
            this.lbl_2.Size = new System.Drawing.Size(127, 13);
            this.lbl_2.TabIndex = 1;
            this.lbl_2.Text = "Список пользователей:";
            this.lbl_2.Visible = false;
            // 
            // lbl_spis_org
            // 
            this.lbl_spis_org.AutoSize = true;
            this.lbl_spis_org.Location = new System.Drawing.Point(9, 670);
            this.lbl_spis_org.Name = "lbl_spis_org";
            this.lbl_spis_org.Size = new System.Drawing.Size(115, 13);
            this.lbl_spis_org.TabIndex = 1;
            this.lbl_spis_org.Text = "Список организаций:";
            this.lbl_spis_org.Visible = false;
            // 
            // chk_use_web
            // 
            this.chk_use_web.AutoSize = true;
            this.chk_use_web.Location = new System.Drawing.Point(12, 20);
            this.chk_use_web.Name = "chk_use_web";
            this.chk_use_web.Size = new System.Drawing.Size(372, 17);
            this.chk_use_web.TabIndex = 2;
            this.chk_use_web.Text = "Использовать веб-службу Контур.Экстерн для отправки отчетности";
            this.chk_use_web.UseVisualStyleBackColor = true;
            this.chk_use_web.CheckedChanged += new System.EventHandler(this.chk_use_web_CheckedChanged);
            // 
            // chk_test
            // 
            this.chk_test.AutoSize = true;
            this.chk_test.Location = new System.Drawing.Point(505, 20);
            this.chk_test.Name = "chk_test";
            this.chk_test.Size = new System.Drawing.Size(115, 17);
            this.chk_test.TabIndex = 2;
            this.chk_test.Text = "Тестовый сервер";
            this.chk_test.UseVisualStyleBackColor = true;
            this.chk_test.CheckedChanged += new System.EventHandler(this.chk_test_CheckedChanged);
            // 
            // combo_account
            // 
            this.combo_account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_account.FormattingEnabled = true;
            this.combo_account.Location = new System.Drawing.Point(12, 638);
            this.combo_account.Name = "combo_account";
            this.combo_account.Size = new System.Drawing.Size(534, 21);
            this.combo_account.TabIndex = 3;
            this.combo_account.Visible = false;
            this.combo_account.SelectedIndexChanged += new System.EventHandler(this.combo_account_SelectedIndexChanged);
            // 
            // combo_org
            // 
            this.combo_org.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_org.FormattingEnabled = true;
            this.combo_org.Location = new System.Drawing.Point(12, 686);
            this.combo_org.Name = "combo_org";
            this.combo_org.Size = new System.Drawing.Size(534, 21);
            this.combo_org.TabIndex = 3;
            this.combo_org.Visible = false;
            this.combo_org.SelectedIndexChanged += new System.EventHandler(this.combo_org_SelectedIndexChanged);
            // 
            // lbl_auth_complete
            // 
            this.lbl_auth_complete.AutoSize = true;
            this.lbl_auth_complete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbl_auth_complete.Location = new System.Drawing.Point(171, 737);
            this.lbl_auth_complete.Name = "lbl_auth_complete";
            this.lbl_auth_complete.Size = new System.Drawing.Size(153, 13);
            this.lbl_auth_complete.TabIndex = 1;
            this.lbl_auth_complete.Text = "Авторизация выполнена";
            this.lbl_auth_complete.Visible = false;
            // 
            // choose_cert_button
            // 
            this.choose_cert_button.Location = new System.Drawing.Point(513, 591);
            this.choose_cert_button.Name = "choose_cert_button";
            this.choose_cert_button.Size = new System.Drawing.Size(34, 21);
            this.choose_cert_button.TabIndex = 4;
            this.choose_cert_button.Text = "...";
            this.choose_cert_button.ToolTip = "Нажмите, чтобы выбрать сертификат";
            this.choose_cert_button.Visible = false;
            this.choose_cert_button.Click += new System.EventHandler(this.choose_cert_button_Click);
            // 
            // combo_cert
            // 
            this.combo_cert.Location = new System.Drawing.Point(12, 592);
            this.combo_cert.Name = "combo_cert";
            this.combo_cert.Properties.ReadOnly = true;
            this.combo_cert.Size = new System.Drawing.Size(495, 20);
            this.combo_cert.TabIndex = 5;
            this.combo_cert.Visible = false;
            // 
            // grid_cert
            // 
            this.grid_cert.AllowUserToAddRows = false;
            this.grid_cert.AllowUserToDeleteRows = false;
            this.grid_cert.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlDark;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlDark;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_cert.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid_cert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_cert.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_sn_g,
            this.col_komy,
            this.col_inn_ul,
            this.col_do,
            this.col_sn,
            this.col_test,
            this.Col_prim});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid_cert.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid_cert.Location = new System.Drawing.Point(10, 111);
            this.grid_cert.MultiSelect = false;
            this.grid_cert.Name = "grid_cert";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_cert.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grid_cert.RowHeadersVisible = false;
            this.grid_cert.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid_cert.Size = new System.Drawing.Size(705, 152);
            this.grid_cert.TabIndex = 6;
            this.grid_cert.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_cert_CellContentClick);
            this.grid_cert.KeyDown += new System.Windows.Forms.KeyEventHandler(this.on_key_down_grid_cert);
            // 
            // col_sn_g
            // 
            this.col_sn_g.HeaderText = "ФИО";
            this.col_sn_g.Name = "col_sn_g";
            this.col_sn_g.ReadOnly = true;
            this.col_sn_g.Width = 195;
            // 
            // col_komy
            // 
            this.col_komy.HeaderText = "Организация / ИП";
            this.col_komy.Name = "col_komy";
            this.col_komy.ReadOnly = true;
            this.col_komy.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_komy.Width = 200;
            // 
            // col_inn_ul
            // 
            this.col_inn_ul.HeaderText = "ИНН НП";
            this.col_inn_ul.Name = "col_inn_ul";
            this.col_inn_ul.ReadOnly = true;
            this.col_inn_ul.Width = 80;
            // 
            // col_do
            // 
            this.col_do.HeaderText = "Действует до";
            this.col_do.Name = "col_do";
            this.col_do.ReadOnly = true;
            this.col_do.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_do.Width = 85;
            // 
            // col_sn
            // 
            this.col_sn.HeaderText = "Серийный";
            this.col_sn.Name = "col_sn";
            this.col_sn.ReadOnly = true;
            this.col_sn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.col_sn.Visible = false;
            // 
            // col_test
            // 
            this.col_test.HeaderText = "Тест";
            this.col_test.Name = "col_test";
            this.col_test.ReadOnly = true;
            this.col_test.Width = 40;
            // 
            // Col_prim
            // 
            this.Col_prim.HeaderText = "Примечание";
            this.Col_prim.Name = "Col_prim";
            this.Col_prim.ReadOnly = true;
            // 
            // add_cert
            // 
            this.add_cert.Location = new System.Drawing.Point(95, 77);
            this.add_cert.Name = "add_cert";
            this.add_cert.Size = new System.Drawing.Size(125, 28);
            this.add_cert.TabIndex = 7;
            this.add_cert.Text = "Добавить";
            this.add_cert.UseVisualStyleBackColor = true;
            this.add_cert.Click += new System.EventHandler(this.add_cert_Click);
            // 
            // del_cert
            // 
            this.del_cert.Location = new System.Drawing.Point(358, 77);
            this.del_cert.Name = "del_cert";
            this.del_cert.Size = new System.Drawing.Size(125, 28);
            this.del_cert.TabIndex = 8;
            this.del_cert.Text = "Удалить";
            this.del_cert.UseVisualStyleBackColor = true;
            this.del_cert.Click += new System.EventHandler(this.del_cert_Click);
            // 
            // viewer_cert
            // 
            this.viewer_cert.Location = new System.Drawing.Point(912, 191);
            this.viewer_cert.Name = "viewer_cert";
            this.viewer_cert.Size = new System.Drawing.Size(85, 28);
            this.viewer_cert.TabIndex = 9;
            this.viewer_cert.Text = "Просмотреть";
            this.viewer_cert.UseVisualStyleBackColor = true;
            this.viewer_cert.Visible = false;
            this.viewer_cert.Click += new System.EventHandler(this.viewer_cert_Click);
            // 
            // grid_org
            // 
            this.grid_org.AllowUserToAddRows = false;
            this.grid_org.AllowUserToDeleteRows = false;
            this.grid_org.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ControlDark;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlDark;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_org.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grid_org.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_org.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_name,
            this.col_inn,
            this.col_kpp});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid_org.DefaultCellStyle = dataGridViewCellStyle5;
            this.grid_org.Location = new System.Drawing.Point(10, 352);
            this.grid_org.MultiSelect = false;
            this.grid_org.Name = "grid_org";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_org.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.grid_org.RowHeadersVisible = false;
            this.grid_org.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid_org.Size = new System.Drawing.Size(705, 180);
            this.grid_org.TabIndex = 10;
            // 
            // col_name
            // 
            this.col_name.HeaderText = "Организация";
            this.col_name.Name = "col_name";
            this.col_name.ReadOnly = true;
            this.col_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_name.Width = 480;
            // 
            // col_inn
            // 
            this.col_inn.HeaderText = "ИНН";
            this.col_inn.Name = "col_inn";
            this.col_inn.ReadOnly = true;
            this.col_inn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_kpp
            // 
            this.col_kpp.HeaderText = "КПП";
            this.col_kpp.Name = "col_kpp";
            this.col_kpp.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 336);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(171, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Список доступных организаций:";
            // 
            // users_lbl
            // 
            this.users_lbl.AutoSize = true;
            this.users_lbl.Location = new System.Drawing.Point(7, 284);
            this.users_lbl.Name = "users_lbl";
            this.users_lbl.Size = new System.Drawing.Size(186, 13);
            this.users_lbl.TabIndex = 1;
            this.users_lbl.Text = "Выбрана активной учетная запись:";
            // 
            // accounts_combo
            // 
            this.accounts_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accounts_combo.FormattingEnabled = true;
            this.accounts_combo.Location = new System.Drawing.Point(10, 300);
            this.accounts_combo.Name = "accounts_combo";
            this.accounts_combo.Size = new System.Drawing.Size(705, 21);
            this.accounts_combo.TabIndex = 3;
            this.accounts_combo.SelectedIndexChanged += new System.EventHandler(this.accounts_combo_SelectedIndexChanged);
            // 
            // cmd_close
            // 
            this.cmd_close.Location = new System.Drawing.Point(626, 12);
            this.cmd_close.Name = "cmd_close";
            this.cmd_close.Size = new System.Drawing.Size(91, 30);
            this.cmd_close.TabIndex = 0;
            this.cmd_close.Text = "Закрыть";
            this.cmd_close.UseVisualStyleBackColor = true;
            this.cmd_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Сертификаты:";
            // 
            // accounts_count
            // 
            this.accounts_count.AutoSize = true;
            this.accounts_count.Location = new System.Drawing.Point(573, 284);
            this.accounts_count.Name = "accounts_count";
            this.accounts_count.Size = new System.Drawing.Size(137, 13);
            this.accounts_count.TabIndex = 12;
            this.accounts_count.Text = "Всего учетных записей: 1";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(936, 220);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(61, 37);
            this.button1.TabIndex = 13;
            this.button1.Text = "test";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // check_all_accounts
            // 
            this.check_all_accounts.Location = new System.Drawing.Point(211, 269);
            this.check_all_accounts.Name = "check_all_accounts";
            this.check_all_accounts.Size = new System.Drawing.Size(238, 38);
            this.check_all_accounts.TabIndex = 2;
            this.check_all_accounts.Text = "Автоматически определять активную учетную запись";
            this.check_all_accounts.UseVisualStyleBackColor = true;
            this.check_all_accounts.CheckedChanged += new System.EventHandler(this.check_all_accounts_CheckedChanged);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(455, 269);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(110, 26);
            this.simpleButton1.TabIndex = 14;
            this.simpleButton1.Text = "Проверить";
            this.simpleButton1.ToolTip = "Проверить доступность активной учетной записи";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(229, 77);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(123, 26);
            this.simpleButton2.TabIndex = 15;
            this.simpleButton2.Text = "Просмотреть";
            this.simpleButton2.ToolTip = "Просмотреть сертификат";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(936, 263);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(61, 29);
            this.simpleButton3.TabIndex = 16;
            this.simpleButton3.Text = "Gardia_1";
            this.simpleButton3.Visible = false;
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(936, 303);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(59, 28);
            this.button2.TabIndex = 17;
            this.button2.Text = "Gardia_2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(936, 337);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(59, 30);
            this.button3.TabIndex = 18;
            this.button3.Text = "Gardia_3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(936, 373);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(59, 23);
            this.button4.TabIndex = 19;
            this.button4.Text = "Gardia_4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(936, 402);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(59, 35);
            this.button5.TabIndex = 20;
            this.button5.Text = "createobject1";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(936, 450);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(55, 37);
            this.button6.TabIndex = 21;
            this.button6.Text = "createobject2";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(936, 494);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(59, 20);
            this.button7.TabIndex = 22;
            this.button7.Text = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Visible = false;
            // 
            // chk_one_cert
            // 
            this.chk_one_cert.AutoSize = true;
            this.chk_one_cert.Location = new System.Drawing.Point(12, 43);
            this.chk_one_cert.Name = "chk_one_cert";
            this.chk_one_cert.Size = new System.Drawing.Size(281, 17);
            this.chk_one_cert.TabIndex = 23;
            this.chk_one_cert.Text = "Автоматически определять активный сертификат";
            this.chk_one_cert.UseVisualStyleBackColor = true;
            this.chk_one_cert.Click += new System.EventHandler(this.chk_one_cert_Click);
            // 
            // make_one_cert
            // 
            this.make_one_cert.Location = new System.Drawing.Point(590, 77);
            this.make_one_cert.Name = "make_one_cert";
            this.make_one_cert.Size = new System.Drawing.Size(125, 28);
            this.make_one_cert.TabIndex = 8;
            this.make_one_cert.Text = "Сделать активным";
            this.make_one_cert.UseVisualStyleBackColor = true;
            this.make_one_cert.Click += new System.EventHandler(this.make_one_cert_Click);
            // 
            // KE_Auth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 539);
            this.Controls.Add(this.chk_one_cert);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.accounts_count);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grid_org);
            this.Controls.Add(this.viewer_cert);
            this.Controls.Add(this.make_one_cert);
            this.Controls.Add(this.del_cert);
            this.Controls.Add(this.add_cert);
            this.Controls.Add(this.grid_cert);
            this.Controls.Add(this.combo_cert);
            this.Controls.Add(this.choose_cert_button);
            this.Controls.Add(this.combo_org);
            this.Controls.Add(this.accounts_combo);
            this.Controls.Add(this.combo_account);
            this.Controls.Add(this.check_all_accounts);
            this.Controls.Add(this.chk_test);
            this.Controls.Add(this.chk_use_web);
            this.Controls.Add(this.lbl_auth_complete);
            this.Controls.Add(this.lbl_spis_org);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.users_lbl);
            this.Controls.Add(this.lbl_2);
            this.Controls.Add(this.lbl_1);
            this.Controls.Add(this.btn_run);
            this.Controls.Add(this.btn_add_org);
            this.Controls.Add(this.btn_edit_org);
            this.Controls.Add(this.btn_del_org);
            this.Controls.Add(this.btn_preview);
            this.Controls.Add(this.cmd_close);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KE_Auth";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Сертификаты для авторизации в Контур.Экстерн";
            ((System.ComponentModel.ISupportInitialize)(this.combo_cert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_cert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_org)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Button btn_run;
        private System.Windows.Forms.Button btn_preview;
        private System.Windows.Forms.Button btn_del_org;
        private System.Windows.Forms.Button btn_edit_org;
        private System.Windows.Forms.Button btn_add_org;
        private System.Windows.Forms.Label lbl_1;
        private System.Windows.Forms.Label lbl_2;
        private System.Windows.Forms.Label lbl_spis_org;
        private System.Windows.Forms.CheckBox chk_use_web;
        private System.Windows.Forms.CheckBox chk_test;
        private System.Windows.Forms.ComboBox combo_account;
        private System.Windows.Forms.ComboBox combo_org;
        private System.Windows.Forms.Label lbl_auth_complete;
        private DevExpress.XtraEditors.SimpleButton choose_cert_button;
        private DevExpress.XtraEditors.TextEdit combo_cert;
        private System.Windows.Forms.DataGridView grid_cert;
        private System.Windows.Forms.Button add_cert;
        private System.Windows.Forms.Button del_cert;
        private System.Windows.Forms.Button viewer_cert;
        private System.Windows.Forms.DataGridView grid_org;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label users_lbl;
        private System.Windows.Forms.ComboBox accounts_combo;
        private System.Windows.Forms.Button cmd_close;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label accounts_count;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox check_all_accounts;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sn_g;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_komy;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_inn_ul;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_do;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sn;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_test;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_prim;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_inn;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_kpp;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.CheckBox chk_one_cert;
        private System.Windows.Forms.Button make_one_cert;
    }
}
