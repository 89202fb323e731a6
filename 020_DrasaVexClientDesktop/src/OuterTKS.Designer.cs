namespace DrasaVex.Client.Desktop
{
    partial class OuterTKS
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OuterTKS));
            this.status_combo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.status_label = new DevExpress.XtraEditors.LabelControl();
            this.close_btn = new DevExpress.XtraEditors.SimpleButton();
            this.way_combo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.way_label = new DevExpress.XtraEditors.LabelControl();
            this.save_btn = new DevExpress.XtraEditors.SimpleButton();
            this.prim_label = new DevExpress.XtraEditors.LabelControl();
            this.prim_text = new DevExpress.XtraEditors.TextEdit();
            this.change_date_label = new DevExpress.XtraEditors.LabelControl();
            this.change_status_data = new DevExpress.XtraEditors.DateEdit();
            this.today_btn = new DevExpress.XtraEditors.SimpleButton();
            this.delete_btn = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.status_combo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.way_combo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prim_text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.change_status_data.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.change_status_data.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // status_combo
            // 
            this.status_combo.Location = new System.Drawing.Point(227, 34);
            this.status_combo.Name = "status_combo";
            this.status_combo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.status_combo.Properties.Items.AddRange(new object[] {
            "Отправлен",
            "Доставлен",
            "Принят",
            "Отказ"});
            this.status_combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.status_combo.Size = new System.Drawing.Size(251, 20);
            this.status_combo.TabIndex = 4;
            // 
            // status_label
            // 
            this.status_label.Location = new System.Drawing.Point(33, 37);
            this.status_label.Name = "status_label";
            this.status_label.Size = new System.Drawing.Size(78, 13);
            this.status_label.TabIndex = 3;
            this.status_label.Text = "Статус по ТКС:";
            // 
            // close_btn
            // 
            this.close_btn.Image = ((System.Drawing.Image)(resources.GetObject("close_btn.Image")));
            this.close_btn.Location = new System.Drawing.Point(351, 217);
            this.close_btn.Name = "close_btn";
            this.close_btn.Size = new System.Drawing.Size(127, 33);
            this.close_btn.TabIndex = 5;
            this.close_btn.Text = "Выход";
            this.close_btn.Click += new System.EventHandler(this.close_btn_Click);
            // 
            // way_combo
            // 
            this.way_combo.Location = new System.Drawing.Point(227, 79);
            this.way_combo.Name = "way_combo";
            this.way_combo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.way_combo.Size = new System.Drawing.Size(251, 20);
            this.way_combo.TabIndex = 7;
            // 
            // way_label
            // 
            this.way_label.Location = new System.Drawing.Point(33, 82);
            this.way_label.Name = "way_label";
            this.way_label.Size = new System.Drawing.Size(91, 13);
            this.way_label.TabIndex = 6;
            this.way_label.Text = "Способ отправки:";
            // 
            // save_btn
            // 
            this.save_btn.Image = ((System.Drawing.Image)(resources.GetObject("save_btn.Image")));
            this.save_btn.Location = new System.Drawing.Point(33, 214);
            this.save_btn.Name = "save_btn";
            this.save_btn.Size = new System.Drawing.Size(127, 36);
            this.save_btn.TabIndex = 8;
            this.save_btn.Text = "Сохранить";
            this.save_btn.Click += new System.EventHandler(this.save_btn_Click);
            // 
            // prim_label
            // 
            this.prim_label.Location = new System.Drawing.Point(33, 168);
            this.prim_label.Name = "prim_label";
            this.prim_label.Size = new System.Drawing.Size(65, 13);
            this.prim_label.TabIndex = 10;
            this.prim_label.Text = "Примечание:";
            // 
            // prim_text
            // 
            this.prim_text.Location = new System.Drawing.Point(227, 165);
            this.prim_text.Name = "prim_text";
            this.prim_text.Size = new System.Drawing.Size(251, 20);
            this.prim_text.TabIndex = 9;
            // 
            // change_date_label
            // 
            this.change_date_label.Location = new System.Drawing.Point(33, 126);
            this.change_date_label.Name = "change_date_label";
            this.change_date_label.Size = new System.Drawing.Size(129, 13);
            this.change_date_label.TabIndex = 12;
            this.change_date_label.Text = "Дата изменения статуса:";
            // 
            // change_status_data
            // 
            this.change_status_data.EditValue = null;
            this.change_status_data.Location = new System.Drawing.Point(228, 123);
            this.change_status_data.Name = "change_status_data";
            this.change_status_data.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.change_status_data.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.change_status_data.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.change_status_data.Size = new System.Drawing.Size(130, 20);
            this.change_status_data.TabIndex = 13;
            // 
            // today_btn
            // 
            this.today_btn.Location = new System.Drawing.Point(374, 121);
            this.today_btn.Name = "today_btn";
            this.today_btn.Size = new System.Drawing.Size(104, 23);
            this.today_btn.TabIndex = 14;
            this.today_btn.Text = "Сегодня";
            this.today_btn.Click += new System.EventHandler(this.today_btn_Click);
            // 
            // delete_btn
            // 
            this.delete_btn.Image = ((System.Drawing.Image)(resources.GetObject("delete_btn.Image")));
            this.delete_btn.Location = new System.Drawing.Point(194, 215);
            this.delete_btn.Name = "delete_btn";
            this.delete_btn.Size = new System.Drawing.Size(127, 33);
            this.delete_btn.TabIndex = 15;
            this.delete_btn.Text = "Удалить";
            this.delete_btn.Click += new System.EventHandler(this.delete_btn_Click);
            // 
            // OuterTKS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 275);
            this.Controls.Add(this.delete_btn);
            this.Controls.Add(this.today_btn);
            this.Controls.Add(this.change_status_data);
            this.Controls.Add(this.change_date_label);
            this.Controls.Add(this.prim_label);
            this.Controls.Add(this.prim_text);
            this.Controls.Add(this.save_btn);
            this.Controls.Add(this.way_combo);
            this.Controls.Add(this.way_label);
            this.Controls.Add(this.close_btn);
            this.Controls.Add(this.status_combo);
            this.Controls.Add(this.status_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OuterTKS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Изменить статус по ТКС";
            ((System.ComponentModel.ISupportInitialize)(this.status_combo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.way_combo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prim_text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.change_status_data.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.change_status_data.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit status_combo;
        private DevExpress.XtraEditors.LabelControl status_label;
        private DevExpress.XtraEditors.SimpleButton close_btn;
        private DevExpress.XtraEditors.ComboBoxEdit way_combo;
        private DevExpress.XtraEditors.LabelControl way_label;
        private DevExpress.XtraEditors.SimpleButton save_btn;
        private DevExpress.XtraEditors.LabelControl prim_label;
        private DevExpress.XtraEditors.TextEdit prim_text;
        private DevExpress.XtraEditors.LabelControl change_date_label;
        private DevExpress.XtraEditors.DateEdit change_status_data;
        private DevExpress.XtraEditors.SimpleButton today_btn;
        private DevExpress.XtraEditors.SimpleButton delete_btn;
    }
}
