/*
 * Implements IObsoleteDocFormService with a small modal dialog that offers three choices. All
 * three buttons close the dialog with OK. Each button also stores its ObsoleteDocFormActions value
 * in a local variable. That value is copied to the out parameter after the dialog ends.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Document.ChangeDocFormNum
{
    /// <summary>Asks what to do with a document whose form version is no longer current for its period.</summary>
    public class ObsoleteDocFormService : IObsoleteDocFormService
    {
        public DialogResult CreateAndShowDialog(IWin32Window owner, Guid? docFormType, Guid? docForm, Guid period, out ObsoleteDocFormActions action)
        {
            action = ObsoleteDocFormActions.NoChange;
            using (var form = new XtraForm { Text = "Устаревшая версия бланка", Width = 520, Height = 170, StartPosition = FormStartPosition.CenterParent,
                FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false })
            {
                form.Controls.Add(new Label { Text = "Документ создан на устаревшей версии бланка. Перевести документ на действующую версию бланка?", Left = 10, Top = 10, Width = 490, Height = 45 });
                // Stays NoChange when the window is closed with its close box; ShowDialog then
                // returns Cancel.
                var choice = ObsoleteDocFormActions.NoChange;
                int x = 10;
                foreach (var b in new[] { Tuple.Create("Перевести", ObsoleteDocFormActions.Update), Tuple.Create("Не переводить", ObsoleteDocFormActions.NoChange), Tuple.Create("Больше не спрашивать", ObsoleteDocFormActions.NoChangeNoAsk) })
                {
                    var btn = new Button { Text = b.Item1, Left = x, Top = 70, Width = 155, DialogResult = DialogResult.OK };
                    // Each click handler captures its own action value.
                    var a = b.Item2;
                    btn.Click += (s, e) => choice = a;
                    form.Controls.Add(btn);
                    // Buttons are 155 wide and spaced 165 apart, so they start at x 10, 175 and
                    // 340.
                    x += 165;
                }
                var result = form.ShowDialog(owner);
                // The click handler runs before the modal loop ends, so choice already holds the
                // action of the pressed button here.
                action = choice;
                return result;
            }
        }
    }
}
