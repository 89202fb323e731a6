/*
 * Shows certificates in a modal three-column list and returns a new collection holding the ones
 * the user selected. Each row keeps its certificate in Tag, so the selection maps straight back to
 * certificate objects after the dialog closes. Only the multi-selection flag allows more than one
 * row. A row whose serial matches the given one, ignoring case, starts selected, so accepting at
 * once returns it. Closing any way other than OK returns an empty collection.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;

namespace DrasaVex.Client.Desktop.Module.X509Cert2UI
{
    /// <summary>Certificate choice dialog: lists the collection, marks the one with the given serial, returns the chosen ones (empty on cancel).</summary>
    public class X509Cert2UiService : IX509Cert2UI
    {
        public X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag, string serial = null)
        {
            var result = new X509Certificate2Collection();
            using (var form = new XtraForm { Text = title, Width = 700, Height = 400, StartPosition = FormStartPosition.CenterParent })
            {
                var view = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false,
                    MultiSelect = selectionFlag == X509SelectionFlag.MultiSelection };
                view.Columns.Add("Владелец", 300);
                view.Columns.Add("Издатель", 250);
                view.Columns.Add("Действителен по", 110);
                foreach (var c in certificates)
                {
                    // The columns show the subject's simple name, the issuer's simple name
                    // (forIssuer true) and the expiry date.
                    var item = new ListViewItem(new[] { c.GetNameInfo(X509NameType.SimpleName, false), c.GetNameInfo(X509NameType.SimpleName, true), c.NotAfter.ToString("dd.MM.yyyy") }) { Tag = c };
                    // A null serial preselects nothing, and several rows can match only if the
                    // collection holds duplicates.
                    item.Selected = serial != null && string.Equals(c.SerialNumber, serial, System.StringComparison.OrdinalIgnoreCase);
                    view.Items.Add(item);
                }
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(view);
                form.Controls.Add(ok);
                if (!string.IsNullOrEmpty(message))
                    form.Controls.Add(new Label { Text = message, Dock = DockStyle.Top, Height = 30 });
                form.AcceptButton = ok;
                // A double-click closes the dialog with OK and returns the selected rows, just as
                // the OK button does.
                view.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                if (form.ShowDialog() == DialogResult.OK)
                    foreach (ListViewItem item in view.SelectedItems)
                        result.Add((X509Certificate2)item.Tag);
            }
            return result;
        }
    }
}
