/*
 * Shows a hierarchical directory loaded from the database as a tree and lets the user pick an
 * entry. Load picks the loader by name, and Build turns its flat list into linked nodes while also
 * keeping them in _all in list order. Find walks _all for text matches, and NodeCode reads the
 * code used for the start selection. GetRow decides which selection counts. Both the double-click
 * handler and the FormClosing check rely on it, so OK cannot close the dialog on a group node
 * unless any node may be chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DrasaVex.Domain.NsiOkp.Info;
using DrasaVex.Domain.NsiOkpd2.Info;
using DrasaVex.Domain.NsiTnved.Info;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.SelectFromTreeListBdDictionary
{
    /// <summary>
    /// Picks an entry of a tree directory kept in the database: "tnved" (TN VED), "okp" or "okpd2". The tree
    /// opens at the entry whose code is lastKey, else at the first one matching searchText; with dictInput
    /// any entry may be chosen, otherwise only entries without children.
    /// </summary>
    public class SelectFromTreeListBdDictionaryForm : XtraForm
    {
        readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        readonly TextBox _search = new TextBox { Dock = DockStyle.Top };
        /// <summary>
        /// Every node in the order the loader returned the entries, whatever its depth; Find and
        /// the lastKey lookup both search this flat list.
        /// </summary>
        readonly List<TreeNode> _all = new List<TreeNode>();
        /// <summary>
        /// When false, only nodes without children count as a choice.
        /// </summary>
        readonly bool _anyNode;

        public SelectFromTreeListBdDictionaryForm(string caption, string code, string searchText, string lastKey, bool dictInput)
        {
            Text = caption ?? "";
            StartPosition = FormStartPosition.CenterParent;
            Width = 750; Height = 600;
            _anyNode = dictInput;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 90 };
            var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Width = 90 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(_tree);
            Controls.Add(_search);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // The tree is filled before the start selection below, which looks nodes up in _all.
            Load(code);
            // Enter searches from the node after the current selection, so pressing it again steps
            // to the next match. SuppressKeyPress keeps the key from reaching the text box.
            _search.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; Find(_search.Text, _tree.SelectedNode); } };
            _tree.NodeMouseDoubleClick += (s, e) => { if (GetRow() != null) { DialogResult = DialogResult.OK; Close(); } };
            // Closing with OK is refused while GetRow is null, so the dialog stays open until an
            // acceptable entry is selected; Cancel always closes.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK && GetRow() == null) e.Cancel = true; };
            // lastKey is matched against the entry code exactly. When it is not found, searchText
            // is used instead and the search starts from the first node.
            var start = string.IsNullOrEmpty(lastKey) ? null : _all.FirstOrDefault(n => NodeCode(n) == lastKey);
            if (start != null) _tree.SelectedNode = start;
            else if (!string.IsNullOrEmpty(searchText)) { _search.Text = searchText; Find(searchText, null); }
        }

        /// <summary>
        /// The code of the entry stored in the node's Tag, whichever of the three types it is; null
        /// for any other Tag.
        /// </summary>
        static string NodeCode(TreeNode n) => (n.Tag as Tnved)?.Code ?? (n.Tag as Okp)?.Code ?? (n.Tag as Okpd2)?.Code;

        void Load(string code)
        {
            switch (code)
            {
                case "tnved":
                    // tnved entries link by numeric ids turned into strings; okp and okpd2 link
                    // children to parents by code.
                    Build(NsiTnvedInfo.GetAllTnved().Tnved, t => t.Id.ToString(), t => t.ParentId.ToString(), t => t.Code + "  " + t.Name);
                    break;
                case "okp":
                    Build(DataPortal.Fetch<NsiOkpInfo>().Okp, o => o.Code, o => o.ParentCode, o => o.Code + "  " + o.CodeName);
                    break;
                case "okpd2":
                    Build(DataPortal.Fetch<NsiOkpd2Info>().Okpd2, o => o.Code, o => o.ParentCode, o => o.Code + "  " + o.CodeName);
                    break;
                default:
                    throw new ArgumentException("Неизвестный справочник: " + code, nameof(code));
            }
        }

        void Build<T>(IEnumerable<T> items, Func<T, string> id, Func<T, string> parent, Func<T, string> text)
        {
            // The sequence is materialised once because it is walked twice and looked up by
            // position.
            var list = items.ToList();
            var nodes = new Dictionary<string, TreeNode>();
            foreach (var i in list)
            {
                var n = new TreeNode(text(i)) { Tag = i };
                _all.Add(n);
                // An entry with a null id gets a node but cannot be a parent; on a repeated id,
                // the later entry wins as the parent.
                if (id(i) != null) nodes[id(i)] = n;
            }
            _tree.BeginUpdate();
            // The second pass links nodes only after all of them exist, so a child may come before
            // its parent in the list. An entry becomes a root when its parent key is null, equals
            // its own id, or names no loaded entry.
            foreach (var i in list)
            {
                TreeNode p;
                // The node for this entry was created at the same position in the first pass, so
                // _all and list share indexes.
                var n = _all[list.IndexOf(i)];
                if (parent(i) != null && parent(i) != id(i) && nodes.TryGetValue(parent(i), out p)) p.Nodes.Add(n);
                else _tree.Nodes.Add(n);
            }
            _tree.EndUpdate();
        }

        /// <summary>Selects the next entry after 'after' whose text contains the search text.</summary>
        void Find(string text, TreeNode after)
        {
            if (string.IsNullOrWhiteSpace(text)) return;
            // The scan starts just after 'after' and wraps round to the start. With five nodes and
            // 'after' at index 3, the order is 4, 0, 1, 2, 3, so the current node is checked last.
            int from = after == null ? 0 : _all.IndexOf(after) + 1;
            var n = _all.Skip(from).Concat(_all.Take(from)).FirstOrDefault(x => x.Text.IndexOf(text.Trim(), StringComparison.OrdinalIgnoreCase) >= 0);
            // EnsureVisible expands the parents and scrolls the match into view; when nothing
            // matches, the selection stays as it was.
            if (n != null) { _tree.SelectedNode = n; n.EnsureVisible(); }
        }

        /// <summary>The chosen Tnved, Okp or Okpd2 entry; null when nothing (or a group without dictInput) is selected.</summary>
        public object GetRow()
        {
            var n = _tree.SelectedNode;
            // A node with children is refused unless any node may be chosen; nodes without
            // children are always accepted.
            return n == null || (!_anyNode && n.Nodes.Count > 0) ? null : n.Tag;
        }
    }
}
