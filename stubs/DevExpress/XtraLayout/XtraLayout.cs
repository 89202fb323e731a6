// Stand-in for DevExpress WinForms (not served): layout control (items with captions in groups, tabbed groups, table groups), written from the callers.
// Designed items keep their designer Location/Size (right and bottom edge items stretch with the control); items added at run time stack top-down.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
	public enum InsertType { Left, Right, Top, Bottom }
	public enum LayoutMode { Regular, Flow, Table }

	/// <summary>Layout padding; note the constructor order left, right, top, bottom.</summary>
	public struct Padding
	{
		public Padding(int all) { Left = Right = Top = Bottom = all; }
		public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
		public int All { get => Left; set => Left = Right = Top = Bottom = value; }
		public int Width => Left + Right;
		public int Height => Top + Bottom;
		public static readonly Padding Empty = new Padding(0);
	}
}

namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
	public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, UseParentOptions2 }
	public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }

	public interface ILayoutControl { LayoutControlScroller Scroller { get; } LayoutControlGroup Root { get; } }

	public class LayoutControlScroller : DevExpress.XtraLayout.Scrolling.ScrollInfo
	{
		public override bool HScrollVisible => owner.HorizontalScroll.Visible;
		public override bool VScrollVisible => owner.VerticalScroll.Visible;
		readonly LayoutControl owner;
		internal LayoutControlScroller(LayoutControl o) { owner = o; }
		public override int VScrollPos
		{
			get => -owner.AutoScrollPosition.Y;
			set => owner.AutoScrollPosition = new Point(-owner.AutoScrollPosition.X, Math.Max(0, value));
		}
		public override int HScrollPos
		{
			get => -owner.AutoScrollPosition.X;
			set => owner.AutoScrollPosition = new Point(Math.Max(0, value), -owner.AutoScrollPosition.Y);
		}
	}

	/// <summary>Base of all layout items: a rectangle in its group, with caption settings.</summary>
	public abstract class BaseLayoutItem : Component, ISupportInitialize
	{
		Point location; Size size; bool designed;
		LayoutVisibility visibility;
		string text = "";
		internal Rectangle Bounds;
		public string Name { get; set; }
		public string Text { get => text; set { text = value ?? ""; Invalidate(); } }
		public string CustomizationFormText { get; set; }
		public Point Location { get => location; set { location = value; designed = true; Changed(); } }
		public Size Size { get => size; set { size = value; Changed(); } }
		public int Width { get => size.Width; set => Size = new Size(value, size.Height); }
		public int Height { get => size.Height; set => Size = new Size(size.Width, value); }
		public Size MinSize { get; set; }
		public Size MaxSize { get; set; }
		public SizeConstraintsType SizeConstraintsType { get; set; }
		public Padding Padding { get; set; } = new Padding(2);
		public Padding Spacing { get; set; }
		public bool TextVisible { get; set; } = true;
		public Size TextSize { get; set; }
		public Locations TextLocation { get; set; }
		public TextAlignModeItem TextAlignMode { get; set; }
		public int TextToControlDistance { get; set; } = 3;
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
		public bool AllowHotTrack { get; set; }
		public bool Enabled { get; set; } = true;
		public object Tag { get; set; }
		public LayoutVisibility Visibility { get => visibility; set { visibility = value; Changed(); } }
		public LayoutGroup Parent { get; internal set; }
		public virtual LayoutControl Owner => Parent?.Owner;
		internal bool Designed => designed && !size.IsEmpty;
		internal bool Hidden => visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization || (Owner != null && Owner.HiddenItems.Contains(this));
		public bool IsHidden => Hidden;
		public virtual void BeginInit() { }
		public virtual void EndInit() { Changed(); }
		protected void Changed() { Owner?.RequestLayout(); }
		protected void Invalidate() { Owner?.Invalidate(); }

		/// <summary>Moves this item within a group: to its top, bottom, start or end.</summary>
		public bool Move(BaseLayoutItem target, InsertType type)
		{
			// Where target sits in its group makes no difference here: Top and Left put the item
			// first in the group, and Right and Bottom put it last. DevExpress places the moved
			// item beside the target.
			var g = target as LayoutGroup ?? target.Parent;
			if (g == null) return false;
			Parent?.Items.Remove(this);
			if (type == InsertType.Top || type == InsertType.Left) g.Items.Insert(0, this); else g.Items.Add(this);
			Parent = g; Changed();
			return true;
		}

		internal virtual Size PreferredSize(int width) => designed && !size.IsEmpty ? size : new Size(width, Math.Max(MinSize.Height, 20));
		internal virtual void Arrange(Rectangle r, bool show) { Bounds = r; }
		internal virtual void Paint(Graphics g) { }
		internal int AlignedCaptionWidth;
		internal int CaptionWidth
		{
			get
			{
				if (!TextVisible || string.IsNullOrEmpty(text)) return 0;
				if (AlignedCaptionWidth > 0) return AlignedCaptionWidth;
				if (TextAlignMode == TextAlignModeItem.CustomSize || (TextSize.Width > 0 && TextAlignMode != TextAlignModeItem.AutoSize)) return TextSize.Width;
				return TextRenderer.MeasureText(text, Font).Width;
			}
		}
		internal Font Font => AppearanceItemCaption.Options.UseFont ? AppearanceItemCaption.Font : (Owner?.Font ?? Control.DefaultFont);

		internal void DrawCaption(Graphics g, Rectangle r, StringAlignment defaultAlign)
		{
			var a = AppearanceItemCaption;
			var sf = a.GetStringFormat();
			if (!a.Options.UseTextOptions) { sf.Alignment = defaultAlign; sf.LineAlignment = StringAlignment.Center; }
			var color = a.Options.UseForeColor ? a.ForeColor : (Enabled ? Owner?.ForeColor ?? SystemColors.ControlText : SystemColors.GrayText);
			using (var b = new SolidBrush(color)) g.DrawString(text, Font, b, r, sf);
		}
	}

	public class EmptySpaceItem : BaseLayoutItem
	{
		public EmptySpaceItem() { TextVisible = false; }
		internal override Size PreferredSize(int width) => Designed && !Size.IsEmpty ? Size : new Size(width, Math.Max(MinSize.Height, 10));
	}

	public class SplitterItem : EmptySpaceItem
	{
		/// <summary>
		/// The splitter is a fixed 5-pixel strip that cannot be dragged, whereas the DevExpress
		/// splitter resizes its neighbouring items.
		/// </summary>
		internal override Size PreferredSize(int width) => new Size(width, 5);
	}

	public class SimpleLabelItem : BaseLayoutItem
	{
		internal override Size PreferredSize(int width) => Designed && !Size.IsEmpty ? Size : new Size(width, Math.Max(MinSize.Height, TextRenderer.MeasureText(Text, Font).Height + Padding.Height));
		internal override void Paint(Graphics g)
		{
			if (!TextVisible) return;
			var r = Bounds; r = new Rectangle(r.X + Padding.Left, r.Y + Padding.Top, r.Width - Padding.Width, r.Height - Padding.Height);
			DrawCaption(g, r, StringAlignment.Near);
		}
	}

	public class LayoutItem : BaseLayoutItem { }

	public class OptionsTableLayoutItem
	{
		public int RowIndex { get; set; }
		public int ColumnIndex { get; set; }
		public int RowSpan { get; set; } = 1;
		public int ColumnSpan { get; set; } = 1;
	}

	/// <summary>An item holding a control, with its caption beside or above it.</summary>
	public class LayoutControlItem : LayoutItem
	{
		Control control;
		internal Size ControlSize;
		public LayoutControlItem() { }
		public LayoutControlItem(LayoutControl owner, Control control) { Control = control; }
		public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
		bool contentVisible = true;
		Control bindingProxy;
		/// <summary>Bindings of the item's own properties (ContentVisible), held by a hidden control inside the item's control.</summary>
		public ControlBindingsCollection DataBindings
		{
			get
			{
				if (bindingProxy == null && control != null) { bindingProxy = new ItemBindingProxy(this) { Visible = false, Size = Size.Empty }; control.Controls.Add(bindingProxy); }
				return bindingProxy?.DataBindings;
			}
		}
		/// <summary>Shows or hides the item's control, keeping the item's place.</summary>
		public bool ContentVisible { get => contentVisible; set { contentVisible = value; if (control != null) control.Visible = value; } }
		sealed class ItemBindingProxy : Control
		{
			readonly LayoutControlItem item;
			public ItemBindingProxy(LayoutControlItem item) { this.item = item; }
			public bool ContentVisible { get => item.ContentVisible; set => item.ContentVisible = value; }
		}
		public Control Control
		{
			get => control;
			set { control = value; if (value != null) ControlSize = value.Size; if (value != null && Owner != null && value.Parent != Owner) Owner.Controls.Add(value); Changed(); }
		}

		bool TextOnTop => TextLocation == Locations.Top;

		internal override Size PreferredSize(int width)
		{
			if (Designed && !Size.IsEmpty) return Size;
			int h = control == null ? 20 : ControlSize.Height;
			if (SizeConstraintsType == SizeConstraintsType.Custom) { if (MinSize.Height > 0) h = Math.Max(h, MinSize.Height - Padding.Height); if (MaxSize.Height > 0) h = Math.Min(h, MaxSize.Height - Padding.Height); }
			if (TextOnTop && CaptionWidth > 0) h += Font.Height + TextToControlDistance;
			int w = width;
			if (SizeConstraintsType == SizeConstraintsType.Custom && MaxSize.Width > 0) w = Math.Min(w, MaxSize.Width);
			return new Size(w, h + Padding.Height);
		}

		internal override void Arrange(Rectangle r, bool show)
		{
			base.Arrange(r, show);
			if (control == null) return;
			control.Visible = show && !Hidden;
			var c = new Rectangle(r.X + Padding.Left, r.Y + Padding.Top, Math.Max(0, r.Width - Padding.Width), Math.Max(0, r.Height - Padding.Height));
			int cw = CaptionWidth;
			// Only Top and Right get their own placement. Default, Left and Bottom all put the
			// caption to the left of the control, both here and in Paint, whereas DevExpress draws
			// a Bottom caption under the control.
			if (cw > 0)
			{
				if (TextOnTop) { int th = Font.Height + TextToControlDistance; c.Y += th; c.Height -= th; }
				else if (TextLocation == Locations.Right) c.Width -= cw + TextToControlDistance;
				else { c.X += cw + TextToControlDistance; c.Width -= cw + TextToControlDistance; }
			}
			if (SizeConstraintsType == SizeConstraintsType.Custom && MaxSize.Width > 0 && c.Width > MaxSize.Width) c.Width = MaxSize.Width;
			control.Bounds = new Rectangle(c.X, c.Y, Math.Max(1, c.Width), Math.Max(1, c.Height));
			if (!Enabled) control.Enabled = false;
		}

		internal override void Paint(Graphics g)
		{
			int cw = CaptionWidth;
			if (cw == 0 || control == null || !control.Visible) return;
			var c = control.Bounds;
			Rectangle r = TextOnTop ? new Rectangle(c.X, c.Y - Font.Height - TextToControlDistance, c.Width, Font.Height)
				: TextLocation == Locations.Right ? new Rectangle(c.Right + TextToControlDistance, c.Y, cw, c.Height)
				: new Rectangle(c.X - TextToControlDistance - cw, c.Y, cw, c.Height > 2 * Font.Height + 8 ? Font.Height + 6 : Math.Max(c.Height, Font.Height));
			DrawCaption(g, r, StringAlignment.Near);
		}
	}

	public class LayoutGroupItemCollection : List<BaseLayoutItem>
	{
		readonly LayoutGroup owner;
		internal LayoutGroupItemCollection(LayoutGroup o) { owner = o; }
		public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) owner.Add(i); }
		public BaseLayoutItem FindByName(string name) => Find(i => i.Name == name);
		public int ItemCount => Count;
	}

	public class ColumnDefinition
	{
		public ColumnDefinition() { }
		public ColumnDefinition(LayoutGroup owner) { }
		public ColumnDefinition(LayoutGroup owner, double width, SizeType sizeType) { Width = width; SizeType = sizeType; }
		public SizeType SizeType { get; set; } = SizeType.Percent;
		public double Width { get; set; } = 50;
	}
	public class RowDefinition
	{
		public RowDefinition() { }
		public RowDefinition(LayoutGroup owner) { }
		public RowDefinition(LayoutGroup owner, double height, SizeType sizeType) { Height = height; SizeType = sizeType; }
		public SizeType SizeType { get; set; } = SizeType.AutoSize;
		public double Height { get; set; } = 26;
	}

	public class OptionsTableLayoutGroup
	{
		public OptionsTableLayoutGroup() { ColumnDefinitions.Add(new ColumnDefinition()); ColumnDefinitions.Add(new ColumnDefinition()); RowDefinitions.Add(new RowDefinition()); RowDefinitions.Add(new RowDefinition()); }
		public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
		public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
	}

	public class OptionsItemText
	{
		public int TextToControlDistance { get; set; } = 3;
		public TextAlignModeGroup TextAlignMode { get; set; }
	}

	/// <summary>A group of items; with borders it has a frame and a caption (Text).</summary>
	public class LayoutGroup : BaseLayoutItem
	{
		bool expanded = true;
		internal LayoutControl owner;
		internal TabbedGroup tabOwner;
		public LayoutGroup() { Items = new LayoutGroupItemCollection(this); Padding = new Padding(5); }
		public LayoutGroupItemCollection Items { get; }
		public override LayoutControl Owner => owner ?? Parent?.Owner ?? tabOwner?.Owner;
		public bool GroupBordersVisible { get; set; } = true;
		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
		public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
		public bool ExpandButtonVisible { get; set; }
		public ExpandButtonMode ExpandButtonMode { get; set; }
		public bool Expanded { get => expanded; set { expanded = value; Changed(); } }
		public LayoutMode LayoutMode { get; set; }
		public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();
		public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
		public Size DefaultLayoutSize => Size;
		public void BeginUpdate() { Owner?.BeginUpdate(); }
		public void EndUpdate() { Owner?.EndUpdate(); }

		public BaseLayoutItem Add(BaseLayoutItem item)
		{
			if (item == null || Items.Contains(item)) return item;
			if (item is LayoutGroup lg && lg.tabOwner != null) return item;
			item.Parent?.Items.Remove(item);
			item.Parent = this;
			Items.Add(item);
			if (item is LayoutControlItem lci && lci.Control != null && Owner != null && lci.Control.Parent != Owner) Owner.Controls.Add(lci.Control);
			if (item is LayoutGroup g) g.AttachControls();
			Changed();
			return item;
		}

		internal void AttachControls()
		{
			if (Owner == null) return;
			foreach (var i in AllItems()) if (i is LayoutControlItem l && l.Control != null && l.Control.Parent != Owner) Owner.Controls.Add(l.Control);
		}

		internal IEnumerable<BaseLayoutItem> AllItems()
		{
			foreach (var i in Items) { yield return i; if (i is LayoutGroup g) foreach (var j in g.AllItems()) yield return j; if (i is TabbedGroup t) foreach (var p in t.TabPages) { yield return p; foreach (var j in p.AllItems()) yield return j; } }
		}

		public BaseLayoutItem AddItem(BaseLayoutItem item) => Add(item);
		public T AddItem<T>(T item) where T : BaseLayoutItem => (T)Add(item);
		public LayoutControlItem AddItem() => (LayoutControlItem)Add(new LayoutControlItem());
		public LayoutControlItem AddItem(string text) => (LayoutControlItem)Add(new LayoutControlItem { Text = text });
		public LayoutControlItem AddItem(string text, Control control)
		{
			var i = new LayoutControlItem { Text = text ?? "" };
			Add(i); i.Control = control;
			return i;
		}
		/// <summary>
		/// Top and Left insert the item before baseItem, while Right and Bottom add it at the end
		/// of the group. Either way the group still stacks its items in one column, whereas
		/// DevExpress puts the new item on the named side of baseItem.
		/// </summary>
		public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType type) { Add(item); if (type == InsertType.Top || type == InsertType.Left) { Items.Remove(item); Items.Insert(Math.Max(0, Items.IndexOf(baseItem)), item); } return item; }
		public LayoutControlGroup AddGroup() => (LayoutControlGroup)Add(new LayoutControlGroup());
		public LayoutControlGroup AddGroup(string text) => (LayoutControlGroup)Add(new LayoutControlGroup { Text = text });
		public TabbedControlGroup AddTabbedGroup() => (TabbedControlGroup)Add(new TabbedControlGroup());
		public bool Remove(BaseLayoutItem item) { bool r = Items.Remove(item); if (r) { item.Parent = null; if (item is LayoutControlItem l && l.Control != null) l.Control.Visible = false; Changed(); } return r; }
		public void Clear() { foreach (var i in Items.ToList()) Remove(i); }

		bool ShowsFrame => GroupBordersVisible && tabOwner == null;
		int CaptionHeight => ShowsFrame && TextVisible ? Math.Max(20, (AppearanceGroup.Options.UseFont ? AppearanceGroup.Font : Font).Height + 6) : 0;
		Padding Inner => ShowsFrame ? Padding : (EnableIndentsWithoutBorders == DefaultBoolean.True || this is LayoutControlGroup && Parent == null ? Padding : new Padding(0));

		internal Rectangle Client(Rectangle r)
		{
			var p = Inner; int b = ShowsFrame ? 1 : 0;
			return new Rectangle(r.X + p.Left + b, r.Y + CaptionHeight + p.Top + b, Math.Max(0, r.Width - p.Width - 2 * b), Math.Max(0, r.Height - CaptionHeight - p.Height - 2 * b));
		}

		Size designClient;

		internal override Size PreferredSize(int width)
		{
			if (Designed && !Size.IsEmpty && Items.All(i => i.Designed)) return expanded ? Size : new Size(Size.Width, CaptionHeight + 4);
			var c = Client(new Rectangle(0, 0, width, 10000));
			int h = 0;
			if (expanded)
			{
				if (LayoutMode == LayoutMode.Table) h = TableRowHeights(c.Width).Sum();
				else foreach (var i in Items) if (!i.Hidden) h += i.PreferredSize(c.Width).Height;
			}
			return new Size(width, h + (10000 - c.Height));
		}

		internal override void Arrange(Rectangle r, bool show)
		{
			base.Arrange(r, show);
			var c = Client(r);
			bool vis = show && expanded && !Hidden;
			// Flow groups are stacked in the same way as Regular ones, whereas DevExpress wraps
			// the items of a Flow group from left to right.
			if (LayoutMode == LayoutMode.Table) { ArrangeTable(c, vis); return; }
			if (Items.Count > 0 && Items.All(i => i.Designed))
			{
				if (designClient.IsEmpty) designClient = Size.IsEmpty ? c.Size : Client(new Rectangle(Point.Empty, Size)).Size;
				int dx = c.Width - designClient.Width, dy = c.Height - designClient.Height;
				foreach (var i in Items)
				{
					var s = i.Size;
					if (i.Location.X + s.Width >= designClient.Width - 1) s.Width = Math.Max(10, s.Width + dx);
					if (i.Location.Y + s.Height >= designClient.Height - 1 && dy > 0) s.Height += dy;
					i.Arrange(new Rectangle(c.X + i.Location.X, c.Y + i.Location.Y, s.Width, s.Height), vis);
				}
				return;
			}
			int y = c.Y;
			var shown = Items.Where(i => !i.Hidden).ToList();
			var aligned = shown.OfType<LayoutControlItem>().Where(i => i.TextLocation != Locations.Top && i.TextAlignMode == TextAlignModeItem.UseParentOptions).ToList();
			foreach (var i in aligned) i.AlignedCaptionWidth = 0;
			int capW = aligned.Select(i => i.CaptionWidth).DefaultIfEmpty(0).Max();
			foreach (var i in aligned) if (i.CaptionWidth > 0) i.AlignedCaptionWidth = capW;
			foreach (var i in shown)
			{
				var s = i.PreferredSize(c.Width);
				bool last = i == shown.Last();
				int h = last && (i is LayoutGroup || (i is LayoutControlItem l && !(l.Control is BaseEdit) && !(l.Control is SimpleButton) && l.SizeConstraintsType != SizeConstraintsType.Custom)) ? Math.Max(s.Height, c.Bottom - y) : s.Height;
				i.Arrange(new Rectangle(c.X, y, s.Width > 0 ? Math.Min(s.Width, c.Width) : c.Width, h), vis);
				y += h;
			}
			foreach (var i in Items.Where(i => i.Hidden)) i.Arrange(Rectangle.Empty, false);
		}

		List<int> TableRowHeights(int width)
		{
			var rows = OptionsTableLayoutGroup.RowDefinitions;
			var cols = ColWidths(width);
			var hs = new List<int>();
			for (int r = 0; r < rows.Count; r++)
			{
				if (rows[r].SizeType == SizeType.Absolute) { hs.Add((int)rows[r].Height); continue; }
				int h = 0;
				foreach (var i in Items.OfType<LayoutControlItem>()) if (i.OptionsTableLayoutItem.RowIndex == r && !i.Hidden) h = Math.Max(h, i.PreferredSize(cols.Skip(i.OptionsTableLayoutItem.ColumnIndex).Take(i.OptionsTableLayoutItem.ColumnSpan).Sum()).Height);
				hs.Add(rows[r].SizeType == SizeType.AutoSize ? h : Math.Max(h, (int)rows[r].Height));
			}
			return hs;
		}

		List<int> ColWidths(int width)
		{
			var cols = OptionsTableLayoutGroup.ColumnDefinitions;
			var ws = new int[cols.Count];
			int used = 0; double pct = 0;
			for (int k = 0; k < cols.Count; k++)
			{
				if (cols[k].SizeType == SizeType.Absolute) ws[k] = (int)cols[k].Width;
				else if (cols[k].SizeType == SizeType.AutoSize)
					foreach (var i in Items.OfType<LayoutControlItem>()) if (i.OptionsTableLayoutItem.ColumnIndex == k && i.OptionsTableLayoutItem.ColumnSpan == 1 && i.Control != null) ws[k] = Math.Max(ws[k], i.ControlSize.Width + i.CaptionWidth + i.TextToControlDistance + i.Padding.Width);
				if (cols[k].SizeType == SizeType.Percent) pct += cols[k].Width; else used += ws[k];
			}
			int rest = Math.Max(0, width - used);
			for (int k = 0; k < cols.Count; k++) if (cols[k].SizeType == SizeType.Percent) ws[k] = pct > 0 ? (int)(rest * cols[k].Width / pct) : 0;
			return ws.ToList();
		}

		void ArrangeTable(Rectangle c, bool vis)
		{
			var ws = ColWidths(c.Width); var hs = TableRowHeights(c.Width);
			foreach (var i in Items)
			{
				var o = (i as LayoutControlItem)?.OptionsTableLayoutItem ?? new OptionsTableLayoutItem();
				int x = c.X + ws.Take(o.ColumnIndex).Sum(), y = c.Y + hs.Take(o.RowIndex).Sum();
				int w = ws.Skip(o.ColumnIndex).Take(Math.Max(1, o.ColumnSpan)).Sum(), h = hs.Skip(o.RowIndex).Take(Math.Max(1, o.RowSpan)).Sum();
				i.Arrange(new Rectangle(x, y, w, h), vis && !i.Hidden);
			}
		}

		internal override void Paint(Graphics g)
		{
			if (Hidden) return;
			if (ShowsFrame && Bounds.Width > 0)
			{
				var r = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
				using (var p = new Pen(SystemColors.ControlDark)) g.DrawRectangle(p, r);
				if (TextVisible)
				{
					var cap = new Rectangle(r.X + 1, r.Y + 1, r.Width - 1, CaptionHeight - 1);
					using (var b = new SolidBrush(AppearanceGroup.Options.UseBackColor ? AppearanceGroup.BackColor : SystemColors.ControlLight)) g.FillRectangle(b, cap);
					cap.X += 6;
					var f = AppearanceGroup.Options.UseFont ? AppearanceGroup.Font : Font;
					using (var b = new SolidBrush(SystemColors.ControlText)) g.DrawString((ExpandButtonVisible ? (expanded ? "▾ " : "▸ ") : "") + Text, f, b, cap, new StringFormat { LineAlignment = StringAlignment.Center });
				}
			}
			if (!expanded) return;
			foreach (var i in Items) if (!i.Hidden) i.Paint(g);
		}

		internal bool ClickCaption(Point p)
		{
			if (ShowsFrame && ExpandButtonVisible && new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, CaptionHeight).Contains(p)) { Expanded = !expanded; Owner?.RaiseGroupExpandChanged(this); return true; }
			foreach (var i in Items)
			{
				if (i is LayoutGroup g && g.ClickCaption(p)) return true;
				if (i is TabbedGroup t && t.Click(p)) return true;
			}
			return false;
		}
	}

	public class LayoutControlGroup : LayoutGroup
	{
		public LayoutControlGroup() { }
	}

	/// <summary>Groups shown as tab pages; only the selected page's controls show.</summary>
	public class TabbedGroup : BaseLayoutItem
	{
		int selected;
		const int HeaderHeight = 22;
		public TabbedGroup() { TextVisible = false; }
		public List<LayoutGroup> TabPages { get; } = new List<LayoutGroup>();
		public DefaultBoolean HeaderAutoFill { get; set; }
		public event EventHandler SelectedPageChanged;
		public int SelectedTabPageIndex { get => selected; set { if (value == selected) return; selected = value; Changed(); Invalidate(); SelectedPageChanged?.Invoke(this, EventArgs.Empty); } }
		public LayoutGroup SelectedTabPage { get => selected >= 0 && selected < TabPages.Count ? TabPages[selected] : null; set => SelectedTabPageIndex = TabPages.IndexOf(value); }

		public LayoutGroup AddTabPage(LayoutGroup page)
		{
			page.Parent?.Items.Remove(page);
			TabPages.Add(page); page.Parent = null; page.tabOwner = this;
			page.AttachControls();
			Changed();
			return page;
		}
		public LayoutControlGroup AddTabPage() => (LayoutControlGroup)AddTabPage(new LayoutControlGroup());
		public LayoutControlGroup AddTabPage(string text) => (LayoutControlGroup)AddTabPage(new LayoutControlGroup { Text = text });

		internal override Size PreferredSize(int width)
		{
			if (Designed && !Size.IsEmpty) return Size;
			int h = 0;
			foreach (var p in TabPages) h = Math.Max(h, p.PreferredSize(width - 4).Height);
			return new Size(width, h + HeaderHeight + 4);
		}

		internal override void Arrange(Rectangle r, bool show)
		{
			base.Arrange(r, show);
			var page = new Rectangle(r.X + 2, r.Y + HeaderHeight, Math.Max(0, r.Width - 4), Math.Max(0, r.Height - HeaderHeight - 2));
			for (int i = 0; i < TabPages.Count; i++) TabPages[i].Arrange(page, show && !Hidden && i == selected);
		}

		List<Rectangle> Headers()
		{
			var l = new List<Rectangle>(); int x = Bounds.X + 2;
			foreach (var p in TabPages)
			{
				int w = HeaderAutoFill == DefaultBoolean.True && TabPages.Count > 0 ? (Bounds.Width - 4) / TabPages.Count : TextRenderer.MeasureText(p.Text, Font).Width + 16;
				l.Add(new Rectangle(x, Bounds.Y, w, HeaderHeight)); x += w;
			}
			return l;
		}

		internal override void Paint(Graphics g)
		{
			if (Hidden || Bounds.Width == 0) return;
			var hs = Headers();
			using (var pen = new Pen(SystemColors.ControlDark))
			{
				g.DrawRectangle(pen, Bounds.X, Bounds.Y + HeaderHeight - 1, Bounds.Width - 1, Bounds.Height - HeaderHeight);
				for (int i = 0; i < hs.Count; i++)
				{
					using (var b = new SolidBrush(i == selected ? SystemColors.Window : SystemColors.ControlLight)) g.FillRectangle(b, hs[i]);
					g.DrawRectangle(pen, hs[i]);
					TextRenderer.DrawText(g, TabPages[i].Text, Font, hs[i], SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				}
			}
			if (SelectedTabPage != null) SelectedTabPage.Paint(g);
		}

		internal bool Click(Point p)
		{
			var hs = Headers();
			for (int i = 0; i < hs.Count; i++) if (hs[i].Contains(p)) { SelectedTabPageIndex = i; return true; }
			return SelectedTabPage != null && SelectedTabPage.ClickCaption(p);
		}
	}

	public class TabbedControlGroup : TabbedGroup { }

	public class LayoutGroupEventArgs : EventArgs
	{
		public LayoutGroupEventArgs(LayoutGroup group) { Group = group; }
		public LayoutGroup Group { get; }
	}
	public delegate void LayoutGroupEventHandler(object sender, LayoutGroupEventArgs e);

	public class OptionsCustomizationForm
	{
		public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
		public bool ShowPropertyGrid { get; set; }
		public bool EnableUndoManager { get; set; }
		public bool ShowLayoutTreeView { get; set; }
		public bool ShowLoadButton { get; set; }
		public bool ShowSaveButton { get; set; }
	}

	/// <summary>
	/// These options are only stored, and nothing in this file reads them. For example,
	/// HighlightFocusedItem and DrawItemBorders draw nothing here, though they change the look in
	/// DevExpress.
	/// </summary>
	public class LayoutOptionsView
	{
		public bool ShareLookAndFeelWithChildren { get; set; } = true;
		public bool UseDefaultDragAndDropRendering { get; set; } = true;
		public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
		public bool EnableIndentsInGroupsWithoutBorders { get; set; }
		public bool DrawItemBorders { get; set; }
		public bool UseParentAutoScaleFactor { get; set; }
		public bool HighlightFocusedItem { get; set; }
		public bool AllowHotTrack { get; set; }
	}

	public class OptionsFocus
	{
		public bool AllowFocusGroups { get; set; } = true;
		public bool AllowFocusTabbedGroups { get; set; } = true;
		public bool AllowFocusControlOnLabelClick { get; set; }
	}

	public class HiddenItemsCollection : List<BaseLayoutItem>
	{
		public void AddRange(BaseLayoutItem[] items) { base.AddRange(items); }
	}

	/// <summary>A scrolling panel that places the controls of its layout items and paints their captions.</summary>
	public class LayoutControl : ScrollableControl, ILayoutControl, IStyleController, ISupportInitialize
	{
		LayoutControlGroup root;
		int lockCount;
		bool inLayout;
		public LayoutControl()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			AutoScroll = true;
			Scroller = new LayoutControlScroller(this);
			Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false, EnableIndentsWithoutBorders = DefaultBoolean.True };
		}
		public LayoutControlGroup Root
		{
			get => root;
			set { if (root != null) root.owner = null; root = value; if (value != null) { value.owner = this; value.Parent = null; value.AttachControls(); } RequestLayout(); }
		}
		public LayoutControlScroller Scroller { get; }
		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
		public LayoutOptionsView OptionsView { get; } = new LayoutOptionsView();
		public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
		public HiddenItemsCollection HiddenItems { get; } = new HiddenItemsCollection();
		/// <summary>
		/// The value is only stored: this control offers no customization form and no dragging of
		/// items at run time, unlike DevExpress's LayoutControl.
		/// </summary>
		public bool AllowCustomization { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public event LayoutGroupEventHandler GroupExpandChanged;
		internal void RaiseGroupExpandChanged(LayoutGroup g) { GroupExpandChanged?.Invoke(this, new LayoutGroupEventArgs(g)); }

		public void BeginInit() { lockCount++; }
		public void EndInit() { if (--lockCount <= 0) { lockCount = 0; RequestLayout(); } }
		public void BeginUpdate() { lockCount++; }
		public void EndUpdate() { if (--lockCount <= 0) { lockCount = 0; RequestLayout(); } }
		public LayoutControlGroup AddGroup(string text) => root.AddGroup(text);
		public LayoutControlItem AddItem(string text, Control control) => root.AddItem(text, control);
		public IEnumerable<BaseLayoutItem> Items => root.AllItems();
		public LayoutControlItem GetItemByControl(Control c) => root.AllItems().OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == c);
		/// <summary>
		/// This only lays out and repaints again and changes no item size, whereas DevExpress's
		/// BestFit resizes items to fit their contents.
		/// </summary>
		public void BestFit() { RequestLayout(); }
		public void Clear() { root.Clear(); RequestLayout(); }

		internal void RequestLayout()
		{
			if (lockCount > 0 || inLayout || root == null) return;
			PerformLayout();
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (lockCount > 0 || inLayout || root == null) return;
			inLayout = true;
			try
			{
				var client = ClientSize;
				var pref = root.PreferredSize(client.Width);
				int h = root.Designed && !root.Size.IsEmpty && root.Items.All(i => i.Designed) ? client.Height : Math.Max(client.Height, pref.Height);
				int w = client.Width;
				if (root.Designed && !root.Size.IsEmpty && root.Items.All(i => i.Designed)) { w = Math.Max(w, MinWidth()); h = Math.Max(h, MinHeight()); }
				var o = AutoScrollPosition;
				root.Arrange(new Rectangle(o.X, o.Y, w, h), true);
				AutoScrollMinSize = new Size(w > client.Width ? w : 0, h > client.Height ? h : 0);
			}
			finally { inLayout = false; }
		}

		int MinWidth() => root.Items.Count == 0 ? 0 : root.Items.Max(i => i.Location.X + (i.MinSize.Width > 0 ? i.MinSize.Width : 20)) + root.Padding.Width;
		int MinHeight() => root.Items.Count == 0 ? 0 : root.Items.Where(i => !i.Hidden).Select(i => i.Location.Y + (i is LayoutControlItem l && l.Control != null && !(l.Control is BaseEdit) ? Math.Min(i.Size.Height, 60) : i.Size.Height)).DefaultIfEmpty(0).Max() + root.Padding.Height;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			root?.Paint(e.Graphics);
		}

		protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); if (root != null && root.ClickCaption(e.Location)) RequestLayout(); }
		protected override void OnScroll(ScrollEventArgs se) { base.OnScroll(se); PerformLayout(); Invalidate(); }
		protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); PerformLayout(); Invalidate(); }
	}
}

namespace DevExpress.Utils.Controls
{
	public enum ExpandButtonMode { Normal, Inverted }
}

namespace DevExpress.XtraLayout.Converter
{
	/// <summary>
	/// This is an empty component that converts nothing. DevExpress's converter turns the controls
	/// of a container into layout items.
	/// </summary>
	public class LayoutConverter : Component { public LayoutConverter() { } public LayoutConverter(IContainer c) { c?.Add(this); } }
}

namespace DevExpress.XtraLayout.Scrolling
{
	public abstract class ScrollInfo
	{
		public abstract bool HScrollVisible { get; }
		public abstract bool VScrollVisible { get; }
		public abstract int VScrollPos { get; set; }
		public abstract int HScrollPos { get; set; }
		public System.Windows.Forms.HScrollBar HScroll { get; } = new System.Windows.Forms.HScrollBar();
		public System.Windows.Forms.VScrollBar VScroll { get; } = new System.Windows.Forms.VScrollBar();
	}
}
