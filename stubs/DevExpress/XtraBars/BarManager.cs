// Stand-in for DevExpress WinForms (XtraBars): bar manager, bars, dock controls, popup menus.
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

namespace DevExpress.XtraBars
{
    public class OptionsBar
    {
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DrawBorder { get; set; } = true;
        public BarAutoPopupMode AutoPopupMode { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
        public bool AllowCollapse { get; set; }
        public bool Hidden { get; set; }
    }

    public class BarManagerOptionsLayout
    {
        public bool AllowAddNewItems { get; set; } = true;
    }

    public class BarManagerProperties
    {
        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
        public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
        public StateAppearances Appearance { get; } = new StateAppearances();
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
        public DockingAppearances AppearancesDocking { get; } = new DockingAppearances();
        public object LookAndFeel { get; set; }
    }

    public class DockingAppearances
    {
        public AppearanceObject Panel { get; } = new AppearanceObject();
        public AppearanceObject PanelCaption { get; } = new AppearanceObject();
        public AppearanceObject Tabs { get; } = new AppearanceObject();
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Bar : Component, IBarLinksOwner
    {
        BarManager _manager;
        bool _visible = true;
        internal ToolStrip Strip;
        int _updates;

        public Bar() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        public BarManager Manager { get => _manager; set { if (_manager != value) { _manager = value; value?.Bars.Add(this); } } }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int Offset { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public bool Visible { get => _visible; set { _visible = value; if (Strip != null) Strip.Visible = value; Manager?.LayoutDocks(); } }
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public StateAppearances BarAppearance { get; } = new StateAppearances();
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public bool IsMainMenu => Manager?.MainMenu == this;
        public bool IsStatusBar => Manager?.StatusBar == this;

        public void BeginUpdate() => _updates++;
        public void EndUpdate() { if (_updates > 0) _updates--; if (_updates == 0) Rebuild(); }
        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public BarItemLink InsertItem(BarItemLink before, BarItem item) => ItemLinks.Insert(before, item);
        void IBarLinksOwner.LinksChanged() { if (_updates == 0) Rebuild(); }

        internal ToolStrip CreateStrip()
        {
            // The library paints its own bars. This stub shows each bar as a WinForms MenuStrip
            // for the main menu, a StatusStrip for the status bar or for a bottom bar using the
            // whole row, and a gripless ToolStrip otherwise. Only Left, Right and Bottom map to
            // those edges; Top, Float and the rest all dock at the top. FloatLocation and
            // FloatSize are not used, so no bar floats as it can in the library.
            Strip = IsMainMenu ? new MenuStrip() : IsStatusBar || DockStyle == BarDockStyle.Bottom && OptionsBar.UseWholeRow ? new StatusStrip { SizingGrip = OptionsBar.DrawSizeGrip } : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            Strip.Text = Text;
            Strip.Tag = this;
            Strip.Visible = Visible;
            Strip.Dock = DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right
                : DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
            if (BarAppearance.Normal.Options.UseFont) Strip.Font = BarAppearance.Normal.Font;
            Rebuild();
            return Strip;
        }

        internal void Rebuild()
        {
            if (Strip == null) return;
            Strip.SuspendLayout();
            foreach (ToolStripItem i in Strip.Items.Cast<ToolStripItem>().ToList()) i.Dispose();
            Strip.Items.Clear();
            BarManager.Fill(Strip.Items, ItemLinks.All, Strip is MenuStrip, Strip is StatusStrip);
            Strip.ResumeLayout();
            Manager?.LayoutDocks();
        }
    }

    public class Bars : Collection<Bar>
    {
        readonly BarManager _manager;
        internal Bars(BarManager manager) { _manager = manager; }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        public Bar this[string name] => this.FirstOrDefault(b => b.BarName == name);
        protected override void InsertItem(int index, Bar item)
        {
            if (Contains(item)) return;
            base.InsertItem(index, item);
            item.Manager = _manager;
            _manager.OnBarAdded(item);
        }
    }

    public class BarItems : Collection<BarItem>
    {
        readonly BarManager _manager;
        internal BarItems(BarManager manager) { _manager = manager; }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
        protected override void InsertItem(int index, BarItem item)
        {
            if (Contains(item)) return;
            base.InsertItem(index, item);
            item.Manager = _manager;
            if (item.Id == 0 && index > 0) item.Id = _manager.GetNewItemId();
        }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
        readonly BarManager _manager;
        internal BarDockControls(BarManager manager) { _manager = manager; }
        public void AddRange(BarDockControl[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BarDockControl item) { base.InsertItem(index, item); item.Manager = _manager; }
        public BarDockControl this[BarDockStyle dock] => this.FirstOrDefault(d => d.DockStyle == dock);
    }

    [ToolboxItem(false)]
    public class BarDockControl : Control
    {
        public BarDockControl() { SetStyle(ControlStyles.Selectable, false); TabStop = false; }
        public BarManager Manager { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public virtual BarDockStyle DockStyle
        {
            get => Dock == System.Windows.Forms.DockStyle.Top ? BarDockStyle.Top : Dock == System.Windows.Forms.DockStyle.Bottom ? BarDockStyle.Bottom
                : Dock == System.Windows.Forms.DockStyle.Left ? BarDockStyle.Left : Dock == System.Windows.Forms.DockStyle.Right ? BarDockStyle.Right : BarDockStyle.None;
        }

        internal void FitToStrips()
        {
            var strips = Controls.OfType<ToolStrip>().Where(s => !(s.Tag is Bar b) || b.Visible).ToList();
            bool vertical = Dock == System.Windows.Forms.DockStyle.Left || Dock == System.Windows.Forms.DockStyle.Right;
            if (vertical) Width = strips.Sum(s => s.Width);
            else if (Dock == System.Windows.Forms.DockStyle.Top || Dock == System.Windows.Forms.DockStyle.Bottom) Height = strips.Sum(s => s.PreferredSize.Height);
        }
    }

    [ToolboxItem(true)]
    public class StandaloneBarDockControl : BarDockControl
    {
        public override BarDockStyle DockStyle => BarDockStyle.Standalone;
    }

    [ProvideProperty("PopupContextMenu", typeof(Control))]
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        Control _form;
        int _init, _maxId;
        bool _built;
        readonly Dictionary<Control, PopupMenu> _contextMenus = new Dictionary<Control, PopupMenu>();

        public BarManager() { Bars = new Bars(this); Items = new BarItems(this); DockControls = new BarDockControls(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public Control Form
        {
            get => _form;
            set
            {
                if (_form == value) return;
                _form = value;
                if (value != null) BarShortcuts.Register(this);
                if (value != null && _init == 0) Build();
            }
        }

        public Bars Bars { get; }
        public BarItems Items { get; }
        public BarDockControls DockControls { get; }
        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public int MaxItemId { get => _maxId; set => _maxId = value; }
        /// <summary>
        /// These flags are only stored. This stub has no customization window, quick customization
        /// or toolbar list popup, which the library shows when they are on.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public BarAndDockingController Controller { get; set; }
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        public BarMdiMenuMergeStyle MdiMenuMergeStyle { get; set; }
        public BarManagerOptionsLayout OptionsLayout { get; } = new BarManagerOptionsLayout();
        /// <summary>
        /// Always false in this stub; the library reports whether the manager is being edited in
        /// the designer.
        /// </summary>
        public bool IsDesignMode => false;
        public BarEditItemLink ActiveEditItemLink { get; internal set; }
        public DevExpress.XtraEditors.BaseEdit ActiveEditor { get; internal set; }

        public event ItemClickEventHandler ItemClick, ItemPress;
        public event KeyEventHandler EditorKeyDown;
        /// <summary>
        /// Merge and UnMerge are never raised in this stub, while the library raises them when an
        /// MDI child's bars are merged into the parent's.
        /// </summary>
        public event EventHandler Merge, UnMerge;

        internal int GetNewItemId() => ++_maxId;
        /// <summary>
        /// Both events fire together here, press first. In the library, ItemPress comes when the
        /// item is pressed and ItemClick once it is clicked.
        /// </summary>
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemPress?.Invoke(this, e); ItemClick?.Invoke(this, e); }
        internal void RaiseEditorKeyDown(object sender, KeyEventArgs e) => EditorKeyDown?.Invoke(sender, e);

        public void BeginInit() => _init++;
        public void EndInit() { if (--_init == 0 && _form != null) Build(); }
        public void BeginUpdate() => _init++;
        public void EndUpdate() { if (_init > 0 && --_init == 0 && _form != null) Build(); }
        public void ForceInitialize() { if (_form != null && !_built) Build(); }

        internal void OnBarAdded(Bar bar) { if (_built) PlaceBar(bar); }

        void Build()
        {
            if (_built) { foreach (var b in Bars) b.Rebuild(); return; }
            _built = true;
            // Bars are placed by DockRow, then main menu first within a row, then DockCol. Each
            // strip still spans its whole dock host, so bars sharing a DockRow never sit side by
            // side as they do in the library, and Offset is not used.
            foreach (var b in Bars.OrderBy(x => x.DockRow).ThenBy(x => x.IsMainMenu ? 0 : 1).ThenBy(x => x.DockCol)) PlaceBar(b);
            LayoutDocks();
        }

        void PlaceBar(Bar bar)
        {
            var strip = bar.CreateStrip();
            Control host = bar.DockStyle == BarDockStyle.Standalone ? bar.StandaloneBarDockControl : DockControls[bar.DockStyle];
            if (host == null)
            {
                host = new BarDockControl { Manager = this, Dock = strip.Dock };
                DockControls.Add((BarDockControl)host);
                _form?.Controls.Add(host);
            }
            host.Controls.Add(strip);
            strip.BringToFront();
            strip.Resize += (s, e) => LayoutDocks();
        }

        internal void LayoutDocks()
        {
            foreach (var d in DockControls) d.FitToStrips();
        }


        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (control == null) return;
            if (_contextMenus.ContainsKey(control)) control.MouseUp -= OnContextMouseUp;
            _contextMenus.Remove(control);
            if (menu == null) return;
            _contextMenus[control] = menu;
            control.MouseUp += OnContextMouseUp;
        }

        void OnContextMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && _contextMenus.TryGetValue((Control)sender, out var m)) m.ShowPopup(Control.MousePosition);
        }

        internal static void Fill(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu, bool inStatus = false)
        {
            foreach (var l in links)
            {
                if (l.Item.Visibility == BarItemVisibility.Never && !(l.Item is BarEditItem)) { target.Add(l.Item.CreateView(l, inMenu, inStatus)); continue; }
                if (l.BeginGroup && target.Count > 0) target.Add(inStatus ? (ToolStripItem)new ToolStripStatusLabel("|") { ForeColor = SystemColors.ControlDark } : new ToolStripSeparator());
                target.Add(l.Item.CreateView(l, inMenu, inStatus));
            }
        }
    }

    [DesignTimeVisible(false)]
    public class PopupMenu : Component, IBarLinksOwner, IDXDropDownControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        ContextMenuStrip _strip;
        public PopupMenu() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowNavigationHeader { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public bool Visible => _strip != null && _strip.Visible;
        public bool Opened => Visible;
        public BarMenuAppearance MenuAppearance { get; } = new BarMenuAppearance();
        void IBarLinksOwner.LinksChanged() { }

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup, CloseUp;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public BarItemLink InsertItem(BarItemLink before, BarItem item) => ItemLinks.Insert(before, item);

        internal void FillDropDown(ToolStripItemCollection target)
        {
            target.Clear();
            BarManager.Fill(target, ItemLinks.All, true);
        }

        // Shows the menu at a point in screen coordinates.
        public void ShowPopup(Point screenPoint)
        {
            var c = new CancelEventArgs();
            BeforePopup?.Invoke(this, c);
            if (c.Cancel) return;
            HidePopup();
            _strip = new ContextMenuStrip();
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption)) { _strip.Items.Add(new ToolStripLabel(MenuCaption) { Font = new Font(_strip.Font, FontStyle.Bold) }); _strip.Items.Add(new ToolStripSeparator()); }
            BarManager.Fill(_strip.Items, ItemLinks.All, true);
            _strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            Popup?.Invoke(this, EventArgs.Empty);
            _strip.Show(screenPoint);
        }

        public void ShowPopup(BarManager manager, Point screenPoint) { if (manager != null) Manager = manager; ShowPopup(screenPoint); }
        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) => ShowPopup(control?.PointToScreen(pos) ?? pos);
        void IDXDropDownControl.Hide() => HidePopup();
        public void HidePopup() { if (_strip != null && _strip.Visible) _strip.Close(); }
    }

    [ToolboxItem(true)]
    public class PopupControlContainer : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        ToolStripDropDown _drop;
        public PopupControlContainer() { Visible = false; base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public PopupControlContainer(IContainer container) : this() { container?.Add(this); }
        public BarManager Manager { get; set; }
        public bool ShowSizeGrip { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public event EventHandler Popup, CloseUp;

        /// <summary>
        /// ShowSizeGrip, ShowCloseButton and the BorderStyle property are not applied in this stub.
        /// The panel is shown inside a plain WinForms drop-down with a fixed single border, whereas
        /// the library's container can show a size grip and a close button when those are set.
        /// </summary>
        public void ShowPopup(Point screenPoint)
        {
            HidePopup();
            Parent?.Controls.Remove(this);
            Visible = true;
            var host = new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = Padding.Empty, Padding = Padding.Empty };
            _drop = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = CloseOnOuterMouseClick };
            _drop.Items.Add(host);
            _drop.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            Popup?.Invoke(this, EventArgs.Empty);
            _drop.Show(screenPoint);
        }

        public void ShowPopup(BarManager manager, Point screenPoint) => ShowPopup(screenPoint);
        public void HidePopup() { if (_drop != null && _drop.Visible) _drop.Close(); }
    }
}
