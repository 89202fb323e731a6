// Stand-in for DevExpress WinForms (XtraTreeList): a tree list over a WinForms TreeView; a node keeps the values of
// its columns (or its data row when bound) and shows the visible columns' text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum FindMode { Default, Always, FindClick }
    public enum HitInfoType { None, Empty, Cell, Button, Column, ColumnEdge, RowIndicator, SelectImage, StateImage, Row, VScrollBar, HScrollBar }
    public enum TreeListMenuType { User, Column, Footer, RowFooter, Node }

    public class TreeListOptionsView
    {
        public bool ShowGroupPanel { get; set; }
        public bool UseDefaultDragAndDropRendering { get; set; } = true;
        public int Style { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShareLookAndFeelWithChildren { get; set; } = true;
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        public bool AutoWidth { get; set; } = true;
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool EnableFiltering { get; set; }
        public bool ExpandNodesOnIncrementalSearch { get; set; }
        public bool ExpandNodesOnFiltering { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public bool PopulateServiceColumns { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool ShowBandsInCustomizationForm { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class TreeListOptionsFind
    {
        public string FindNullPrompt { get; set; }
        public FindMode FindMode { get; set; }
        public bool AllowFindPanel { get; set; } = true;
        public bool AlwaysVisible { get; set; }
        public bool ShowCloseButton { get; set; } = true;
        public string FindFilterColumns { get; set; } = "*";
        public int FindDelay { get; set; }
    }

    public class TreeListOptionsClipboard
    {
        public DefaultBoolean AllowCopy { get; set; }
        public DefaultBoolean CopyNodeHierarchy { get; set; }
        public DefaultBoolean CopyColumnHeaders { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
        public bool CanExpand { get; set; } = true;
    }
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node) { }
        public bool CanCollapse { get; set; } = true;
    }
    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListColumn column, TreeListNode node, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public Point MousePoint { get; set; }
        public HitInfoType HitInfoType { get; set; }
        public bool InRow => Node != null;
        public bool InRowCell => HitInfoType == HitInfoType.Cell;
    }

    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeList treeList) { TreeList = treeList; }
        public TreeList TreeList { get; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(TreeListMenu menu, Point point, TreeListHitInfo hitInfo, TreeListMenuType type) { Menu = menu; Point = point; HitInfo = hitInfo; MenuType = type; }
        public TreeListMenu Menu { get; set; }
        public Point Point { get; }
        public TreeListHitInfo HitInfo { get; }
        public TreeListMenuType MenuType { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class TreeListViewInfo
    {
        internal TreeListViewInfo(TreeList tl) { TreeList = tl; }
        public TreeList TreeList { get; }
        public Rectangle Bounds => TreeList.ClientRectangle;
        public RowInfo GetRowInfoByPoint(Point pt) { var n = TreeList.GetNodeAt(pt); return n == null ? null : new RowInfo { Node = n.Tag as TreeListNode, Bounds = n.Bounds }; }
    }

    public class RowInfo
    {
        public TreeListNode Node { get; set; }
        public Rectangle Bounds { get; set; }
    }

    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        readonly TreeList _tl;
        internal TreeListMultiSelection(TreeList tl) { _tl = tl; }
        /// <summary>
        /// Only the focused node ever counts as selected here, so Count is 0 or 1 even when
        /// MultiSelect is on. DevExpress tracks a whole set of selected nodes.
        /// </summary>
        IEnumerable<TreeListNode> Items => _tl.FocusedNode == null ? Enumerable.Empty<TreeListNode>() : new[] { _tl.FocusedNode };
        public int Count => Items.Count();
        public TreeListNode this[int index] => Items.ElementAt(index);
        public IEnumerator<TreeListNode> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// Clear does nothing in this stub, so the focused node stays selected, whereas DevExpress
        /// empties the selection.
        /// </summary>
        public void Clear() { }
        public void Set(TreeListNode node) => _tl.FocusedNode = node;
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default;
            set => base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
        object _dataSource;
        int _init, _unbound, _nextId;
        TreeListNode _focused;
        bool _syncing;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null, base.Nodes);
            HideSelection = false;
            FullRowSelect = true;
        }

        public TreeList(object ignore) : this() { }

        public TreeListColumnCollection Columns { get; }
        public new TreeListNodes Nodes { get; }
        /// <summary>
        /// Of all the option objects, only OptionsBehavior.AutoPopulateColumns is read in this
        /// stub. Settings such as Editable, ShowColumns or MultiSelect change nothing on screen,
        /// while DevExpress applies them.
        /// </summary>
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();
        public TreeListOptionsClipboard OptionsClipboard { get; } = new TreeListOptionsClipboard();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListMultiSelection Selection => new TreeListMultiSelection(this);
        public TreeListViewInfo ViewInfo => new TreeListViewInfo(this);
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; }
        public string ImageIndexFieldName { get; set; }
        public object SelectImageList { get => ImageList; set => ImageList = value as ImageList ?? (value as ImageCollection)?.ToImageList(); }
        public object MenuManager { get; set; }
        public TreeListColumn FocusedColumn { get; set; }
        /// <summary>
        /// TopVisibleNodeIndex only stores its value and does not scroll the tree as it does in
        /// DevExpress.
        /// </summary>
        public int TopVisibleNodeIndex { get; set; }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeExpandEventHandler BeforeExpand;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event NodeEventHandler AfterExpand, AfterCollapse, AfterFocusNode, NodeChanged;
        public event CellValueChangedEventHandler CellValueChanging, CellValueChanged;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event EventHandler DataSourceChanged, Load;
        protected override void OnCreateControl() { base.OnCreateControl(); Load?.Invoke(this, EventArgs.Empty); }

        public object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; if (_init == 0) RefreshDataSource(); DataSourceChanged?.Invoke(this, EventArgs.Empty); }
        }

        public string DataMember { get; set; }

        internal int NewId() => _nextId++;

        public void BeginInit() => _init++;
        public void EndInit() { if (--_init == 0 && _dataSource != null) RefreshDataSource(); }
        public new void BeginUpdate() => base.BeginUpdate();
        public new void EndUpdate() => base.EndUpdate();
        public void BeginUnboundLoad() { _unbound++; base.BeginUpdate(); }
        public void EndUnboundLoad() { if (_unbound > 0) _unbound--; base.EndUpdate(); if (_unbound == 0 && FocusedNode == null && Nodes.Count > 0) FocusedNode = Nodes[0]; }
        public void ForceInitialize() { if (_dataSource != null && Nodes.Count == 0) RefreshDataSource(); }
        public void ClearNodes() { Nodes.Clear(); SetFocus(null); }
        /// <summary>
        /// There are no in-place editors in this stub, so PostEditor, CloseEditor and ShowEditor do
        /// nothing, and cell values change only through SetValue or the node indexer.
        /// </summary>
        public void PostEditor() { }
        public void CloseEditor() { }
        public void ShowEditor() { }
        public void LayoutChanged() { foreach (var n in GetNodeList()) n.UpdateText(); }
        public new void Refresh() { LayoutChanged(); base.Refresh(); }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var n = new TreeListNode(NewId(), this) { Tag = tag };
            if (nodeData is object[] values) n.Values = values;
            else if (nodeData != null) n.Row = nodeData;
            (parentNode?.Nodes ?? Nodes).AddNode(n);
            return n;
        }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId));

        public void DeleteNode(TreeListNode node) { if (node == null) return; if (FocusedNode == node) SetFocus(null); node.Owner.Remove(node); }

        public TreeListNode FindNode(Predicate<TreeListNode> match) => GetNodeList().FirstOrDefault(n => match(n));
        public TreeListNode FindNodeByID(int id) => GetNodeList().FirstOrDefault(n => n.Id == id);
        public TreeListNode FindNodeByFieldValue(string fieldName, object value) => GetNodeList().FirstOrDefault(n => Equals(n[fieldName], value) || value != null && Equals(Convert.ToString(n[fieldName]), Convert.ToString(value)));

        public List<TreeListNode> GetNodeList()
        {
            var r = new List<TreeListNode>();
            void Walk(TreeListNodes ns) { foreach (var n in ns) { r.Add(n); Walk(n.Nodes); } }
            Walk(Nodes);
            return r;
        }

        public new void ExpandAll() => base.ExpandAll();
        public new void CollapseAll() => base.CollapseAll();

        public TreeListNode FocusedNode
        {
            get => _focused;
            set => SetFocus(value);
        }

        void SetFocus(TreeListNode node)
        {
            if (_focused == node) return;
            var old = _focused;
            _focused = node;
            if (!_syncing)
            {
                _syncing = true;
                try { SelectedNode = node?.N; }
                finally { _syncing = false; }
            }
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            if (node != null) AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (_syncing) return;
            _syncing = true;
            try { SetFocus(e.Node?.Tag as TreeListNode); }
            finally { _syncing = false; }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (BeforeExpand != null && e.Node.Tag is TreeListNode n) { var a = new BeforeExpandEventArgs(n); BeforeExpand(this, a); e.Cancel = !a.CanExpand; }
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            if (BeforeCollapse != null && e.Node.Tag is TreeListNode n) { var a = new BeforeCollapseEventArgs(n); BeforeCollapse(this, a); e.Cancel = !a.CanCollapse; }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e) { base.OnAfterExpand(e); if (e.Node.Tag is TreeListNode n) AfterExpand?.Invoke(this, new NodeEventArgs(n)); }
        protected override void OnAfterCollapse(TreeViewEventArgs e) { base.OnAfterCollapse(e); if (e.Node.Tag is TreeListNode n) AfterCollapse?.Invoke(this, new NodeEventArgs(n)); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var hit = GetNodeAt(e.Location);
            if (e.Button == MouseButtons.Right && hit != null) SelectedNode = hit;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || PopupMenuShowing == null) return;
            var hi = CalcHitInfo(e.Location);
            var a = new PopupMenuShowingEventArgs(new TreeListMenu(this), e.Location, hi, hi.Node != null ? TreeListMenuType.Node : TreeListMenuType.User);
            PopupMenuShowing(this, a);
            if (a.Allow && a.Menu != null && a.Menu.Items.Count > 0) a.Menu.ShowAt(this, e.Location);
        }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            var h = HitTest(pt);
            var type = h.Node == null ? HitInfoType.Empty : h.Location == TreeViewHitTestLocations.PlusMinus ? HitInfoType.Button
                : h.Location == TreeViewHitTestLocations.Image ? HitInfoType.SelectImage : HitInfoType.Cell;
            // Column is always the first visible column, whatever the horizontal position of the
            // point. HitInfoType is only ever Empty, Button, SelectImage or Cell, whereas
            // DevExpress returns the column under the point and also reports headers, the row
            // indicator and scroll bars.
            return new TreeListHitInfo { Node = h.Node?.Tag as TreeListNode, MousePoint = pt, HitInfoType = type, Column = Columns.Visible().FirstOrDefault() };
        }

        internal AppearanceObject StyleFor(TreeListNode n)
        {
            if (NodeCellStyle == null) return null;
            var a = new AppearanceObject();
            // NodeCellStyle is raised once per node, with only the first visible column, and the
            // result colours the whole node text. DevExpress raises it for every visible cell, so
            // a handler that tests e.Column sees only one column here.
            NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(Columns.Visible().FirstOrDefault(), n, a));
            return a;
        }

        internal void RaiseCellChanged(TreeListNode n, TreeListColumn c, object value, bool changing)
        {
            var a = new CellValueChangedEventArgs(c, n, value);
            (changing ? CellValueChanging : CellValueChanged)?.Invoke(this, a);
        }

        public void RefreshDataSource()
        {
            base.BeginUpdate();
            try
            {
                Nodes.Clear();
                _focused = null;
                var list = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource, DataMember ?? "") as IEnumerable;
                if (list == null) return;
                var rows = list.Cast<object>().ToList();
                // Key and parent field columns are always left out here, whatever
                // OptionsBehavior.PopulateServiceColumns says. In DevExpress, setting it to true
                // creates columns for them.
                if (rows.Count > 0 && Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
                    foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(list))
                        if (pd.Name != KeyFieldName && pd.Name != ParentFieldName) { var c = Columns.AddField(pd.Name); c.Caption = pd.DisplayName; c.Visible = true; }
                var byKey = new Dictionary<string, TreeListNode>();
                var nodes = new List<TreeListNode>();
                foreach (var r in rows)
                {
                    var n = new TreeListNode(NewId(), this) { Row = r };
                    nodes.Add(n);
                    var k = Convert.ToString(TreeListNode.ReadField(r, KeyFieldName));
                    if (k != null && !byKey.ContainsKey(k)) byKey[k] = n;
                }
                foreach (var n in nodes)
                {
                    var p = Convert.ToString(TreeListNode.ReadField(n.Row, ParentFieldName));
                    if (!string.IsNullOrEmpty(p) && byKey.TryGetValue(p, out var parent) && parent != n && (RootValue == null || p != Convert.ToString(RootValue))) parent.Nodes.AddNode(n);
                    else Nodes.AddNode(n);
                }
            }
            finally { base.EndUpdate(); }
            if (Nodes.Count > 0) FocusedNode = Nodes[0];
        }
    }

}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool Printable { get; set; } = true;
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public class TreeListColumn : Component
    {
        bool _visible;
        int _visibleIndex = -1;
        public TreeList TreeList { get; internal set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string CustomizationCaption { get; set; }
        public bool Visible { get => _visible; set { _visible = value; if (value && _visibleIndex < 0) _visibleIndex = 0; if (!value) _visibleIndex = -1; TreeList?.LayoutChanged(); } }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; _visible = value >= 0; TreeList?.LayoutChanged(); } }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int AbsoluteIndex => TreeList?.Columns.IndexOf(this) ?? -1;
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// SortOrder and SortIndex are stored but nodes stay in insertion order, while DevExpress
        /// sorts the nodes by them.
        /// </summary>
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        /// <summary>
        /// BestFit is empty, so Width keeps its value, whereas DevExpress resizes the column to fit
        /// its content.
        /// </summary>
        public void BestFit() { }
        public override string ToString() => Caption ?? FieldName ?? Name;
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        readonly TreeList _tl;
        public TreeListColumnCollection(TreeList treeList) { _tl = treeList; }
        // an unbound column without a field name is found by its caption
        public TreeListColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? ColumnByName(fieldName)
            ?? this.FirstOrDefault(c => string.IsNullOrEmpty(c.FieldName) && c.Caption == fieldName);
        public TreeListColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        public TreeListColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
        public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }
        public TreeListColumn AddField(string fieldName) { var c = new TreeListColumn { FieldName = fieldName }; Add(c); return c; }
        public TreeListColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
        internal IEnumerable<TreeListColumn> Visible() => this.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);
        protected override void InsertItem(int index, TreeListColumn item) { base.InsertItem(index, item); item.TreeList = _tl; _tl?.LayoutChanged(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal readonly TreeNode N;
        internal TreeListNodes Owner;
        object[] _values;
        object _row;

        public TreeListNode(int id, TreeList treeList)
        {
            Id = id; TreeList = treeList;
            N = new TreeNode { Tag = this };
            Nodes = new TreeListNodes(treeList, this, N.Nodes);
        }

        public int Id { get; }
        public TreeList TreeList { get; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        internal object[] Values { get => _values; set { _values = value; UpdateText(); } }
        internal object Row { get => _row; set { _row = value; UpdateText(); } }
        public TreeListNode ParentNode => N.Parent?.Tag as TreeListNode;
        public TreeListNode RootNode => ParentNode == null ? this : ParentNode.RootNode;
        public int Level => N.Level;
        // A node may show an expand button before its children are loaded (on BeforeExpand).
        public bool HasChildren
        {
            get => Nodes.Count > 0 || N.Nodes.Count > 0;
            set { if (value && N.Nodes.Count == 0) N.Nodes.Add(new TreeNode()); else if (!value) foreach (var t in N.Nodes.Cast<TreeNode>().Where(x => !(x.Tag is TreeListNode)).ToList()) N.Nodes.Remove(t); }
        }
        public bool Expanded { get => N.IsExpanded; set { if (value) N.Expand(); else N.Collapse(); } }
        public bool Selected { get => TreeList?.FocusedNode == this; set { if (value && TreeList != null) TreeList.FocusedNode = this; } }
        public bool Focused => Selected;
        public bool Checked { get => N.Checked; set => N.Checked = value; }
        /// <summary>
        /// Only two states exist here: setting Indeterminate checks the node and it reads back as
        /// Checked, while DevExpress keeps Indeterminate as a third state.
        /// </summary>
        public CheckState CheckState { get => N.Checked ? CheckState.Checked : CheckState.Unchecked; set => N.Checked = value != CheckState.Unchecked; }
        /// <summary>
        /// Visible is only stored, so a node set to false stays in the tree, unlike DevExpress,
        /// which hides it.
        /// </summary>
        public bool Visible { get; set; } = true;
        public int ImageIndex { get => N.ImageIndex; set => N.ImageIndex = value; }
        public int SelectImageIndex { get => N.SelectedImageIndex; set => N.SelectedImageIndex = value; }
        public int StateImageIndex { get => N.StateImageIndex; set => N.StateImageIndex = value; }
        public TreeListNode FirstNode => Nodes.FirstNode;
        public TreeListNode LastNode => Nodes.LastNode;
        public TreeListNode NextNode => N.NextNode?.Tag as TreeListNode;
        public TreeListNode PrevNode => N.PrevNode?.Tag as TreeListNode;
        public int Index => Owner?.IndexOf(this) ?? -1;

        public object this[object columnOrField] { get => GetValue(columnOrField); set => SetValue(columnOrField, value); }

        internal static object ReadField(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            if (row is System.Data.DataRowView rv) return rv.Row.Table.Columns.Contains(field) ? rv[field] : null;
            if (row is System.Data.DataRow dr) return dr.Table.Columns.Contains(field) ? dr[field] : null;
            return TypeDescriptor.GetProperties(row).Find(field, true)?.GetValue(row);
        }

        int IndexOf(TreeListColumn c) => c == null || TreeList == null ? -1 : TreeList.Columns.IndexOf(c);

        TreeListColumn ColumnOf(object key) => key is TreeListColumn c ? c : key is int i ? (TreeList != null && i >= 0 && i < TreeList.Columns.Count ? TreeList.Columns[i] : null) : TreeList?.Columns[Convert.ToString(key)];

        public object GetValue(object columnOrField)
        {
            if (_row != null)
            {
                var field = columnOrField is TreeListColumn tc ? tc.FieldName : columnOrField is int ci ? ColumnOf(ci)?.FieldName : Convert.ToString(columnOrField);
                return ReadField(_row, field);
            }
            if (_values == null) return null;
            int ix = columnOrField is int i && ColumnOf(i) == null ? i : IndexOf(ColumnOf(columnOrField));
            return ix >= 0 && ix < _values.Length ? _values[ix] : null;
        }

        public void SetValue(object columnOrField, object value)
        {
            var col = ColumnOf(columnOrField);
            TreeList?.RaiseCellChanged(this, col, value, true);
            if (_row != null)
            {
                var field = col?.FieldName ?? Convert.ToString(columnOrField);
                if (_row is System.Data.DataRowView rv) rv[field] = value ?? DBNull.Value;
                else TypeDescriptor.GetProperties(_row).Find(field, true)?.SetValue(_row, value);
            }
            else
            {
                int ix = IndexOf(col);
                if (ix < 0) return;
                if (_values == null || _values.Length <= ix) Array.Resize(ref _values, Math.Max(ix + 1, TreeList.Columns.Count));
                _values[ix] = value;
            }
            UpdateText();
            TreeList?.RaiseCellChanged(this, col, value, false);
        }

        public string GetDisplayText(object columnOrField)
        {
            var v = GetValue(columnOrField);
            var c = ColumnOf(columnOrField);
            if (c?.ColumnEdit != null) return c.ColumnEdit.GetDisplayText(v);
            // The column's Format is not applied. Without a ColumnEdit the value's plain ToString
            // is shown, whereas DevExpress formats the value by the column's format settings.
            return v == null || v is DBNull ? "" : v.ToString();
        }

        internal void UpdateText()
        {
            if (TreeList == null) return;
            var cols = TreeList.Columns.Visible().ToList();
            N.Text = cols.Count == 0 ? Convert.ToString(_values != null && _values.Length > 0 ? _values[0] : null) : string.Join("  ", cols.Select(c => GetDisplayText(c)).Where(s => s.Length > 0));
            var a = TreeList.StyleFor(this);
            if (a != null) { if (a.Options.UseForeColor) N.ForeColor = a.ForeColor; if (a.Options.UseBackColor) N.BackColor = a.BackColor; if (a.Options.UseFont) N.NodeFont = a.Font; }
            var imgField = TreeList.ImageIndexFieldName;
            if (!string.IsNullOrEmpty(imgField) && GetValue(imgField) is int img) N.ImageIndex = N.SelectedImageIndex = img;
        }

        public override string ToString() => N.Text;
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly TreeNodeCollection _coll;
        public TreeListNodes(TreeList treeList, TreeListNode parent, TreeNodeCollection coll) { TreeList = treeList; ParentNode = parent; _coll = coll; }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        IEnumerable<TreeListNode> Items => _coll.Cast<TreeNode>().Select(n => n.Tag as TreeListNode).Where(n => n != null);
        public int Count => Items.Count();
        public TreeListNode this[int index] => Items.ElementAt(index);
        public TreeListNode FirstNode => Count > 0 ? this[0] : null;
        public TreeListNode LastNode => Count > 0 ? this[Count - 1] : null;
        public IEnumerator<TreeListNode> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public int IndexOf(TreeListNode node) => Items.ToList().IndexOf(node);
        internal void AddNode(TreeListNode n)
        {
            foreach (var t in _coll.Cast<TreeNode>().Where(x => !(x.Tag is TreeListNode)).ToList()) _coll.Remove(t);
            n.Owner = this; _coll.Add(n.N); n.UpdateText();
        }
        internal void Insert(int index, TreeListNode n) { n.Owner = this; _coll.Insert(Math.Min(index, _coll.Count), n.N); }
        public TreeListNode Add(object nodeData) => TreeList.AppendNode(nodeData, ParentNode);
        public void Remove(TreeListNode node) { _coll.Remove(node.N); node.Owner = null; }
        public void Clear() => _coll.Clear();
    }
}
