// Stand-in for DevExpress WinForms (XtraBars.Navigation): tab panes and navigation panes over a TabControl,
// their pages over TabPage.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Helpers
{
    // A skin is a name here; its caption is that name.
    public static class SkinHelper
    {
        public static string GetSkinCaptionBySkinName(string skinName) => skinName;
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public enum ItemShowMode { Default, Image, Text, ImageAndText, ImageOrText, ImageAndTextWithoutHint }
    public enum NavigationPaneState { Default, Expanded, Collapsed, Regular }

    public interface INavigationPage { string Caption { get; set; } }
    public interface INavigationFrame
    {
        bool IsRightToLeft();
        bool IsRightToLeftLayout();
    }

    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(NavigationPageBase oldPage, NavigationPageBase page) { OldPage = oldPage; Page = page; }
        public NavigationPageBase OldPage { get; }
        public NavigationPageBase Page { get; }
    }
    public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);

    public class SelectedPageChangingEventArgs : CancelEventArgs
    {
        public SelectedPageChangingEventArgs(NavigationPageBase oldPage, NavigationPageBase page) { OldPage = oldPage; Page = page; }
        public NavigationPageBase OldPage { get; }
        public NavigationPageBase Page { get; set; }
    }
    public delegate void SelectedPageChangingEventHandler(object sender, SelectedPageChangingEventArgs e);

    public class NavigationPageProperties
    {
        public ItemShowMode ShowMode { get; set; }
        public bool ShowExpandButton { get; set; } = true;
        public bool ShowCollapseButton { get; set; } = true;
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject ActualAppearanceCaption => AppearanceCaption;
        public bool AllowBorderColorBlending { get; set; }
    }

    public class NavigationButtonAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    [ToolboxItem(false), DesignTimeVisible(false)]
    public class NavigationPageBase : TabPage, INavigationPage
    {
        bool _pageVisible = true;
        public NavigationPageBase() { UseVisualStyleBackColor = true; }
        public string Caption { get => Text; set => Text = value; }
        public string PageText { get => Text; set => Text = value; }
        /// <summary>
        /// Image is stored but never drawn on the tab. DevExpress shows a page's image in its
        /// header according to ItemShowMode.
        /// </summary>
        public Image Image { get; set; }
        public ItemShowMode ItemShowMode { get; set; }
        public Padding BackgroundPadding { get; set; }
        public NavigationPageProperties Properties { get; } = new NavigationPageProperties();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool IsDisposing => Disposing;
        public object Tooltip { get; set; }

        public bool PageVisible
        {
            get => _pageVisible;
            set { if (_pageVisible == value) return; _pageVisible = value; Owner?.SyncTabs(); }
        }

        // A hidden page is off the WinForms tab control, so Mono never binds the bindings of its controls (none was checked while the
        // page had no form): shown again, the page adds each unbound binding anew, which binds it (as on a page never taken off).
        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); if (Parent != null) Rebind(this); }
        static void Rebind(Control c)
        {
            foreach (var b in c.DataBindings.Cast<Binding>().Where(b => !b.IsBinding).ToList()) { c.DataBindings.Remove(b); c.DataBindings.Add(b); }
            foreach (Control child in c.Controls) Rebind(child);
        }

        internal TabPane Owner;
    }

    public class TabNavigationPage : NavigationPageBase { }

    public class NavigationPage : NavigationPageBase
    {
        XtraEditors.ButtonPanel.ButtonsPanel _buttons;
        NavigationPageViewInfo _viewInfo;
        public NavigationPage() { }
        // The header buttons panel comes from the owning pane (its CreateButtonsPanel), so a pane can give its own kind.
        public XtraEditors.ButtonPanel.ButtonsPanel ButtonsPanel => _buttons ?? (_buttons = (Owner as NavigationPane)?.NewButtonsPanel() ?? new NavigationPaneButtonsPanel(null));
        public XtraEditors.ButtonPanel.BaseButtonCollection CustomHeaderButtons { get; } = new XtraEditors.ButtonPanel.BaseButtonCollection();
        public NavigationPageViewInfo ViewInfo => _viewInfo ?? (_viewInfo = CreateViewInfo());
        protected virtual NavigationPageViewInfo CreateViewInfo() => new NavigationPageViewInfo(this);
    }

    public class NavigationPageCollection : Collection<NavigationPageBase>
    {
        readonly TabPane _owner;
        internal NavigationPageCollection(TabPane owner) { _owner = owner; }
        // The pages take the range's order: the designer adds them as controls first, in another order (SelectedPageIndex counts in this one).
        public void AddRange(NavigationPageBase[] pages) { foreach (var p in pages) { Remove(p); Add(p); } }
        public void ForEach(Action<NavigationPageBase> action) { foreach (var p in this.ToList()) action(p); }
        public NavigationPageBase this[string name] => this.FirstOrDefault(p => p.Name == name || p.Caption == name);
        protected override void InsertItem(int index, NavigationPageBase item)
        {
            if (Contains(item)) return;
            base.InsertItem(index, item);
            item.Owner = _owner;
            _owner.SyncTabs();
        }
        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); _owner.SyncTabs(); }
        protected override void ClearItems() { base.ClearItems(); _owner.SyncTabs(); }
    }

    public class TabPane : TabControl, ISupportInitialize, INavigationFrame
    {
        NavigationPageBase _selected;
        bool _syncing;
        int _init;

        public TabPane() { Pages = new NavigationPageCollection(this); }
        public NavigationPageCollection Pages { get; }
        public Size RegularSize { get; set; }
        public NavigationPageProperties PageProperties { get; } = new NavigationPageProperties();
        public NavigationButtonAppearances AppearanceButton { get; } = new NavigationButtonAppearances();
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// AllowCollapse and State are only stored, so the stub never collapses a pane. A collapsed
        /// DevExpress NavigationPane shrinks to its bar of page buttons.
        /// </summary>
        public bool AllowCollapse { get; set; }
        public bool AllowHtmlDraw { get; set; }
        public NavigationPaneState State { get; set; }
        public Orientation ItemOrientation { get; set; } = Orientation.Horizontal;

        public event SelectedPageChangedEventHandler SelectedPageChanged;
        public event SelectedPageChangingEventHandler SelectedPageChanging;
        public event EventHandler SelectedPageIndexChanged;

        public bool IsRightToLeft() => RightToLeft == RightToLeft.Yes;
        public bool IsRightToLeftLayout() => RightToLeftLayout;

        public void BeginInit() => _init++;
        public void EndInit() { if (--_init == 0) SyncTabs(); }

        public virtual NavigationPageBase CreateNewPage() => new TabNavigationPage();
        public void AddPage(NavigationPageBase page) => Pages.Add(page);

        public NavigationPageBase SelectedPage
        {
            get => _selected ?? SelectedTab as NavigationPageBase;
            set
            {
                if (value == null || _selected == value) return;
                var old = _selected;
                var e = new SelectedPageChangingEventArgs(old, value);
                SelectedPageChanging?.Invoke(this, e);
                if (e.Cancel) return;
                _selected = e.Page;
                if (!_syncing && TabPages.Contains(_selected)) { _syncing = true; try { SelectedTab = _selected; } finally { _syncing = false; } }
                SelectedPageChanged?.Invoke(this, new SelectedPageChangedEventArgs(old, _selected));
                SelectedPageIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int SelectedPageIndex
        {
            get => SelectedPage == null ? -1 : Pages.IndexOf(SelectedPage);
            set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is NavigationPageBase p && p.Owner == null) Pages.Add(p);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_syncing || !(SelectedTab is NavigationPageBase p) || p == _selected) return;
            _syncing = true;
            try { SelectedPage = p; if (SelectedTab != _selected && _selected != null && TabPages.Contains(_selected)) SelectedTab = _selected; }
            finally { _syncing = false; }
        }

        // The visible pages are the tabs, in the order of Pages.
        internal void SyncTabs()
        {
            if (_init > 0 || _syncing) return;
            _syncing = true;
            try
            {
                var want = Pages.Where(p => p.PageVisible).ToList();
                var have = TabPages.Cast<TabPage>().ToList();
                if (!want.SequenceEqual(have))
                {
                    foreach (var t in have) if (!want.Contains(t)) TabPages.Remove(t);
                    for (int i = 0; i < want.Count; i++)
                    {
                        if (i < TabPages.Count && TabPages[i] == want[i]) continue;
                        if (TabPages.Contains(want[i])) TabPages.Remove(want[i]);
                        TabPages.Insert(i, want[i]);
                    }
                }
                if (_selected != null && TabPages.Contains(_selected)) SelectedTab = _selected;
                else if (_selected == null && TabPages.Count > 0) _selected = TabPages[0] as NavigationPageBase;
                // Mono leaves a page hidden that becomes the selected one by the removal of the others: select it anew.
                if (SelectedTab != null && want.Count < have.Count) { var i = SelectedIndex; SelectedIndex = -1; SelectedIndex = i; }
            }
            finally { _syncing = false; }
        }
    }

    public class NavigationPane : TabPane, XtraEditors.ButtonPanel.IButtonsPanelOwner
    {
        /// <summary>
        /// The pane here shows its pages as left-side tabs of a TabControl. The DevExpress
        /// NavigationPane instead draws its own vertical bar of page buttons beside a collapsible
        /// page area.
        /// </summary>
        public NavigationPane() { Alignment = TabAlignment.Left; ItemOrientation = Orientation.Vertical; }
        public override NavigationPageBase CreateNewPage() => new NavigationPage();
        protected virtual XtraEditors.ButtonPanel.ButtonsPanel CreateButtonsPanel() => new NavigationPaneButtonsPanel(this);
        internal XtraEditors.ButtonPanel.ButtonsPanel NewButtonsPanel() => CreateButtonsPanel();
    }
}
