using System.Windows.Forms;

namespace DrasaVex.Client.Security.Admin
{
    partial class AdminEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraBars.Navigation.TabPane tabPane;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tpCommonInfo;
        private DevExpress.XtraEditors.CheckEdit ceDisabled;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit tedFirstName;
        private DevExpress.XtraEditors.TextEdit tedPatrName;
        private DevExpress.XtraEditors.TextEdit tedLastName;
        private DevExpress.XtraEditors.TextEdit tedPasswordConfirm;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit tedPassword;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit tedUserName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.BindingSource userEditBindingSource;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminEditForm));
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tabPane = new DevExpress.XtraBars.Navigation.TabPane();
            this.tpCommonInfo = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.ceDisabled = new DevExpress.XtraEditors.CheckEdit();
            this.userEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tedFirstName = new DevExpress.XtraEditors.TextEdit();
            this.tedPatrName = new DevExpress.XtraEditors.TextEdit();
            this.tedLastName = new DevExpress.XtraEditors.TextEdit();
            this.tedPasswordConfirm = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tedPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tedUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane)).BeginInit();
            this.tabPane.SuspendLayout();
            this.tpCommonInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceDisabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userEditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPatrName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPasswordConfirm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedUserName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnOk.Location = new System.Drawing.Point(550, 164);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "ОК";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnCancel.Location = new System.Drawing.Point(656, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabPane
            // 
            this.tabPane.Controls.Add(this.tpCommonInfo);
            this.tabPane.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabPane.Location = new System.Drawing.Point(0, 0);
            this.tabPane.Name = "tabPane";
            this.tabPane.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tpCommonInfo});
            this.tabPane.RegularSize = new System.Drawing.Size(775, 158);
            this.tabPane.SelectedPage = this.tpCommonInfo;
            this.tabPane.Size = new System.Drawing.Size(775, 158);
            this.tabPane.TabIndex = 2;
            this.tabPane.Text = "tabPane1";
            // 
            // tpCommonInfo
            // 
            this.tpCommonInfo.Caption = "Общие сведения";
            this.tpCommonInfo.Controls.Add(this.ceDisabled);
            this.tpCommonInfo.Controls.Add(this.labelControl5);
            this.tpCommonInfo.Controls.Add(this.memoEdit1);
            this.tpCommonInfo.Controls.Add(this.labelControl4);
            this.tpCommonInfo.Controls.Add(this.tedFirstName);
            this.tpCommonInfo.Controls.Add(this.tedPatrName);
            this.tpCommonInfo.Controls.Add(this.tedLastName);
            this.tpCommonInfo.Controls.Add(this.tedPasswordConfirm);
            this.tpCommonInfo.Controls.Add(this.labelControl3);
            this.tpCommonInfo.Controls.Add(this.tedPassword);
            this.tpCommonInfo.Controls.Add(this.labelControl2);
            this.tpCommonInfo.Controls.Add(this.tedUserName);
            this.tpCommonInfo.Controls.Add(this.labelControl1);
            this.tpCommonInfo.Name = "tpCommonInfo";
            this.tpCommonInfo.Size = new System.Drawing.Size(757, 113);
            // 
            // ceDisabled
            // 
            this.ceDisabled.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "Disabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceDisabled.Location = new System.Drawing.Point(82, 84);
            this.ceDisabled.Name = "ceDisabled";
            this.ceDisabled.Properties.Caption = "Заблокированный администратор";
            this.ceDisabled.Size = new System.Drawing.Size(201, 19);
            this.ceDisabled.TabIndex = 12;
            // 
            // userEditBindingSource
            // 
            this.userEditBindingSource.DataSource = typeof(DrasaVex.Domain.Security.User.Edit.UserEdit);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(313, 32);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(67, 13);
            this.labelControl5.TabIndex = 11;
            this.labelControl5.Text = "Комментарий";
            // 
            // memoEdit1
            // 
            this.memoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "Comment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.memoEdit1.Location = new System.Drawing.Point(386, 29);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.AcceptsReturn = false;
            this.memoEdit1.Properties.MaxLength = 500;
            this.memoEdit1.Size = new System.Drawing.Size(361, 74);
            this.memoEdit1.TabIndex = 10;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(357, 6);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(23, 13);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "ФИО";
            // 
            // tedFirstName
            // 
            this.tedFirstName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "FirstName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedFirstName.Location = new System.Drawing.Point(509, 3);
            this.tedFirstName.Name = "tedFirstName";
            this.tedFirstName.Properties.MaxLength = 255;
            this.tedFirstName.Size = new System.Drawing.Size(116, 20);
            this.tedFirstName.TabIndex = 8;
            // 
            // tedPatrName
            // 
            this.tedPatrName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "PatrName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedPatrName.Location = new System.Drawing.Point(631, 3);
            this.tedPatrName.Name = "tedPatrName";
            this.tedPatrName.Properties.MaxLength = 255;
            this.tedPatrName.Size = new System.Drawing.Size(116, 20);
            this.tedPatrName.TabIndex = 7;
            // 
            // tedLastName
            // 
            this.tedLastName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "LastName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedLastName.Location = new System.Drawing.Point(387, 3);
            this.tedLastName.Name = "tedLastName";
            this.tedLastName.Properties.MaxLength = 255;
            this.tedLastName.Size = new System.Drawing.Size(116, 20);
            this.tedLastName.TabIndex = 6;
            // 
            // tedPasswordConfirm
            // 
            this.tedPasswordConfirm.Location = new System.Drawing.Point(82, 55);
            this.tedPasswordConfirm.Name = "tedPasswordConfirm";
            this.tedPasswordConfirm.Properties.MaxLength = 255;
            this.tedPasswordConfirm.Properties.PasswordChar = '*';
            this.tedPasswordConfirm.Properties.ReadOnly = true;
            this.tedPasswordConfirm.Size = new System.Drawing.Size(159, 20);
            this.tedPasswordConfirm.TabIndex = 5;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(4, 58);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(76, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Повтор пароля";
            // 
            // tedPassword
            // 
            this.tedPassword.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "Password", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedPassword.Location = new System.Drawing.Point(82, 29);
            this.tedPassword.Name = "tedPassword";
            this.tedPassword.Properties.MaxLength = 255;
            this.tedPassword.Properties.PasswordChar = '*';
            this.tedPassword.Size = new System.Drawing.Size(159, 20);
            this.tedPassword.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(39, 32);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(37, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Пароль";
            // 
            // tedUserName
            // 
            this.tedUserName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedUserName.Location = new System.Drawing.Point(82, 3);
            this.tedUserName.Name = "tedUserName";
            this.tedUserName.Properties.MaxLength = 255;
            this.tedUserName.Size = new System.Drawing.Size(159, 20);
            this.tedUserName.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(4, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Пользователь";
            // 
            // AdminEditForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(775, 203);
            this.Controls.Add(this.tabPane);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AdminEditForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AdminEditForm_FormClosed);
            this.Load += new System.EventHandler(this.UserEditForm_Load);
            this.Shown += new System.EventHandler(this.AdminEditForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane)).EndInit();
            this.tabPane.ResumeLayout(false);
            this.tpCommonInfo.ResumeLayout(false);
            this.tpCommonInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceDisabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPatrName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPasswordConfirm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedUserName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
