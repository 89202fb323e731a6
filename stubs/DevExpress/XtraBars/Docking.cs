// Stand-in for DevExpress WinForms (XtraBars.Docking): dock panels as docked Panels with a caption and a splitter.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>
    /// These flags are stored but never read here, so nothing limits docking or floating as the
    /// DevExpress options do. The caption label here has no close, maximize or auto-hide buttons at
    /// all.
    /// </summary>
    public class DockPanelOptions
    {
        public bool AllowDockBottom { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool AllowDockFill { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
    }

    public class VisibilityChangedEventArgs : EventArgs
    {
        public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility, DockVisibility oldVisibility) { Panel = panel; Visibility = visibility; OldVisibility = oldVisibility; }
        public DockPanel Panel { get; }
        public DockVisibility Visibility { get; }
        public DockVisibility OldVisibility { get; }
    }
    public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

    public class DockPanelCancelEventArgs : CancelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }
    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }
    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    [ToolboxItem(false)]
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = System.Windows.Forms.DockStyle.Fill; }
    }

    [ToolboxItem(false)]
    public class DockPanel : Panel
    {
        readonly Label _caption;
        readonly Splitter _splitter = new Splitter { Width = 4, Height = 4 };
        DockingStyle _dock = DockingStyle.Left;
        DockVisibility _visibility;

        public DockPanel()
        {
            _caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText, Padding = new Padding(4, 0, 0, 0) };
            Controls.Add(_caption);
            base.Dock = System.Windows.Forms.DockStyle.Left;
        }

        public DockManager DockManager { get; internal set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public Size FloatSize { get; set; }
        public Point FloatLocation { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public string Hint { get; set; }
        public bool Tabbed { get; set; }
        public Image Image { get; set; }
        public ControlContainer ControlContainer => Controls.OfType<ControlContainer>().FirstOrDefault();
        public override string Text { get => base.Text; set { base.Text = value; _caption.Text = value; } }

        public event VisibilityChangedEventHandler VisibilityChanged;
        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel;

        public new DockingStyle Dock
        {
            get => _dock;
            set
            {
                _dock = value;
                // Float becomes WinForms DockStyle.None, which leaves the panel where it is on its
                // parent, with no splitter. DevExpress moves a floating panel into a separate
                // float form, using FloatLocation and FloatSize, and this stub never reads either.
                base.Dock = value == DockingStyle.Top ? System.Windows.Forms.DockStyle.Top : value == DockingStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom
                    : value == DockingStyle.Right ? System.Windows.Forms.DockStyle.Right : value == DockingStyle.Fill ? System.Windows.Forms.DockStyle.Fill
                    : value == DockingStyle.Left ? System.Windows.Forms.DockStyle.Left : System.Windows.Forms.DockStyle.None;
                PlaceSplitter();
            }
        }

        public DockVisibility Visibility
        {
            get => _visibility;
            set
            {
                if (_visibility == value) return;
                var old = _visibility;
                _visibility = value;
                // AutoHide keeps the panel fully shown in this stub. DevExpress collapses an
                // auto-hidden panel to a tab on the container's edge.
                Visible = value != DockVisibility.Hidden;
                VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(this, value, old));
            }
        }

        public void Close()
        {
            var e = new DockPanelCancelEventArgs(this);
            ClosingPanel?.Invoke(this, e);
            if (e.Cancel) return;
            Visibility = DockVisibility.Hidden;
            ClosedPanel?.Invoke(this, new DockPanelEventArgs(this));
        }

        public new void Show() => Visibility = DockVisibility.Visible;

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            _splitter.Visible = Visible;
            if (Visible && _visibility == DockVisibility.Hidden) _visibility = DockVisibility.Visible;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer) e.Control.BringToFront();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            PlaceSplitter();
        }

        // A splitter next to the panel lets the user resize it, like the real dock panel's edge.
        void PlaceSplitter()
        {
            var p = Parent;
            if (p == null || p is DockPanel || base.Dock == System.Windows.Forms.DockStyle.Fill || base.Dock == System.Windows.Forms.DockStyle.None) { _splitter.Parent?.Controls.Remove(_splitter); return; }
            _splitter.Dock = base.Dock;
            if (_splitter.Parent != p) p.Controls.Add(_splitter);
            int i = p.Controls.GetChildIndex(this);
            p.Controls.SetChildIndex(_splitter, i);
        }
    }

    public class DockPanelCollection : Collection<DockPanel>
    {
        public void AddRange(DockPanel[] panels) { foreach (var p in panels) if (!Contains(p)) Add(p); }
        public DockPanel this[string name] => this.FirstOrDefault(p => p.Name == name);
    }

    public class StringList : List<string>
    {
        public new void AddRange(IEnumerable<string> items) => base.AddRange(items);
    }

    public class DockingOptions
    {
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
    }

    public class DockManager : Component, ISupportInitialize
    {
        Control _form;
        public DockManager() { }
        public DockManager(IContainer container) : this() { container?.Add(this); }

        public Control Form { get => _form; set { _form = value; } }
        public IDXMenuManager MenuManager { get; set; }
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public DockPanelCollection HiddenPanels { get; } = new DockPanelCollection();
        public StringList TopZIndexControls { get; } = new StringList();
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public BarAndDockingController Controller { get; set; }
        public DockPanel ActivePanel { get; set; }
        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel, ActivePanelChanged;
        public event VisibilityChangedEventHandler VisibilityChanged;

        public void BeginInit() { }
        public void EndInit()
        {
            foreach (var p in RootPanels.Concat(HiddenPanels)) Hook(p);
            foreach (var p in HiddenPanels) p.Visibility = DockVisibility.Hidden;
            foreach (var p in RootPanels.Concat(HiddenPanels)) Place(p);
        }

        // A panel the designer left off the form (a hidden one) is put on the manager's form, docked inside the bars
        // and menus that TopZIndexControls names, as the real manager holds its panels on the form.
        void Place(DockPanel p)
        {
            if (p.Parent != null || _form == null) return;
            int index = _form.Controls.Count;
            foreach (Control c in _form.Controls)
                for (var t = c.GetType(); t != null; t = t.BaseType)
                    if (TopZIndexControls.Contains(t.FullName)) { index = Math.Min(index, _form.Controls.GetChildIndex(c)); break; }
            _form.Controls.Add(p);
            _form.Controls.SetChildIndex(p, index);
            p.Dock = p.Dock;
        }

        void Hook(DockPanel p)
        {
            if (p.DockManager == this) return;
            p.DockManager = this;
            p.ClosingPanel += (s, e) => ClosingPanel?.Invoke(this, e);
            p.ClosedPanel += (s, e) => ClosedPanel?.Invoke(this, e);
            p.VisibilityChanged += (s, e) => VisibilityChanged?.Invoke(this, e);
            p.Enter += (s, e) => { ActivePanel = p; ActivePanelChanged?.Invoke(this, new DockPanelEventArgs(p)); };
        }

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub. DevExpress holds back visual updates
        /// of the docking layout between the two calls.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

    }
}
