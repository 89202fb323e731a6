namespace DrasaVex.Client.Security.Admin {
    partial class UserEditForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserEditForm));
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.userRoleEditListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvRoles = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUserId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRoleId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRoleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRoleComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnDecPriority = new DevExpress.XtraEditors.SimpleButton();
            this.btnIncPriority = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddRole = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveRole = new DevExpress.XtraEditors.SimpleButton();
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
            this.cheDomainUser = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userRoleEditListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDisabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userEditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPatrName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPasswordConfirm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cheDomainUser.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnOk.Location = new System.Drawing.Point(554, 402);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 25);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "ОК";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnCancel.Location = new System.Drawing.Point(660, 402);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.gridControl2);
            this.groupControl1.Controls.Add(this.groupControl2);
            this.groupControl1.Controls.Add(this.btnAddRole);
            this.groupControl1.Controls.Add(this.btnRemoveRole);
            this.groupControl1.Location = new System.Drawing.Point(7, 134);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(753, 257);
            this.groupControl1.TabIndex = 9;
            this.groupControl1.Text = "Роли пользователя";
            // 
            // gridControl2
            // 
            this.gridControl2.DataSource = this.userRoleEditListBindingSource;
            this.gridControl2.Location = new System.Drawing.Point(5, 27);
            this.gridControl2.MainView = this.gvRoles;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridControl2.Size = new System.Drawing.Size(553, 230);
            this.gridControl2.TabIndex = 2;
            this.gridControl2.TabStop = false;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRoles});
            // 
            // userRoleEditListBindingSource
            // 
            this.userRoleEditListBindingSource.DataSource = typeof(DrasaVex.Domain.Security.UserRole.Edit.UserRoleEditList);
            // 
            // gvRoles
            // 
            this.gvRoles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUserId,
            this.colRoleId,
            this.colRoleName,
            this.colRoleComment,
            this.colOrder});
            this.gvRoles.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvRoles.GridControl = this.gridControl2;
            this.gvRoles.Name = "gvRoles";
            this.gvRoles.OptionsBehavior.Editable = false;
            this.gvRoles.OptionsBehavior.ReadOnly = true;
            this.gvRoles.OptionsCustomization.AllowColumnMoving = false;
            this.gvRoles.OptionsCustomization.AllowFilter = false;
            this.gvRoles.OptionsCustomization.AllowGroup = false;
            this.gvRoles.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvRoles.OptionsCustomization.AllowSort = false;
            this.gvRoles.OptionsMenu.EnableColumnMenu = false;
            this.gvRoles.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvRoles.OptionsView.EnableAppearanceEvenRow = true;
            this.gvRoles.OptionsView.ShowGroupPanel = false;
            this.gvRoles.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvRoles.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvRoles.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvRoles_FocusedRowChanged);
            // 
            // colUserId
            // 
            this.colUserId.FieldName = "UserId";
            this.colUserId.Name = "colUserId";
            // 
            // colRoleId
            // 
            this.colRoleId.FieldName = "RoleId";
            this.colRoleId.Name = "colRoleId";
            // 
            // colRoleName
            // 
            this.colRoleName.Caption = "Название роли";
            this.colRoleName.FieldName = "RoleName";
            this.colRoleName.Name = "colRoleName";
            this.colRoleName.Visible = true;
            this.colRoleName.VisibleIndex = 0;
            this.colRoleName.Width = 200;
            // 
            // colRoleComment
            // 
            this.colRoleComment.Caption = "Комментарий";
            this.colRoleComment.FieldName = "RoleComment";
            this.colRoleComment.Name = "colRoleComment";
            this.colRoleComment.Visible = true;
            this.colRoleComment.VisibleIndex = 1;
            this.colRoleComment.Width = 170;
            // 
            // colOrder
            // 
            this.colOrder.FieldName = "Order";
            this.colOrder.Name = "colOrder";
            this.colOrder.Width = 171;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.pictureBox1);
            this.groupControl2.Controls.Add(this.btnDecPriority);
            this.groupControl2.Controls.Add(this.btnIncPriority);
            this.groupControl2.Location = new System.Drawing.Point(567, 23);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(78, 229);
            this.groupControl2.TabIndex = 16;
            this.groupControl2.Text = "Приоритет";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DrasaVex.Client.Security.Properties.Resources.black_sort_dec;
            this.pictureBox1.Location = new System.Drawing.Point(9, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 100);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // btnDecPriority
            // 
            this.btnDecPriority.Image = ((System.Drawing.Image)(resources.GetObject("btnDecPriority.Image")));
            this.btnDecPriority.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDecPriority.Location = new System.Drawing.Point(44, 133);
            this.btnDecPriority.Name = "btnDecPriority";
            this.btnDecPriority.Size = new System.Drawing.Size(25, 25);
            this.btnDecPriority.TabIndex = 1;
            this.btnDecPriority.ToolTip = "Переместить на одну позицию вниз";
            this.btnDecPriority.Click += new System.EventHandler(this.btnDecPriority_Click);
            // 
            // btnIncPriority
            // 
            this.btnIncPriority.Image = ((System.Drawing.Image)(resources.GetObject("btnIncPriority.Image")));
            this.btnIncPriority.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnIncPriority.Location = new System.Drawing.Point(9, 133);
            this.btnIncPriority.Name = "btnIncPriority";
            this.btnIncPriority.Size = new System.Drawing.Size(25, 25);
            this.btnIncPriority.TabIndex = 0;
            this.btnIncPriority.ToolTip = "Переместить на одну позицию вверх";
            this.btnIncPriority.Click += new System.EventHandler(this.btnIncPriority_Click);
            // 
            // btnAddRole
            // 
            this.btnAddRole.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRole.Image")));
            this.btnAddRole.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnAddRole.Location = new System.Drawing.Point(648, 23);
            this.btnAddRole.Name = "btnAddRole";
            this.btnAddRole.Size = new System.Drawing.Size(100, 25);
            this.btnAddRole.TabIndex = 0;
            this.btnAddRole.Text = "Добавить";
            this.btnAddRole.Click += new System.EventHandler(this.btnAddRole_Click);
            // 
            // btnRemoveRole
            // 
            this.btnRemoveRole.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveRole.Image")));
            this.btnRemoveRole.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnRemoveRole.Location = new System.Drawing.Point(648, 54);
            this.btnRemoveRole.Name = "btnRemoveRole";
            this.btnRemoveRole.Size = new System.Drawing.Size(100, 25);
            this.btnRemoveRole.TabIndex = 1;
            this.btnRemoveRole.Text = "Удалить";
            this.btnRemoveRole.Click += new System.EventHandler(this.btnRemoveRole_Click);
            // 
            // ceDisabled
            // 
            this.ceDisabled.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "Disabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceDisabled.Location = new System.Drawing.Point(121, 109);
            this.ceDisabled.Name = "ceDisabled";
            this.ceDisabled.Properties.Caption = "Заблокированный пользователь";
            this.ceDisabled.Size = new System.Drawing.Size(201, 19);
            this.ceDisabled.TabIndex = 8;
            // 
            // userEditBindingSource
            // 
            this.userEditBindingSource.DataSource = typeof(DrasaVex.Domain.Security.User.Edit.UserEdit);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(321, 38);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(67, 13);
            this.labelControl5.TabIndex = 11;
            this.labelControl5.Text = "Комментарий";
            // 
            // memoEdit1
            // 
            this.memoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "Comment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.memoEdit1.Location = new System.Drawing.Point(394, 35);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.AcceptsReturn = false;
            this.memoEdit1.Properties.MaxLength = 500;
            this.memoEdit1.Size = new System.Drawing.Size(361, 74);
            this.memoEdit1.TabIndex = 6;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(365, 12);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(23, 13);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "ФИО";
            // 
            // tedFirstName
            // 
            this.tedFirstName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "FirstName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedFirstName.Location = new System.Drawing.Point(517, 9);
            this.tedFirstName.Name = "tedFirstName";
            this.tedFirstName.Properties.MaxLength = 255;
            this.tedFirstName.Size = new System.Drawing.Size(116, 20);
            this.tedFirstName.TabIndex = 4;
            // 
            // tedPatrName
            // 
            this.tedPatrName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "PatrName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedPatrName.Location = new System.Drawing.Point(639, 9);
            this.tedPatrName.Name = "tedPatrName";
            this.tedPatrName.Properties.MaxLength = 255;
            this.tedPatrName.Size = new System.Drawing.Size(116, 20);
            this.tedPatrName.TabIndex = 5;
            // 
            // tedLastName
            // 
            this.tedLastName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "LastName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedLastName.Location = new System.Drawing.Point(395, 9);
            this.tedLastName.Name = "tedLastName";
            this.tedLastName.Properties.MaxLength = 255;
            this.tedLastName.Size = new System.Drawing.Size(116, 20);
            this.tedLastName.TabIndex = 3;
            // 
            // tedPasswordConfirm
            // 
            this.tedPasswordConfirm.Location = new System.Drawing.Point(121, 61);
            this.tedPasswordConfirm.Name = "tedPasswordConfirm";
            this.tedPasswordConfirm.Properties.MaxLength = 255;
            this.tedPasswordConfirm.Properties.PasswordChar = '*';
            this.tedPasswordConfirm.Properties.ReadOnly = true;
            this.tedPasswordConfirm.Size = new System.Drawing.Size(159, 20);
            this.tedPasswordConfirm.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(39, 64);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(76, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Повтор пароля";
            // 
            // tedPassword
            // 
            this.tedPassword.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "Password", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedPassword.Location = new System.Drawing.Point(121, 35);
            this.tedPassword.Name = "tedPassword";
            this.tedPassword.Properties.MaxLength = 255;
            this.tedPassword.Properties.PasswordChar = '*';
            this.tedPassword.Size = new System.Drawing.Size(159, 20);
            this.tedPassword.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(78, 38);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(37, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Пароль";
            // 
            // tedUserName
            // 
            this.tedUserName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedUserName.Location = new System.Drawing.Point(121, 9);
            this.tedUserName.Name = "tedUserName";
            this.tedUserName.Properties.MaxLength = 255;
            this.tedUserName.Size = new System.Drawing.Size(159, 20);
            this.tedUserName.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(7, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(108, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Пользователь (Login)";
            // 
            // cheDomainUser
            // 
            this.cheDomainUser.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userEditBindingSource, "DomainUser", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cheDomainUser.Location = new System.Drawing.Point(121, 87);
            this.cheDomainUser.Name = "cheDomainUser";
            this.cheDomainUser.Properties.Caption = "Доменная учетная запись";
            this.cheDomainUser.Size = new System.Drawing.Size(201, 19);
            this.cheDomainUser.TabIndex = 7;
            this.cheDomainUser.CheckedChanged += new System.EventHandler(this.cheDomainUser_CheckedChanged);
            // 
            // UserEditForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(768, 440);
            this.Controls.Add(this.cheDomainUser);
            this.Controls.Add(this.ceDisabled);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tedFirstName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tedPatrName);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.tedLastName);
            this.Controls.Add(this.tedUserName);
            this.Controls.Add(this.tedPasswordConfirm);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.tedPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UserEditForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UserEditForm_FormClosed);
            this.Load += new System.EventHandler(this.UserEditForm_Load);
            this.Shown += new System.EventHandler(this.UserEditForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userRoleEditListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDisabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPatrName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPasswordConfirm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cheDomainUser.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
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
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btnDecPriority;
        private DevExpress.XtraEditors.SimpleButton btnIncPriority;
        private DevExpress.XtraEditors.SimpleButton btnAddRole;
        private DevExpress.XtraEditors.SimpleButton btnRemoveRole;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.BindingSource userEditBindingSource;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRoles;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private System.Windows.Forms.BindingSource userRoleEditListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colUserId;
        private DevExpress.XtraGrid.Columns.GridColumn colRoleId;
        private DevExpress.XtraGrid.Columns.GridColumn colRoleName;
        private DevExpress.XtraGrid.Columns.GridColumn colRoleComment;
        private DevExpress.XtraGrid.Columns.GridColumn colOrder;
        private DevExpress.XtraEditors.CheckEdit cheDomainUser;
    }
}
