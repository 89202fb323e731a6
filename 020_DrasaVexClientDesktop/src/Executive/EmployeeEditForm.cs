/*
 * Edits one EmployeeEdit through a BindingSource inside an edit level. The constructor calls
 * BeginEdit, Save applies and saves the edit, and any close other than OK calls CancelEdit.
 * Editors push values on every change. All editors are read only and OK is disabled when the user
 * lacks ManageWorkers for the tax payer. The name link fetches the private person through
 * DataPortal and opens PrivatePersonEditForm over this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.PrivatePerson;
using DrasaVex.Domain.Employee.Edit;
using DrasaVex.Domain.EmployeePosition.Info;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Client.Desktop.Executive
{
    /// <summary>
    /// «Сведения о должностном лице»: position, chief-executive flag and contacts of a tax payer's official;
    /// the person's own data opens in the private-person form. Read only without the right to manage the tax payer's officials.
    /// </summary>
    public class EmployeeEditForm : XtraForm
    {
        /// <summary>
        /// Not readonly because Save replaces it with the object that Save returns; callers read
        /// that object through Employee.
        /// </summary>
        private EmployeeEdit _employee;
        private readonly bool _readOnly;
        private readonly BindingSource _binding = new BindingSource();
        private readonly LookUpEdit _position = new LookUpEdit();

        public EmployeeEditForm(EmployeeEdit employee, Guid taxPayerId)
        {
            _employee = employee;
            // Computed once in the constructor; Bind and the buttons read it to lock the form.
            _readOnly = !SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.ManageWorkers, taxPayerId);
            Text = "Сведения о должностном лице";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(460, 270);

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            var person = new HyperlinkLabelControl { Text = employee.EmployeeName, AutoSize = true };
            person.Click += (s, e) => ShowPerson();
            AddRow(grid, "Ф.И.О.:", person);
            // The lookup shows ShortName and stores Id, so the bound PositionId receives the Id of
            // the chosen position.
            _position.Properties.DisplayMember = "ShortName";
            _position.Properties.ValueMember = "Id";
            _position.Properties.DataSource = EmployeePositionInfoList.GetAll();
            AddRow(grid, "Должность:", Bind(_position, "PositionId"));
            AddRow(grid, "Телефон:", Bind(new TextEdit(), "Phone"));
            AddRow(grid, "Факс:", Bind(new TextEdit(), "Fax"));
            AddRow(grid, "E-mail:", Bind(new TextEdit(), "Email"));
            AddRow(grid, "", Bind(new CheckEdit { Text = "Руководитель организации" }, "IsChiefExecutive"));
            AddRow(grid, "", Bind(new CheckEdit { Text = "Показывать в обособленных подразделениях" }, "ShowInBranches"));

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new SimpleButton { Text = _readOnly ? "Закрыть" : "Отмена", DialogResult = DialogResult.Cancel };
            var ok = new SimpleButton { Text = "ОК", Enabled = !_readOnly };
            ok.Click += (s, e) => Save();
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            CancelButton = cancel;
            Controls.Add(grid);
            Controls.Add(buttons);

            // Opens the edit level that OK applies and any other close undoes.
            _employee.BeginEdit();
            _binding.DataSource = _employee;
            // Esc, Отмена and the close box all roll the changes back; only a successful Save sets
            // OK.
            FormClosed += (s, e) => { if (DialogResult != DialogResult.OK) _employee.CancelEdit(); };
        }

        public EmployeeEdit Employee { get { return _employee; } }

        private Control Bind(BaseEdit edit, string property)
        {
            // OnPropertyChanged writes each keystroke or selection to the object at once, instead
            // of waiting for the editor to lose focus.
            edit.DataBindings.Add(new Binding("EditValue", _binding, property, true, DataSourceUpdateMode.OnPropertyChanged));
            edit.Properties.ReadOnly = _readOnly;
            edit.Dock = DockStyle.Fill;
            return edit;
        }

        private static void AddRow(TableLayoutPanel grid, string caption, Control editor)
        {
            // RowCount is the target row and is then incremented, so each call appends one row:
            // the first goes to row 0, the next to row 1.
            grid.Controls.Add(new LabelControl { Text = caption, Anchor = AnchorStyles.Left }, 0, grid.RowCount);
            grid.Controls.Add(editor, 1, grid.RowCount++);
        }

        private void ShowPerson()
        {
            var person = DataPortal.Fetch<PrivatePersonEdit>(_employee.PrivatePersonId);
            new PrivatePersonEditForm(person, true, !_readOnly).ShowDialog(this);
        }

        private void Save()
        {
            // A position is required. Any value that is not a Guid, such as nothing chosen, or
            // Guid.Empty stops the save with a message and keeps the form open.
            if (!(_position.EditValue is Guid pos) || pos == Guid.Empty)
            {
                XtraMessageBox.Show("Необходимо указать должность", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // EndEdit pushes pending editor values into the object before ApplyEdit commits
                // the edit level. Save returns the stored object, which replaces _employee.
                _binding.EndEdit();
                _employee.ApplyEdit();
                _employee = _employee.Save();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Ошибка при сохранении сведений о должностном лице.\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed save opens a new edit level, so a later OK or the CancelEdit on close
                // still has one to act on.
                _employee.BeginEdit();
            }
        }
    }
}
