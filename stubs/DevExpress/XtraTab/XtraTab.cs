// Stand-in for DevExpress WinForms (not served): tab control over the WinForms TabControl, with hidable pages; written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
	public enum TabHeaderLocation { Top, Bottom, Left, Right }
	public enum TabOrientation { Default, Horizontal, Vertical }
	public enum TabPageImagePosition { None, Near, Far, Center }

	public class PageAppearance
	{
		public AppearanceObject Header { get; } = new AppearanceObject();
		public AppearanceObject HeaderActive { get; } = new AppearanceObject();
		public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
		public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
		public AppearanceObject PageClient { get; } = new AppearanceObject();
	}

	public class XtraTabPageImageOptions
	{
		public Image Image { get; set; }
		public Image LargeImage { get; set; }
	}

	public class XtraTabPage : TabPage
	{
		bool pageVisible = true;
		internal XtraTabControl Owner;
		public XtraTabPage() { Appearance.PageClient.Changed += (s, e) => { if (Appearance.PageClient.Options.UseBackColor) BackColor = Appearance.PageClient.BackColor; }; }
		public new PageAppearance Appearance { get; } = new PageAppearance();
		public string Tooltip { get => ToolTipText; set => ToolTipText = value; }
		public bool AllowTouchScroll { get; set; }
		public int TabPageWidth { get; set; }
		/// <summary>
		/// PageEnabled is stored but never checked, unlike DevExpress, where a disabled page cannot
		/// be selected. Here the SelectedTabPage setter and a click on the tab both still select
		/// it.
		/// </summary>
		public bool PageEnabled { get; set; } = true;
		public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
		public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();
		public DefaultBoolean ShowCloseButton { get; set; }
		public bool PageVisible { get => pageVisible; set { if (pageVisible == value) return; pageVisible = value; Owner?.SyncPages(); } }
	}

	/// <summary>All pages of a tab control (hidden ones too); the visible ones are shown as WinForms tab pages.</summary>
	public class XtraTabPageCollection : IEnumerable<XtraTabPage>
	{
		readonly XtraTabControl owner;
		internal readonly List<XtraTabPage> list = new List<XtraTabPage>();
		internal XtraTabPageCollection(XtraTabControl o) { owner = o; }
		public XtraTabPage this[int index] => list[index];
		public int Count => list.Count;
		public XtraTabPage Add(XtraTabPage page) { page.Owner = owner; list.Add(page); owner.SyncPages(); return page; }
		public XtraTabPage Add(string text) => Add(new XtraTabPage { Text = text });
		public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) { p.Owner = owner; list.Add(p); } owner.SyncPages(); }
		public void Insert(int index, XtraTabPage page) { page.Owner = owner; list.Insert(index, page); owner.SyncPages(); }
		public void Remove(XtraTabPage page) { list.Remove(page); page.Owner = null; owner.SyncPages(); }
		public void RemoveAt(int index) => Remove(list[index]);
		public void Clear() { list.Clear(); owner.SyncPages(); }
		public bool Contains(XtraTabPage page) => list.Contains(page);
		public int IndexOf(XtraTabPage page) => list.IndexOf(page);
		public IEnumerator GetEnumerator() => list.GetEnumerator();
		IEnumerator<XtraTabPage> IEnumerable<XtraTabPage>.GetEnumerator() => list.GetEnumerator();
	}

	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
		public XtraTabPage PrevPage { get; }
		public XtraTabPage Page { get; }
	}
	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public class TabPageChangingEventArgs : TabPageChangedEventArgs
	{
		public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
		public bool Cancel { get; set; }
	}
	public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

	public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
	{
		XtraTabPage prevPage;
		bool syncing;
		DefaultBoolean showTabHeader = DefaultBoolean.Default;
		public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }
		public new XtraTabPageCollection TabPages { get; }
		public PageAppearance AppearancePage { get; } = new PageAppearance();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		/// <summary>
		/// HeaderOrientation, HeaderAutoFill, TabPageWidth, PaintStyleName and Images are stored
		/// only and change nothing, unlike DevExpress, where they shape how the tab headers are
		/// drawn.
		/// </summary>
		public TabOrientation HeaderOrientation { get; set; }
		public DefaultBoolean HeaderAutoFill { get; set; }
		public int TabPageWidth { get; set; }
		public DefaultBoolean MultiLine { get => Multiline ? DefaultBoolean.True : DefaultBoolean.Default; set => Multiline = value == DefaultBoolean.True; }
		public string PaintStyleName { get; set; }
		public object Images { get; set; }
		public event TabPageChangedEventHandler SelectedPageChanged;
		public event TabPageChangingEventHandler SelectedPageChanging;
		/// <summary>
		/// BeginInit and EndInit do nothing here, unlike DevExpress, where they defer updates until
		/// initialization ends. In this stub every Add, Insert or PageVisible change calls
		/// SyncPages at once.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }

		public TabHeaderLocation HeaderLocation
		{
			get => (TabHeaderLocation)Alignment;
			set => Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
		}

		/// <summary>False hides the tab strip: tabs shrink to nothing and pages fill the control.</summary>
		public DefaultBoolean ShowTabHeader
		{
			get => showTabHeader;
			set
			{
				showTabHeader = value;
				if (value == DefaultBoolean.False) { Appearance2 = true; SizeMode = TabSizeMode.Fixed; ItemSize = new Size(0, 1); }
				else if (Appearance2) { SizeMode = TabSizeMode.Normal; ItemSize = Size.Empty; Appearance2 = false; }
			}
		}
		bool Appearance2;

		public XtraTabPage SelectedTabPage
		{
			get => SelectedTab as XtraTabPage;
			set { if (value != null && value.PageVisible && base.TabPages.Contains(value)) SelectedTab = value; }
		}

		public int SelectedTabPageIndex
		{
			get => SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage);
			set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
		}

		internal void SyncPages()
		{
			syncing = true;
			var sel = SelectedTab;
			try
			{
				var shown = new List<XtraTabPage>();
				foreach (var p in TabPages.list) if (p.PageVisible) shown.Add(p);
				for (int i = base.TabPages.Count - 1; i >= 0; i--) if (!shown.Contains(base.TabPages[i] as XtraTabPage)) base.TabPages.RemoveAt(i);
				for (int i = 0; i < shown.Count; i++)
				{
					int at = base.TabPages.IndexOf(shown[i]);
					if (at == i) continue;
					if (at >= 0) base.TabPages.Remove(shown[i]);
					base.TabPages.Insert(i, shown[i]);
				}
				if (sel != null && base.TabPages.Contains(sel)) SelectedTab = sel;
			}
			finally { syncing = false; }
			if (SelectedTab != prevPage) OnSelectedIndexChanged(EventArgs.Empty);
		}

		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			base.OnSelecting(e);
			if (syncing || e.Cancel) return;
			var ce = new TabPageChangingEventArgs(prevPage, e.TabPage as XtraTabPage);
			SelectedPageChanging?.Invoke(this, ce);
			e.Cancel = ce.Cancel;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			var page = SelectedTabPage;
			if (page == prevPage) return;
			var old = prevPage;
			prevPage = page;
			SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(old, page));
		}
	}
}
