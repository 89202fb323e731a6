/*
 * Two dialogs built entirely in code. The login dialog closes with OK only after the caller's
 * callback accepts the entered credentials; the error dialog shows text that can be read but not
 * edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaVex.DbUninstall
{
    // Dialogs shared by the database tools (023, 009, 039, 041 link this file); each tool's LoginForm derives from DbLoginForm.

    /// <summary>Asks for the DBMS administrator login; tryLogin(user, password, integrated) stores it on the caller's manager and tests it.</summary>
    public class DbLoginForm : Form
    {
        private readonly TextBox _user = new TextBox { Left = 110, Top = 12, Width = 180 };
        private readonly TextBox _password = new TextBox { Left = 110, Top = 40, Width = 180, UseSystemPasswordChar = true };
        private readonly CheckBox _integrated = new CheckBox { Left = 110, Top = 68, Width = 180, Text = "Проверка подлинности Windows" };

        /// <summary>
        /// tryLogin gets the trimmed user name, the password exactly as typed, and the
        /// integrated-security flag. If it returns false, a warning appears and the dialog stays
        /// open for another try.
        /// </summary>
        public DbLoginForm(Func<string, string, bool, bool> tryLogin)
        {
            Text = "Вход администратора СУБД";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 130);
            var ok = new Button { Text = "OK", Left = 130, Top = 96, Width = 75 };
            var cancel = new Button { Text = "Отмена", Left = 215, Top = 96, Width = 75, DialogResult = DialogResult.Cancel };
            // Unlike Cancel, OK has no DialogResult of its own. Setting DialogResult here is what
            // closes the modal form, so a failed attempt never closes it.
            ok.Click += (s, e) =>
            {
                if (tryLogin(_user.Text.Trim(), _password.Text, _integrated.Checked))
                    DialogResult = DialogResult.OK;
                else
                    MessageBox.Show(this, "Не удалось подключиться к серверу СУБД с указанными данными.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            };
            Controls.AddRange(new Control[] { new Label { Text = "Пользователь", Left = 8, Top = 15, Width = 100 }, _user,
                new Label { Text = "Пароль", Left = 8, Top = 43, Width = 100 }, _password, _integrated, ok, cancel });
            // Enter runs the same check as clicking OK, and Escape closes with Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    /// <summary>Shows a failed run: the message, the full error text and where the log is.</summary>
    public class ErrorMessageForm : Form
    {
        public ErrorMessageForm(string message, string details, string logPath)
        {
            Text = "Ошибка";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 320);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // The text box with Dock Fill is added first, so it is docked last and fills only the
            // space left by the bottom button and the top label.
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = details });
            // The message comes first, with the log path on the next line.
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 60, Text = message + Environment.NewLine + "Журнал: " + logPath });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
