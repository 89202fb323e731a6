namespace DrasaVex.Client.Desktop
{
    partial class Import_Rule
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
            this.Exit_Button = new DevExpress.XtraEditors.SimpleButton();
            this.Save_Rule_Button = new DevExpress.XtraEditors.SimpleButton();
            this.Delete_Rule_Button = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.col1_combo = new System.Windows.Forms.ComboBox();
            this.col2_combo = new System.Windows.Forms.ComboBox();
            this.Excel_Column_Combo = new System.Windows.Forms.ComboBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.separator_type_combo = new System.Windows.Forms.ComboBox();
            this.Cell2_Check = new DevExpress.XtraEditors.CheckEdit();
            this.separator_value_text = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.date_separator_text = new DevExpress.XtraEditors.TextEdit();
            this.If_Date_Present_Check = new DevExpress.XtraEditors.CheckEdit();
            this.If_Date_Not_Present_Check = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.Cell2_Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separator_value_text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_separator_text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.If_Date_Present_Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.If_Date_Not_Present_Check.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Exit_Button
            // 
            this.Exit_Button.Location = new System.Drawing.Point(792, 179);
            this.Exit_Button.Name = "Exit_Button";
            this.Exit_Button.Size = new System.Drawing.Size(175, 26);
            this.Exit_Button.TabIndex = 0;
            this.Exit_Button.Text = "Отмена";
            this.Exit_Button.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // Save_Rule_Button
            // 
            this.Save_Rule_Button.Location = new System.Drawing.Point(12, 179);
            this.Save_Rule_Button.Name = "Save_Rule_Button";
            this.Save_Rule_Button.Size = new System.Drawing.Size(175, 26);
            this.Save_Rule_Button.TabIndex = 0;
            this.Save_Rule_Button.Text = "Сохранить правило";
            this.Save_Rule_Button.Click += new System.EventHandler(this.Save_Rule_Button_Click);
            // 
            // Delete_Rule_Button
            // 
            this.Delete_Rule_Button.Location = new System.Drawing.Point(409, 179);
            this.Delete_Rule_Button.Name = "Delete_Rule_Button";
            this.Delete_Rule_Button.Size = new System.Drawing.Size(175, 26);
            this.Delete_Rule_Button.TabIndex = 0;
            this.Delete_Rule_Button.Text = "Удалить правило";
            this.Delete_Rule_Button.Click += new System.EventHandler(this.Delete_Rule_Button_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(792, 12);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(175, 22);
            this.simpleButton4.TabIndex = 0;
            this.simpleButton4.Text = "Помощь";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // col1_combo
            // 
            this.col1_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.col1_combo.FormattingEnabled = true;
            this.col1_combo.Location = new System.Drawing.Point(103, 47);
            this.col1_combo.Name = "col1_combo";
            this.col1_combo.Size = new System.Drawing.Size(864, 21);
            this.col1_combo.TabIndex = 1;
            // 
            // col2_combo
            // 
            this.col2_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.col2_combo.FormattingEnabled = true;
            this.col2_combo.Location = new System.Drawing.Point(103, 83);
            this.col2_combo.Name = "col2_combo";
            this.col2_combo.Size = new System.Drawing.Size(864, 21);
            this.col2_combo.TabIndex = 1;
            // 
            // Excel_Column_Combo
            // 
            this.Excel_Column_Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Excel_Column_Combo.FormattingEnabled = true;
            this.Excel_Column_Combo.Location = new System.Drawing.Point(12, 47);
            this.Excel_Column_Combo.Name = "Excel_Column_Combo";
            this.Excel_Column_Combo.Size = new System.Drawing.Size(51, 21);
            this.Excel_Column_Combo.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(75, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Столбец Excel:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(103, 24);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(102, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Столбец Баланс-2Н:";
            // 
            // separator_type_combo
            // 
            this.separator_type_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.separator_type_combo.FormattingEnabled = true;
            this.separator_type_combo.Items.AddRange(new object[] {
            "Символ/Строка",
            "Множество",
            "Пробел",
            "Перенос строки"});
            this.separator_type_combo.Location = new System.Drawing.Point(856, 116);
            this.separator_type_combo.Name = "separator_type_combo";
            this.separator_type_combo.Size = new System.Drawing.Size(111, 21);
            this.separator_type_combo.TabIndex = 1;
            // 
            // Cell2_Check
            // 
            this.Cell2_Check.Location = new System.Drawing.Point(974, 83);
            this.Cell2_Check.Name = "Cell2_Check";
            this.Cell2_Check.Properties.Caption = "checkEdit1";
            this.Cell2_Check.Size = new System.Drawing.Size(16, 19);
            this.Cell2_Check.TabIndex = 3;
            this.Cell2_Check.CheckedChanged += new System.EventHandler(this.Cell2_Check_CheckedChanged);
            // 
            // separator_value_text
            // 
            this.separator_value_text.Location = new System.Drawing.Point(856, 146);
            this.separator_value_text.Name = "separator_value_text";
            this.separator_value_text.Size = new System.Drawing.Size(111, 20);
            this.separator_value_text.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(729, 149);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(121, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Значение разделителя:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(730, 119);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(91, 13);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Тип разделителя:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(409, 124);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(122, 13);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Разделитель для даты:";
            // 
            // date_separator_text
            // 
            this.date_separator_text.Location = new System.Drawing.Point(549, 121);
            this.date_separator_text.Name = "date_separator_text";
            this.date_separator_text.Size = new System.Drawing.Size(35, 20);
            this.date_separator_text.TabIndex = 4;
            // 
            // If_Date_Present_Check
            // 
            this.If_Date_Present_Check.Location = new System.Drawing.Point(12, 121);
            this.If_Date_Present_Check.Name = "If_Date_Present_Check";
            this.If_Date_Present_Check.Properties.Caption = "Применять, если в ячейке есть дата";
            this.If_Date_Present_Check.Size = new System.Drawing.Size(221, 19);
            this.If_Date_Present_Check.TabIndex = 5;
            this.If_Date_Present_Check.CheckedChanged += new System.EventHandler(this.If_Date_Present_Check_CheckedChanged);
            // 
            // If_Date_Not_Present_Check
            // 
            this.If_Date_Not_Present_Check.Location = new System.Drawing.Point(12, 143);
            this.If_Date_Not_Present_Check.Name = "If_Date_Not_Present_Check";
            this.If_Date_Not_Present_Check.Properties.Caption = "Применять, если в ячейке нет даты";
            this.If_Date_Not_Present_Check.Size = new System.Drawing.Size(221, 19);
            this.If_Date_Not_Present_Check.TabIndex = 5;
            this.If_Date_Not_Present_Check.CheckedChanged += new System.EventHandler(this.If_Date_Not_Present_Check_CheckedChanged);
            // 
            // Import_Rule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(996, 213);
            this.ControlBox = false;
            this.Controls.Add(this.If_Date_Not_Present_Check);
            this.Controls.Add(this.If_Date_Present_Check);
            this.Controls.Add(this.date_separator_text);
            this.Controls.Add(this.separator_value_text);
            this.Controls.Add(this.Cell2_Check);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.col2_combo);
            this.Controls.Add(this.separator_type_combo);
            this.Controls.Add(this.Excel_Column_Combo);
            this.Controls.Add(this.col1_combo);
            this.Controls.Add(this.Delete_Rule_Button);
            this.Controls.Add(this.Save_Rule_Button);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.Exit_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Import_Rule";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Редактор правил импорта";
            ((System.ComponentModel.ISupportInitialize)(this.Cell2_Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separator_value_text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_separator_text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.If_Date_Present_Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.If_Date_Not_Present_Check.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton Exit_Button;
        private DevExpress.XtraEditors.SimpleButton Save_Rule_Button;
        private DevExpress.XtraEditors.SimpleButton Delete_Rule_Button;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private System.Windows.Forms.ComboBox col1_combo;
        private System.Windows.Forms.ComboBox col2_combo;
        private System.Windows.Forms.ComboBox Excel_Column_Combo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.ComboBox separator_type_combo;
        private DevExpress.XtraEditors.CheckEdit Cell2_Check;
        private DevExpress.XtraEditors.TextEdit separator_value_text;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit date_separator_text;
        private DevExpress.XtraEditors.CheckEdit If_Date_Present_Check;
        private DevExpress.XtraEditors.CheckEdit If_Date_Not_Present_Check;
    }
}
