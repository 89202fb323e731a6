/*
 * Builds small modal dialogs in code on a shared base class that stacks label and editor rows from
 * top to bottom. AddButtons must come after the last AddRow, because it reads Row to place OK and
 * Cancel and to shrink the form to fit. OK runs the dialog's callback and closes only when it
 * returns true, so validation failures keep the dialog open. Static helpers show a form modally,
 * pick a file, and format a count with a noun.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.User.Edit;

namespace DrasaVex.Client.Desktop
{
    /// <summary>Small dialogs of the main form's menus, built in code.</summary>
    public class DialogFormBase : XtraForm
    {
        /// <summary>
        /// Y coordinate of the next row; each AddRow moves it down by 30, from a start of 12.
        /// </summary>
        protected int Row = 12;

        protected DialogFormBase(string caption, int width)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(width, 100);
        }

        protected T AddRow<T>(string label, T editor) where T : Control
        {
            // The label is placed 3 pixels lower than its editor to line up with the editor's
            // text.
            Controls.Add(new LabelControl { Text = label, Location = new Point(12, Row + 3), AutoSize = true });
            // The editor fills the right half minus a 12-pixel margin; at width 380 it sits at x
            // 190 and is 178 wide.
            editor.Location = new Point(ClientSize.Width / 2, Row);
            editor.Width = ClientSize.Width / 2 - 12;
            Controls.Add(editor);
            Row += 30;
            return editor;
        }

        /// <summary>OK and Cancel at the bottom; OK runs onOk, which returns false to keep the dialog open.</summary>
        protected void AddButtons(Func<bool> onOk)
        {
            // With two rows Row is 72, so the buttons sit at y 80; at width 380, OK starts at x
            // 180 and Cancel at x 278.
            var ok = new SimpleButton { Text = "OK", Size = new Size(90, 25), Location = new Point(ClientSize.Width - 200, Row + 8) };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Size = new Size(90, 25), Location = new Point(ClientSize.Width - 102, Row + 8) };
            // Cancel closes through its own DialogResult, while OK sets DialogResult only after
            // onOk succeeds.
            ok.Click += (s, e) => { if (onOk()) DialogResult = DialogResult.OK; };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // Two rows give a client height of 117, leaving room under the buttons.
            ClientSize = new Size(ClientSize.Width, Row + 45);
        }
    }

    /// <summary>Смена пароля of the signed-in user (PasswordChangerEdit stores the salted hash).</summary>
    public class PasswordChangeForm : DialogFormBase
    {
        public PasswordChangeForm() : base("Смена пароля", 380)
        {
            var pwd = AddRow("Новый пароль:", new TextEdit());
            var pwd2 = AddRow("Подтверждение пароля:", new TextEdit());
            pwd.Properties.UseSystemPasswordChar = pwd2.Properties.UseSystemPasswordChar = true;
            AddButtons(() =>
            {
                var identity = Csla.ApplicationContext.User.Identity as B2NIdentity;
                // Without an authenticated B2NIdentity there is no user id to change, so the
                // dialog stays open.
                if (identity == null || !identity.IsAuthenticated)
                {
                    XtraMessageBox.Show("Смена пароля доступна только при включенных правах доступа.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // An empty password is rejected, as is a confirmation that differs.
                if (string.IsNullOrEmpty(pwd.Text) || pwd.Text != pwd2.Text)
                {
                    XtraMessageBox.Show("Пароль не задан или не совпадает с подтверждением.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                PasswordChangerEdit.Change(identity.UserId, pwd.Text);
                return true;
            });
        }
    }

    /// <summary>Единицы измерения и дата представления of the open document.</summary>
    public class DocumentPropsForms : DialogFormBase
    {
        /// <summary>
        /// Order must match the combo items added below, since the selected index is the position
        /// in this array.
        /// </summary>
        static readonly DocumentUnit[] Units = { DocumentUnit.Rubles, DocumentUnit.ThousandRubles, DocumentUnit.MillionRubles };

        public DocumentUnit DocumentUnit { get; private set; }
        public DateTime? RegDate { get; private set; }

        public DocumentPropsForms(IB2StandardReport report, DocumentUnit unit, DateTime? regDate) : base("Свойства документа", 400)
        {
            var units = AddRow("Единицы измерения:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            units.Items.AddRange(new object[] { "Рубли", "Тыс. руб.", "Млн. руб." });
            // A unit missing from Units gives IndexOf -1, which Math.Max turns into index 0, the
            // first unit.
            units.SelectedIndex = Math.Max(0, Array.IndexOf(Units, unit));
            var date = AddRow("Дата представления:", new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short });
            date.Checked = regDate.HasValue;
            if (regDate.HasValue) date.Value = regDate.Value;
            // Starts from the incoming values, so a cancelled dialog reports them unchanged.
            DocumentUnit = unit;
            RegDate = regDate;
            AddButtons(() =>
            {
                DocumentUnit = Units[units.SelectedIndex];
                // An unchecked picker yields null; a checked one keeps only the date part.
                RegDate = date.Checked ? date.Value.Date : (DateTime?)null;
                return true;
            });
        }
    }

    public static class DialogFormInvoker
    {
        /// <summary>Shows the form modally over the parent with the caption; true when it closed with OK.</summary>
        public static Task<bool> ImplDialogAsyncNoCloseForm(Form parent, Form form, string caption, UserLookAndFeel lookAndFeel = null,
            DefaultBoolean showIcon = DefaultBoolean.Default, bool maximizeBox = false, bool minimizeBox = false, bool sizable = false)
        {
            // The icon is hidden only for DefaultBoolean.False; Default and True both show it.
            form.Text = caption.Trim();
            form.MaximizeBox = maximizeBox;
            form.MinimizeBox = minimizeBox;
            form.ShowIcon = showIcon != DefaultBoolean.False;
            if (sizable) form.FormBorderStyle = FormBorderStyle.Sizable;
            form.StartPosition = FormStartPosition.CenterParent;
            // The form is disposed when this returns, so callers may read its properties
            // afterwards but cannot show it again. The task is already completed because
            // ShowDialog blocks.
            using (form)
                return Task.FromResult(form.ShowDialog(parent) == DialogResult.OK);
        }
    }

    public static class B2Dialog
    {
        /// <summary>File chosen in the open-file dialog, or null when cancelled.</summary>
        public static string OpenFileDialog(string title, string filter)
        {
            // CheckFileExists makes the dialog refuse names of files that do not exist.
            using (var dlg = new OpenFileDialog { Title = title, Filter = filter, CheckFileExists = true })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
        }
    }

    public static class Msg
    {
        /// <summary>
        /// Number with the noun form that fits it (one, few, many: "1 значение", "2 значения", "5 значений").
        /// A format containing "U" starts the result with a capital letter.
        /// </summary>
        public static string propis(string format, int count, string one, string few, string many)
        {
            var s = count + " " + DrasaVex.CoreLib.Lingua.TransformUnitForNumber(count, one, few, many);
            // Only the presence of "U" in format matters; null or any other format returns the
            // text unchanged.
            return format != null && format.Contains("U") ? char.ToUpper(s[0]) + s.Substring(1) : s;
        }
    }
}
