namespace DrasaVex.Client.Desktop {
   partial class KELite_Packet_Bank {

      private System.ComponentModel.IContainer components = null;

      protected override void Dispose( bool disposing ) {
         if( disposing && ( components != null ) ) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent() {
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( KELite_Packet_Bank ) );
         this.docs_lbl = new System.Windows.Forms.Label();
         this.data_table = new System.Windows.Forms.DataGridView();
         this.Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
         this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.select_btn = new DevExpress.XtraEditors.SimpleButton();
         this.deselect_btn = new DevExpress.XtraEditors.SimpleButton();
         this.otmena_btn = new DevExpress.XtraEditors.SimpleButton();
         this.save_btn = new DevExpress.XtraEditors.SimpleButton();
         this.change_folder_btn = new DevExpress.XtraEditors.SimpleButton();
         this.folder_txt = new DevExpress.XtraEditors.TextEdit();
         this.foldersave_lbl = new DevExpress.XtraEditors.LabelControl();
         this.descr_lbl = new DevExpress.XtraEditors.LabelControl();
         this.chooser_grp = new DevExpress.XtraEditors.GroupControl();
         this.big_packet_radio = new System.Windows.Forms.RadioButton();
         this.small_packet_radio = new System.Windows.Forms.RadioButton();
         this.progress = new DevExpress.XtraEditors.ProgressBarControl();
         this.progress_lbl = new DevExpress.XtraEditors.LabelControl();
         ( (System.ComponentModel.ISupportInitialize)( this.data_table ) ).BeginInit();
         ( (System.ComponentModel.ISupportInitialize)( this.folder_txt.Properties ) ).BeginInit();
         ( (System.ComponentModel.ISupportInitialize)( this.chooser_grp ) ).BeginInit();
         this.chooser_grp.SuspendLayout();
         ( (System.ComponentModel.ISupportInitialize)( this.progress.Properties ) ).BeginInit();
         this.SuspendLayout();
         // 
         // docs_lbl
         // 
         this.docs_lbl.AutoSize = true;
         this.docs_lbl.Location = new System.Drawing.Point( 12, 15 );
         this.docs_lbl.Name = "docs_lbl";
         this.docs_lbl.Size = new System.Drawing.Size( 403, 13 );
         this.docs_lbl.TabIndex = 0;
         this.docs_lbl.Text = "Укажите документы, чей документооборот которых необходимо отправить:";
         // 
         // data_table
         // 
         this.data_table.AllowUserToAddRows = false;
         this.data_table.AllowUserToDeleteRows = false;
         this.data_table.AllowUserToResizeRows = false;
         dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
         dataGridViewCellStyle1.Font = new System.Drawing.Font( "Tahoma", 8.25F );
         dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
         dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
         this.data_table.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
         this.data_table.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.data_table.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.Column5,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column6,
            this.Column7} );
         this.data_table.Location = new System.Drawing.Point( 12, 31 );
         this.data_table.Name = "data_table";
         this.data_table.RowHeadersVisible = false;
         this.data_table.Size = new System.Drawing.Size( 791, 160 );
         this.data_table.TabIndex = 1;
         // 
         // Column5
         // 
         dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb( 224, 224, 224 );
         dataGridViewCellStyle2.NullValue = false;
         this.Column5.DefaultCellStyle = dataGridViewCellStyle2;
         this.Column5.HeaderText = "";
         this.Column5.Name = "Column5";
         this.Column5.Width = 30;
         // 
         // Column1
         // 
         dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb( 224, 224, 224 );
         this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
         this.Column1.HeaderText = "Документ";
         this.Column1.Name = "Column1";
         this.Column1.ReadOnly = true;
         this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.Column1.Width = 400;
         // 
         // Column2
         // 
         dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb( 224, 224, 224 );
         this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
         this.Column2.HeaderText = "№ экземпляра";
         this.Column2.Name = "Column2";
         this.Column2.ReadOnly = true;
         this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.Column2.Width = 70;
         // 
         // Column3
         // 
         dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb( 224, 224, 224 );
         this.Column3.DefaultCellStyle = dataGridViewCellStyle5;
         this.Column3.HeaderText = "№ уточнения";
         this.Column3.Name = "Column3";
         this.Column3.ReadOnly = true;
         this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.Column3.Width = 70;
         // 
         // Column4
         // 
         dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb( 224, 224, 224 );
         this.Column4.DefaultCellStyle = dataGridViewCellStyle6;
         this.Column4.HeaderText = "Период";
         this.Column4.Name = "Column4";
         this.Column4.ReadOnly = true;
         this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.Column4.Width = 150;
         // 
         // Column6
         // 
         this.Column6.HeaderText = "Ссылка на документ";
         this.Column6.Name = "Column6";
         this.Column6.ReadOnly = true;
         this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.Column6.Visible = false;
         // 
         // Column7
         // 
         this.Column7.HeaderText = "Тип документа";
         this.Column7.Name = "Column7";
         this.Column7.ReadOnly = true;
         this.Column7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.Column7.Visible = false;
         // 
         // select_btn
         // 
         this.select_btn.Location = new System.Drawing.Point( 12, 202 );
         this.select_btn.Name = "select_btn";
         this.select_btn.Size = new System.Drawing.Size( 159, 29 );
         this.select_btn.TabIndex = 2;
         this.select_btn.Text = "Выделить всё";
         this.select_btn.Click += new System.EventHandler( this.select_btn_Click );
         // 
         // deselect_btn
         // 
         this.deselect_btn.Location = new System.Drawing.Point( 182, 202 );
         this.deselect_btn.Name = "deselect_btn";
         this.deselect_btn.Size = new System.Drawing.Size( 159, 29 );
         this.deselect_btn.TabIndex = 2;
         this.deselect_btn.Text = "Снять все отметки";
         this.deselect_btn.Click += new System.EventHandler( this.deselect_btn_Click );
         // 
         // otmena_btn
         // 
         this.otmena_btn.Image = ( (System.Drawing.Image)( resources.GetObject( "otmena_btn.Image" ) ) );
         this.otmena_btn.Location = new System.Drawing.Point( 674, 442 );
         this.otmena_btn.Name = "otmena_btn";
         this.otmena_btn.Size = new System.Drawing.Size( 128, 29 );
         this.otmena_btn.TabIndex = 2;
         this.otmena_btn.Text = "Отмена";
         this.otmena_btn.Click += new System.EventHandler( this.otmena_btn_Click );
         // 
         // save_btn
         // 
         this.save_btn.Image = ( (System.Drawing.Image)( resources.GetObject( "save_btn.Image" ) ) );
         this.save_btn.Location = new System.Drawing.Point( 533, 442 );
         this.save_btn.Name = "save_btn";
         this.save_btn.Size = new System.Drawing.Size( 128, 29 );
         this.save_btn.TabIndex = 2;
         this.save_btn.Text = "Выгрузить";
         this.save_btn.Click += new System.EventHandler( this.save_btn_Click );
         // 
         // change_folder_btn
         // 
         this.change_folder_btn.Location = new System.Drawing.Point( 768, 406 );
         this.change_folder_btn.Name = "change_folder_btn";
         this.change_folder_btn.Size = new System.Drawing.Size( 32, 23 );
         this.change_folder_btn.TabIndex = 6;
         this.change_folder_btn.Text = "...";
         this.change_folder_btn.Click += new System.EventHandler( this.change_folder_btn_Click );
         // 
         // folder_txt
         // 
         this.folder_txt.Location = new System.Drawing.Point( 140, 409 );
         this.folder_txt.Name = "folder_txt";
         this.folder_txt.Properties.ReadOnly = true;
         this.folder_txt.Size = new System.Drawing.Size( 622, 20 );
         this.folder_txt.TabIndex = 5;
         // 
         // foldersave_lbl
         // 
         this.foldersave_lbl.Location = new System.Drawing.Point( 15, 411 );
         this.foldersave_lbl.Name = "foldersave_lbl";
         this.foldersave_lbl.Size = new System.Drawing.Size( 119, 13 );
         this.foldersave_lbl.TabIndex = 4;
         this.foldersave_lbl.Text = "Папка для сохранения:";
         // 
         // descr_lbl
         // 
         this.descr_lbl.Appearance.ForeColor = System.Drawing.Color.Green;
         this.descr_lbl.Appearance.Options.UseForeColor = true;
         this.descr_lbl.Location = new System.Drawing.Point( 15, 249 );
         this.descr_lbl.Name = "descr_lbl";
         this.descr_lbl.Size = new System.Drawing.Size( 668, 13 );
         this.descr_lbl.TabIndex = 4;
         this.descr_lbl.Text = "Формирование файла, содержащего запакованную в zip-архив папку с файлами отчетности и всех подтверждающих документов";
         // 
         // chooser_grp
         // 
         this.chooser_grp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
         this.chooser_grp.Controls.Add( this.big_packet_radio );
         this.chooser_grp.Controls.Add( this.small_packet_radio );
         this.chooser_grp.Location = new System.Drawing.Point( 15, 280 );
         this.chooser_grp.Name = "chooser_grp";
         this.chooser_grp.Size = new System.Drawing.Size( 469, 105 );
         this.chooser_grp.TabIndex = 8;
         this.chooser_grp.Text = "Состав пакета документов";
         // 
         // big_packet_radio
         // 
         this.big_packet_radio.AutoSize = true;
         this.big_packet_radio.Location = new System.Drawing.Point( 19, 71 );
         this.big_packet_radio.Name = "big_packet_radio";
         this.big_packet_radio.Size = new System.Drawing.Size( 179, 17 );
         this.big_packet_radio.TabIndex = 0;
         this.big_packet_radio.TabStop = true;
         this.big_packet_radio.Text = "Все файлы документооборота";
         this.big_packet_radio.UseVisualStyleBackColor = true;
         this.big_packet_radio.CheckedChanged += new System.EventHandler( this.big_packet_radio_CheckedChanged );
         // 
         // small_packet_radio
         // 
         this.small_packet_radio.AutoSize = true;
         this.small_packet_radio.Location = new System.Drawing.Point( 19, 35 );
         this.small_packet_radio.Name = "small_packet_radio";
         this.small_packet_radio.Size = new System.Drawing.Size( 419, 17 );
         this.small_packet_radio.TabIndex = 0;
         this.small_packet_radio.TabStop = true;
         this.small_packet_radio.Text = "Только отчет и основные подтверждающие файлы (по рекомендациям ФНС)";
         this.small_packet_radio.UseVisualStyleBackColor = true;
         this.small_packet_radio.CheckedChanged += new System.EventHandler( this.small_packet_radio_CheckedChanged );
         // 
         // progress
         // 
         this.progress.Location = new System.Drawing.Point( 12, 460 );
         this.progress.Name = "progress";
         this.progress.Size = new System.Drawing.Size( 501, 10 );
         this.progress.TabIndex = 10;
         // 
         // progress_lbl
         // 
         this.progress_lbl.Location = new System.Drawing.Point( 173, 442 );
         this.progress_lbl.Name = "progress_lbl";
         this.progress_lbl.Size = new System.Drawing.Size( 185, 13 );
         this.progress_lbl.TabIndex = 9;
         this.progress_lbl.Text = "Идёт выгрузка (сохранено 1 из 1)...";
         // 
         // KELite_Packet_Bank
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size( 815, 482 );
         this.ControlBox = false;
         this.Controls.Add( this.progress );
         this.Controls.Add( this.progress_lbl );
         this.Controls.Add( this.chooser_grp );
         this.Controls.Add( this.change_folder_btn );
         this.Controls.Add( this.folder_txt );
         this.Controls.Add( this.descr_lbl );
         this.Controls.Add( this.foldersave_lbl );
         this.Controls.Add( this.save_btn );
         this.Controls.Add( this.otmena_btn );
         this.Controls.Add( this.deselect_btn );
         this.Controls.Add( this.select_btn );
         this.Controls.Add( this.data_table );
         this.Controls.Add( this.docs_lbl );
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "KELite_Packet_Bank";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Сформировать пакет документов для отправки в банк или по другому месту требования";
         ( (System.ComponentModel.ISupportInitialize)( this.data_table ) ).EndInit();
         ( (System.ComponentModel.ISupportInitialize)( this.folder_txt.Properties ) ).EndInit();
         ( (System.ComponentModel.ISupportInitialize)( this.chooser_grp ) ).EndInit();
         this.chooser_grp.ResumeLayout( false );
         this.chooser_grp.PerformLayout();
         ( (System.ComponentModel.ISupportInitialize)( this.progress.Properties ) ).EndInit();
         this.ResumeLayout( false );
         this.PerformLayout();
      }

      private System.Windows.Forms.Label docs_lbl;
      private System.Windows.Forms.DataGridView data_table;
      private DevExpress.XtraEditors.SimpleButton select_btn;
      private DevExpress.XtraEditors.SimpleButton deselect_btn;
      private DevExpress.XtraEditors.SimpleButton otmena_btn;
      private DevExpress.XtraEditors.SimpleButton save_btn;
      private DevExpress.XtraEditors.SimpleButton change_folder_btn;
      private DevExpress.XtraEditors.TextEdit folder_txt;
      private DevExpress.XtraEditors.LabelControl foldersave_lbl;
      private DevExpress.XtraEditors.LabelControl descr_lbl;
      private DevExpress.XtraEditors.GroupControl chooser_grp;
      private System.Windows.Forms.RadioButton big_packet_radio;
      private System.Windows.Forms.RadioButton small_packet_radio;
      private System.Windows.Forms.DataGridViewCheckBoxColumn Column5;
      private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
      private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
      private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
      private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
      private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
      private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
      private DevExpress.XtraEditors.ProgressBarControl progress;
      private DevExpress.XtraEditors.LabelControl progress_lbl;
   }
}
