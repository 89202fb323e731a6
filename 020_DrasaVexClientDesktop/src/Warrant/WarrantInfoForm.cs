/*
 * Edits the name, INN and KPP of the subject of an envoy loaded by id, and opens the list of its
 * powers of attorney. The constructor builds a label and editor grid and fills it from the
 * subject. OK runs Save, which trims and checks the fields before writing them back and saving the
 * envoy. Only a successful save closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Envoy.Edit;

namespace DrasaVex.Client.Desktop.Warrant
{
    /// <summary>
    /// «Сведения о представителе»: name, INN and KPP of a tax payer's representative organisation (saved with the envoy)
    /// and its powers of attorney.
    /// </summary>
    public class WarrantInfoForm : XtraForm
    {
        /// <summary>
        /// Replaced by the object that Save returns, so a later save works on that result.
        /// </summary>
        private EnvoyEdit _envoy;
        private readonly TextEdit _name = new TextEdit { Dock = DockStyle.Fill };
        private readonly TextEdit _inn = new TextEdit { Dock = DockStyle.Fill };
        private readonly TextEdit _kpp = new TextEdit { Dock = DockStyle.Fill };

        public WarrantInfoForm(Guid envoyId)
        {
            _envoy = EnvoyEdit.Get(envoyId);
            Text = "Сведения о представителе";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(460, 150);
            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var row in new[] { Tuple.Create("Наименование:", _name), Tuple.Create("ИНН:", _inn), Tuple.Create("КПП:", _kpp) })
            {
                grid.Controls.Add(new LabelControl { Text = row.Item1, Anchor = AnchorStyles.Left }, 0, grid.RowCount);
                // RowCount serves as the row index and is then incremented, so each pair gets its
                // own row: label in column 0, editor in column 1.
                grid.Controls.Add(row.Item2, 1, grid.RowCount++);
            }
            // With no subject the editors stay empty.
            _name.Text = _envoy.Subject?.Name;
            _inn.Text = _envoy.Subject?.Inn;
            _kpp.Text = _envoy.Subject?.Kpp;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel };
            // No DialogResult is set here, so a click keeps the form open unless Save succeeds.
            var ok = new SimpleButton { Text = "ОК" };
            // The click handler reads both ids with .Value, so the button is enabled only when
            // both are set.
            var warrants = new SimpleButton { Text = "Доверенности...", Width = 110, Enabled = _envoy.SubjectId.HasValue && _envoy.PrincipalId.HasValue };
            ok.Click += (s, e) => Save();
            warrants.Click += (s, e) => new WarrantListForm(_envoy.SubjectId.Value, _envoy.PrincipalId.Value, null, WarrantContoraType.Fns).ShowDialog(this);
            // The flow runs right to left, so the first control added is rightmost: Cancel, then
            // OK, then the warrants button.
            buttons.Controls.AddRange(new Control[] { cancel, ok, warrants });
            CancelButton = cancel;
            Controls.Add(grid);
            Controls.Add(buttons);
        }

        private void Save()
        {
            string name = (_name.Text ?? "").Trim(), inn = (_inn.Text ?? "").Trim(), kpp = (_kpp.Text ?? "").Trim();
            // The first failed check decides the message. An INN such as "12345" fails the
            // ten-digit rule. An empty KPP skips its check. "7701AB001" passes: four digits, two
            // digits or capitals, three digits.
            string error = name.Length == 0 || inn.Length == 0 ? "Не заполнены обязательные поля: наименование и ИНН"
                : !Regex.IsMatch(inn, @"^\d{10}$") ? "Некорректное значение ИНН"
                : kpp.Length > 0 && !Regex.IsMatch(kpp, "^[0-9]{4}[0-9A-Z]{2}[0-9]{3}$") ? "Некорректное значение КПП" : null;
            if (error != null)
            {
                XtraMessageBox.Show(error, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                _envoy.Subject.Name = name;
                _envoy.Subject.Inn = inn;
                _envoy.Subject.Kpp = kpp;
                _envoy = _envoy.Save();
                // Setting DialogResult closes the modal dialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The dialog stays open, so the entered values are kept for another try.
                XtraMessageBox.Show("Ошибка при сохранении сведений о представителе.\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
