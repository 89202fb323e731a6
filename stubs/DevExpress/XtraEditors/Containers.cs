// Stand-in for DevExpress WinForms (not served): forms, panels, labels, buttons and lists over their WinForms counterparts, written from the callers.
using System;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical, UseControlBounds }
	public enum ContextImageAlignment { Default, Near, Far, Left, Right }
	public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
	public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
	public enum SplitPanelVisibility { Both, Panel1, Panel2 }
	public enum SplitFixedPanel { None, Panel1, Panel2 }
	public enum FormBorderEffect { Default, None, Shadow, Glow }
	public enum FindMode { Default, Always, FindClick }

	static class Align
	{
		public static ContentAlignment Of(ImageLocation l)
		{
			switch (l)
			{
				case ImageLocation.TopCenter: return ContentAlignment.TopCenter;
				case ImageLocation.TopLeft: return ContentAlignment.TopLeft;
				case ImageLocation.TopRight: return ContentAlignment.TopRight;
				case ImageLocation.MiddleLeft: return ContentAlignment.MiddleLeft;
				case ImageLocation.MiddleRight: return ContentAlignment.MiddleRight;
				case ImageLocation.BottomCenter: return ContentAlignment.BottomCenter;
				case ImageLocation.BottomLeft: return ContentAlignment.BottomLeft;
				case ImageLocation.BottomRight: return ContentAlignment.BottomRight;
				default: return ContentAlignment.MiddleCenter;
			}
		}
	}

	public class XtraForm : Form
	{
		public XtraForm() { AutoScaleMode = AutoScaleMode.None; Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public FormBorderEffect FormBorderEffect { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public bool AllowFormGlass { get; set; }
		public bool ShowMdiChildCaptionInParentTitle { get; set; }
		public DefaultBoolean AllowMdiBar { get; set; }
		public FormIconOptions IconOptions { get; } = new FormIconOptions();
		public static new Form ActiveForm => Form.ActiveForm;
		public bool IsActive => Form.ActiveForm == this || (MdiParent != null && MdiParent.ActiveMdiChild == this);
		protected bool IsCustomPainter => false;
		public void ForceRefresh() => Refresh();
		protected DevExpress.Skins.XtraForm.FormPainter FormPainter => new DevExpress.Skins.XtraForm.FormPainter(this, LookAndFeel);
		/// <summary>A modal form hidden by its own code ends its ShowDialog with Cancel, as on .NET; Mono ends the loop on Hide but
		/// leaves the owner disabled (024's print forms end their dialogs by hiding, and the main window stayed greyed out).</summary>
		protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); if (Modal && !Visible && DialogResult == DialogResult.None) DialogResult = DialogResult.Cancel; }
		/// <summary>An MDI child activated is entered, as on .NET (a document editor takes the main menu on its Enter); Mono raises an
		/// MDI child's Activated but never its Enter.</summary>
		protected override void OnActivated(EventArgs e) { base.OnActivated(e); if (IsMdiChild) OnEnter(e); }
		/// <summary>An MDI child brought to the front (a click on its title bar or into it, or the window list) is activated and the one
		/// it covers deactivated, as on .NET; Mono raises the child's Activated only while its parent's active control is not yet the
		/// child, which the focus it hands the child first (and a document's Deactivate) has already made it.</summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			Form front = null;
			if (e.Control is MdiClient client) client.Layout += (s, a) =>
			{
				var now = client.Controls.Count > 0 ? (Form)client.Controls[0] : null;
				if (now == front || now != null && !now.Visible) return;
				Raise(front, "RaiseDeactivate");
				Raise(front = now, "RaiseActivated");
			};
		}
		/// <summary>Mono's own raise of an MDI child's event (its window manager's), which raises each once per change.</summary>
		static void Raise(Form f, string raise)
		{
			var wm = f == null ? null : typeof(Form).GetField("window_manager", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
			wm?.GetType().GetMethod(raise)?.Invoke(wm, null);
		}
	}

	public class FormIconOptions
	{
		public Image Image { get; set; }
		public Icon Icon { get; set; }
		public bool ShowIcon { get; set; } = true;
	}

	public class XtraUserControl : UserControl
	{
		public XtraUserControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	public class XtraScrollableControl : ScrollableControl
	{
		public XtraScrollableControl() { AutoScroll = true; }
		public bool AllowTouchScroll { get; set; }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public bool FireScrollEventOnMouseWheel { get; set; }
	}

	public class SimpleButtonImageOptions
	{
		readonly SimpleButton owner;
		internal SimpleButtonImageOptions(SimpleButton o) { owner = o; }
		public Image Image { get => owner.Image; set => owner.Image = value; }
		public ImageLocation Location { get => owner.ImageLocation; set => owner.ImageLocation = value; }
		public object ImageList { get => owner.ImageList; set => owner.ImageList = value; }
		public int ImageIndex { get => owner.ImageIndex; set => owner.ImageIndex = value; }
		/// <summary>
		/// ImageToTextIndent, ImageUri and SvgImage are only stored and take no part in painting,
		/// whereas DevExpress uses them to place and draw the button's image.
		/// </summary>
		public int ImageToTextIndent { get; set; }
		public ImageAlignToText ImageToTextAlignment { get => owner.ImageToTextAlignment; set => owner.ImageToTextAlignment = value; }
		public string ImageUri { get; set; }
		public Image SvgImage { get; set; }
	}

	public class SimpleButton : Button
	{
		ImageLocation imageLocation;
		ImageAlignToText imageToText;
		object imageList;
		public SimpleButton()
		{
			ImageOptions = new SimpleButtonImageOptions(this);
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			UseVisualStyleBackColor = true;
		}
		public new AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public SimpleButtonImageOptions ImageOptions { get; }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public IStyleController StyleController { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public string ToolTip { get; set; }
		public DevExpress.Utils.DxImageUri ImageUri { get; } = new DevExpress.Utils.DxImageUri();
		public int ImageToTextIndent { get; set; }
		public bool AutoWidthInLayoutControl { get; set; }
		public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
		public bool ShowFocusRectangle { get; set; }
		public BorderStyles ButtonStyle { get; set; }
		public BaseButtonPaintStyle PaintStyle { get; set; }

		public ImageLocation ImageLocation
		{
			get => imageLocation;
			set { imageLocation = value; ImageAlign = Align.Of(value); if (value == ImageLocation.MiddleCenter && Image != null && string.IsNullOrEmpty(Text)) TextImageRelation = TextImageRelation.Overlay; }
		}

		public ImageAlignToText ImageToTextAlignment
		{
			get => imageToText;
			set
			{
				imageToText = value;
				string s = value.ToString();
				TextImageRelation = s.StartsWith("Left") ? TextImageRelation.ImageBeforeText : s.StartsWith("Right") ? TextImageRelation.TextBeforeImage
					: s.StartsWith("Top") ? TextImageRelation.ImageAboveText : s.StartsWith("Bottom") ? TextImageRelation.TextAboveImage : TextImageRelation.Overlay;
			}
		}

		public new object ImageList
		{
			get => imageList;
			set { imageList = value; base.ImageList = value as ImageList ?? (value as ImageCollection)?.ToImageList(); }
		}

		// A collection filled after it was assigned (the designer inserts its images later) is copied again before painting,
		// so an image index set with the empty collection finds its image.
		protected override void OnPaint(PaintEventArgs e)
		{
			if (imageList is ImageCollection c && base.ImageList?.Images.Count != c.Count) base.ImageList = c.ToImageList();
			base.OnPaint(e);
		}

		public Size CalcBestSize() => GetPreferredSize(Size.Empty);
		protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); if (!string.IsNullOrEmpty(ToolTip ?? SuperTip?.ToString())) BaseControl.SetTip(this, ToolTip ?? SuperTip.ToString()); }
	}

	public enum BaseButtonPaintStyle { Default, Light }

	public class CheckButton : SimpleButton
	{
		bool isChecked;
		public event EventHandler CheckedChanged;
		public int GroupIndex { get; set; } = -1;
		public bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value) return;
				isChecked = value;
				FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
				if (value) { if (!AppearancePressed.BackColor.IsEmpty) BackColor = AppearancePressed.BackColor; }
				else UseVisualStyleBackColor = true;
				if (value && GroupIndex >= 0 && Parent != null)
					foreach (Control c in Parent.Controls) if (c != this && c is CheckButton o && o.GroupIndex == GroupIndex) o.Checked = false;
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		protected override void OnClick(EventArgs e)
		{
			if (GroupIndex < 0 || !Checked) Checked = !Checked;
			base.OnClick(e);
		}
	}

	public class LabelControl : Label
	{
		LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
		public LabelControl()
		{
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			AutoSize = true;
			BackColor = Color.Transparent;
		}
		public new AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
		public IStyleController StyleController { get; set; }
		public bool AllowHtmlString { get; set; }
		public ImageAlignToText ImageAlignToText { get; set; }
		public bool LineVisible { get; set; }
		public LabelLineOrientation LineOrientation { get; set; }
		public int IndentBetweenImageAndText { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public string ToolTip { get; set; }
		public LabelImageOptions ImageOptions { get; } = new LabelImageOptions();
		BorderStyles borderStyle;
		public new BorderStyles BorderStyle
		{
			get => borderStyle;
			set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

		public LabelAutoSizeMode AutoSizeMode
		{
			get => autoSizeMode;
			set
			{
				autoSizeMode = value;
				AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
				if (value == LabelAutoSizeMode.Vertical) FitHeight();
			}
		}

		void FitHeight()
		{
			if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
			var s = TextRenderer.MeasureText(Text ?? "", Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak);
			if (s.Height + Padding.Vertical != Height) Height = s.Height + Padding.Vertical;
		}

		// Mono's font (DejaVu Sans) is wider than the designer's Tahoma: an auto-sized label that runs into the control
		// beside it on its right takes a smaller font, so that its text ends before that control, as the designer placed them
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			int next = !AutoSize || Parent == null ? 0 : Parent.Controls.Cast<Control>().Where(c => c != this && c.Left > Left && c.Left < Right && c.Top < Bottom && c.Bottom > Top).Select(c => c.Left).DefaultIfEmpty(0).Min();
			// Worked example: a label at Left 10 with Width 100 and its right neighbour at 80
			// gives (80 − 10 − 4) / 100 = 0.66, so a 9pt font becomes about 5.9pt. A DevExpress
			// label never changes its own font.
			if (next > Left + 4) Font = new Font(Font.FontFamily, Font.Size * (next - Left - 4) / Width, Font.Style);
		}

		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
		protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); FitHeight(); }
		protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }

		/// <summary>
		/// The tags are stripped only when Text is set after AllowHtmlString, and what is stored is
		/// the plain text, so no bold, colour or link markup is drawn and reading Text back loses
		/// the tags. DevExpress keeps the markup in Text and renders it.
		/// </summary>
		public override string Text { get => base.Text; set => base.Text = AllowHtmlString && value != null ? System.Text.RegularExpressions.Regex.Replace(value, "<[^>]+>", "") : value; }
		protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); if (!string.IsNullOrEmpty(ToolTip)) BaseControl.SetTip(this, ToolTip); }
	}

	public enum LabelLineOrientation { Default, Horizontal, Vertical }
	public class LabelImageOptions { public Image Image { get; set; } public ImageAlignToText Alignment { get; set; } }

	public class HyperlinkLabelControl : LabelControl
	{
		public HyperlinkLabelControl() { Cursor = Cursors.Hand; ForeColor = SystemColors.HotTrack; }
		public bool LinkVisited { get; set; }
		public event HyperlinkClickEventHandler HyperlinkClick;
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			var m = System.Text.RegularExpressions.Regex.Match(base.Text ?? "", "href=\"?([^\">]+)");
			HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = m.Success ? m.Groups[1].Value : base.Text, Text = base.Text });
			LinkVisited = true;
		}
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		BorderStyles borderStyle;
		public PanelControl()
		{
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public bool AllowTouchScroll { get; set; }
		public new BorderStyles BorderStyle
		{
			get => borderStyle;
			set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
		// An auto-sized panel that only grows keeps its size (Mono's shrank it to its anchored children, e.g. to nothing).
		public override Size GetPreferredSize(Size proposedSize)
		{
			var s = base.GetPreferredSize(proposedSize);
			return AutoSizeMode == AutoSizeMode.GrowOnly ? new Size(Math.Max(s.Width, Width), Math.Max(s.Height, Height)) : s;
		}
	}

	/// <summary>A panel with a caption strip (Text) at its top or side.</summary>
	public interface IPanelControlOwner { }

	public class GroupControl : PanelControl, IPanelControlOwner
	{
		bool showCaption = true;
		Locations captionLocation = Locations.Top;
		const int CaptionHeight = 21;
		public GroupControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true); UpdatePadding(); }
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public bool AllowBorderColorBlending { get; set; }
		public GroupElementLocation CaptionImageLocation { get; set; }
		public ArrayList CustomHeaderButtons { get; } = new ArrayList();
		public bool ShowCaption { get => showCaption; set { showCaption = value; UpdatePadding(); Invalidate(); } }
		public Locations CaptionLocation { get => captionLocation; set { captionLocation = value; UpdatePadding(); Invalidate(); } }
		protected virtual DevExpress.Utils.Drawing.ObjectPainter CreatePainter() => new DevExpress.Utils.Drawing.ObjectPainter();

		void UpdatePadding()
		{
			int c = showCaption ? CaptionHeight : 0;
			Padding = captionLocation == Locations.Left ? new Padding(c + 2, 2, 2, 2) : captionLocation == Locations.Right ? new Padding(2, 2, c + 2, 2)
				: captionLocation == Locations.Bottom ? new Padding(2, 2, 2, c + 2) : new Padding(2, c + 2, 2, 2);
		}

		public override Rectangle DisplayRectangle
		{
			get { var r = ClientRectangle; var p = Padding; return new Rectangle(r.X + p.Left, r.Y + p.Top, Math.Max(0, r.Width - p.Horizontal), Math.Max(0, r.Height - p.Vertical)); }
		}

		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!showCaption) return;
			// The caption is a flat strip filled with ControlLight (or the caption appearance's
			// back colour), and CustomHeaderButtons and CaptionImageLocation are never drawn.
			// DevExpress paints a skinned header with its buttons and caption image.
			var r = captionLocation == Locations.Left ? new Rectangle(0, 0, CaptionHeight, Height) : captionLocation == Locations.Right ? new Rectangle(Width - CaptionHeight, 0, CaptionHeight, Height)
				: captionLocation == Locations.Bottom ? new Rectangle(0, Height - CaptionHeight, Width, CaptionHeight) : new Rectangle(0, 0, Width, CaptionHeight);
			var back = AppearanceCaption.Options.UseBackColor ? AppearanceCaption.BackColor : SystemColors.ControlLight;
			using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, r);
			var font = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font;
			var fore = AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor;
			var sf = AppearanceCaption.GetStringFormat();
			if (!AppearanceCaption.Options.UseTextOptions) { sf.Alignment = StringAlignment.Near; sf.LineAlignment = StringAlignment.Center; }
			using (var b = new SolidBrush(fore))
				if (captionLocation == Locations.Left || captionLocation == Locations.Right)
				{
					var st = e.Graphics.Save();
					bool left = captionLocation == Locations.Left;
					e.Graphics.TranslateTransform(left ? r.Left : r.Right, left ? r.Bottom : r.Top);
					e.Graphics.RotateTransform(left ? -90 : 90);
					sf.Alignment = StringAlignment.Center;
					e.Graphics.DrawString(Text, font, b, new RectangleF(0, 0, r.Height, r.Width), sf);
					e.Graphics.Restore(st);
				}
				else { r.Inflate(-4, 0); e.Graphics.DrawString(Text, font, b, r, sf); }
		}
	}

	public class SeparatorControl : Control, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		Orientation orientation = Orientation.Horizontal;
		public SeparatorControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true); Padding = new Padding(9); Size = new Size(100, 19); }
		public Orientation LineOrientation { get => orientation; set { orientation = value; Invalidate(); } }
		public Color LineColor { get; set; } = Color.Empty;
		public int LineThickness { get; set; } = 1;
		public bool AutoSizeMode { get; set; }
		protected override void OnPaint(PaintEventArgs e)
		{
			using (var p = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor, LineThickness))
				if (orientation == Orientation.Horizontal) e.Graphics.DrawLine(p, Padding.Left, Height / 2, Width - Padding.Right, Height / 2);
				else e.Graphics.DrawLine(p, Width / 2, Padding.Top, Width / 2, Height - Padding.Bottom);
		}
	}

	/// <summary>Two panels with a splitter; Horizontal true puts them side by side.</summary>
	public class SplitContainerControl : SplitContainer, ISupportInitialize
	{
		SplitPanelVisibility visibility;
		// The panels stay hidden until the control is created, and PanelVisibility is applied then: as the real control, a panel
		// raises VisibleChanged only when its visibility changes in a created control, not while the designer sets it up.
		public SplitContainerControl() { Orientation = Orientation.Vertical; Panel1.Visible = Panel2.Visible = false; }
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ShowPanels(); }
		void ShowPanels()
		{
			Panel1Collapsed = visibility == SplitPanelVisibility.Panel2; Panel2Collapsed = visibility == SplitPanelVisibility.Panel1;
			Panel1.Visible = !Panel1Collapsed; Panel2.Visible = !Panel2Collapsed;
		}
		public new BorderStyles BorderStyle
		{
			get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : base.BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D ? BorderStyles.Style3D : BorderStyles.Simple;
			set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
		}
		public bool Horizontal { get => Orientation == Orientation.Vertical; set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
		public int SplitterPosition { get => SplitterDistance; set { if (value > 0) try { SplitterDistance = value; } catch (InvalidOperationException) { } } }
		public SplitPanelVisibility PanelVisibility
		{
			get => visibility;
			set { visibility = value; if (IsHandleCreated) ShowPanels(); }
		}
		public new SplitFixedPanel FixedPanel
		{
			get => (SplitFixedPanel)base.FixedPanel;
			set => base.FixedPanel = (System.Windows.Forms.FixedPanel)value;
		}
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public bool IsSplitterFixed2 { get => IsSplitterFixed; set => IsSplitterFixed = value; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class SplitterControl : Splitter { }

	public class ListBoxControl : ListBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public IStyleController StyleController { get; set; }
		public ListBoxControl() { IntegralHeight = false; Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
		public new object SelectedValue { get => base.SelectedValue ?? SelectedItem; set { if (DataSource != null) base.SelectedValue = value; else SelectedItem = value; } }
	}

	/// <summary>A checked list; ItemCheck reports the new state after it changed.</summary>
	public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public CheckedListBoxControl() { IntegralHeight = false; Appearance.Changed += (s, e) => Appearance.ApplyTo(this); base.ItemCheck += (s, e) => { var idx = e.Index; var st = e.NewValue; Action raise = () => ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(idx, st)); if (IsHandleCreated) BeginInvoke(raise); else raise(); }; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public new event Controls.ItemCheckEventHandler ItemCheck;
		public bool ItemAutoHeight { get; set; }
		public int CheckedItemsCount => CheckedItems.Count;
		public void UnCheckAll() { for (int i = 0; i < Items.Count; i++) SetItemChecked(i, false); }
		public void CheckAll() { for (int i = 0; i < Items.Count; i++) SetItemChecked(i, true); }
		public IStyleController StyleController { get; set; }
		internal ObjectCollection BaseItems => base.Items;
		/// <summary>The items as CheckedListBoxItems: a plain value added is wrapped, and an item's CheckState is the list's mark.</summary>
		public new CheckedListBoxItemCollection Items => items ?? (items = new CheckedListBoxItemCollection(this));
		CheckedListBoxItemCollection items;
	}

	public class CheckedListBoxItemCollection : System.Collections.Generic.IEnumerable<CheckedListBoxItem>
	{
		readonly CheckedListBoxControl owner;
		internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { this.owner = owner; }
		public int Count => owner.BaseItems.Count;
		public CheckedListBoxItem this[int index] => (CheckedListBoxItem)owner.BaseItems[index];
		public int Add(object value)
		{
			var item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
			int i = owner.BaseItems.Add(item, item.CheckState);
			item.Owner = owner;
			return i;
		}
		public void AddRange(CheckedListBoxItem[] values) { foreach (var v in values) Add(v); }
		public void Clear() { owner.BaseItems.Clear(); }
		public System.Collections.Generic.IEnumerator<CheckedListBoxItem> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class HScrollBar : ScrollBarBase { public HScrollBar() : base(false) { } }
	public class VScrollBar : ScrollBarBase { public VScrollBar() : base(true) { } }
	/// <summary>The base of the scroll bars (handlers cast their sender to it): a WinForms scroll bar whose kind gives its
	/// orientation (the SBS_VERT style on Windows; Mono keeps it in its own field).</summary>
	public class ScrollBarBase : ScrollBar
	{
		readonly bool vertical;
		public ScrollBarBase() : this(false) { }
		protected ScrollBarBase(bool vertical)
		{
			this.vertical = vertical;
			typeof(ScrollBar).GetField("vert", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(this, vertical);
		}
		protected override CreateParams CreateParams { get { var p = base.CreateParams; if (vertical) p.Style |= 1; return p; } }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public float Opacity { get; set; } = 1f;
	}

	public class NavigatorButton
	{
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public string Hint { get; set; }
		public int ImageIndex { get; set; } = -1;
	}

	public class NavigatorButtonsBase
	{
		public NavigatorButton First { get; } = new NavigatorButton();
		public NavigatorButton PrevPage { get; } = new NavigatorButton();
		public NavigatorButton Prev { get; } = new NavigatorButton();
		public NavigatorButton Next { get; } = new NavigatorButton();
		public NavigatorButton NextPage { get; } = new NavigatorButton();
		public NavigatorButton Last { get; } = new NavigatorButton();
		public NavigatorButton Append { get; } = new NavigatorButton();
		public NavigatorButton Remove { get; } = new NavigatorButton();
		public NavigatorButton Edit { get; } = new NavigatorButton();
		public NavigatorButton EndEdit { get; } = new NavigatorButton();
		public NavigatorButton CancelEdit { get; } = new NavigatorButton();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	/// <summary>Moves through a data source (its CurrencyManager) with first/prev/next/last/append/remove buttons.</summary>
	public class DataNavigator : FlowLayoutPanel
	{
		object dataSource;
		string dataMember = "";
		public DataNavigator()
		{
			Height = 24; WrapContents = false;
			Add("|◀", () => Position = 0, b => b.First); Add("◀", () => Position--, b => b.Prev); Add("▶", () => Position++, b => b.Next);
			Add("▶|", () => Position = int.MaxValue, b => b.Last); Add("+", () => Manager?.AddNew(), b => b.Append);
			Add("−", () => { if (Manager != null && Manager.Count > 0) Manager.RemoveAt(Manager.Position); }, b => b.Remove);
			Add("✓", () => Manager?.EndCurrentEdit(), b => b.EndEdit); Add("✗", () => Manager?.CancelCurrentEdit(), b => b.CancelEdit);
		}
		public NavigatorButtonsBase Buttons { get; } = new NavigatorButtonsBase();
		public object DataSource { get => dataSource; set { dataSource = value; } }
		public string DataMember { get => dataMember; set => dataMember = value ?? ""; }
		public bool TextLocation { get; set; }
		CurrencyManager Manager => dataSource == null || BindingContext == null ? null : BindingContext[dataSource, dataMember] as CurrencyManager;
		public int Position { get => Manager?.Position ?? -1; set { var m = Manager; if (m != null && m.Count > 0) m.Position = Math.Max(0, Math.Min(m.Count - 1, value)); } }

		void Add(string text, Action act, Func<NavigatorButtonsBase, NavigatorButton> which)
		{
			var b = new Button { Text = text, Width = 26, Height = 22, Margin = new Padding(1), Tag = which };
			b.Click += (s, e) => act();
			Controls.Add(b);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			// Only each NavigatorButton's Visible and Enabled reach its WinForms button, and only
			// when the navigator next lays out, so changing them later has no effect until a
			// layout runs. Hint and ImageIndex are kept but never shown, and no record text is
			// shown either. The DevExpress navigator shows the hint as a tooltip, draws the button
			// images and can show the record position.
			foreach (Control c in Controls) if (c.Tag is Func<NavigatorButtonsBase, NavigatorButton> f) { var nb = f(Buttons); c.Visible = nb.Visible; c.Enabled = nb.Enabled; }
			base.OnLayout(e);
		}
	}

	public class XtraMessageBoxArgs
	{
		public XtraMessageBoxArgs() { }
		public XtraMessageBoxArgs(IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
		{ Owner = owner; Text = text; Caption = caption; Buttons = buttons; Icon = icon; DefaultButtonIndex = defaultButtonIndex; }
		public IWin32Window Owner { get; set; }
		public string Text { get; set; }
		public string Caption { get; set; }
		public DialogResult[] Buttons { get; set; }
		public Icon Icon { get; set; }
		public int DefaultButtonIndex { get; set; }
		public bool AllowHtmlText { get; set; }
	}

	/// <summary>Message boxes over the WinForms MessageBox (any button set given by args maps to the nearest standard set).</summary>
	public static class ControlCollectionExtensions
	{
		/// <summary>Removes all child controls, disposing them when asked.</summary>
		public static void Clear(this Control.ControlCollection controls, bool disposeItems)
		{
			var items = new Control[controls.Count];
			controls.CopyTo(items, 0);
			controls.Clear();
			if (disposeItems) foreach (var c in items) c.Dispose();
		}
	}

	public static class XtraMessageBox
	{
		/// <summary>
		/// Every overload here shows the platform's plain MessageBox, so SmartTextWrap,
		/// AllowCustomLookAndFeel and the args' AllowHtmlText change nothing. DevExpress instead
		/// draws its own skinned message form.
		/// </summary>
		public static bool SmartTextWrap { get; set; }
		public static bool AllowCustomLookAndFeel { get; set; }
		public static DialogResult Show(string text) => MessageBox.Show(text);
		public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
		public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
		public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => Show0(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def) => MessageBox.Show(text, caption, buttons, icon, def);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def) => Show0(owner, text, caption, buttons, icon, def);

		static DialogResult Show0(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def)
			=> owner == null ? MessageBox.Show(text, caption, buttons, icon, def) : MessageBox.Show(owner, text, caption, buttons, icon, def);

		public static DialogResult Show(XtraMessageBoxArgs args)
		{
			var b = args.Buttons ?? new[] { DialogResult.OK };
			bool has(DialogResult r) => Array.IndexOf(b, r) >= 0;
			// Any DialogResult array is reduced to one standard MessageBoxButtons set, picked by
			// the first of Abort, Yes, Retry and Cancel it contains. For example, {OK, Cancel,
			// Ignore} has no Abort, Yes or Retry but has Cancel, so only OK and Cancel are shown.
			// DevExpress shows exactly the buttons given, in their order.
			var set = has(DialogResult.Abort) ? MessageBoxButtons.AbortRetryIgnore : has(DialogResult.Yes) ? (has(DialogResult.Cancel) ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo)
				: has(DialogResult.Retry) ? MessageBoxButtons.RetryCancel : has(DialogResult.Cancel) ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
			// The given Icon is compared by reference with a few SystemIcons and only selects a
			// standard icon kind, so any other non-null icon shows as Information. DevExpress
			// draws the given icon itself.
			var icon = args.Icon == null ? MessageBoxIcon.None : args.Icon == SystemIcons.Error || args.Icon == SystemIcons.Hand ? MessageBoxIcon.Error
				: args.Icon == SystemIcons.Warning || args.Icon == SystemIcons.Exclamation ? MessageBoxIcon.Warning
				: args.Icon == SystemIcons.Question ? MessageBoxIcon.Question : MessageBoxIcon.Information;
			var def = args.DefaultButtonIndex == 1 ? MessageBoxDefaultButton.Button2 : args.DefaultButtonIndex == 2 ? MessageBoxDefaultButton.Button3 : MessageBoxDefaultButton.Button1;
			return Show0(args.Owner, args.Text, args.Caption, set, icon, def);
		}
	}

	public class TileItemElement { public string Text { get; set; } public Image Image { get; set; } }
	public class TileItemElementCollection : CollectionBase
	{
		public TileItemElement this[int i] => (TileItemElement)List[i];
		public int Add(TileItemElement e) => List.Add(e);
	}
	public enum TileItemSize { Default, Small, Medium, Wide, Large }
	public class TileItem : Component
	{
		public TileItemElementCollection Elements { get; } = new TileItemElementCollection();
		public int Id { get; set; }
		public string Name { get; set; }
		public TileItemSize ItemSize { get; set; }
		public string Text { get => Elements.Count > 0 ? Elements[0].Text : ""; set { if (Elements.Count == 0) Elements.Add(new TileItemElement()); Elements[0].Text = value; } }
	}

	public enum FormatCondition { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
	public class FormatConditionRuleValue
	{
		public FormatCondition Condition { get; set; }
		public string PredefinedName { get; set; }
		public object Value1 { get; set; }
		public object Value2 { get; set; }
		public string Expression { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}
}

namespace DevExpress.Utils
{
	/// <summary>A named image of the image library (the name only; no library here).</summary>
	public class DxImageUri { public string Uri { get; set; } }

	public enum Locations { Default, Top, Bottom, Left, Right }
	public enum GroupElementLocation { Default, BeforeText, AfterText }
}
