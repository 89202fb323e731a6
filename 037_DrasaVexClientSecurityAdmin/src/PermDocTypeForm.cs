/*
 * Wraps one pass of editing a PermMultiBlockEdit. BeginEdit opens the edit in the constructor, and
 * FormClosing closes it with ApplyEdit on OK or CancelEdit otherwise. Removing a document type
 * changes the rule's list immediately, inside that open edit. The area choice is held only in the
 * radio group until OK copies it in.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermMultiBlock.Edit;

namespace DrasaVex.Client.Security.Admin
{
    /// <summary>Edits one document rule of a permission block: whom it covers (all documents, only the listed
    /// types, all but the listed types) and the listed document types. OK keeps the edit, Cancel undoes it.</summary>
    public class PermDocTypeForm : XtraForm
    {
        private readonly PermMultiBlockEdit _rule;
        private readonly RadioGroup _area = new RadioGroup { Dock = DockStyle.Top, Height = 80 };
        private readonly ListBoxControl _docTypes = new ListBoxControl { Dock = DockStyle.Fill };

        public PermDocTypeForm(PermMultiBlockEdit rule)
        {
            _rule = rule;
            Text = "Правило для документов";
            StartPosition = FormStartPosition.CenterParent;
            _area.Properties.Items.AddRange(new[]
            {
                new RadioGroupItem(PermissionDocAreaType.ByChecked, "все документы"),
                new RadioGroupItem(PermissionDocAreaType.ByUnChecked, "только указанные документы"),
                new RadioGroupItem(PermissionDocAreaType.ByUncheckedAll, "все документы кроме указанных")
            });
            // The radio group starts on the rule's current area type.
            _area.EditValue = rule.AreaType;
            _docTypes.DisplayMember = "DocTypeId";
            _docTypes.DataSource = rule.PermDocTypes;
            var remove = new SimpleButton { Text = "Удалить тип документа", Dock = DockStyle.Bottom };
            remove.Click += (s, e) =>
            {
                // The bounds check skips the click when nothing is selected (index -1) or the
                // index is past the end of the list.
                if (_docTypes.SelectedIndex >= 0 && _docTypes.SelectedIndex < rule.PermDocTypes.Count)
                    rule.PermDocTypes.RemoveAt(_docTypes.SelectedIndex);
            };
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_docTypes);
            Controls.Add(_area);
            Controls.Add(remove);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // Every way the form can close reaches the FormClosing handler, so each BeginEdit is
            // paired with exactly one ApplyEdit or CancelEdit.
            rule.BeginEdit();
            FormClosing += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                {
                    // The type test skips assignment when the radio group has no value, leaving
                    // the area type as it was; the assignment comes before ApplyEdit so that it is
                    // part of the applied edit.
                    if (_area.EditValue is PermissionDocAreaType)
                        rule.AreaType = (PermissionDocAreaType)_area.EditValue;
                    rule.ApplyEdit();
                }
                else
                    rule.CancelEdit();
            };
        }
    }
}
