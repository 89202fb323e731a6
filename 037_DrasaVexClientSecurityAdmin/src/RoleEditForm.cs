/*
 * Lets a user create or edit a security role and the ordered list of permission blocks attached to
 * it, in a modal form that returns OK only after a successful save. The constructor loads or
 * creates the role object. Two binding sources tie the editors and the grid to that role and its
 * block collection. Every change to the collection, whether adding, editing, deleting or saving,
 * first unbinds both sources and rebinds them afterwards. The grid is sorted by a hidden order
 * number, so grid row handles are always translated to collection indexes before use.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NLog;
using DrasaVex.Client.Security.Admin.Dialog;
using DrasaVex.Client.Security.Properties;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.Role.Criteria;
using DrasaVex.Domain.Security.Role.Edit;
using DrasaVex.Domain.Security.Role.Info;

namespace DrasaVex.Client.Security.Admin
{
    /// <summary>
    /// Modal editor for a single role; it sets DialogResult to OK only after the role has been
    /// saved.
    /// </summary>
    public class RoleEditForm : XtraForm
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Role being edited, created or fetched once in the constructor; both binding sources
        /// point into it.
        /// </summary>
        private RoleEdit _edit;

        /// <summary>
        /// Designer container that owns both binding sources and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Navigation.TabPane tabPane;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tpCommonInfo;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tpPermissions;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.TextEdit tedRoleName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.MemoEdit meComment;
        private DevExpress.XtraEditors.CheckEdit ceDisabled;
        /// <summary>
        /// Binds the name, comment and disabled editors to the role; designer bindings push each
        /// keystroke into the object (OnPropertyChanged).
        /// </summary>
        private System.Windows.Forms.BindingSource roleEditBindingSource;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnDecOrderNum;
        private DevExpress.XtraEditors.SimpleButton btnIncOrderNum;
        private DevExpress.XtraGrid.GridControl gcRolePermBlocks;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRolePermBlocks;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.SimpleButton btnAddPermBlock;
        private DevExpress.XtraEditors.SimpleButton btnDeletePermBlock;
        private DevExpress.XtraEditors.SimpleButton btnEditPermBlock;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeName;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPayer;
        private DevExpress.XtraGrid.Columns.GridColumn colBranch;
        private DevExpress.XtraGrid.Columns.GridColumn colReportStream;
        private DevExpress.XtraGrid.Columns.GridColumn colGlobalPermissions;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPayerPermissions;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchPermissions;
        private DevExpress.XtraGrid.Columns.GridColumn colReportStreamPermissions;
        private DevExpress.XtraGrid.Columns.GridColumn colDocPermissions;
        /// <summary>
        /// Unbound picture column whose image is supplied per row by
        /// gvRolePermBlocks_CustomUnboundColumnData.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colPic;
        /// <summary>
        /// Hidden column that the grid sorts on in descending order, so a higher OrderNum is shown
        /// nearer the top.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colOrderNum;
        /// <summary>
        /// Data source for the permissions grid, set to the role's RolePermBlocks collection on
        /// each BindUi.
        /// </summary>
        private System.Windows.Forms.BindingSource permBlockEditBindingSource;

        /// <summary>
        /// An empty Guid means "create a new user role"; any other id fetches the existing role.
        /// </summary>
        public RoleEditForm(Guid id)
        {
            InitializeComponent();

            _edit = id == Guid.Empty ? RoleEdit.New(new RoleCreateCriteria(RoleType.UserRole)) : RoleEdit.Get(id);

            Text = _edit.IsNew ? "Добавление роли" : "Роль " + _edit.Name;
        }

        /// <summary>
        /// Binding is done on Load rather than in the constructor, so the controls exist before the
        /// sources are attached.
        /// </summary>
        private void RoleEditForm_Load(object sender, EventArgs e)
        {
            tabPane.SelectedPage = tpCommonInfo;

            tedRoleName.Focus();

            BindUi();
        }

        /// <summary>
        /// Binds the role first and then its child collection; UnbindUi releases them in the
        /// reverse order.
        /// </summary>
        private void BindUi()
        {
            BindingHelper.RebindBindingSource(roleEditBindingSource, _edit);
            BindingHelper.RebindBindingSource(permBlockEditBindingSource, _edit.RolePermBlocks);
        }

        /// <summary>
        /// The cancel flag is passed to both sources; false is used before saving or editing so
        /// that bound edits are kept, and true is used when the form closes.
        /// </summary>
        private void UnbindUi(bool cancel)
        {
            BindingHelper.UnbindBindingSource(permBlockEditBindingSource, cancel, false);
            BindingHelper.UnbindBindingSource(roleEditBindingSource, cancel, true);
        }

        /// <summary>
        /// Validates, unbinds and saves. On any exception it logs, shows the error and returns
        /// without setting DialogResult, so the form stays open. The outer finally rebinds in both
        /// the success and the failure case, so the editors are live again either way.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (ValidateEdit())
            {
                UnbindUi(false);
                try
                {
                    try
                    {
                        // Remembers the current cursor so the finally block can restore it even
                        // when Save throws.
                        Cursor ci = Cursor.Current;
                        Cursor = Cursors.WaitCursor;
                        try
                        {
                            _edit.Save();
                        }
                        finally
                        {
                            Cursor = ci;
                        }
                    }
                    catch (Csla.DataPortalException ex)
                    {
                        var logMsg1 = $"Ошибка при сохранении роли.";
                        // A DataPortalException wraps the real failure, so its BusinessException
                        // is what gets logged and shown.
                        _logger.Error(ex.BusinessException, logMsg1);
                        XtraMessageBox.Show(logMsg1 + "\n" + ex.BusinessException, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        
                    }
                    catch (Exception ex)
                    {
                        var logMsg2 = $"Ошибка при сохранении роли.";
                        _logger.Error(ex, logMsg2);
                        XtraMessageBox.Show(logMsg2 + "\n" + ex, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                finally
                {
                    BindUi();
                }
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Returns false after warning and focusing the name box; the name must be non-empty and
        /// must not be reported by RoleInfoList.CheckExist. A name made only of spaces passes the
        /// first check.
        /// </summary>
        private bool ValidateEdit()
        {
            const string caption = "Проверка данных роли";

            if (string.IsNullOrEmpty(tedRoleName.Text))
            {
                XtraMessageBox.Show("Необходимо указать название роли.", caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tedRoleName.Focus();
                return false;
            }

            // Reads _edit.Name rather than the text box; the OnPropertyChanged binding keeps the
            // two in step. The role's own Id is passed along with the name.
            if (RoleInfoList.CheckExist(_edit.Name, _edit.Id))
            {
                XtraMessageBox.Show("Названия ролей не должны повторяться." + Environment.NewLine + $"Роль {_edit.Name} уже есть.",
                                    caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tedRoleName.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unbinds with cancel set to true on every close. This includes closing after a successful
        /// OK, because the finally block in btnOk_Click has already rebound the sources.
        /// </summary>
        private void RoleEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnbindUi(true);
        }

        /// <summary>
        /// The add dialog is told whether a GlobalRights block already exists. The new block is
        /// given a fresh Id, the role's Id and name, and an order number one above the current
        /// maximum. For example, existing orders 1, 3 and 2 give 4, and an empty list gives 1. The
        /// descending sort then shows the new block at the top.
        /// </summary>
        private void btnAddPermBlock_Click(object sender, EventArgs e)
        {
            AddRolePermBlockDialog blockDialog = new AddRolePermBlockDialog(_edit.RolePermBlocks.Any(p => p.BlockType == PermissionBlockType.GlobalRights), _edit.Name);
            if (blockDialog.ShowDialog(this) == DialogResult.OK)
            {
                PermBlockEdit obj = PermBlockEdit.NewChild();
                obj.Id = Guid.NewGuid();
                obj.RoleId = _edit.Id;
                obj.BlockType = blockDialog.SelectedValue;
                obj.RoleName = tedRoleName.Text;
                obj.AreaType = PermissionBlockAreaType.AllInBlock;
                obj.OrderNum = _edit.RolePermBlocks.Count == 0 ? 1 : _edit.RolePermBlocks.Max(p => p.OrderNum) + 1;
                // TaxPayers and GlobalRights blocks need no target selection. The other three
                // types open a selection dialog, and cancelling that dialog abandons the whole add
                // before anything is unbound. Any other type throws.
                switch (obj.BlockType)
                {
                    case PermissionBlockType.TaxPayers:
                    case PermissionBlockType.GlobalRights:
                        break;

                    case PermissionBlockType.TaxPayerRelated:
                        if (!SelectTaxPayers(obj))
                        {
                            return;
                        }
                        break;
                    case PermissionBlockType.BranchOfficeRelated:
                        if (!SelectBranchOffices(obj))
                        {
                            return;
                        }
                        break;
                    case PermissionBlockType.ReportStreamRelated:
                        if (!SelectReportStreams(obj))
                        {
                            return;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Unbinds before the permission dialog edits the block, then rebinds whether or
                // not it was accepted. The block joins the collection only on OK.
                UnbindUi(false);

                PermissionForm permissionForm = new PermissionForm(obj);
                if (permissionForm.ShowDialog(this) == DialogResult.OK)
                {
                    obj.RefreshDisplayText();

                    _edit.RolePermBlocks.Add(obj);
                }
                BindUi();
            }
        }

        private bool SelectReportStreams(PermBlockEdit obj)
        {
            SelectReportStreamsDialog dialog = new SelectReportStreamsDialog(obj);
            return dialog.ShowDialog(this) == DialogResult.OK;
        }

        private bool SelectBranchOffices(PermBlockEdit obj)
        {
            SelectBranchOfficeDialog dialog = new SelectBranchOfficeDialog(obj);
            return dialog.ShowDialog(this) == DialogResult.OK;
        }

        private bool SelectTaxPayers(PermBlockEdit obj)
        {
            SelectTaxPayersDialog dialog = new SelectTaxPayersDialog(obj);
            return dialog.ShowDialog(this) == DialogResult.OK;
        }

        /// <summary>
        /// Supplies only the icon for the unbound picture column, chosen by block type. Any block
        /// type not listed throws, so a new enum value needs an icon here.
        /// </summary>
        private void gvRolePermBlocks_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == colPic && e.IsGetData)
            {
                switch (((PermBlockEdit)e.Row).BlockType)
                {
                    case PermissionBlockType.TaxPayers:
                        e.Value = Resources.BOProductGroup_16x16;
                        break;
                    case PermissionBlockType.GlobalRights:
                        e.Value = Resources.BOPermission_16x16;
                        break;
                    case PermissionBlockType.TaxPayerRelated:
                        e.Value = Resources.building;
                        break;
                    case PermissionBlockType.BranchOfficeRelated:
                        e.Value = Resources.home;
                        break;
                    case PermissionBlockType.ReportStreamRelated:
                        e.Value = Resources.book;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// A negative FocusedRowHandle means that no data row is focused. The handle is converted
        /// to a collection index because grid order follows the sort, not the collection.
        /// </summary>
        private void btnEditPermBlock_Click(object sender, EventArgs e)
        {
            if (gvRolePermBlocks.FocusedRowHandle >= 0)
            {
                var p = ((PermBlockEditList)permBlockEditBindingSource.DataSource)[gvRolePermBlocks.GetDataSourceRowIndex(gvRolePermBlocks.FocusedRowHandle)];

                ShowPermBlockEditForm(p);
            }
        }

        /// <summary>
        /// Hit-tests the mouse position so that double-clicks on headers or empty space are
        /// ignored.
        /// </summary>
        private void gvRolePermBlocks_DoubleClick(object sender, EventArgs e)
        {
            Point pt = gvRolePermBlocks.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = gvRolePermBlocks.CalcHitInfo(pt);

            if (info.InRow || info.InRowCell)
            {
                var p = ((PermBlockEditList)permBlockEditBindingSource.DataSource)[gvRolePermBlocks.GetDataSourceRowIndex(info.RowHandle)];

                ShowPermBlockEditForm(p);
            }
        }

        /// <summary>
        /// Shared by the Edit button and row double-click: unbind, open the permission dialog,
        /// refresh the display text on OK, then rebind.
        /// </summary>
        private void ShowPermBlockEditForm(PermBlockEdit obj)
        {
            UnbindUi(false);

            PermissionForm permissionForm = new PermissionForm(obj);
            if (permissionForm.ShowDialog(this) == DialogResult.OK)
            {
                obj.RefreshDisplayText();
            }

            BindUi();
        }

        /// <summary>
        /// Asks for confirmation, then removes the focused block while the sources are unbound. The
        /// order numbers of the remaining blocks are left as they are.
        /// </summary>
        private void btnDeletePermBlock_Click(object sender, EventArgs e)
        {
            if (gvRolePermBlocks.FocusedRowHandle < 0)
            {
                return;
            }
            if (XtraMessageBox.Show("Удалить указанную запись из списка прав?", "Изменение списка прав",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                UnbindUi(false);

                PermBlockEdit obj = ((PermBlockEditList)permBlockEditBindingSource.DataSource)[gvRolePermBlocks.GetDataSourceRowIndex(gvRolePermBlocks.FocusedRowHandle)];
                _edit.RolePermBlocks.Remove(obj);

                BindUi();
            }
        }

        /// <summary>
        /// Moves the focused block up one row by swapping its OrderNum with the row above. The sort
        /// is descending, so for rows holding 5 and 3 with the lower one focused, the swap gives
        /// the focused block 5. RefreshData then re-sorts it to the top. Handle 0 (already first)
        /// and negative handles are skipped.
        /// </summary>
        private void btnIncOrderNum_Click(object sender, EventArgs e)
        {
            int rowHandle = gvRolePermBlocks.FocusedRowHandle;
            if (rowHandle > 0)
            {
                var aObj = GetRolePermBlockFromDs(rowHandle - 1);
                var bObj = GetRolePermBlockFromDs(rowHandle);

                int x = aObj.OrderNum;
                aObj.OrderNum = bObj.OrderNum;
                bObj.OrderNum = x;
                gvRolePermBlocks.RefreshData();
                gcRolePermBlocks.Focus();
            }
        }

        /// <summary>
        /// Mirror of btnIncOrderNum_Click: swaps with the row below. The last row and negative
        /// handles are skipped.
        /// </summary>
        private void btnDecOrderNum_Click(object sender, EventArgs e)
        {
            int rowHandle = gvRolePermBlocks.FocusedRowHandle;
            if (rowHandle >= 0 && rowHandle < gvRolePermBlocks.RowCount - 1)
            {
                var aObj = GetRolePermBlockFromDs(rowHandle + 1);
                var bObj = GetRolePermBlockFromDs(rowHandle);

                int x = aObj.OrderNum;
                aObj.OrderNum = bObj.OrderNum;
                bObj.OrderNum = x;
                gvRolePermBlocks.RefreshData();
                gcRolePermBlocks.Focus();
            }
        }

        /// <summary>
        /// Maps a visible row handle to the block at the matching position in the bound collection.
        /// </summary>
        private PermBlockEdit GetRolePermBlockFromDs(int rowHandle)
        {
            return ((PermBlockEditList)permBlockEditBindingSource.DataSource)[gvRolePermBlocks.GetDataSourceRowIndex(rowHandle)];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and the three-way OrderNum sort. The grid is read-only and has
        /// sorting, grouping, filtering and column moving turned off, so only the order buttons can
        /// change the row order. Cancel is wired as the form's CancelButton and also sets
        /// DialogResult in its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoleEditForm));
            this.tabPane = new DevExpress.XtraBars.Navigation.TabPane();
            this.tpCommonInfo = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.ceDisabled = new DevExpress.XtraEditors.CheckEdit();
            this.roleEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.meComment = new DevExpress.XtraEditors.MemoEdit();
            this.tedRoleName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tpPermissions = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.btnAddPermBlock = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeletePermBlock = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditPermBlock = new DevExpress.XtraEditors.SimpleButton();
            this.gcRolePermBlocks = new DevExpress.XtraGrid.GridControl();
            this.permBlockEditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvRolePermBlocks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPic = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPayer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportStream = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGlobalPermissions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPayerPermissions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchPermissions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportStreamPermissions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocPermissions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnDecOrderNum = new DevExpress.XtraEditors.SimpleButton();
            this.btnIncOrderNum = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane)).BeginInit();
            this.tabPane.SuspendLayout();
            this.tpCommonInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceDisabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleEditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRoleName.Properties)).BeginInit();
            this.tpPermissions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRolePermBlocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permBlockEditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRolePermBlocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPane
            // 
            this.tabPane.Controls.Add(this.tpCommonInfo);
            this.tabPane.Controls.Add(this.tpPermissions);
            this.tabPane.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabPane.Location = new System.Drawing.Point(0, 0);
            this.tabPane.Name = "tabPane";
            this.tabPane.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tpCommonInfo,
            this.tpPermissions});
            this.tabPane.RegularSize = new System.Drawing.Size(749, 377);
            this.tabPane.SelectedPage = this.tpCommonInfo;
            this.tabPane.Size = new System.Drawing.Size(749, 377);
            this.tabPane.TabIndex = 0;
            this.tabPane.Text = "tabPane1";
            // 
            // tpCommonInfo
            // 
            this.tpCommonInfo.Caption = "Общие сведения";
            this.tpCommonInfo.Controls.Add(this.ceDisabled);
            this.tpCommonInfo.Controls.Add(this.labelControl5);
            this.tpCommonInfo.Controls.Add(this.meComment);
            this.tpCommonInfo.Controls.Add(this.tedRoleName);
            this.tpCommonInfo.Controls.Add(this.labelControl1);
            this.tpCommonInfo.Name = "tpCommonInfo";
            this.tpCommonInfo.Size = new System.Drawing.Size(731, 332);
            // 
            // ceDisabled
            // 
            this.ceDisabled.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.roleEditBindingSource, "Disabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceDisabled.Location = new System.Drawing.Point(93, 115);
            this.ceDisabled.Name = "ceDisabled";
            this.ceDisabled.Properties.Caption = "Заблокированная роль";
            this.ceDisabled.Size = new System.Drawing.Size(146, 19);
            this.ceDisabled.TabIndex = 14;
            // 
            // roleEditBindingSource
            // 
            this.roleEditBindingSource.DataSource = typeof(DrasaVex.Domain.Security.Role.Edit.RoleEdit);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(20, 38);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(67, 13);
            this.labelControl5.TabIndex = 13;
            this.labelControl5.Text = "Комментарий";
            // 
            // meComment
            // 
            this.meComment.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.roleEditBindingSource, "Comment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.meComment.Location = new System.Drawing.Point(93, 35);
            this.meComment.Name = "meComment";
            this.meComment.Properties.AcceptsReturn = false;
            this.meComment.Properties.MaxLength = 500;
            this.meComment.Size = new System.Drawing.Size(361, 74);
            this.meComment.TabIndex = 12;
            // 
            // tedRoleName
            // 
            this.tedRoleName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.roleEditBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tedRoleName.Location = new System.Drawing.Point(93, 9);
            this.tedRoleName.Name = "tedRoleName";
            this.tedRoleName.Properties.MaxLength = 500;
            this.tedRoleName.Size = new System.Drawing.Size(361, 20);
            this.tedRoleName.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(75, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Название роли";
            // 
            // tpPermissions
            // 
            this.tpPermissions.Caption = "Список прав роли";
            this.tpPermissions.Controls.Add(this.btnAddPermBlock);
            this.tpPermissions.Controls.Add(this.btnDeletePermBlock);
            this.tpPermissions.Controls.Add(this.btnEditPermBlock);
            this.tpPermissions.Controls.Add(this.gcRolePermBlocks);
            this.tpPermissions.Controls.Add(this.labelControl2);
            this.tpPermissions.Controls.Add(this.btnDecOrderNum);
            this.tpPermissions.Controls.Add(this.btnIncOrderNum);
            this.tpPermissions.Name = "tpPermissions";
            this.tpPermissions.Size = new System.Drawing.Size(731, 332);
            // 
            // btnAddPermBlock
            // 
            this.btnAddPermBlock.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPermBlock.Image")));
            this.btnAddPermBlock.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnAddPermBlock.Location = new System.Drawing.Point(3, 304);
            this.btnAddPermBlock.Name = "btnAddPermBlock";
            this.btnAddPermBlock.Size = new System.Drawing.Size(100, 25);
            this.btnAddPermBlock.TabIndex = 21;
            this.btnAddPermBlock.Text = "Добавить";
            this.btnAddPermBlock.Click += new System.EventHandler(this.btnAddPermBlock_Click);
            // 
            // btnDeletePermBlock
            // 
            this.btnDeletePermBlock.Image = ((System.Drawing.Image)(resources.GetObject("btnDeletePermBlock.Image")));
            this.btnDeletePermBlock.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnDeletePermBlock.Location = new System.Drawing.Point(232, 304);
            this.btnDeletePermBlock.Name = "btnDeletePermBlock";
            this.btnDeletePermBlock.Size = new System.Drawing.Size(100, 25);
            this.btnDeletePermBlock.TabIndex = 20;
            this.btnDeletePermBlock.Text = "Удалить";
            this.btnDeletePermBlock.Click += new System.EventHandler(this.btnDeletePermBlock_Click);
            // 
            // btnEditPermBlock
            // 
            this.btnEditPermBlock.Image = ((System.Drawing.Image)(resources.GetObject("btnEditPermBlock.Image")));
            this.btnEditPermBlock.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnEditPermBlock.Location = new System.Drawing.Point(109, 304);
            this.btnEditPermBlock.Name = "btnEditPermBlock";
            this.btnEditPermBlock.Size = new System.Drawing.Size(117, 25);
            this.btnEditPermBlock.TabIndex = 19;
            this.btnEditPermBlock.Text = "Редактировать";
            this.btnEditPermBlock.Click += new System.EventHandler(this.btnEditPermBlock_Click);
            // 
            // gcRolePermBlocks
            // 
            this.gcRolePermBlocks.DataSource = this.permBlockEditBindingSource;
            this.gcRolePermBlocks.Location = new System.Drawing.Point(3, 23);
            this.gcRolePermBlocks.MainView = this.gvRolePermBlocks;
            this.gcRolePermBlocks.Name = "gcRolePermBlocks";
            this.gcRolePermBlocks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gcRolePermBlocks.Size = new System.Drawing.Size(725, 272);
            this.gcRolePermBlocks.TabIndex = 18;
            this.gcRolePermBlocks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRolePermBlocks});
            // 
            // permBlockEditBindingSource
            // 
            this.permBlockEditBindingSource.DataSource = typeof(DrasaVex.Domain.Security.PermBlock.Edit.PermBlockEdit);
            // 
            // gvRolePermBlocks
            // 
            this.gvRolePermBlocks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPic,
            this.colTypeName,
            this.colTaxPayer,
            this.colBranch,
            this.colReportStream,
            this.colGlobalPermissions,
            this.colTaxPayerPermissions,
            this.colBranchPermissions,
            this.colReportStreamPermissions,
            this.colDocPermissions,
            this.colOrderNum});
            this.gvRolePermBlocks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvRolePermBlocks.GridControl = this.gcRolePermBlocks;
            this.gvRolePermBlocks.Name = "gvRolePermBlocks";
            this.gvRolePermBlocks.OptionsBehavior.Editable = false;
            this.gvRolePermBlocks.OptionsBehavior.ReadOnly = true;
            this.gvRolePermBlocks.OptionsCustomization.AllowColumnMoving = false;
            this.gvRolePermBlocks.OptionsCustomization.AllowFilter = false;
            this.gvRolePermBlocks.OptionsCustomization.AllowGroup = false;
            this.gvRolePermBlocks.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvRolePermBlocks.OptionsCustomization.AllowSort = false;
            this.gvRolePermBlocks.OptionsMenu.EnableColumnMenu = false;
            this.gvRolePermBlocks.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvRolePermBlocks.OptionsView.ColumnAutoWidth = false;
            this.gvRolePermBlocks.OptionsView.EnableAppearanceEvenRow = true;
            this.gvRolePermBlocks.OptionsView.ShowDetailButtons = false;
            this.gvRolePermBlocks.OptionsView.ShowGroupPanel = false;
            this.gvRolePermBlocks.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvRolePermBlocks.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvRolePermBlocks.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOrderNum, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvRolePermBlocks.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvRolePermBlocks_CustomUnboundColumnData);
            this.gvRolePermBlocks.DoubleClick += new System.EventHandler(this.gvRolePermBlocks_DoubleClick);
            // 
            // colPic
            // 
            this.colPic.Caption = " ";
            this.colPic.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colPic.FieldName = "colPic";
            this.colPic.Name = "colPic";
            this.colPic.OptionsColumn.AllowSize = false;
            this.colPic.OptionsColumn.FixedWidth = true;
            this.colPic.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colPic.Visible = true;
            this.colPic.VisibleIndex = 0;
            this.colPic.Width = 20;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // colTypeName
            // 
            this.colTypeName.Caption = "Тип";
            this.colTypeName.FieldName = "TypeName";
            this.colTypeName.Name = "colTypeName";
            this.colTypeName.Visible = true;
            this.colTypeName.VisibleIndex = 1;
            this.colTypeName.Width = 50;
            // 
            // colTaxPayer
            // 
            this.colTaxPayer.Caption = "Налогоплательщик";
            this.colTaxPayer.FieldName = "TaxPayer";
            this.colTaxPayer.Name = "colTaxPayer";
            this.colTaxPayer.Visible = true;
            this.colTaxPayer.VisibleIndex = 2;
            this.colTaxPayer.Width = 250;
            // 
            // colBranch
            // 
            this.colBranch.Caption = "Обособленное подразделение";
            this.colBranch.FieldName = "Branch";
            this.colBranch.Name = "colBranch";
            this.colBranch.Visible = true;
            this.colBranch.VisibleIndex = 3;
            this.colBranch.Width = 250;
            // 
            // colReportStream
            // 
            this.colReportStream.Caption = "Комплект отчетности";
            this.colReportStream.FieldName = "ReportStream";
            this.colReportStream.Name = "colReportStream";
            this.colReportStream.Visible = true;
            this.colReportStream.VisibleIndex = 4;
            this.colReportStream.Width = 250;
            // 
            // colGlobalPermissions
            // 
            this.colGlobalPermissions.Caption = "Права: общие действия";
            this.colGlobalPermissions.FieldName = "GlobalPermissions";
            this.colGlobalPermissions.Name = "colGlobalPermissions";
            this.colGlobalPermissions.Width = 170;
            // 
            // colTaxPayerPermissions
            // 
            this.colTaxPayerPermissions.Caption = "Права: налогоплательщик";
            this.colTaxPayerPermissions.FieldName = "TaxPayerPermissions";
            this.colTaxPayerPermissions.Name = "colTaxPayerPermissions";
            this.colTaxPayerPermissions.Width = 170;
            // 
            // colBranchPermissions
            // 
            this.colBranchPermissions.Caption = "Права: обособленное подразделение";
            this.colBranchPermissions.FieldName = "BranchPermissions";
            this.colBranchPermissions.Name = "colBranchPermissions";
            this.colBranchPermissions.Width = 170;
            // 
            // colReportStreamPermissions
            // 
            this.colReportStreamPermissions.Caption = "Права: комплект отчетности";
            this.colReportStreamPermissions.FieldName = "ReportStreamPermissions";
            this.colReportStreamPermissions.Name = "colReportStreamPermissions";
            this.colReportStreamPermissions.Width = 170;
            // 
            // colDocPermissions
            // 
            this.colDocPermissions.Caption = "Права: отчетные формы";
            this.colDocPermissions.FieldName = "DocPermissions";
            this.colDocPermissions.Name = "colDocPermissions";
            this.colDocPermissions.Width = 170;
            // 
            // colOrderNum
            // 
            this.colOrderNum.Caption = "gridColumn1";
            this.colOrderNum.FieldName = "OrderNum";
            this.colOrderNum.Name = "colOrderNum";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(561, 13);
            this.labelControl2.TabIndex = 17;
            this.labelControl2.Text = "В таблице перечислены права в порядке убывания приоритета их применения (сначала более приоритетные).";
            // 
            // btnDecOrderNum
            // 
            this.btnDecOrderNum.Image = ((System.Drawing.Image)(resources.GetObject("btnDecOrderNum.Image")));
            this.btnDecOrderNum.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDecOrderNum.Location = new System.Drawing.Point(703, 304);
            this.btnDecOrderNum.Name = "btnDecOrderNum";
            this.btnDecOrderNum.Size = new System.Drawing.Size(25, 25);
            this.btnDecOrderNum.TabIndex = 16;
            this.btnDecOrderNum.Click += new System.EventHandler(this.btnDecOrderNum_Click);
            // 
            // btnIncOrderNum
            // 
            this.btnIncOrderNum.Image = ((System.Drawing.Image)(resources.GetObject("btnIncOrderNum.Image")));
            this.btnIncOrderNum.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnIncOrderNum.Location = new System.Drawing.Point(672, 304);
            this.btnIncOrderNum.Name = "btnIncOrderNum";
            this.btnIncOrderNum.Size = new System.Drawing.Size(25, 25);
            this.btnIncOrderNum.TabIndex = 15;
            this.btnIncOrderNum.Click += new System.EventHandler(this.btnIncOrderNum_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnCancel.Location = new System.Drawing.Point(637, 384);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnOk.Location = new System.Drawing.Point(531, 384);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "ОК";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // RoleEditForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(749, 421);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabPane);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoleEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RoleEditForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RoleEditForm_FormClosed);
            this.Load += new System.EventHandler(this.RoleEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane)).EndInit();
            this.tabPane.ResumeLayout(false);
            this.tpCommonInfo.ResumeLayout(false);
            this.tpCommonInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceDisabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRoleName.Properties)).EndInit();
            this.tpPermissions.ResumeLayout(false);
            this.tpPermissions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRolePermBlocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permBlockEditBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRolePermBlocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
