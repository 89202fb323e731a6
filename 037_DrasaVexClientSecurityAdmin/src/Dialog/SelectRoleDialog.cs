/*
 * Shows the enabled roles that RoleInfoList returns for the given ids. When the form closes, the
 * chosen role's Id is stored in SelectedRoleId, or Guid.Empty if there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Security.Role.Info;

namespace DrasaVex.Client.Security.Admin.Dialog
{
    /// <summary>Picks one role for a user among the roles not yet assigned (those passed in).</summary>
    public class SelectRoleDialog : XtraForm
    {
        private readonly ListBoxControl _list = new ListBoxControl { Dock = DockStyle.Fill };

        public Guid SelectedRoleId { get; private set; }

        public SelectRoleDialog(List<Guid> assignedRoleIds)
        {
            Text = "Выбор роли";
            StartPosition = FormStartPosition.CenterParent;
            // Disabled roles are dropped before binding, so they can never be picked.
            var roles = RoleInfoList.GetActualRoles(assignedRoleIds).Where(r => !r.Disabled).ToList();
            _list.DisplayMember = "Name";
            _list.DataSource = roles;
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_list);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // Setting DialogResult closes the modal form, so the FormClosing handler below reads
            // the selection.
            _list.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
            FormClosing += (s, e) =>
            {
                var role = _list.SelectedItem as RoleInfo;
                // Cancel, or OK with nothing selected, both give Guid.Empty, so callers must test
                // for it.
                SelectedRoleId = DialogResult == DialogResult.OK && role != null ? role.Id : Guid.Empty;
            };
        }
    }
}
