/*
 * Searches a volume's sub-documents for a person. Execute shows a small modal dialog, passes the
 * typed text to Find, and shows an info box when nothing matches. It returns the first match or
 * null. Find walks aVolume.SubDocs in their own order and shows no UI, so it can also be called
 * directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Volume
{
    /// <summary>Asks for a name, SNILS or INN fragment and finds the first sub-document of the volume that holds it.</summary>
    internal static class FindInVolumeForm
    {
        public static SubDocExItem Execute(VolumeContext aVolume)
        {
            string text = AskText();
            // Cancel makes AskText return null, and blank text is treated the same way: no search
            // runs and no message is shown.
            if (string.IsNullOrWhiteSpace(text)) return null;
            var found = Find(aVolume, text);
            if (found == null) OiDialogs.InfoMsgBox("Сотрудник «" + text.Trim() + "» в списке не найден.", "Поиск");
            return found;
        }

        internal static SubDocExItem Find(VolumeContext aVolume, string aText)
        {
            // Both sides are upper-cased with the invariant culture, so the name match ignores
            // case.
            string t = aText.Trim().ToUpperInvariant();
            string digits = new string(t.Where(char.IsDigit).ToArray());
            // A name matches when surname, name and patronymic, joined by spaces, contain the
            // whole text; null parts become empty strings. Digits are compared only when the text
            // is all digits apart from spaces and hyphens. "123-456 789 01" has 11 digits and 11
            // counted characters, so it is checked against SNILS with its formatting stripped and
            // against the INN as stored. "ABC 12" has 5 counted characters but only 2 digits, so
            // only the name is tried.
            return aVolume.SubDocs.FirstOrDefault(x =>
                string.Join(" ", x.Surname, x.Name, x.Patronymic).ToUpperInvariant().Contains(t)
                || (digits.Length > 0 && digits.Length == t.Count(c => !char.IsWhiteSpace(c) && c != '-')
                    && (new string((x.Snils ?? "").Where(char.IsDigit).ToArray()).Contains(digits) || (x.Inn ?? "").Contains(digits))));
        }

        private static string AskText()
        {
            using (var form = new Form { Text = "Поиск сотрудника", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
                                         MinimizeBox = false, MaximizeBox = false, ClientSize = new System.Drawing.Size(360, 90) })
            {
                var label = new Label { Text = "ФИО, СНИЛС или ИНН:", Left = 10, Top = 10, Width = 340 };
                var box = new TextBox { Left = 10, Top = 30, Width = 340 };
                var ok = new Button { Text = "Найти", DialogResult = DialogResult.OK, Left = 190, Top = 58, Width = 75 };
                var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Left = 275, Top = 58, Width = 75 };
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                // Enter presses the find button and Esc presses the cancel button, and each closes
                // the modal dialog with its DialogResult.
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // The text is read before the using block disposes the form. Any close other than
                // OK, including the window's close box, returns null.
                return form.ShowDialog() == DialogResult.OK ? box.Text : null;
            }
        }
    }
}
