/*
 * Sign-in dialog that sends the entered credentials, or the current Windows account, to
 * LoginCommand and reacts to its numeric result. OK does not close the dialog by itself: only
 * result 0 sets DialogResult to OK, which ends the modal loop. Any other result shows a warning
 * and leaves the dialog open for another try.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Security.Command;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Client.Security.Login
{
    /// <summary>Sign-in dialog: user name and password, or the Windows account; OK once LoginCommand has set the principal.</summary>
    public class LoginForm : XtraForm
    {
        private readonly TextBox _user = new TextBox { Left = 110, Top = 12, Width = 200 };
        private readonly TextBox _password = new TextBox { Left = 110, Top = 40, Width = 200, UseSystemPasswordChar = true };
        private readonly CheckBox _domain = new CheckBox { Left = 110, Top = 68, Width = 200, Text = "Учетная запись Windows" };

        public LoginForm()
        {
            Text = "Баланс-2Н. Вход в программу";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(325, 135);
            var ok = new Button { Text = "OK", Left = 130, Top = 100, Width = 85 };
            var cancel = new Button { Text = "Отмена", Left = 225, Top = 100, Width = 85, DialogResult = DialogResult.Cancel };
            ok.Click += OnOk;
            // Windows sign-in ignores both text boxes, so they are disabled while the box is
            // checked and enabled again when it is cleared.
            _domain.CheckedChanged += (s, e) => { _user.Enabled = _password.Enabled = !_domain.Checked; };
            Controls.AddRange(new Control[] { new Label { Text = "Пользователь", Left = 10, Top = 15, Width = 95 }, _user,
                new Label { Text = "Пароль", Left = 10, Top = 43, Width = 95 }, _password, _domain, ok, cancel });
            // Enter runs OnOk through the OK button, and Escape closes the dialog with Cancel
            // without calling LoginCommand.
            AcceptButton = ok;
            CancelButton = cancel;
            // Prefills the Windows user name, so password sign-in often needs only the password.
            _user.Text = Environment.UserName;
        }

        private void OnOk(object sender, EventArgs e)
        {
            LoginMode mode = _domain.Checked ? LoginMode.Domain : LoginMode.Password;
            string user = _domain.Checked ? Environment.UserDomainName + "\\" + Environment.UserName : _user.Text.Trim();
            // 0 closes the dialog with OK, 1 warns that the user is blocked and keeps the
            // password, and any other code warns about wrong credentials and clears the password
            // field.
            switch (LoginCommand.Execute(user, _password.Text, mode))
            {
                case 0:
                    DialogResult = DialogResult.OK;
                    break;
                case 1:
                    XtraMessageBox.Show("Пользователь заблокирован.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                default:
                    XtraMessageBox.Show("Неверное имя пользователя или пароль.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _password.Text = string.Empty;
                    break;
            }
        }
    }
}
