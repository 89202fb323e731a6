namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.SearchInReportPartDialog
{
    partial class FindForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.QueryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FindButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.WholeStringRadioBtn = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.StartWithRadioBtn = new DevExpress.XtraEditors.CheckEdit();
            this.ContainsRadioBtn = new DevExpress.XtraEditors.CheckEdit();
            this.InAllDynPartsChckBx = new DevExpress.XtraEditors.CheckEdit();
            this.findSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.QueryTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WholeStringRadioBtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StartWithRadioBtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainsRadioBtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InAllDynPartsChckBx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findSettingsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(31, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Найти";
            // 
            // QueryTextEdit
            // 
            this.QueryTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.findSettingsBindingSource, "Query", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.QueryTextEdit.Location = new System.Drawing.Point(50, 10);
            this.QueryTextEdit.Name = "QueryTextEdit";
            this.QueryTextEdit.Size = new System.Drawing.Size(341, 20);
            this.QueryTextEdit.TabIndex = 0;
            // 
            // FindButton
            // 
            this.FindButton.Image = ((System.Drawing.Image)(resources.GetObject("FindButton.Image")));
            this.FindButton.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.FindButton.Location = new System.Drawing.Point(173, 194);
            this.FindButton.Name = "FindButton";
            this.FindButton.Size = new System.Drawing.Size(100, 25);
            this.FindButton.TabIndex = 2;
            this.FindButton.Text = "Найти";
            this.FindButton.Click += new System.EventHandler(this.FindButton_Click);
            // 
            // CancelSimpleButton
            // 
            this.CancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("CancelSimpleButton.Image")));
            this.CancelSimpleButton.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.CancelSimpleButton.Location = new System.Drawing.Point(291, 194);
            this.CancelSimpleButton.Name = "CancelSimpleButton";
            this.CancelSimpleButton.Size = new System.Drawing.Size(100, 25);
            this.CancelSimpleButton.TabIndex = 3;
            this.CancelSimpleButton.Text = "Отмена";
            this.CancelSimpleButton.Click += new System.EventHandler(this.CancelSimpleButton_Click);
            // 
            // WholeStringRadioBtn
            // 
            this.WholeStringRadioBtn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.findSettingsBindingSource, "WholeString", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.WholeStringRadioBtn.Location = new System.Drawing.Point(5, 54);
            this.WholeStringRadioBtn.Name = "WholeStringRadioBtn";
            this.WholeStringRadioBtn.Properties.Caption = "Точное совпадение с введенной строкой";
            this.WholeStringRadioBtn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.WholeStringRadioBtn.Properties.RadioGroupIndex = 0;
            this.WholeStringRadioBtn.Size = new System.Drawing.Size(335, 19);
            this.WholeStringRadioBtn.TabIndex = 0;
            this.WholeStringRadioBtn.TabStop = false;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.groupControl1);
            this.groupControl2.Controls.Add(this.InAllDynPartsChckBx);
            this.groupControl2.Location = new System.Drawing.Point(12, 45);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(377, 134);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Параметры поиска";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.StartWithRadioBtn);
            this.groupControl1.Controls.Add(this.ContainsRadioBtn);
            this.groupControl1.Controls.Add(this.WholeStringRadioBtn);
            this.groupControl1.Location = new System.Drawing.Point(13, 23);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(350, 78);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "groupControl1";
            // 
            // StartWithRadioBtn
            // 
            this.StartWithRadioBtn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.findSettingsBindingSource, "StartWith", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.StartWithRadioBtn.Location = new System.Drawing.Point(5, 29);
            this.StartWithRadioBtn.Name = "StartWithRadioBtn";
            this.StartWithRadioBtn.Properties.Caption = "Начинается с введенной строки";
            this.StartWithRadioBtn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.StartWithRadioBtn.Properties.RadioGroupIndex = 0;
            this.StartWithRadioBtn.Size = new System.Drawing.Size(335, 19);
            this.StartWithRadioBtn.TabIndex = 2;
            this.StartWithRadioBtn.TabStop = false;
            // 
            // ContainsRadioBtn
            // 
            this.ContainsRadioBtn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.findSettingsBindingSource, "Contains", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ContainsRadioBtn.EditValue = true;
            this.ContainsRadioBtn.Location = new System.Drawing.Point(5, 4);
            this.ContainsRadioBtn.Name = "ContainsRadioBtn";
            this.ContainsRadioBtn.Properties.Caption = "Содержит введенную строку";
            this.ContainsRadioBtn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ContainsRadioBtn.Properties.RadioGroupIndex = 0;
            this.ContainsRadioBtn.Size = new System.Drawing.Size(335, 19);
            this.ContainsRadioBtn.TabIndex = 1;
            // 
            // InAllDynPartsChckBx
            // 
            this.InAllDynPartsChckBx.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.findSettingsBindingSource, "InAllDynParts", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.InAllDynPartsChckBx.Location = new System.Drawing.Point(18, 107);
            this.InAllDynPartsChckBx.Name = "InAllDynPartsChckBx";
            this.InAllDynPartsChckBx.Properties.Caption = "На всех динамических листах текущего раздела документа";
            this.InAllDynPartsChckBx.Size = new System.Drawing.Size(335, 19);
            this.InAllDynPartsChckBx.TabIndex = 1;
            // 
            // findSettingsBindingSource
            // 
            this.findSettingsBindingSource.DataSource = typeof(DrasaVex.Client.Main.Module.Interface.FindSettings);
            // 
            // FindForm
            // 
            this.AcceptButton = this.FindButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelSimpleButton;
            this.ClientSize = new System.Drawing.Size(401, 232);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.CancelSimpleButton);
            this.Controls.Add(this.FindButton);
            this.Controls.Add(this.QueryTextEdit);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Найти";
            ((System.ComponentModel.ISupportInitialize)(this.QueryTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WholeStringRadioBtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StartWithRadioBtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainsRadioBtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InAllDynPartsChckBx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findSettingsBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit QueryTextEdit;
        private DevExpress.XtraEditors.SimpleButton FindButton;
        private DevExpress.XtraEditors.SimpleButton CancelSimpleButton;
        private DevExpress.XtraEditors.CheckEdit WholeStringRadioBtn;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.BindingSource findSettingsBindingSource;
        private DevExpress.XtraEditors.CheckEdit InAllDynPartsChckBx;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit StartWithRadioBtn;
        private DevExpress.XtraEditors.CheckEdit ContainsRadioBtn;
    }
}
