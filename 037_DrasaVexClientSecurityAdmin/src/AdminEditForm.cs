/*
 * Creates or edits an administrator account through a UserEdit business object bound to the
 * designer's binding source. The constructor creates or loads the object and subscribes to its
 * PropertyChanged event, so editing the password unlocks the confirmation box and raises
 * _isPasswordChanged. Load binds the controls. OK validates, unbinds, saves, records an event and
 * rebinds. Closing the form unbinds with cancel set. _isPasswordChanged ties these steps together:
 * it decides whether the confirmation is compared and whether HashPassword runs before Save.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.User.Criteria;
using DrasaVex.Domain.Security.User.Edit;
using DrasaVex.Domain.Security.User.Info;

namespace DrasaVex.Client.Security.Admin
{
    public partial class AdminEditForm : XtraForm
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// True for a new object or after any Password change; cleared right after a successful
        /// Save.
        /// </summary>
        private bool _isPasswordChanged;
        private UserEdit _edit;
        public AdminEditForm(Guid id)
        {
            InitializeComponent();

            // Guid.Empty means adding a new admin; any other id loads that existing user.
            _edit = id == Guid.Empty
                          ? UserEdit.New(new UserCreateCriteria(UserType.Admin))
                          : UserEdit.Get(id);

            Text = _edit.IsNew ? "Добавление администратора" : "Администратор " + _edit.Name;

            _isPasswordChanged = _edit.IsNew; //Если новый, то необходимо указать на то, что пароль задан
            _edit.PropertyChanged += EditOnPropertyChanged;
        }

        private void EditOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The password box binds with DataSourceUpdateMode.OnPropertyChanged, so this fires as
            // the user edits it. The confirmation box starts read-only in the designer and is
            // unlocked only here.
            if(e.PropertyName == UserEdit.PasswordProperty.Name)
            {
                _isPasswordChanged = true;
                tedPasswordConfirm.ReadOnly = false;
            }
        }

        private void UserEditForm_Load(object sender, EventArgs e)
        {
            tabPane.SelectedPage = tpCommonInfo;

            tedUserName.Focus();

            // The account named "admin" hides the disable checkbox. Its login is locked unless the
            // object is still new.
            if (_edit.Name == "admin")
            {
                ceDisabled.Visible = false;
                tedUserName.ReadOnly = !_edit.IsNew;
            }

            BindUi();
        }

        private void BindUi()
        {
          BindingHelper.RebindBindingSource(userEditBindingSource, _edit);
        }

        private void UnbindUi(bool cancel)
        {
          BindingHelper.UnbindBindingSource(userEditBindingSource, cancel, true);
        }
      

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

            string messageTitle = "Ошибка при сохранении администратора.";

            if (ValidateEdit())
            {
                // UnbindUi(false) runs before Save, and the finally block calls BindUi to reattach
                // _edit whether Save succeeds or throws.
                UnbindUi(false);
                try
                {
                    _edit.Save();
                    _isPasswordChanged = false;
                    var repoService = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>();
                    repoService.Create(_edit.IsNew ? EventType.AdminCreate : EventType.AdminEdit, othersInfo: _edit.GetInfoForView());
                }
                catch (Csla.DataPortalException ex)
                {
                    // A DataPortalException is reported through its BusinessException; any other
                    // exception is reported whole.
                    _logger.Error(ex.BusinessException, messageTitle);
                    XtraMessageBox.Show(string.Format("{0}\n{1}", messageTitle, ex.BusinessException.ToString()), "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, messageTitle);
                    XtraMessageBox.Show(string.Format("{0}\n{1}", messageTitle, ex.ToString()), "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                  BindUi();
                }

                DialogResult = DialogResult.OK;
            }
        }

        private bool ValidateEdit()
        {
            const string messageTitle = "Проверка данных администратора";

            if (String.IsNullOrWhiteSpace(_edit.Name))
            {
                XtraMessageBox.Show("Необходимо указать Login администратора.", messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tedUserName.Focus();
                return false;
            }

            // Runs only once the login is known to be non-blank.
            if (UserInfoList.CheckExist(_edit.Name, _edit.Id))
            {
                XtraMessageBox.Show("Login-ы пользователей (включая администраторов) не должны повторяться." + Environment.NewLine + string.Format("Пользователь {0} уже есть.", _edit.Name), messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tedUserName.Focus();
                return false;
            }

            if (_isPasswordChanged)
            {
                // Both texts are hashed with the same Id-based input, so the hashes match only
                // when the texts match. For example, "abc" against "abd" gives different hashes
                // and shows the warning.
                string passwordHash = B2NSecurity.GetPasswordHash(_edit.Id.ToString(), _edit.Password);
                string passwordConfirmHash = B2NSecurity.GetPasswordHash(_edit.Id.ToString(), tedPasswordConfirm.Text);

                if (passwordHash != passwordConfirmHash)
                {
                    XtraMessageBox.Show("Содержимое полей \"Пароль\" и \"Повтор пароля\" не совпадают.", messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tedPasswordConfirm.Focus();
                    return false;
                }
            }

            // Reads the password box text directly, even when the password was not changed.
            // Answering Yes accepts an empty password; No returns focus to the box.
            if (String.IsNullOrEmpty(tedPassword.Text) && 
              (XtraMessageBox.Show("У администратора будет отсутствовать пароль. Вы уверенны?", messageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
            {
                tedPassword.Focus();
                return false;
            }

            // Hashing is the final step, after every check has passed, so a rejected dialog leaves
            // Password as typed.
            if (_isPasswordChanged)
            {
                _edit.HashPassword();
            }

            return true;
        }

        private void AdminEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether by OK, Cancel or the window button, and always unbinds
            // with cancel set.
            UnbindUi(true);
        }

        private void AdminEditForm_Shown(object sender, EventArgs e)
        {
            tedUserName.Focus();
        }
    }
}
