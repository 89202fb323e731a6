/*
 * Edits one user account in a dialog: the constructor creates a new user (for an empty id) or
 * loads an existing one, and the form binds it and its role list to the editors. Changes to the
 * Password and DomainUser properties, raised through PropertyChanged, decide whether the password
 * must be confirmed and hashed. On OK, ValidateEdit checks the data and hashes the password, then
 * the form unbinds, saves, writes an event-log entry and rebinds. Role add, remove and move
 * handlers keep the Order numbers consistent through UpdateOrderNums.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Security.Admin.Dialog;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.Security.User.Info;
using DrasaVex.Domain.Security.User.Criteria;
using DrasaVex.Domain.Security.User.Edit;
using DrasaVex.Domain.Security.UserRole.Edit;
using DrasaVex.Core;
using DrasaVex.Domain.Security.Enum;
using NLog;
using Csla;
using CommonServiceLocator;
using Unity;

namespace DrasaVex.Client.Security.Admin {
    public partial class UserEditForm : XtraForm {

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly UserEdit _edit;
        /// <summary>
        /// True when the password has been set or changed in this session; only then is the
        /// confirmation compared and the password hashed in ValidateEdit.
        /// </summary>
        private bool _isPasswordChanged;

        public UserEditForm(Guid id) {
            
            InitializeComponent();

            // An empty id means a new standard user is created; any other id loads that user.
            _edit = id == Guid.Empty
                ? UserEdit.New(new UserCreateCriteria(UserType.Standart))
                : UserEdit.Get(id);

            // A new user starts as changed, so its password is always confirmed and hashed before
            // the first save.
            _isPasswordChanged = _edit.IsNew;

            _edit.PropertyChanged += EditOnPropertyChanged;
        }

        #region Event handlers

        private void EditOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // A password edit for a non-domain account marks it changed and unlocks the
            // confirmation box, which starts read-only.
            if (e.PropertyName == UserEdit.PasswordProperty.Name) {
                // Clearing the password when DomainUser is switched on raises this event too; the
                // early return keeps that from marking the password changed.
                if (_edit.DomainUser)
                    return;
                _isPasswordChanged = true;
                tedPasswordConfirm.ReadOnly = false;
                return;
            }

            if (e.PropertyName == UserEdit.DomainUserProperty.Name) {
                // A domain account keeps no local password, so both password fields are cleared.
                if (_edit.DomainUser) {
                    _edit.Password = string.Empty;
                    tedPasswordConfirm.Text = string.Empty;
                }
                else {
                    // Switching back to a local account requires a fresh password that is
                    // confirmed and hashed.
                    _isPasswordChanged = true;
                }

                tedPassword.ReadOnly = tedPasswordConfirm.ReadOnly = _edit.DomainUser;
            }
        }

        private void UserEditForm_Load(object sender, EventArgs e) {
            Text = _edit.IsNew
                ? "Добавление пользователя"
                : "Пользователь " + _edit.Name;

            // Domain accounts cannot type a password.
            tedPassword.ReadOnly = _edit.DomainUser;

            tedUserName.Focus();
            BindUi();
        }

        private void BindUi() {
            // The user is bound before its role list, and UnbindUi releases them in the reverse
            // order.
            BindingHelper.RebindBindingSource(userEditBindingSource, _edit);
            BindingHelper.RebindBindingSource(userRoleEditListBindingSource, _edit.Roles);
        }

        private void UnbindUi(bool cancel) {
            // The role list is released before its parent user.
            BindingHelper.UnbindBindingSource(userRoleEditListBindingSource, cancel, newItem: false);
            BindingHelper.UnbindBindingSource(userEditBindingSource, cancel, newItem: true);
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e) {

            string error = "Ошибка при сохранении пользователя.";

            // ValidateEdit may hash the password, so it runs before the form unbinds and saves.
            if (ValidateEdit()) {
                UnbindUi(cancel: false);

                try {
                    _edit.Save();
                    // Cleared so the saved hash is not treated as a new plain password again.
                    _isPasswordChanged = false;

                    // The event-log entry is written only after a successful save, as UserCreate
                    // or UserEdit according to IsNew.
                    var eventLog = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>();
                    eventLog.Create(
                        _edit.IsNew ? EventType.UserCreate : EventType.UserEdit, 
                        docId: null,
                        othersInfo: _edit.GetInfoForView());
                }
                catch (DataPortalException dpe) {
                    _logger.Error(dpe.BusinessException, error);
                    XtraMessageBox.Show("Ошибка при сохранении пользователя.\n" + dpe.BusinessException,
                        "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                catch (Exception ex) {
                    _logger.Error(ex, error);
                    XtraMessageBox.Show("Ошибка при сохранении пользователя.\n" + ex,
                        "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                finally {
                    // Rebinding runs on success and on failure, so after an error the editors show
                    // the user again and the dialog stays open.
                    BindUi();
                }

                DialogResult = DialogResult.OK;
            }
        }

        private bool ValidateEdit() {

            string caption = "Проверка данных пользователя";

            // Check userName
            if (string.IsNullOrWhiteSpace(_edit.Name)) {
                XtraMessageBox.Show("Необходимо указать Login пользователя.", caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tedUserName.Focus();
                return false;
            }

            // Check if userName already exists.
            if (UserInfoList.CheckExist(_edit.Name, _edit.Id)) {
                XtraMessageBox.Show("Login-ы пользователей (включая администраторов) не должны повторяться." + 
                    Environment.NewLine + string.Format("Пользователь {0} уже есть.", _edit.Name), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tedUserName.Focus();
                return false;
            }

            // Check password
            if (!_edit.DomainUser) {
                if (_isPasswordChanged) {
                    string p1, p2;

                    // Both values go through the same hash with the user Id, so equal texts give
                    // equal hashes.
                    p1 = B2NSecurity.GetPasswordHash(_edit.Id.ToString(), _edit.Password);
                    p2 = B2NSecurity.GetPasswordHash(_edit.Id.ToString(), tedPasswordConfirm.Text);

                    if (p1 != p2) {
                        XtraMessageBox.Show("Содержимое полей \"Пароль\" и \"Повтор пароля\" не совпадают.", caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        tedPasswordConfirm.Focus();
                        return false;
                    }
                }

                // An empty password is allowed only after the operator answers Yes.
                if (string.IsNullOrEmpty(tedPassword.Text) && XtraMessageBox.Show("У пользователя будет отсутствовать пароль. Вы уверенны?",
                    caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    tedPassword.Focus();
                    return false;
                }

                // Replaces the plain password in the object with its hash before the save.
                if (_isPasswordChanged)
                    _edit.HashPassword();
            }

            return true;
        }

        private void btnAddRole_Click(object sender, EventArgs e) {
            // The roles already held are passed in so the dialog can take them into account.
            var roleDialog = new SelectRoleDialog(_edit.Roles.Select(r => r.RoleId).ToList());

            if (roleDialog.ShowDialog(this) == DialogResult.OK && roleDialog.SelectedRoleId != Guid.Empty) {
                // A new role goes to the top of the list and so receives the highest Order number.
                _edit.Roles.Insert(0, UserRoleEdit.New(_edit.Id, roleDialog.SelectedRoleId));
                UpdateOrderNums();
                userRoleEditListBindingSource.ResetBindings(false);
                RefreshRolePriorityButtons();
            }
        }

        private void btnRemoveRole_Click(object sender, EventArgs e) {
            object obj = gvRoles.GetFocusedRow();
            if (obj != null) {
                UserRoleEdit ure = obj as UserRoleEdit;
                if (ure != null) {
                    // Base roles cannot be removed from a user.
                    if (ure.IsBaseRole) {
                        XtraMessageBox.Show("Базовую роль пользователя удалить нельзя."
                            + "\n" + "\n"
                            + "Если требуется удалить какое-либо разрешение в базовой роли,"
                            + "\n"
                            + "откройте на редактирование права базовой роли и отключите соответствующие разрешения."
                            , "Изменение списка ролей", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    _edit.Roles.Remove(ure);
                    UpdateOrderNums();
                    userRoleEditListBindingSource.ResetBindings(false);
                    RefreshRolePriorityButtons();
                }
            }
        }

        /// <summary>
        /// Numbers the roles from the top down: the first gets Count and the last gets 1. With
        /// three roles the orders become 3, 2, 1.
        /// </summary>
        private void UpdateOrderNums() {
            var count = _edit.Roles.Count;
            int i = 0;
            while (count > 0) {
                _edit.Roles[i].Order = count;
                count--;
                i++;
            }
        }

        private void btnIncPriority_Click(object sender, EventArgs e) {
            var idx = gvRoles.GetFocusedDataSourceRowIndex();
            if (idx < 0) return;

            // Swaps the focused role with the one above it; the top row cannot move up.
            if (idx > 0) {
                var ure = _edit.Roles[idx - 1];
                _edit.Roles[idx - 1] = _edit.Roles[idx];
                _edit.Roles[idx] = ure;

                UpdateOrderNums();
            }
        }

        private void btnDecPriority_Click(object sender, EventArgs e) {
            var idx = gvRoles.GetFocusedDataSourceRowIndex();
            if (idx < 0) return;

            // A role never moves down past a base role, so base roles stay below the other roles.
            if ((idx < _edit.Roles.Count - 1) && !_edit.Roles[idx + 1].IsBaseRole) {
                var ure = _edit.Roles[idx + 1];
                _edit.Roles[idx + 1] = _edit.Roles[idx];
                _edit.Roles[idx] = ure;

                UpdateOrderNums();
            }
        }

        private void UserEditForm_FormClosed(object sender, FormClosedEventArgs e) {
            // Also runs after a successful OK, releasing the bindings that btnOk_Click rebound.
            UnbindUi(true);
        }

        private void UserEditForm_Shown(object sender, EventArgs e) {
            tedUserName.Focus();
        }

        private void gvRoles_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            RefreshRolePriorityButtons();
        }

        /// <summary>
        /// Base-role rows cannot be moved at all. For other rows, Up is enabled unless the row is
        /// first, and Down is enabled unless the row is last or the next row is a base role.
        /// </summary>
        private void RefreshRolePriorityButtons() {
            var idx = gvRoles.GetFocusedDataSourceRowIndex();
            if (idx < 0) {
                btnIncPriority.Enabled = false;
                btnDecPriority.Enabled = false;
                return;
            }
            var ure = _edit.Roles[idx];
            if (ure.IsBaseRole) {
                btnIncPriority.Enabled = false;
                btnDecPriority.Enabled = false;
            } else {
                btnIncPriority.Enabled = idx > 0;
                btnDecPriority.Enabled = ((idx < _edit.Roles.Count - 1) && !_edit.Roles[idx + 1].IsBaseRole);
            }
        } 

        #endregion

        private void cheDomainUser_CheckedChanged(object sender, EventArgs e) {

        }

    }
}
