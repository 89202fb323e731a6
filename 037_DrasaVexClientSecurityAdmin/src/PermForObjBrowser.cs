/*
 * Shows, read-only, which actions one chosen user may perform on one object: the global scope, a
 * tax payer, a branch, a report stream or a report document. The constructor stores the object
 * kind and ids. Load sets the caption and description for that kind and fills the user lookup.
 * Picking a user resolves their identity by user name, loads their security context into _userSc,
 * and then CheckPermissionForUser builds permission rows from PermissionForm's factories. It fills
 * each row's Grant flag from _userSc and binds the rows to the grid, so _userSc must be loaded
 * before any Get...PermissionForUser call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Security.Admin.Helpers;
using DrasaVex.Domain.DocType.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Domain.Security.Context.Command;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.User.Info;
using DrasaVex.Domain.TaxPayer.Info;
using NLog;

namespace DrasaVex.Client.Security.Admin
{
    //просмотр прав пользователей на определенный объект, userid передается через EditValue
    public class PermForObjBrowser : XtraForm
    {
        /// <summary>
        /// Written to only in the two catch blocks, so failures are logged as well as shown in a
        /// message box.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Picks the caption, the description builder and the permission set. Load throws for a
        /// kind it doesn't handle, while CheckPermissionForUser would bind an empty list.
        /// </summary>
        private readonly PermissionItemType _pit;
        private readonly Guid _objId;
        /// <summary>
        /// Read only for the ReportDoc kind, in SetDocDescription and GetDocPermissionForUser.
        /// </summary>
        private readonly Guid _reportStreamId;
        /// <summary>
        /// Guid.Empty when the lookup has no value; it is overwritten on every selection change.
        /// </summary>
        private Guid _userId;


        /// <summary>
        /// Null until a user with a loadable context is selected. Every Get...PermissionForUser
        /// method dereferences it.
        /// </summary>
        private SC _userSc;

        private IContainer components;
        private DevExpress.XtraEditors.GroupControl gcObjectName;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SearchLookUpEdit sleUsers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lbObjDesc;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraGrid.GridControl gcPermGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPermGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rceGrant;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.GroupControl gcSpecOper;
        private DevExpress.XtraEditors.LabelControl lbSo5;
        private DevExpress.XtraEditors.LabelControl lbSo4;
        private DevExpress.XtraEditors.LabelControl lbSo3;
        private DevExpress.XtraEditors.LabelControl lbSo2;
        private DevExpress.XtraEditors.LabelControl lbSo1;

        /// <summary>
        /// The ids are only stored here; they are first read by the Load handler, which
        /// InitializeComponent attaches.
        /// </summary>
        public PermForObjBrowser(PermissionItemType pit, Guid objId, Guid reportStreamId)
        {
            _pit = pit;
            _objId = objId;
            _reportStreamId = reportStreamId;
            InitializeComponent();
        }

        //закрытие по Esc
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true stops further handling of Esc. Setting DialogResult closes the form
            // when it was shown modally.
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void PermForObjBrowser_Load(object sender, EventArgs e)
        {
            switch (_pit)
            {
                case PermissionItemType.Global:
                    Text = "Права на общие действия, не связанные с конкретным налогоплательщиком, комплектом отчетности и т.п.";
                    // The global scope has no single object, so the object panel is hidden and the
                    // special-operations notes are shown instead. The designer leaves those notes
                    // hidden for every other kind.
                    gcObjectName.Visible = false;
                    gcSpecOper.Visible = true;
                    break;
                case PermissionItemType.TaxPayer:
                    Text = "Права пользователя на действия с налогоплательщиком";
                    gcObjectName.Text = "В отношении налогоплательщика";
                    SetTaxPayerDescription(_objId);
                    break;
                case PermissionItemType.Branch:
                    Text = "Права пользователя на действия с обособленным подразделением";
                    gcObjectName.Text = "В отношении обособленного подразделения";
                    // The branch id is looked up through the tax payer lookup, the same as for the
                    // TaxPayer kind.
                    SetTaxPayerDescription(_objId);
                    break;
                case PermissionItemType.ReportStream:
                    Text = "Права пользователя на действия с комплектом отчетности";
                    gcObjectName.Text = "В отношении комплекта отчетности";
                    SetReportStreamDescription(_objId);
                    break;
                case PermissionItemType.ReportDoc:
                    Text = "Права пользователя на действия с документом";
                    gcObjectName.Text = "В отношении документа";
                    SetDocDescription(_objId, _reportStreamId);
                    break;
                default:
                    // Thrown from the Load handler, before the user list is filled.
                    throw new ArgumentOutOfRangeException();
            }

            try
            {
                // If this fails, the error is logged and shown but the form stays open with an
                // empty lookup.
                sleUsers.Properties.DataSource = UserInfoList.GetAllUsers();
                sleUsers.Properties.DisplayMember = UserInfo.LongNameProperty.Name;
                // With UserId as the value member, EditValue holds a Guid, which the change
                // handler casts.
                sleUsers.Properties.ValueMember = UserInfo.UserIdProperty.Name;
                
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при получении списка пользователей.");
                XtraMessageBox.Show("Ошибка при получении списка пользователей.\n" + ex.Message,
                "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void sleUsers_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                _userId = sleUsers.EditValue == null ? Guid.Empty : (Guid)sleUsers.EditValue;

                // This relies on Load having set the data source. If it is unset the cast gives
                // null, FirstOrDefault throws, and the catch below reports the error.
                var userList = (UserInfoList)sleUsers.Properties.DataSource;
                var selectedUser = userList.FirstOrDefault(u => u.UserId == _userId);

                // Without a matching user the method returns without touching _userSc or the grid.
                if (selectedUser == null)
                    return;
                // The permission check takes two steps: the user name is turned into an identity,
                // and that identity loads the user's security context.
                var comGetB2NIdentity = GetB2NIdentityCommand.Execute(selectedUser.UserName);

                var loadUserContextCommand = LoadUserContextCommand.Execute(comGetB2NIdentity.Identity);

                _userSc = loadUserContextCommand.UserSc;

                if (_userSc == null)
                {
                    // A user without a context gets an empty grid rather than the previous user's
                    // rows.
                    gcPermGrid.DataSource = null;
                    return;
                }

                CheckPermissionForUser();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при отображении прав пользователя.");
                XtraMessageBox.Show("Ошибка при отображении прав пользователя.\n" + ex.Message,
               "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on both early returns as well, so the wait cursor never stays on.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Example: the doc type is found with name N and the stream with short name S. The label
        /// then reads 'Отчетная форма "N"', a line break, 'В комплекте отчетности S', then the tax
        /// payer label on its own line.
        /// </summary>
        private void SetDocDescription(Guid objId, Guid reportStreamId)
        {
            var rsInfo = ReportStreamInfo.GetReportStream(reportStreamId);

            var di = DocTypeInfo.GetDocTypeInfo(objId);

            var sb = new StringBuilder("Отчетная форма");

            // A missing doc type, or one with an empty name, leaves just the base phrase.
            if ((di != null) && !string.IsNullOrEmpty(di.RegularName))
            {
                sb.AppendFormat(" \"{0}\"", di.RegularName);
            }

            // The stream and tax payer lines are added only when the stream is found.
            if (rsInfo != null)
            {
                var tp = TaxPayerInfo.GetById(rsInfo.TaxPayerId);

                // AppendLine ends the first line with Environment.NewLine, while the format string
                // uses "\n" for the second break.
                sb.AppendLine().AppendFormat("В комплекте отчетности {0}\n{1}",
                    rsInfo.ReportStreamShortName, tp.GetTaxPayerLabel());
            }

            lbObjDesc.Text = sb.ToString();
        }

        private void SetReportStreamDescription(Guid objId)
        {
            // The label holds two lines: the stream's short name, then the label of the stream's
            // tax payer.
            var rsInfo = ReportStreamInfo.GetReportStream(objId);

            var tp = TaxPayerInfo.GetById(rsInfo.TaxPayerId);

            lbObjDesc.Text = String.Format("{0}\n{1}",
                rsInfo.ReportStreamShortName, tp.GetTaxPayerLabel());

        }

        private void SetTaxPayerDescription(Guid objId)
        {
            var tp = TaxPayerInfo.GetById(objId);

            lbObjDesc.Text = tp.GetTaxPayerLabel();
        }


        /// <summary>
        /// A kind not listed leaves the initial empty list, so the grid is cleared.
        /// </summary>
        private void CheckPermissionForUser()
        {
            var dsPerm = new List<PermissionDesc>();

            switch (_pit)
            {
                case PermissionItemType.Global:
                    dsPerm = GetGlobalPermissionForUser();
                    break;
                case PermissionItemType.TaxPayer:
                    dsPerm = GetTaxPayerPermissionForUser();
                    break;
                case PermissionItemType.Branch:
                    dsPerm = GetBranchPermissionForUser();
                    break;
                case PermissionItemType.ReportStream:
                    dsPerm = GetStreamPermissionForUser();
                    break;
                case PermissionItemType.ReportDoc:
                    dsPerm = GetDocPermissionForUser();
                    break;
            }

            // Replaces whatever rows the previous user left in the grid.
            gcPermGrid.DataSource = dsPerm;
        }

        private List<PermissionDesc> GetDocPermissionForUser()
        {
            // Indexes 0 to 7 must follow the order in which CreateDocPermissionDescs builds its
            // rows. Reordering either side puts a flag on the wrong action description.
            var res = PermissionForm.CreateDocPermissionDescs();

            res[0].Grant = _userSc.IsGrantForDocType(DocPermissions.Update, _objId, _reportStreamId);
            res[1].Grant = _userSc.IsGrantForDocType(DocPermissions.Submit, _objId, _reportStreamId);
            res[2].Grant = _userSc.IsGrantForDocType(DocPermissions.Cancel, _objId, _reportStreamId);
            res[3].Grant = _userSc.IsGrantForDocType(DocPermissions.Reject, _objId, _reportStreamId);
            res[4].Grant = _userSc.IsGrantForDocType(DocPermissions.Close, _objId, _reportStreamId);
            res[5].Grant = _userSc.IsGrantForDocType(DocPermissions.Send, _objId, _reportStreamId);
            res[6].Grant = _userSc.IsGrantForDocType(DocPermissions.SendNotification, _objId, _reportStreamId);
            res[7].Grant = _userSc.IsGrantForDocType(DocPermissions.RevokeRequest, _objId, _reportStreamId);

            return res;
        }


        private List<PermissionDesc> GetStreamPermissionForUser()
        {
            // Three rows are filled by position, in the order CreateStreamPermissionDescs builds
            // them.
            var res = PermissionForm.CreateStreamPermissionDescs();

            res[0].Grant = _userSc.IsGrantForReportStream(ReportStreamPermissions.Update, _objId);
            res[1].Grant = _userSc.IsGrantForReportStream(ReportStreamPermissions.Merge, _objId);
            res[2].Grant = _userSc.IsGrantForReportStream(ReportStreamPermissions.UpdateDocVersion, _objId);

            return res;
        }

        private List<PermissionDesc> GetBranchPermissionForUser()
        {
            // Branch flags are checked with IsGrantForTaxPayer against the same object id. The
            // five rows follow CreateBranchPermissionDescs' order.
            var res = PermissionForm.CreateBranchPermissionDescs();

            res[0].Grant = _userSc.IsGrantForTaxPayer(BranchPermissions.Update, _objId);
            res[1].Grant = _userSc.IsGrantForTaxPayer( BranchPermissions.Create, _objId);
            res[2].Grant = _userSc.IsGrantForTaxPayer(BranchPermissions.Split, _objId);
            res[3].Grant = _userSc.IsGrantForTaxPayer(BranchPermissions.Merge, _objId);
            res[4].Grant = _userSc.IsGrantForTaxPayer( BranchPermissions.Transfer, _objId);
  
            return res;
        }

        private List<PermissionDesc> GetTaxPayerPermissionForUser()
        {
            // Six rows are filled by position and must match CreateTpPermissionDescs' order.
            var res = PermissionForm.CreateTpPermissionDescs();

            res[0].Grant = _userSc.IsGrantForTaxPayer(TaxPayerPermissions.Update, _objId);
            res[1].Grant = _userSc.IsGrantForTaxPayer(TaxPayerPermissions.CreateChild, _objId);
            res[2].Grant = _userSc.IsGrantForTaxPayer(TaxPayerPermissions.Split, _objId);
            res[3].Grant = _userSc.IsGrantForTaxPayer(TaxPayerPermissions.Destroy, _objId);
            res[4].Grant = _userSc.IsGrantForTaxPayer(TaxPayerPermissions.Merge, _objId);
            res[5].Grant = _userSc.IsGrantForTaxPayer(TaxPayerPermissions.Transfer, _objId);

            return res;
        }

        private List<PermissionDesc> GetGlobalPermissionForUser()
        {
            // Five rows need no object id; they must match CreateGlobalPermissionDescs' order.
            var res = PermissionForm.CreateGlobalPermissionDescs();

            res[0].Grant = _userSc.IsGrantForGlobal(GlobalPermissions.CreateReportStream);
            res[1].Grant = _userSc.IsGrantForGlobal(GlobalPermissions.CreateTaxPayer);
            res[2].Grant = _userSc.IsGrantForGlobal(GlobalPermissions.SearchTaxPayer);
            res[3].Grant = _userSc.IsGrantForGlobal(GlobalPermissions.Manage);
            res[4].Grant = _userSc.IsGrantForGlobal(GlobalPermissions.ViewPayerVersion);

            return res;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Load and lookup-change handlers. The permission grid is
        /// read-only and binds the Grant, Revoke and Description fields; the Revoke column is not
        /// shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PermForObjBrowser));
            this.gcObjectName = new DevExpress.XtraEditors.GroupControl();
            this.lbObjDesc = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.gcSpecOper = new DevExpress.XtraEditors.GroupControl();
            this.lbSo5 = new DevExpress.XtraEditors.LabelControl();
            this.lbSo4 = new DevExpress.XtraEditors.LabelControl();
            this.lbSo3 = new DevExpress.XtraEditors.LabelControl();
            this.lbSo2 = new DevExpress.XtraEditors.LabelControl();
            this.lbSo1 = new DevExpress.XtraEditors.LabelControl();
            this.gcPermGrid = new DevExpress.XtraGrid.GridControl();
            this.gvPermGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rceGrant = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.sleUsers = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gcObjectName)).BeginInit();
            this.gcObjectName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcSpecOper)).BeginInit();
            this.gcSpecOper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPermGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPermGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rceGrant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sleUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcObjectName
            // 
            this.gcObjectName.Controls.Add(this.lbObjDesc);
            this.gcObjectName.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcObjectName.Location = new System.Drawing.Point(0, 0);
            this.gcObjectName.Name = "gcObjectName";
            this.gcObjectName.Size = new System.Drawing.Size(801, 134);
            this.gcObjectName.TabIndex = 0;
            this.gcObjectName.Text = "В отношении ... :";
            // 
            // lbObjDesc
            // 
            this.lbObjDesc.Appearance.Options.UseTextOptions = true;
            this.lbObjDesc.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lbObjDesc.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lbObjDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbObjDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbObjDesc.Location = new System.Drawing.Point(2, 25);
            this.lbObjDesc.Name = "lbObjDesc";
            this.lbObjDesc.Padding = new System.Windows.Forms.Padding(10);
            this.lbObjDesc.Size = new System.Drawing.Size(797, 107);
            this.lbObjDesc.TabIndex = 0;
            this.lbObjDesc.Text = "labelControl2";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.gcSpecOper);
            this.groupControl2.Controls.Add(this.gcPermGrid);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(0, 194);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(801, 410);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "Разрешено (не отмеченное запрещено):";
            // 
            // gcSpecOper
            // 
            this.gcSpecOper.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gcSpecOper.Controls.Add(this.lbSo5);
            this.gcSpecOper.Controls.Add(this.lbSo4);
            this.gcSpecOper.Controls.Add(this.lbSo3);
            this.gcSpecOper.Controls.Add(this.lbSo2);
            this.gcSpecOper.Controls.Add(this.lbSo1);
            this.gcSpecOper.Location = new System.Drawing.Point(12, 285);
            this.gcSpecOper.Name = "gcSpecOper";
            this.gcSpecOper.ShowCaption = false;
            this.gcSpecOper.Size = new System.Drawing.Size(518, 114);
            this.gcSpecOper.TabIndex = 1;
            this.gcSpecOper.Text = "groupControl4";
            this.gcSpecOper.Visible = false;
            // 
            // lbSo5
            // 
            this.lbSo5.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
            this.lbSo5.Appearance.Options.UseForeColor = true;
            this.lbSo5.Location = new System.Drawing.Point(5, 95);
            this.lbSo5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbSo5.Name = "lbSo5";
            this.lbSo5.Size = new System.Drawing.Size(504, 16);
            this.lbSo5.TabIndex = 17;
            this.lbSo5.Text = "- редактирование документа при наличии документооборота в официальной стадии.";
            // 
            // lbSo4
            // 
            this.lbSo4.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
            this.lbSo4.Appearance.Options.UseForeColor = true;
            this.lbSo4.Location = new System.Drawing.Point(5, 71);
            this.lbSo4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbSo4.Name = "lbSo4";
            this.lbSo4.Size = new System.Drawing.Size(204, 16);
            this.lbSo4.TabIndex = 16;
            this.lbSo4.Text = "- закрытие комплекта отчетности;";
            // 
            // lbSo3
            // 
            this.lbSo3.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
            this.lbSo3.Appearance.Options.UseForeColor = true;
            this.lbSo3.Location = new System.Drawing.Point(5, 48);
            this.lbSo3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbSo3.Name = "lbSo3";
            this.lbSo3.Size = new System.Drawing.Size(305, 16);
            this.lbSo3.TabIndex = 15;
            this.lbSo3.Text = "- изменение версии бланков отчетных документов;";
            // 
            // lbSo2
            // 
            this.lbSo2.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
            this.lbSo2.Appearance.Options.UseForeColor = true;
            this.lbSo2.Location = new System.Drawing.Point(5, 25);
            this.lbSo2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbSo2.Name = "lbSo2";
            this.lbSo2.Size = new System.Drawing.Size(197, 16);
            this.lbSo2.TabIndex = 14;
            this.lbSo2.Text = "- слияние комплекта отчетности;";
            // 
            // lbSo1
            // 
            this.lbSo1.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 148);
            this.lbSo1.Appearance.Options.UseForeColor = true;
            this.lbSo1.Location = new System.Drawing.Point(5, 1);
            this.lbSo1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbSo1.Name = "lbSo1";
            this.lbSo1.Size = new System.Drawing.Size(209, 16);
            this.lbSo1.TabIndex = 13;
            this.lbSo1.Text = "Специальные операции включают:";
            // 
            // gcPermGrid
            // 
            this.gcPermGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcPermGrid.Location = new System.Drawing.Point(12, 29);
            this.gcPermGrid.MainView = this.gvPermGridView;
            this.gcPermGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcPermGrid.Name = "gcPermGrid";
            this.gcPermGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.rceGrant,
            this.repositoryItemCheckEdit2});
            this.gcPermGrid.Size = new System.Drawing.Size(775, 246);
            this.gcPermGrid.TabIndex = 0;
            this.gcPermGrid.TabStop = false;
            this.gcPermGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPermGridView});
            // 
            // gvPermGridView
            // 
            this.gvPermGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn4,
            this.gridColumn5});
            this.gvPermGridView.GridControl = this.gcPermGrid;
            this.gvPermGridView.Name = "gvPermGridView";
            this.gvPermGridView.OptionsBehavior.ReadOnly = true;
            this.gvPermGridView.OptionsCustomization.AllowColumnMoving = false;
            this.gvPermGridView.OptionsCustomization.AllowFilter = false;
            this.gvPermGridView.OptionsCustomization.AllowGroup = false;
            this.gvPermGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvPermGridView.OptionsCustomization.AllowSort = false;
            this.gvPermGridView.OptionsMenu.EnableColumnMenu = false;
            this.gvPermGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvPermGridView.OptionsView.ShowColumnHeaders = false;
            this.gvPermGridView.OptionsView.ShowGroupPanel = false;
            this.gvPermGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvPermGridView.OptionsView.ShowIndicator = false;
            this.gvPermGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Разрешено";
            this.gridColumn1.ColumnEdit = this.rceGrant;
            this.gridColumn1.FieldName = "Grant";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSize = false;
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 66;
            // 
            // rceGrant
            // 
            this.rceGrant.AutoHeight = false;
            this.rceGrant.Name = "rceGrant";
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Запрещено";
            this.gridColumn4.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumn4.FieldName = "Revoke";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowSize = false;
            this.gridColumn4.OptionsColumn.FixedWidth = true;
            this.gridColumn4.Width = 65;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Действие";
            this.gridColumn5.FieldName = "Description";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 1;
            this.gridColumn5.Width = 548;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // groupControl1
            // 
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl1.Controls.Add(this.sleUsers);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 134);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(801, 60);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "groupControl1";
            // 
            // sleUsers
            // 
            this.sleUsers.Location = new System.Drawing.Point(107, 19);
            this.sleUsers.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sleUsers.Name = "sleUsers";
            this.sleUsers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sleUsers.Properties.NullText = "";
            this.sleUsers.Properties.NullValuePrompt = "Выберите пользователя";
            this.sleUsers.Properties.ShowClearButton = false;
            this.sleUsers.Properties.ShowFooter = false;
            this.sleUsers.Properties.View = this.gridView2;
            this.sleUsers.Size = new System.Drawing.Size(680, 22);
            this.sleUsers.TabIndex = 0;
            this.sleUsers.EditValueChanged += new System.EventHandler(this.sleUsers_EditValueChanged);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn3});
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowColumnMoving = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.ShowColumnHeaders = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsView.ShowIndicator = false;
            this.gridView2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "UserId";
            this.gridColumn2.FieldName = "Id";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Наименование";
            this.gridColumn3.FieldName = "LongName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.ShowCaption = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(86, 16);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Пользователю";
            // 
            // groupControl3
            // 
            this.groupControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl3.Controls.Add(this.btnClose);
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl3.Location = new System.Drawing.Point(0, 604);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.ShowCaption = false;
            this.groupControl3.Size = new System.Drawing.Size(801, 47);
            this.groupControl3.TabIndex = 3;
            this.groupControl3.Text = "groupControl3";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(687, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Закрыть";
            // 
            // PermForObjBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(801, 651);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.gcObjectName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(819, 47);
            this.Name = "PermForObjBrowser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Просмотр прав на действия";
            this.Load += new System.EventHandler(this.PermForObjBrowser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcObjectName)).EndInit();
            this.gcObjectName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcSpecOper)).EndInit();
            this.gcSpecOper.ResumeLayout(false);
            this.gcSpecOper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPermGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPermGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rceGrant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sleUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
