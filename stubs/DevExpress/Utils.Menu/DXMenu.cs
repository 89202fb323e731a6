// Stand-in for DevExpress WinForms (Utils.Menu): menu items and popup menus shown as a ContextMenuStrip.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public enum MenuViewType { Default, Menu, Toolbar, RibbonMiniToolbar }

    public interface IDXMenuManager { }

    public interface IDXDropDownControl
    {
        void Show(IDXMenuManager manager, Control control, Point pos);
        void Hide();
        bool Visible { get; }
    }

    public class SkinMenuManager : IDXMenuManager
    {
        public SkinMenuManager(object lookAndFeel) { }
    }

    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public string Caption { get; set; }
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Image Image { get; set; }
        public Shortcut Shortcut { get; set; }
        public object Tag { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public event EventHandler Click;
        public void PerformClick() => OnClick();
        protected internal virtual void OnClick() => Click?.Invoke(this, EventArgs.Empty);

        internal virtual ToolStripItem CreateStripItem()
        {
            var mi = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = this };
            if (Shortcut != Shortcut.None) mi.ShortcutKeys = (Keys)Shortcut;
            mi.Click += (s, e) => OnClick();
            return mi;
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image)
        {
            Checked = check;
            if (checkedChanged != null) CheckedChanged += checkedChanged;
        }
        bool _checked;
        public bool Checked
        {
            get => _checked;
            set { if (_checked == value) return; _checked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler CheckedChanged;
        protected internal override void OnClick() { Checked = !Checked; base.OnClick(); }

        internal override ToolStripItem CreateStripItem()
        {
            var mi = (ToolStripMenuItem)base.CreateStripItem();
            mi.Checked = Checked;
            return mi;
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
        public void AddRange(DXMenuItem[] items) { foreach (var i in items) Add(i); }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
        public event EventHandler BeforePopup;

        internal static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (var it in items)
            {
                if (!it.Visible) continue;
                if (it.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(it.CreateStripItem());
            }
        }

        internal override ToolStripItem CreateStripItem()
        {
            // BeforePopup fires while the strip item is built, which is when the enclosing menu is
            // shown. In DevExpress it fires when this submenu itself opens.
            BeforePopup?.Invoke(this, EventArgs.Empty);
            var mi = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Tag = this };
            Fill(mi.DropDownItems, Items);
            return mi;
        }
    }

    public class DXPopupMenu : DXSubMenuItem, IDXDropDownControl
    {
        ContextMenuStrip _strip;
        public DXPopupMenu() { }
        public MenuViewType MenuViewType { get; set; }
        bool IDXDropDownControl.Visible => _strip != null && _strip.Visible;
        public event EventHandler CloseUp;

        /// <summary>
        /// The menu manager is ignored here. The items are shown as a WinForms ContextMenuStrip
        /// that is rebuilt on every call, instead of being drawn by DevExpress.
        /// </summary>
        public void Show(IDXMenuManager manager, Control control, Point pos) => ShowAt(control, pos);

        // Shows the items at a point given in the control's client coordinates.
        public void ShowAt(Control control, Point pos)
        {
            Hide();
            _strip = new ContextMenuStrip();
            Fill(_strip.Items, Items);
            _strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            if (control != null) _strip.Show(control, pos); else _strip.Show(pos);
        }

        public void Hide() { if (_strip != null && _strip.Visible) _strip.Close(); }
    }
}
