// Stand-in for DevExpress WinForms (XtraBars): a bar manager whose bars become MenuStrip/ToolStrip/StatusStrip
// in the form's bar dock controls, and bar items whose clicks reach the code's ItemClick handlers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16, UserDefinedImage = 32 }
    public enum BarItemEventFireMode { Default, Immediate, Postponed }
    public enum BarAutoPopupMode { Default, All, OnlyMenus, None, OnlyMenu = OnlyMenus }
    public enum BarCheckStyles { Standard, Radio }
    public enum BarStaticItemSize { None, Content, Spring }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarMdiMenuMergeStyle { Always, Never, OnlyWhenChildMaximized, WhenChildActivated }

    public class BarShortcut
    {
        public BarShortcut() { }
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }
        /// <summary>
        /// The second key is dropped in this stub, so a two-key chord works as its first key alone;
        /// DevExpress keeps it as the chord's second key.
        /// </summary>
        public BarShortcut(Keys key1, Keys key2) { Key = key1; }
        public Keys Key { get; set; }
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public bool IsExist => Key != Keys.None;
    }

    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class BarItemImageOptions
    {
        internal Action Changed;
        Image _image, _large;
        public Image Image { get => _image; set { _image = value; Changed?.Invoke(); } }
        public Image LargeImage { get => _large; set { _large = value; Changed?.Invoke(); } }
        /// <summary>
        /// DisabledImage is stored but never shown in this stub; a disabled view keeps the normal
        /// image, whereas DevExpress draws DisabledImage for a disabled item.
        /// </summary>
        public Image DisabledImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public string ImageUri { get; set; }
        public object SvgImage { get; set; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(BarItem item, int index) { Item = item; Index = index; }
        public BarItem Item { get; }
        public int Index { get; }
    }
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    public class BarManagerCategory
    {
        public BarManagerCategory() { }
        public BarManagerCategory(string name) { Name = name; }
        public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
        public BarManagerCategory(string name, Guid guid, bool visible) : this(name, guid) { Visible = visible; }
        public string Name { get; set; }
        public string Caption { get => Name; set => Name = value; }
        public Guid Guid { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class BarManagerCategoryCollection : Collection<BarManagerCategory>
    {
        public void AddRange(BarManagerCategory[] items) { foreach (var i in items) Add(i); }
        public BarManagerCategory this[string name] => this.FirstOrDefault(c => c.Name == name);
    }

    // ---- items ----
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class BarItem : Component
    {
        string _caption, _hint;
        bool _enabled = true;
        BarItemVisibility _visibility;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();

        public BarItem() { ImageOptions.Changed = Update; }
        public BarItem(BarManager manager, string caption) : this() { Caption = caption; manager?.Items.Add(this); }

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public string Caption { get => _caption; set { _caption = value; Update(); } }
        public string Hint { get => _hint; set { _hint = value; Update(); } }
        public string Description { get; set; }
        public bool Enabled { get => _enabled; set { _enabled = value; Update(); } }
        public BarItemVisibility Visibility { get => _visibility; set { _visibility = value; Update(); } }
        public Guid CategoryGuid { get; set; }
        public BarManagerCategory Category { get; set; }
        public object Tag { get; set; }
        public StateAppearances ItemAppearance { get; } = new StateAppearances();
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public int ImageIndex { get => ImageOptions.ImageIndex; set => ImageOptions.ImageIndex = value; }
        public BarShortcut ItemShortcut { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        /// <summary>
        /// This is only stored in this stub: each click raises ItemClick at once whatever the mode,
        /// while DevExpress can postpone the event with Postponed.
        /// </summary>
        public BarItemEventFireMode ItemClickFireMode { get; set; }
        public DefaultBoolean ShowItemShortcut { get; set; }
        public bool CausesValidation { get; set; }
        public int Width { get; set; }
        public Size Size { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public List<BarItemLink> Links { get; } = new List<BarItemLink>();
        public bool IsVisible => Visibility == BarItemVisibility.Always || Visibility == BarItemVisibility.OnlyInRuntime;

        /// <summary>
        /// ItemDoubleClick is never raised in this stub, unlike DevExpress, which raises it when a
        /// link of the item is double-clicked.
        /// </summary>
        public event ItemClickEventHandler ItemClick, ItemDoubleClick, ItemPress;

        public void PerformClick() => OnClick(Links.FirstOrDefault());
        public void PerformClick(BarItemLink link) => OnClick(link);
        public void Refresh() => Update();

        protected internal virtual void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            var e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        internal ToolStripItem CreateView(BarItemLink link, bool inMenu, bool inStatus)
        {
            var v = CreateStripItem(link, inMenu, inStatus);
            v.Tag = link;
            Views.Add(v);
            UpdateView(v);
            return v;
        }

        protected internal virtual ToolStripItem CreateStripItem(BarItemLink link, bool inMenu, bool inStatus)
        {
            ToolStripItem v = inMenu ? new ToolStripMenuItem() : inStatus ? new ToolStripStatusLabel() { IsLink = false } : (ToolStripItem)new ToolStripButton();
            v.Click += (s, e) => OnClick(link);
            // The shortcut is shown in the menu; the key itself is taken by the manager's BarShortcuts.
            if (v is ToolStripMenuItem mi && ItemShortcut != null && ItemShortcut.IsExist && ShowItemShortcut != DefaultBoolean.False) mi.ShortcutKeyDisplayString = new KeysConverter().ConvertToString(ItemShortcut.Key);
            return v;
        }

        internal void Update() { foreach (var v in Views.ToList()) { if (v.IsDisposed) Views.Remove(v); else UpdateView(v); } }

        protected internal virtual void UpdateView(ToolStripItem v)
        {
            v.Text = Caption;
            v.Enabled = Enabled;
            v.Visible = IsVisible && (!(v.Tag is BarItemLink l) || l.Visible);
            v.ToolTipText = SuperTip?.ToString() ?? Hint;
            var img = ImageOptions.Image ?? ImageOptions.LargeImage ?? ImageFromList();
            v.Image = img;
            if (!(v is ToolStripMenuItem) && img != null && !string.IsNullOrEmpty(Caption))
                v.DisplayStyle = PaintStyle == BarItemPaintStyle.CaptionGlyph || v is ToolStripStatusLabel ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            // Only the Normal appearance reaches the views in this stub; Hovered, Pressed and
            // Disabled are kept but never applied, whereas DevExpress uses them in those states.
            if (ItemAppearance.Normal.Options.UseFont) v.Font = ItemAppearance.Normal.Font;
            if (ItemAppearance.Normal.Options.UseForeColor) v.ForeColor = ItemAppearance.Normal.ForeColor;
            if (ItemAppearance.Normal.Options.UseBackColor) v.BackColor = ItemAppearance.Normal.BackColor;
            if (Alignment == BarItemLinkAlignment.Right) v.Alignment = ToolStripItemAlignment.Right;
        }

        Image ImageFromList()
        {
            var ix = ImageOptions.ImageIndex;
            if (ix < 0 || Manager == null) return null;
            if (Manager.Images is ImageList il && ix < il.Images.Count) return il.Images[ix];
            if (Manager.Images is ImageCollection ic && ix < ic.Images.Count) return ic.Images[ix];
            return null;
        }
    }

    public class BarButtonItem : BarItem
    {
        bool _down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption) { ImageOptions.ImageIndex = imageIndex; }
        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get => _down; set { _down = value; Update(); } }
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool DropDownEnabled { get; set; } = true;
        public object DropDownControl { get; set; }
        public event EventHandler DownChanged;

        protected internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
            {
                if (GroupIndex != 0 && Manager != null)
                {
                    if (!Down || AllowAllUp)
                    {
                        foreach (var o in Manager.Items.OfType<BarButtonItem>().Where(x => x != this && x.GroupIndex == GroupIndex)) o.Down = false;
                        Down = !Down || !AllowAllUp;
                    }
                }
                else Down = !Down;
                DownChanged?.Invoke(this, new ItemClickEventArgs(this, link));
            }
            if (ActAsDropDown && DropDownControl is PopupMenu pm) { pm.ShowPopup(Control.MousePosition); return; }
            base.OnClick(link);
        }

        protected internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu, bool inStatus)
        {
            if (!inMenu && ButtonStyle == BarButtonStyle.DropDown && DropDownControl is PopupMenu pm)
            {
                var sb = new ToolStripSplitButton();
                sb.ButtonClick += (s, e) => OnClick(link);
                sb.DropDownOpening += (s, e) => pm.FillDropDown(sb.DropDownItems);
                sb.DropDownItems.Add(new ToolStripMenuItem());
                return sb;
            }
            return base.CreateStripItem(link, inMenu, inStatus);
        }

        protected internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            if (v is ToolStripButton b) b.Checked = Down;
            else if (v is ToolStripMenuItem m && ButtonStyle == BarButtonStyle.Check) m.Checked = Down;
        }
    }

    public class BarLargeButtonItem : BarButtonItem { }

    public class BarCheckItem : BarItem
    {
        bool _checked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager) { manager?.Items.Add(this); }
        public BarCheckItem(BarManager manager, bool check) : this(manager) { _checked = check; }
        public BarCheckStyles CheckStyle { get; set; }
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (var o in Manager.Items.OfType<BarCheckItem>().Where(x => x != this && x.GroupIndex == GroupIndex)) o.Checked = false;
                Update();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, Links.FirstOrDefault()));
            }
        }
        public bool? BindableChecked { get => Checked; set => Checked = value == true; }
        public event ItemClickEventHandler CheckedChanged;

        protected internal override void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            if (GroupIndex == 0 || !Checked || AllowAllUp) Checked = !Checked;
            base.OnClick(link);
        }

        protected internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            if (v is ToolStripButton b) b.Checked = Checked;
            else if (v is ToolStripMenuItem m) m.Checked = Checked;
        }
    }

    public class BarToggleSwitchItem : BarCheckItem { }

    public class BarStaticItem : BarItem
    {
        public BarStaticItem() { }
        public BarStaticItem(BarManager manager, string caption) : base(manager, caption) { }
        public new BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }

        protected internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu, bool inStatus)
        {
            ToolStripItem v = inStatus ? new ToolStripStatusLabel() : new ToolStripLabel();
            v.Click += (s, e) => OnClick(link);
            return v;
        }

        protected internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            v.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            if (AutoSize == BarStaticItemSize.None && Width > 0) { v.AutoSize = false; v.Width = Width; }
            if (v is ToolStripStatusLabel sl && AutoSize == BarStaticItemSize.Spring) sl.Spring = true;
        }
    }

    public class BarHeaderItem : BarStaticItem
    {
        public int MultiColumn { get; set; }
    }

    public class BarEditItem : BarItem
    {
        object _value;
        RepositoryItem _edit;
        public BarEditItem() { }
        public BarEditItem(BarManager manager, RepositoryItem edit) { Edit = edit; manager?.Items.Add(this); }
        public RepositoryItem Edit { get => _edit; set { _edit = value; Update(); } }
        public int EditWidth { get; set; } = 100;
        public int EditHeight { get; set; }
        public bool AutoFillWidth { get; set; }
        public event EventHandler EditValueChanged, ShownEditor, HiddenEditor;

        public object EditValue
        {
            get => _value;
            set
            {
                if (Equals(_value, value)) return;
                _value = value;
                foreach (var v in Views.OfType<ToolStripControlHost>()) if (v.Control is BaseEdit be && !Equals(be.EditValue, value)) be.EditValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu, bool inStatus)
        {
            var ed = (Edit ?? new RepositoryItemTextEdit()).CreateEditor();
            ed.EditValue = _value;
            ed.Width = Width > 0 ? Width : EditWidth;
            ed.EditValueChanged += (s, e) => EditValue = ed.EditValue;
            ed.KeyDown += (s, e) => { if (Manager != null) { Manager.ActiveEditItemLink = link as BarEditItemLink; Manager.ActiveEditor = ed; Manager.RaiseEditorKeyDown(Manager, e); } };
            ed.Enter += (s, e) => { if (Manager != null) { Manager.ActiveEditItemLink = link as BarEditItemLink; Manager.ActiveEditor = ed; } };
            var host = new ToolStripControlHost(ed) { AutoSize = false, Width = ed.Width };
            if (inStatus && AutoFillWidth && host is ToolStripItem) host.Width = Math.Max(ed.Width, 200);
            return host;
        }

        protected internal override void UpdateView(ToolStripItem v)
        {
            v.Enabled = Enabled;
            v.Visible = IsVisible;
            v.ToolTipText = Hint;
        }
    }

    // ---- links ----
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, object owner) { Item = item; Owner = owner; }
        public BarItem Item { get; }
        internal object Owner;
        bool _beginGroup, _visible = true;
        public bool BeginGroup { get => _beginGroup; set { _beginGroup = value; (Owner as IBarLinksOwner)?.LinksChanged(); } }
        public bool Visible { get => _visible; set { _visible = value; Item.Update(); } }
        public string Caption { get => Item.Caption; set => Item.Caption = value; }
        public int Width { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public Rectangle Bounds => View?.Bounds ?? Rectangle.Empty;
        public Rectangle ScreenBounds { get { var v = View; return v?.Owner == null ? Rectangle.Empty : v.Owner.RectangleToScreen(v.Bounds); } }
        internal ToolStripItem View => Item.Views.LastOrDefault(v => v.Tag == this);
        public void Focus() => View?.Select();
    }

    public class BarSubItemLink : BarItemLink
    {
        internal BarSubItemLink(BarSubItem item, object owner) : base(item, owner) { }
        public new BarSubItem Item => (BarSubItem)base.Item;
        public void OpenMenu() { if (View is ToolStripDropDownItem d) d.ShowDropDown(); }
    }

    public class BarEditItemLink : BarItemLink
    {
        internal BarEditItemLink(BarEditItem item, object owner) : base(item, owner) { }
        public new BarEditItem Item => (BarEditItem)base.Item;
        public RepositoryItem Edit => Item.Edit;
        public object EditValue { get => Item.EditValue; set => Item.EditValue = value; }
        public void ShowEditor() { if (View is ToolStripControlHost h) h.Control.Focus(); }
        /// <summary>
        /// CloseEditor and HideEditor do nothing in this stub; in DevExpress they close the editor
        /// open in the link.
        /// </summary>
        public void CloseEditor() { }
        public void HideEditor() { }
    }

    internal interface IBarLinksOwner { void LinksChanged(); }

    public class BarItemLinkCollection : IEnumerable
    {
        readonly List<BarItemLink> _links = new List<BarItemLink>();
        readonly IBarLinksOwner _owner;
        internal BarItemLinkCollection(IBarLinksOwner owner) { _owner = owner; }
        public int Count => _links.Count;
        public BarItemLink this[int index] => _links[index];
        public IEnumerator GetEnumerator() => _links.GetEnumerator();
        internal IEnumerable<BarItemLink> All => _links;

        public BarItemLink Add(BarItem item) => Insert(_links.Count, item);
        public BarItemLink Add(BarItem item, bool beginGroup) { var l = Add(item); l.BeginGroup = beginGroup; return l; }
        public BarItemLink Insert(int index, BarItem item)
        {
            var l = item is BarSubItem s ? new BarSubItemLink(s, _owner) : item is BarEditItem be ? new BarEditItemLink(be, _owner) : new BarItemLink(item, _owner);
            _links.Insert(Math.Min(index, _links.Count), l);
            item.Links.Add(l);
            _owner.LinksChanged();
            return l;
        }
        public BarItemLink Insert(BarItemLink before, BarItem item) => Insert(before == null ? _links.Count : _links.IndexOf(before), item);
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public void Remove(BarItemLink link) { if (_links.Remove(link)) { link.Item.Links.Remove(link); _owner.LinksChanged(); } }
        public void Remove(BarItem item) { foreach (var l in _links.Where(x => x.Item == item).ToList()) Remove(l); }
        public void RemoveAt(int index) => Remove(_links[index]);
        public void Clear() { foreach (var l in _links) l.Item.Links.Remove(l); _links.Clear(); _owner.LinksChanged(); }
        public int IndexOf(BarItemLink link) => _links.IndexOf(link);
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// In this stub mostRecentlyUsed is accepted but not kept, while DevExpress keeps it with
        /// the other link settings.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
        { UserDefine = userDefine; Item = item; Caption = caption; BeginGroup = beginGroup; Visible = visible; Width = width; }
        /// <summary>
        /// In this stub glyph, keyTip and dropDownKeyTip are ignored and only paintStyle is kept;
        /// DevExpress keeps them as the link's image and key tips.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, Image glyph, BarItemPaintStyle paintStyle, string keyTip, string dropDownKeyTip)
            : this(userDefine, item, caption, beginGroup, mostRecentlyUsed, visible, width) { PaintStyle = paintStyle; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public BarLinkUserDefines UserDefine { get; }
        public string Caption { get; }
        public bool Visible { get; } = true;
        public int Width { get; }
        public BarItemPaintStyle PaintStyle { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        readonly BarItemLinkCollection _links;
        internal LinksInfo(BarItemLinkCollection links) { _links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) Add(i); }
        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            var l = _links.Add(item.Item);
            l.BeginGroup = item.BeginGroup;
            l.Width = item.Width;
            if (!item.Visible) l.Visible = false;
            if ((item.UserDefine & BarLinkUserDefines.Width) != 0 && item.Item is BarEditItem be && item.Width > 0) be.EditWidth = item.Width;
        }
    }

    // Items holding links of their own: sub menus and link containers.
    public class BarLinkContainerItem : BarItem, IBarLinksOwner
    {
        public BarLinkContainerItem() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public BarItemLink InsertItem(BarItemLink before, BarItem item) => ItemLinks.Insert(before, item);
        void IBarLinksOwner.LinksChanged() => Update();
        public event EventHandler Popup, CloseUp;
        public event CancelEventHandler BeforePopup;

        protected internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu, bool inStatus)
        {
            ToolStripDropDownItem v = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            v.DropDownItems.Add(new ToolStripMenuItem());
            v.DropDownOpening += (s, e) =>
            {
                var c = new CancelEventArgs();
                BeforePopup?.Invoke(this, c);
                Popup?.Invoke(this, EventArgs.Empty);
                v.DropDownItems.Clear();
                BarManager.Fill(v.DropDownItems, ItemLinks.All, true);
                if (v.DropDownItems.Count == 0) v.DropDownItems.Add(new ToolStripMenuItem("(пусто)") { Enabled = false });
            };
            v.DropDownClosed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return v;
        }
    }

    public class BarSubItem : BarLinkContainerItem
    {
        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
        public BarMenuAppearance MenuAppearance { get; } = new BarMenuAppearance();
        public bool ShowNavigationHeader { get; set; }
        public BarSubItemLink GetLink() => (BarSubItemLink)Links.FirstOrDefault();
    }

    public class BarMenuAppearance
    {
    }

    public class SkinBarSubItem : BarSubItem { }

    public class BarListItem : BarItem
    {
        public List<string> Strings { get; } = new List<string>();
        public int ItemIndex { get; set; } = -1;
        public bool ShowChecks { get; set; }
        public event ListItemClickEventHandler ListItemClick;

        protected internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu, bool inStatus)
        {
            var v = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            v.DropDownItems.Add(new ToolStripMenuItem());
            v.DropDownOpening += (s, e) =>
            {
                v.DropDownItems.Clear();
                for (int i = 0; i < Strings.Count; i++)
                {
                    int ix = i;
                    var mi = new ToolStripMenuItem(Strings[i]) { Checked = ShowChecks && i == ItemIndex };
                    mi.Click += (o, a) => { ItemIndex = ix; ListItemClick?.Invoke(this, new ListItemClickEventArgs(this, ix)); };
                    v.DropDownItems.Add(mi);
                }
            };
            return v;
        }
    }

    // The open MDI child forms as menu items; a click activates the form as Windows does: the child in front is deactivated and
    // the chosen one activated (an XtraForm child is entered then). Mono's Form.Activate raises the parent's MdiChildActivate, but
    // the old child's Deactivate only now and then and the new one's Activated not at all; a document's menus follow these.
    public class BarMdiChildrenListItem : BarItem
    {
        public bool ShowNumbers { get; set; }
        protected internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu, bool inStatus)
        {
            var v = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            v.DropDownItems.Add(new ToolStripMenuItem());
            v.DropDownOpening += (s, e) =>
            {
                v.DropDownItems.Clear();
                var form = Manager?.Form as Form;
                if (form == null) return;
                foreach (var child in form.MdiChildren)
                {
                    var mi = new ToolStripMenuItem((ShowNumbers ? (v.DropDownItems.Count + 1) + " " : "") + child.Text) { Checked = form.ActiveMdiChild == child };
                    mi.Click += (o, a) => child.Activate();
                    v.DropDownItems.Add(mi);
                }
            };
            return v;
        }
    }
}
