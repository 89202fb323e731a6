/*
 * Maintains the list of employee positions in a read-only grid filled from
 * EmployeePositionInfoList.GetAll. Добавить, Изменить, double-click and Удалить act on the focused
 * row. Add and edit open a small modal dialog with the full and short names. A save or a delete
 * attempt reloads the whole list so the grid shows the stored state. The first load happens in the
 * form's Load event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Domain.EmployeePosition.Edit;
using DrasaVex.Domain.EmployeePosition.Info;

namespace DrasaVex.Client.Desktop.Executive
{
    /// <summary>
    /// Справочник должностей: добавление, изменение и удаление должностей сотрудников.
    /// </summary>
    public class EmployeePositionListForm : XtraForm
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view = new GridView();

        public EmployeePositionListForm()
        {
            Text = "Должности";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 400);
            MinimizeBox = ShowInTaskbar = false;
            _grid.MainView = _view;
            _view.GridControl = _grid;
            _view.OptionsBehavior.Editable = false;
            _view.OptionsView.ShowGroupPanel = false;
            // Columns bind by property name to the info objects in the data source.
            _view.Columns.AddVisible("FullName", "Полное наименование");
            _view.Columns.AddVisible("ShortName", "Краткое наименование");
            // With no focused row, Focused returns null, so a double-click or Изменить opens a new
            // position instead of editing one.
            _view.DoubleClick += (s, e) => EditPosition(Focused());

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new SimpleButton { Text = "Закрыть", DialogResult = DialogResult.Cancel, Size = new Size(90, 25) };
            var delete = new SimpleButton { Text = "Удалить", Size = new Size(90, 25) };
            var edit = new SimpleButton { Text = "Изменить", Size = new Size(90, 25) };
            var add = new SimpleButton { Text = "Добавить", Size = new Size(90, 25) };
            add.Click += (s, e) => EditPosition(null);
            edit.Click += (s, e) => EditPosition(Focused());
            delete.Click += (s, e) => DeletePosition(Focused());
            // In the right-to-left flow, buttons read left to right as Добавить, Изменить,
            // Удалить, Закрыть.
            buttons.Controls.AddRange(new Control[] { close, delete, edit, add });
            Controls.AddRange(new Control[] { _grid, buttons });
            CancelButton = close;
            Load += (s, e) => RefreshList();
        }

        /// <summary>
        /// Null when no row is focused or when the row is not an EmployeePositionInfo.
        /// </summary>
        private EmployeePositionInfo Focused() => _view.GetFocusedRow() as EmployeePositionInfo;

        private void RefreshList() => _grid.DataSource = EmployeePositionInfoList.GetAll();

        /// <summary>New position when info is null; otherwise the chosen one.</summary>
        private void EditPosition(EmployeePositionInfo info)
        {
            // New() when info is null; otherwise the full editable object is fetched again by its
            // id.
            var position = info == null ? EmployeePositionEdit.New() : EmployeePositionEdit.Get(info.Id);
            using (var form = new XtraForm { Text = info == null ? "Новая должность" : "Должность", FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, ClientSize = new Size(420, 120) })
            {
                var full = new TextEdit { Location = new Point(150, 12), Size = new Size(256, 20), Text = position.FullName };
                var shortName = new TextEdit { Location = new Point(150, 40), Size = new Size(256, 20), Text = position.ShortName };
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(238, 84), Size = new Size(80, 25) };
                var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(326, 84), Size = new Size(80, 25) };
                form.Controls.AddRange(new Control[] { new LabelControl { Text = "Полное наименование", Location = new Point(12, 15) }, full,
                    new LabelControl { Text = "Краткое наименование", Location = new Point(12, 43) }, shortName, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Cancel, or both names blank, returns without saving or refreshing. Text in only
                // one of the two names is enough to save.
                if (form.ShowDialog(this) != DialogResult.OK || (string.IsNullOrWhiteSpace(full.Text) && string.IsNullOrWhiteSpace(shortName.Text)))
                    return;
                position.FullName = full.Text;
                position.ShortName = shortName.Text;
                // After saving, control falls through to reload the list.
                position.Save();
            }
            RefreshList();
        }

        private void DeletePosition(EmployeePositionInfo info)
        {
            // With no focused row, or with any answer other than Yes, nothing happens.
            if (info == null || XtraMessageBox.Show("Удалить должность \"" + info.FullName + "\"?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                var position = EmployeePositionEdit.Get(info.Id);
                // Delete marks the object, and Save then performs the deletion.
                position.Delete();
                position.Save();
            }
            catch (Exception ex)
            {
                // GetBaseException shows the innermost cause. The list is reloaded after this
                // whether or not the deletion succeeded.
                XtraMessageBox.Show("Не удалось удалить должность: " + ex.GetBaseException().Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            RefreshList();
        }
    }
}
