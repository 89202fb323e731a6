/*
 * Manages users, roles and administrators in one three-tab dialog, each tab backed by its own
 * BindingSource. On Load the sources are filled from the domain lists, then every tab follows the
 * same path: the Add button, the Edit button, a double-click on a row or Enter on the focused row
 * calls a Show…EditForm helper, passing either the row's Guid or Guid.Empty for a new record. When
 * that modal editor returns OK, the helper reloads its list and refocuses the edited row. Deletion
 * fetches an editable object, deletes and saves it, and reloads the list whether or not the save
 * succeeded. A base-permissions dialog and a close action are reachable from all three tabs.
 */
using System;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.Role.Edit;
using DrasaVex.Domain.Security.Role.Info;
using DrasaVex.Domain.Security.User.Edit;
using DrasaVex.Domain.Security.User.Info;

namespace DrasaVex.Client.Security.Admin
{
    public partial class SecurityAdminForm : XtraForm
    {
        /// <summary>
        /// InitializeComponent creates the grids and wires every handler below. At design time the
        /// binding sources hold only a type, so the grids stay empty until PermAdminForm_Load
        /// assigns real lists.
        /// </summary>
        public SecurityAdminForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One logger serves every error path on the form; each catch block writes the exception
        /// here before showing its message box.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #region Форма

        /// <summary>
        /// UserInfoList feeds two grids: GetAllUsers fills the Users tab and GetAllAdmins fills the
        /// Administrators tab. No exception handling is done here, so a failing fetch propagates
        /// out of Load.
        /// </summary>
        private void PermAdminForm_Load(object sender, EventArgs e)
        {
            userInfoListBindingSource.DataSource = UserInfoList.GetAllUsers();
            roleInfoListBindingSource.DataSource = RoleInfoList.GetAll();
            adminInfoListBindingSource.DataSource = UserInfoList.GetAllAdmins();
        }

        /// <summary>
        /// The designer wires the close buttons of all three tabs (btnClose, simpleButton1,
        /// simpleButton3) to this handler, and btnClose is also the form's CancelButton, so Esc
        /// lands here too. On a form shown with ShowDialog, setting DialogResult closes it.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Guid.Empty tells ShowUserEditForm and UserEditForm that a new user is being created; it
        /// also selects the "adding" error text and skips the refocus step.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ShowUserEditForm(Guid.Empty);
        }
        #endregion

        #region Пользователи
        /// <summary>
        /// Control.MousePosition is in screen coordinates, so it is converted to grid client
        /// coordinates before hit-testing. Double-clicks on headers or empty space fail the
        /// InRow/InRowCell test and are ignored.
        /// </summary>
        private void gvUsers_DoubleClick(object sender, EventArgs e)
        {
            var p = gvUsers.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = gvUsers.CalcHitInfo(p);
            if (info.InRow || info.InRowCell)
            {
                // colUserId is hidden, but GetRowCellValue still reads its bound UserId field. The
                // cast requires that field to hold a Guid.
                var id = (Guid)gvUsers.GetRowCellValue(info.RowHandle, colUserId);
                ShowUserEditForm(id);
            }
        }

        /// <summary>
        /// Opens UserEditForm modally for the given id and acts only on an OK result. It reloads
        /// the whole user list from the domain layer rather than patching a row, then tries to
        /// focus the edited row. Any exception from building the form, running it or reloading is
        /// logged and shown, so it never reaches the caller.
        /// </summary>
        private void ShowUserEditForm(Guid id)
        {
            // The cursor is captured before switching to the wait cursor, and the outer finally
            // restores it even when the inner catch itself runs.
            Cursor cur = Cursor.Current;
            try
            {
                Cursor = Cursors.WaitCursor;

                try
                {
                    var frm = new UserEditForm(id);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // The list is reloaded only after OK; a cancelled dialog leaves the grid
                        // and its focus as they were.
                        userInfoListBindingSource.DataSource = UserInfoList.GetAllUsers();

                        // A new record was opened with Guid.Empty and has no id to search for, so
                        // the refocus step is skipped.
                        if (id != Guid.Empty)
                        {
                            // выделим(отцентруем) отредактированную запись в таблице
                            int index = gvUsers.LocateByValue("Id", id);
                            // LocateByValue returns a negative handle when no row matches, so
                            // focus is moved only for a real row.
                            if (index >= 0)
                            {
                                gvUsers.FocusedRowHandle = index;
                                gvUsers.MakeRowVisible(gvUsers.FocusedRowHandle);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The id picks the wording: Guid.Empty gives the adding message, any other id
                    // the editing one. The log entry carries the full exception, while the user
                    // sees the message plus ex.Message after a blank line.
                    string mes = (id == Guid.Empty) ? "Ошибка при добавлении пользователя" : "Ошибка при редактировании пользователя";
                    _logger.Error(ex, mes);
                    XtraMessageBox.Show(mes + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Cursor = cur;
            }
        }

        /// <summary>
        /// Enter is the keyboard counterpart of a double-click. The FocusedRowHandle &gt;= 0 test
        /// skips the negative handles the grid uses when no data row is focused.
        /// </summary>
        private void gvUsers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (gvUsers.FocusedRowHandle >= 0)
                {
                    var id = (Guid)gvUsers.GetRowCellValue(gvUsers.FocusedRowHandle, colUserId);
                    ShowUserEditForm(id);
                }
            }
        }

        /// <summary>
        /// The same non-negative handle guard as the Enter key, so the button does nothing when no
        /// data row is focused.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (gvUsers.FocusedRowHandle >= 0)
            {
                var id = (Guid)gvUsers.GetRowCellValue(gvUsers.FocusedRowHandle, colUserId);
                ShowUserEditForm(id);
            }
        }

        /// <summary>
        /// Deletion runs in order: confirm, fetch a fresh editable user, mark it deleted, save it,
        /// record a DeleteUser event, then reload. Answering No skips everything, including the
        /// reload.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (gvUsers.FocusedRowHandle >= 0)
            {
                var id = (Guid)gvUsers.GetRowCellValue(gvUsers.FocusedRowHandle, colUserId);
                // The name is kept as object and used only inside message text; string.Format
                // renders a null value as an empty string.
                object name = gvUsers.GetRowCellValue(gvUsers.FocusedRowHandle, colUserName);

                if (XtraMessageBox.Show(string.Format("Вы действительно хотите удалить пользователя \"{0}\"?", name), "Удаление пользователя", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // If Get returns null, the method exits before the try block, so the grid is
                    // not reloaded.
                    UserEdit item = UserEdit.Get(id);
                    if (item == null)
                        return;

                    try
                    {
                        // Delete only marks the object for removal; the Save call that follows
                        // performs it. Saving without Delete would not remove the user.
                        item.Delete();
                        item.Save();
                        // The event is created only after Save returns, because a throwing Save
                        // jumps straight to a catch. The INewEvent implementation is resolved from
                        // the Unity container through the service locator.
                        var service = ServiceLocator.Current.GetInstance<IUnityContainer>();
                        service.Resolve<INewEvent>().Create(EventType.DeleteUser, null, item.GetInfoForView(true));
                    }
                    catch (DataPortalException ex)
                    {
                        string mes = string.Format("Нельзя удалить пользователя \"{0}\".", name);
                        _logger.Error(ex.BusinessException, mes);
                        XtraMessageBox.Show(mes, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        string mes = string.Format("Нельзя удалить пользователя \"{0}\".", name);
                        _logger.Error(ex, mes);
                        XtraMessageBox.Show(mes, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // This reload runs after both success and failure, so the grid reflects
                    // whatever the store now holds.
                    userInfoListBindingSource.DataSource = UserInfoList.GetAllUsers();
                }
            }
        }

        /// <summary>
        /// colUserImg is an unbound Object column. The handler supplies the same icon for every row
        /// and answers only read requests (IsGetData).
        /// </summary>
        private void gvUsers_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == colUserImg && e.IsGetData)
            {
                e.Value = Properties.Resources.Customer_16x16;
            }
        }
        #endregion

        #region Роли

        /// <summary>
        /// This is the roles counterpart of the user icon column; every row gets the role icon.
        /// </summary>
        private void gvRoles_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == colRoleImg && e.IsGetData)
            {
                e.Value = Properties.Resources.Role_16x16;
            }
        }

        private void btnAddRole_Click(object sender, EventArgs e)
        {
            ShowRoleEditForm(Guid.Empty);
        }

        /// <summary>
        /// Mirrors ShowUserEditForm for roles, using RoleEditForm and RoleInfoList.GetAll, with the
        /// same cursor handling, refocus step and error handling.
        /// </summary>
        private void ShowRoleEditForm(Guid id)
        {
            Cursor cur = Cursor.Current;
            try
            {
                Cursor = Cursors.WaitCursor;

                try
                {
                    var frm = new RoleEditForm(id);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        roleInfoListBindingSource.DataSource = RoleInfoList.GetAll();

                        if (id != Guid.Empty)
                        {
                            // выделим(отцентруем) отредактированную запись в таблице
                            int index = gvRoles.LocateByValue("Id", id);
                            if (index >= 0)
                            {
                                gvRoles.FocusedRowHandle = index;
                                gvRoles.MakeRowVisible(gvRoles.FocusedRowHandle);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string mes = (id == Guid.Empty) ? "Ошибка при добавлении роли" : "Ошибка при редактировании роли";
                    _logger.Error(ex, mes);
                    XtraMessageBox.Show(mes + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Cursor = cur;
            }
        }

        private void btnEditRole_Click(object sender, EventArgs e)
        {
            if (gvRoles.FocusedRowHandle >= 0)
            {
                var id = (Guid)gvRoles.GetRowCellValue(gvRoles.FocusedRowHandle, colRoleId);
                ShowRoleEditForm(id);
            }
        }

        /// <summary>
        /// Follows the user deletion sequence through RoleEdit, but no event record is created
        /// after a successful save.
        /// </summary>
        private void btnDeleteRole_Click(object sender, EventArgs e)
        {
            if (gvRoles.FocusedRowHandle >= 0)
            {
                var id = (Guid)gvRoles.GetRowCellValue(gvRoles.FocusedRowHandle, colRoleId);
                object name = gvRoles.GetRowCellValue(gvRoles.FocusedRowHandle, colRoleName);

                if (XtraMessageBox.Show(string.Format("Вы действительно хотите удалить роль \"{0}\"?", name), "Удаление роли", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    RoleEdit item = RoleEdit.Get(id);
                    if (item == null)
                        return;

                    try
                    {
                        item.Delete();
                        item.Save();
                    }
                    catch (DataPortalException ex)
                    {
                        string mes = string.Format("Нельзя удалить роль \"{0}\".", name);
                        _logger.Error(ex.BusinessException, mes);
                        XtraMessageBox.Show(mes, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        string mes = string.Format("Нельзя удалить роль \"{0}\".", name);
                        _logger.Error(ex, mes);
                        XtraMessageBox.Show(mes, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    roleInfoListBindingSource.DataSource = RoleInfoList.GetAll();
                }
            }
        }

        private void gvRoles_DoubleClick(object sender, EventArgs e)
        {
            var p = gvRoles.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = gvRoles.CalcHitInfo(p);
            if (info.InRow || info.InRowCell)
            {
                var id = (Guid)gvRoles.GetRowCellValue(info.RowHandle, colRoleId);
                ShowRoleEditForm(id);
            }
        }

        private void gvRoles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (gvRoles.FocusedRowHandle >= 0)
                {
                    var id = (Guid)gvRoles.GetRowCellValue(gvRoles.FocusedRowHandle, colRoleId);
                    ShowRoleEditForm(id);
                }
            }
        }
        #endregion

        #region Администраторы

        /// <summary>
        /// Every administrator row gets the same user icon, supplied on read requests only.
        /// </summary>
        private void gvAdmins_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == colAdminImg && e.IsGetData)
            {
                e.Value = Properties.Resources.User_16x16;
            }
        }

        private void btnAddAdmin_Click(object sender, EventArgs e)
        {
            ShowAdminEditForm(Guid.Empty);
        }

        /// <summary>
        /// Mirrors ShowUserEditForm for administrators. It uses AdminEditForm and refreshes through
        /// UserInfoList.GetAllAdmins, so only the Administrators grid is reloaded.
        /// </summary>
        private void ShowAdminEditForm(Guid id)
        {
            Cursor cur = Cursor.Current;
            try
            {
                Cursor = Cursors.WaitCursor;

                try
                {
                    var frm = new AdminEditForm(id);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        adminInfoListBindingSource.DataSource = UserInfoList.GetAllAdmins();

                        if (id != Guid.Empty)
                        {
                            // выделим(отцентруем) отредактированную запись в таблице
                            int index = gvAdmins.LocateByValue("Id", id);
                            if (index >= 0)
                            {
                                gvAdmins.FocusedRowHandle = index;
                                gvAdmins.MakeRowVisible(gvAdmins.FocusedRowHandle);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string mes = (id == Guid.Empty) ? "Ошибка при добавлении администратора" : "Ошибка при редактировании администратора";
                    _logger.Error(ex, mes);
                    XtraMessageBox.Show(mes + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Cursor = cur;
            }
        }

        private void btnEditAdmin_Click(object sender, EventArgs e)
        {
            if (gvAdmins.FocusedRowHandle >= 0)
            {
                var id = (Guid)gvAdmins.GetRowCellValue(gvAdmins.FocusedRowHandle, colAdminId);
                ShowAdminEditForm(id);
            }
        }

        /// <summary>
        /// Uses the user deletion sequence, including the DeleteUser event, on the Administrators
        /// grid.
        /// </summary>
        private void btnDeleteAdmin_Click(object sender, EventArgs e)
        {
            if (gvAdmins.FocusedRowHandle >= 0)
            {
                var id = (Guid)gvAdmins.GetRowCellValue(gvAdmins.FocusedRowHandle, colAdminId);
                object name = gvAdmins.GetRowCellValue(gvAdmins.FocusedRowHandle, colAdminName);

                // The account named exactly "admin" is refused before any confirmation. The
                // comparison is an exact, case-sensitive string match, and a null name does not
                // match.
                if ((string)name == "admin")
                {
                    XtraMessageBox.Show("Этого администратора удалить нельзя", "Удаление администратора", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (XtraMessageBox.Show(string.Format("Вы действительно хотите удалить администратора \"{0}\"?", name), "Удаление администратора", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    UserEdit item = UserEdit.Get(id);
                    if (item == null)
                        return;

                    try
                    {
                        item.Delete();
                        item.Save();
                        var service = ServiceLocator.Current.GetInstance<IUnityContainer>();
                        service.Resolve<INewEvent>().Create(EventType.DeleteUser, null, item.GetInfoForView(true));
                    }
                    catch (DataPortalException ex)
                    {
                        string mes = string.Format("Нельзя удалить администратора \"{0}\".", name);
                        _logger.Error(ex.BusinessException, mes);
                        XtraMessageBox.Show(mes, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        string mes = string.Format("Нельзя удалить администратора \"{0}\".", name);
                        _logger.Error(ex, mes);
                        XtraMessageBox.Show(mes, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    adminInfoListBindingSource.DataSource = UserInfoList.GetAllAdmins();
                }
            }
        }

        private void gvAdmins_DoubleClick(object sender, EventArgs e)
        {
            var p = gvAdmins.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = gvAdmins.CalcHitInfo(p);
            if (info.InRow || info.InRowCell)
            {
                var id = (Guid)gvAdmins.GetRowCellValue(info.RowHandle, colAdminId);
                ShowAdminEditForm(id);
            }
        }

        private void gvAdmins_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void gvAdmins_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (gvAdmins.FocusedRowHandle >= 0)
                {
                    var id = (Guid)gvAdmins.GetRowCellValue(gvAdmins.FocusedRowHandle, colAdminId);
                    ShowAdminEditForm(id);
                }
            }
        }

        #endregion

        #region Base Permissions

        /// <summary>
        /// All three tabs wire their "base permissions" button here. GetBasePermBlock loads the
        /// block and PermissionForm receives that same object. The object is saved only when the
        /// dialog returns OK, so cancelling saves nothing. Failures while loading, in the dialog or
        /// while saving all reach the single catch block below.
        /// </summary>
        private void btnBasePermissions_Click(object sender, EventArgs e)
        {
            Cursor cur = Cursor.Current;
            try
            {
                Cursor = Cursors.WaitCursor;

                PermBlockEdit permission = PermBlockEdit.GetBasePermBlock();
                var frm = new PermissionForm(permission);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    permission = permission.Save();
                }
            }
            catch (Exception ex)
            {
                string mes = "Ошибка при редактировании базовых прав.";
                _logger.Error(ex, mes);
                XtraMessageBox.Show(mes + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = cur;
            }
        }
        #endregion

    }
}
