namespace DrasaVex.Client.Security.Admin
{
    partial class SecurityAdminForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityAdminForm));
            this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
            this.tabNavigationPage2 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnBasePermissions = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.userInfoListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUserImg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colUserId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPassword = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRoles = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tabNavigationPage1 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btnAddRole = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteRole = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditRole = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.roleInfoListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvRoles = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRoleImg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colRoleId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRoleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComment1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tabNavigationPage3 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.btnAddAdmin = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAdmin = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditAdmin = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl3 = new DevExpress.XtraGrid.GridControl();
            this.adminInfoListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvAdmins = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAdminImg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colAdminId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdminName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.tabNavigationPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userInfoListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            this.tabNavigationPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleInfoListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.tabNavigationPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminInfoListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAdmins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPane1
            // 
            this.tabPane1.Controls.Add(this.tabNavigationPage2);
            this.tabPane1.Controls.Add(this.tabNavigationPage1);
            this.tabPane1.Controls.Add(this.tabNavigationPage3);
            this.tabPane1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabPane1.Location = new System.Drawing.Point(0, 0);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabNavigationPage2,
            this.tabNavigationPage1,
            this.tabNavigationPage3});
            this.tabPane1.RegularSize = new System.Drawing.Size(732, 481);
            this.tabPane1.SelectedPage = this.tabNavigationPage2;
            this.tabPane1.Size = new System.Drawing.Size(732, 481);
            this.tabPane1.TabIndex = 0;
            this.tabPane1.Text = "tabPane1";
            // 
            // tabNavigationPage2
            // 
            this.tabNavigationPage2.Caption = "Пользователи";
            this.tabNavigationPage2.Controls.Add(this.btnClose);
            this.tabNavigationPage2.Controls.Add(this.btnAdd);
            this.tabNavigationPage2.Controls.Add(this.btnBasePermissions);
            this.tabNavigationPage2.Controls.Add(this.btnDelete);
            this.tabNavigationPage2.Controls.Add(this.btnEdit);
            this.tabNavigationPage2.Controls.Add(this.gridControl1);
            this.tabNavigationPage2.Controls.Add(this.labelControl1);
            this.tabNavigationPage2.Name = "tabNavigationPage2";
            this.tabNavigationPage2.Size = new System.Drawing.Size(714, 436);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(614, 409);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Закрыть";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnAdd.Location = new System.Drawing.Point(1, 409);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 25);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "Добавить";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnBasePermissions
            // 
            this.btnBasePermissions.Image = ((System.Drawing.Image)(resources.GetObject("btnBasePermissions.Image")));
            this.btnBasePermissions.Location = new System.Drawing.Point(469, 409);
            this.btnBasePermissions.Name = "btnBasePermissions";
            this.btnBasePermissions.Size = new System.Drawing.Size(139, 25);
            this.btnBasePermissions.TabIndex = 1;
            this.btnBasePermissions.Text = "Базовые права ...";
            this.btnBasePermissions.Click += new System.EventHandler(this.btnBasePermissions_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnDelete.Location = new System.Drawing.Point(230, 409);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 25);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "Удалить";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnEdit.Location = new System.Drawing.Point(107, 409);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(117, 25);
            this.btnEdit.TabIndex = 6;
            this.btnEdit.Text = "Редактировать";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.userInfoListBindingSource;
            this.gridControl1.Location = new System.Drawing.Point(1, 32);
            this.gridControl1.MainView = this.gvUsers;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2});
            this.gridControl1.Size = new System.Drawing.Size(713, 369);
            this.gridControl1.TabIndex = 5;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUsers});
            // 
            // userInfoListBindingSource
            // 
            this.userInfoListBindingSource.DataSource = typeof(DrasaVex.Domain.Security.User.Info.UserInfoList);
            // 
            // gvUsers
            // 
            this.gvUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUserImg,
            this.colUserId,
            this.colUserName,
            this.colPassword,
            this.colFio,
            this.colRoles,
            this.colComment});
            this.gvUsers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvUsers.GridControl = this.gridControl1;
            this.gvUsers.Name = "gvUsers";
            this.gvUsers.OptionsBehavior.Editable = false;
            this.gvUsers.OptionsBehavior.ReadOnly = true;
            this.gvUsers.OptionsCustomization.AllowColumnMoving = false;
            this.gvUsers.OptionsCustomization.AllowFilter = false;
            this.gvUsers.OptionsCustomization.AllowGroup = false;
            this.gvUsers.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvUsers.OptionsCustomization.AllowSort = false;
            this.gvUsers.OptionsMenu.EnableColumnMenu = false;
            this.gvUsers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvUsers.OptionsView.EnableAppearanceEvenRow = true;
            this.gvUsers.OptionsView.ShowGroupPanel = false;
            this.gvUsers.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvUsers.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvUsers.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvUsers_CustomUnboundColumnData);
            this.gvUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvUsers_KeyDown);
            this.gvUsers.DoubleClick += new System.EventHandler(this.gvUsers_DoubleClick);
            // 
            // colUserImg
            // 
            this.colUserImg.Caption = " ";
            this.colUserImg.ColumnEdit = this.repositoryItemPictureEdit2;
            this.colUserImg.FieldName = "colUserImg";
            this.colUserImg.Name = "colUserImg";
            this.colUserImg.OptionsColumn.AllowSize = false;
            this.colUserImg.OptionsColumn.FixedWidth = true;
            this.colUserImg.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colUserImg.Visible = true;
            this.colUserImg.VisibleIndex = 0;
            this.colUserImg.Width = 20;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.ZoomAccelerationFactor = 1D;
            // 
            // colUserId
            // 
            this.colUserId.FieldName = "UserId";
            this.colUserId.Name = "colUserId";
            this.colUserId.OptionsColumn.ReadOnly = true;
            // 
            // colUserName
            // 
            this.colUserName.Caption = "Пользователь (Login)";
            this.colUserName.FieldName = "UserName";
            this.colUserName.Name = "colUserName";
            this.colUserName.OptionsColumn.ReadOnly = true;
            this.colUserName.Visible = true;
            this.colUserName.VisibleIndex = 1;
            this.colUserName.Width = 124;
            // 
            // colPassword
            // 
            this.colPassword.FieldName = "Password";
            this.colPassword.Name = "colPassword";
            this.colPassword.OptionsColumn.ReadOnly = true;
            // 
            // colFio
            // 
            this.colFio.Caption = "ФИО";
            this.colFio.FieldName = "Fio";
            this.colFio.Name = "colFio";
            this.colFio.OptionsColumn.ReadOnly = true;
            this.colFio.Visible = true;
            this.colFio.VisibleIndex = 2;
            this.colFio.Width = 111;
            // 
            // colRoles
            // 
            this.colRoles.Caption = "Роли";
            this.colRoles.FieldName = "Roles";
            this.colRoles.Name = "colRoles";
            this.colRoles.OptionsColumn.ReadOnly = true;
            this.colRoles.Visible = true;
            this.colRoles.VisibleIndex = 3;
            this.colRoles.Width = 222;
            // 
            // colComment
            // 
            this.colComment.Caption = "Комментарий";
            this.colComment.FieldName = "Comment";
            this.colComment.Name = "colComment";
            this.colComment.Visible = true;
            this.colComment.VisibleIndex = 4;
            this.colComment.Width = 226;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Location = new System.Drawing.Point(6, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.labelControl1.Size = new System.Drawing.Size(526, 26);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Обычные пользователи не могут администрировать права доступа и изменять список пользователей.";
            // 
            // tabNavigationPage1
            // 
            this.tabNavigationPage1.Caption = "Роли";
            this.tabNavigationPage1.Controls.Add(this.simpleButton1);
            this.tabNavigationPage1.Controls.Add(this.simpleButton2);
            this.tabNavigationPage1.Controls.Add(this.labelControl4);
            this.tabNavigationPage1.Controls.Add(this.btnAddRole);
            this.tabNavigationPage1.Controls.Add(this.btnDeleteRole);
            this.tabNavigationPage1.Controls.Add(this.btnEditRole);
            this.tabNavigationPage1.Controls.Add(this.gridControl2);
            this.tabNavigationPage1.Controls.Add(this.labelControl2);
            this.tabNavigationPage1.Name = "tabNavigationPage1";
            this.tabNavigationPage1.Size = new System.Drawing.Size(714, 436);
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.Location = new System.Drawing.Point(614, 409);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(100, 25);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Text = "Закрыть";
            this.simpleButton1.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.Image")));
            this.simpleButton2.Location = new System.Drawing.Point(469, 409);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(139, 25);
            this.simpleButton2.TabIndex = 3;
            this.simpleButton2.Text = "Базовые права ...";
            this.simpleButton2.Click += new System.EventHandler(this.btnBasePermissions_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl4.Location = new System.Drawing.Point(5, 15);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(480, 13);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "Редактируя роли, мы влияем на права всех пользователей, которым назначена данная роль.";
            // 
            // btnAddRole
            // 
            this.btnAddRole.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRole.Image")));
            this.btnAddRole.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnAddRole.Location = new System.Drawing.Point(1, 409);
            this.btnAddRole.Name = "btnAddRole";
            this.btnAddRole.Size = new System.Drawing.Size(100, 25);
            this.btnAddRole.TabIndex = 13;
            this.btnAddRole.Text = "Добавить";
            this.btnAddRole.Click += new System.EventHandler(this.btnAddRole_Click);
            // 
            // btnDeleteRole
            // 
            this.btnDeleteRole.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteRole.Image")));
            this.btnDeleteRole.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnDeleteRole.Location = new System.Drawing.Point(230, 409);
            this.btnDeleteRole.Name = "btnDeleteRole";
            this.btnDeleteRole.Size = new System.Drawing.Size(100, 25);
            this.btnDeleteRole.TabIndex = 12;
            this.btnDeleteRole.Text = "Удалить";
            this.btnDeleteRole.Click += new System.EventHandler(this.btnDeleteRole_Click);
            // 
            // btnEditRole
            // 
            this.btnEditRole.Image = ((System.Drawing.Image)(resources.GetObject("btnEditRole.Image")));
            this.btnEditRole.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnEditRole.Location = new System.Drawing.Point(107, 409);
            this.btnEditRole.Name = "btnEditRole";
            this.btnEditRole.Size = new System.Drawing.Size(117, 25);
            this.btnEditRole.TabIndex = 11;
            this.btnEditRole.Text = "Редактировать";
            this.btnEditRole.Click += new System.EventHandler(this.btnEditRole_Click);
            // 
            // gridControl2
            // 
            this.gridControl2.DataSource = this.roleInfoListBindingSource;
            this.gridControl2.Location = new System.Drawing.Point(1, 32);
            this.gridControl2.MainView = this.gvRoles;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridControl2.Size = new System.Drawing.Size(713, 369);
            this.gridControl2.TabIndex = 10;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRoles});
            // 
            // roleInfoListBindingSource
            // 
            this.roleInfoListBindingSource.DataSource = typeof(DrasaVex.Domain.Security.Role.Info.RoleInfoList);
            // 
            // gvRoles
            // 
            this.gvRoles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRoleImg,
            this.colRoleId,
            this.colRoleName,
            this.colType,
            this.colComment1,
            this.colDisabled});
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
            this.gvRoles.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvRoles_CustomUnboundColumnData);
            this.gvRoles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvRoles_KeyDown);
            this.gvRoles.DoubleClick += new System.EventHandler(this.gvRoles_DoubleClick);
            // 
            // colRoleImg
            // 
            this.colRoleImg.Caption = " ";
            this.colRoleImg.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colRoleImg.FieldName = "colRoleImg";
            this.colRoleImg.Name = "colRoleImg";
            this.colRoleImg.OptionsColumn.AllowSize = false;
            this.colRoleImg.OptionsColumn.FixedWidth = true;
            this.colRoleImg.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colRoleImg.Visible = true;
            this.colRoleImg.VisibleIndex = 0;
            this.colRoleImg.Width = 20;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // colRoleId
            // 
            this.colRoleId.FieldName = "Id";
            this.colRoleId.Name = "colRoleId";
            this.colRoleId.OptionsColumn.ReadOnly = true;
            // 
            // colRoleName
            // 
            this.colRoleName.Caption = "Название роли";
            this.colRoleName.FieldName = "Name";
            this.colRoleName.Name = "colRoleName";
            this.colRoleName.OptionsColumn.ReadOnly = true;
            this.colRoleName.Visible = true;
            this.colRoleName.VisibleIndex = 1;
            this.colRoleName.Width = 200;
            // 
            // colType
            // 
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.ReadOnly = true;
            // 
            // colComment1
            // 
            this.colComment1.Caption = "Комментарий";
            this.colComment1.FieldName = "Comment";
            this.colComment1.Name = "colComment1";
            this.colComment1.OptionsColumn.ReadOnly = true;
            this.colComment1.Visible = true;
            this.colComment1.VisibleIndex = 2;
            this.colComment1.Width = 335;
            // 
            // colDisabled
            // 
            this.colDisabled.FieldName = "Disabled";
            this.colDisabled.Name = "colDisabled";
            this.colDisabled.OptionsColumn.ReadOnly = true;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl2.Location = new System.Drawing.Point(5, 0);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(430, 13);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "Роль - это набор прав, который можно назначить сразу нескольким пользователям.";
            // 
            // tabNavigationPage3
            // 
            this.tabNavigationPage3.Caption = "Администраторы";
            this.tabNavigationPage3.Controls.Add(this.simpleButton3);
            this.tabNavigationPage3.Controls.Add(this.simpleButton4);
            this.tabNavigationPage3.Controls.Add(this.labelControl5);
            this.tabNavigationPage3.Controls.Add(this.btnAddAdmin);
            this.tabNavigationPage3.Controls.Add(this.btnDeleteAdmin);
            this.tabNavigationPage3.Controls.Add(this.btnEditAdmin);
            this.tabNavigationPage3.Controls.Add(this.gridControl3);
            this.tabNavigationPage3.Controls.Add(this.labelControl3);
            this.tabNavigationPage3.Name = "tabNavigationPage3";
            this.tabNavigationPage3.Size = new System.Drawing.Size(714, 436);
            // 
            // simpleButton3
            // 
            this.simpleButton3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton3.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton3.Image")));
            this.simpleButton3.Location = new System.Drawing.Point(614, 409);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(100, 25);
            this.simpleButton3.TabIndex = 4;
            this.simpleButton3.Text = "Закрыть";
            this.simpleButton3.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton4.Image")));
            this.simpleButton4.Location = new System.Drawing.Point(469, 409);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(139, 25);
            this.simpleButton4.TabIndex = 3;
            this.simpleButton4.Text = "Базовые права ...";
            this.simpleButton4.Click += new System.EventHandler(this.btnBasePermissions_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl5.Location = new System.Drawing.Point(6, 15);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(292, 13);
            this.labelControl5.TabIndex = 14;
            this.labelControl5.Text = "Как правило, достаточно одного администратора admin.";
            // 
            // btnAddAdmin
            // 
            this.btnAddAdmin.Image = ((System.Drawing.Image)(resources.GetObject("btnAddAdmin.Image")));
            this.btnAddAdmin.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnAddAdmin.Location = new System.Drawing.Point(1, 409);
            this.btnAddAdmin.Name = "btnAddAdmin";
            this.btnAddAdmin.Size = new System.Drawing.Size(100, 25);
            this.btnAddAdmin.TabIndex = 13;
            this.btnAddAdmin.Text = "Добавить";
            this.btnAddAdmin.Click += new System.EventHandler(this.btnAddAdmin_Click);
            // 
            // btnDeleteAdmin
            // 
            this.btnDeleteAdmin.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteAdmin.Image")));
            this.btnDeleteAdmin.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnDeleteAdmin.Location = new System.Drawing.Point(230, 409);
            this.btnDeleteAdmin.Name = "btnDeleteAdmin";
            this.btnDeleteAdmin.Size = new System.Drawing.Size(100, 25);
            this.btnDeleteAdmin.TabIndex = 12;
            this.btnDeleteAdmin.Text = "Удалить";
            this.btnDeleteAdmin.Click += new System.EventHandler(this.btnDeleteAdmin_Click);
            // 
            // btnEditAdmin
            // 
            this.btnEditAdmin.Image = ((System.Drawing.Image)(resources.GetObject("btnEditAdmin.Image")));
            this.btnEditAdmin.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnEditAdmin.Location = new System.Drawing.Point(107, 409);
            this.btnEditAdmin.Name = "btnEditAdmin";
            this.btnEditAdmin.Size = new System.Drawing.Size(117, 25);
            this.btnEditAdmin.TabIndex = 11;
            this.btnEditAdmin.Text = "Редактировать";
            this.btnEditAdmin.Click += new System.EventHandler(this.btnEditAdmin_Click);
            // 
            // gridControl3
            // 
            this.gridControl3.DataSource = this.adminInfoListBindingSource;
            this.gridControl3.Location = new System.Drawing.Point(1, 32);
            this.gridControl3.MainView = this.gvAdmins;
            this.gridControl3.Name = "gridControl3";
            this.gridControl3.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit3});
            this.gridControl3.Size = new System.Drawing.Size(713, 369);
            this.gridControl3.TabIndex = 10;
            this.gridControl3.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAdmins});
            // 
            // adminInfoListBindingSource
            // 
            this.adminInfoListBindingSource.DataSource = typeof(DrasaVex.Domain.Security.User.Info.UserInfoList);
            // 
            // gvAdmins
            // 
            this.gvAdmins.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAdminImg,
            this.colAdminId,
            this.colAdminName,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn12});
            this.gvAdmins.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvAdmins.GridControl = this.gridControl3;
            this.gvAdmins.Name = "gvAdmins";
            this.gvAdmins.OptionsBehavior.Editable = false;
            this.gvAdmins.OptionsBehavior.ReadOnly = true;
            this.gvAdmins.OptionsCustomization.AllowColumnMoving = false;
            this.gvAdmins.OptionsCustomization.AllowFilter = false;
            this.gvAdmins.OptionsCustomization.AllowGroup = false;
            this.gvAdmins.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvAdmins.OptionsCustomization.AllowSort = false;
            this.gvAdmins.OptionsMenu.EnableColumnMenu = false;
            this.gvAdmins.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvAdmins.OptionsView.EnableAppearanceEvenRow = true;
            this.gvAdmins.OptionsView.ShowGroupPanel = false;
            this.gvAdmins.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvAdmins.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvAdmins.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvAdmins_CustomUnboundColumnData);
            this.gvAdmins.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvAdmins_KeyDown);
            this.gvAdmins.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvAdmins_KeyUp);
            this.gvAdmins.DoubleClick += new System.EventHandler(this.gvAdmins_DoubleClick);
            // 
            // colAdminImg
            // 
            this.colAdminImg.Caption = " ";
            this.colAdminImg.ColumnEdit = this.repositoryItemPictureEdit3;
            this.colAdminImg.FieldName = "colAdminImg";
            this.colAdminImg.Name = "colAdminImg";
            this.colAdminImg.OptionsColumn.AllowSize = false;
            this.colAdminImg.OptionsColumn.FixedWidth = true;
            this.colAdminImg.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colAdminImg.Visible = true;
            this.colAdminImg.VisibleIndex = 0;
            this.colAdminImg.Width = 20;
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
            this.repositoryItemPictureEdit3.ZoomAccelerationFactor = 1D;
            // 
            // colAdminId
            // 
            this.colAdminId.FieldName = "UserId";
            this.colAdminId.Name = "colAdminId";
            this.colAdminId.OptionsColumn.ReadOnly = true;
            // 
            // colAdminName
            // 
            this.colAdminName.Caption = "Пользователь (Login)";
            this.colAdminName.FieldName = "UserName";
            this.colAdminName.Name = "colAdminName";
            this.colAdminName.OptionsColumn.ReadOnly = true;
            this.colAdminName.Visible = true;
            this.colAdminName.VisibleIndex = 1;
            this.colAdminName.Width = 166;
            // 
            // gridColumn9
            // 
            this.gridColumn9.FieldName = "Password";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "ФИО";
            this.gridColumn10.FieldName = "Fio";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.ReadOnly = true;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 2;
            this.gridColumn10.Width = 166;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Комментарий";
            this.gridColumn12.FieldName = "Comment";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 3;
            this.gridColumn12.Width = 338;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl3.Location = new System.Drawing.Point(6, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(698, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Администраторы - специальные пользователи, имеющие право изменять список пользователей и администрировать их права доступа.";
            // 
            // SecurityAdminForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(732, 484);
            this.Controls.Add(this.tabPane1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SecurityAdminForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Администрирование прав доступа";
            this.Load += new System.EventHandler(this.PermAdminForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.tabNavigationPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userInfoListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            this.tabNavigationPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleInfoListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.tabNavigationPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminInfoListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAdmins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Navigation.TabPane tabPane1;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnBasePermissions;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.BindingSource userInfoListBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gvUsers;
        private DevExpress.XtraGrid.Columns.GridColumn colUserId;
        private DevExpress.XtraGrid.Columns.GridColumn colUserName;
        private DevExpress.XtraGrid.Columns.GridColumn colPassword;
        private DevExpress.XtraGrid.Columns.GridColumn colFio;
        private DevExpress.XtraGrid.Columns.GridColumn colRoles;
        private DevExpress.XtraGrid.Columns.GridColumn colComment;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btnAddRole;
        private DevExpress.XtraEditors.SimpleButton btnDeleteRole;
        private DevExpress.XtraEditors.SimpleButton btnEditRole;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRoles;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage3;
        private DevExpress.XtraEditors.SimpleButton btnAddAdmin;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAdmin;
        private DevExpress.XtraEditors.SimpleButton btnEditAdmin;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAdmins;
        private DevExpress.XtraGrid.Columns.GridColumn colAdminId;
        private DevExpress.XtraGrid.Columns.GridColumn colAdminName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.BindingSource roleInfoListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colRoleId;
        private DevExpress.XtraGrid.Columns.GridColumn colRoleName;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colComment1;
        private DevExpress.XtraGrid.Columns.GridColumn colDisabled;
        private DevExpress.XtraGrid.Columns.GridColumn colUserImg;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colRoleImg;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private System.Windows.Forms.BindingSource adminInfoListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAdminImg;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
    }
}
