// Stand-in for DevExpress WinForms (not served): repository items (editor settings shared by editors, grids and bars), written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// Repository items hold an editor's settings and events, and an editor or grid cell raises
	/// those events through the internal Raise methods. GetDisplayText runs FormatEditValue, then
	/// FormatValue, then CustomDisplayText. ParseText lets ParseEditValue handlers answer first.
	/// Each subclass adds settings, its own FormatValue and a CreateEditor that hands the item to a
	/// new editor with SetProperties. Assign and Clone copy a subset of settings between items.
	/// </summary>
	public enum ExportMode { Default, Value, DisplayText }
	public enum GridLookUpViewType { Default, GridView, Grid, BandedGridView, AdvBandedView, Layout }
	public enum ScrollThumbStyle { Rectangle, ArrowDownRight, ArrowUpLeft }
	public enum EditValueChangedFiringMode { Default, Buffered }

	/// <summary>Settings and events of an editor; an editor (or a grid cell) holds one as its Properties and raises its events.</summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public object Tag { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();
		bool readOnly;
		public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
		public bool Enabled { get; set; } = true;
		public bool AutoHeight { get; set; } = true;
		public bool AllowMouseWheel { get; set; } = true;
		public bool UseReadOnlyAppearance { get; set; } = true;
		BorderStyles borderStyle;
		public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; OnPropertiesChanged(); } }
		public string NullText { get; set; } = "";
		public DefaultBoolean AllowHtmlDraw { get; set; }
		public ExportMode ExportMode { get; set; }
		/// <summary>The editor showing these settings now (the one raising the events).</summary>
		public BaseEdit OwnerEdit { get; internal set; }

		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		public event EventHandler Enter, Leave, Click, DoubleClick, PropertiesChanged;
		public event KeyEventHandler KeyDown, KeyUp;
		public event KeyPressEventHandler KeyPress;
		public event MouseEventHandler MouseDown, MouseUp;
		public event CancelEventHandler Validating;
		public event CustomDisplayTextEventHandler CustomDisplayText;
		public event ConvertEditValueEventHandler FormatEditValue, ParseEditValue;


		public virtual void BeginInit() { }
		public virtual void EndInit() { OnPropertiesChanged(); }
		/// <summary>
		/// Holds nothing back in this stub: every setter that calls OnPropertiesChanged still
		/// raises PropertiesChanged before EndUpdate. DevExpress instead defers change notices
		/// until EndUpdate.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() { OnPropertiesChanged(); }
		protected internal void OnPropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }

		/// <summary>The text shown for a value: FormatEditValue and CustomDisplayText handlers, then DisplayFormat.</summary>
		public virtual string GetDisplayText(object editValue)
		{
			var c = new ConvertEditValueEventArgs(editValue);
			FormatEditValue?.Invoke(OwnerEdit ?? (object)this, c);
			string text = c.Handled && c.Value is string s ? s : FormatValue(c.Value);
			if (editValue == null || editValue is DBNull) text = NullText ?? "";
			if (CustomDisplayText != null)
			{
				var e = new CustomDisplayTextEventArgs(editValue, text);
				CustomDisplayText(OwnerEdit ?? (object)this, e);
				text = e.DisplayText;
			}
			return text;
		}

		protected virtual string FormatValue(object value) { return DisplayFormat.GetDisplayText(value); }

		/// <summary>The image a grid cell of this item draws for a value (an image combo's item image); none here.</summary>
		internal virtual Image GetDisplayImage(object value) => null;

		/// <summary>Converts the text typed in an editor into its value (ParseEditValue handlers first).</summary>
		public virtual object ParseText(string text)
		{
			if (ParseEditValue != null)
			{
				var c = new ConvertEditValueEventArgs(text);
				ParseEditValue(OwnerEdit ?? (object)this, c);
				if (c.Handled) return c.Value;
			}
			return text;
		}

		/// <summary>A new editor that shows and raises these settings (used for grid cells and bar items).</summary>
		public virtual BaseEdit CreateEditor() { var e = new TextEdit(); e.SetProperties(this); return e; }

		/// <summary>
		/// Copies only the settings named here and in overrides, so Clone loses others such as
		/// AllowMouseWheel, UseReadOnlyAppearance, ExportMode and the disabled and focused
		/// appearances. DevExpress copies all of an item's settings.
		/// </summary>
		public virtual void Assign(RepositoryItem item)
		{
			if (item == null) return;
			Appearance.Assign(item.Appearance); DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat);
			ReadOnly = item.ReadOnly; Enabled = item.Enabled; AutoHeight = item.AutoHeight; BorderStyle = item.BorderStyle;
			NullText = item.NullText; AllowHtmlDraw = item.AllowHtmlDraw;
		}

		public virtual RepositoryItem Clone() { var r = (RepositoryItem)Activator.CreateInstance(GetType()); r.Assign(this); return r; }
		public void CopyProperties(RepositoryItem item) { Assign(item); }

		internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
		internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }
		internal void RaiseEnter(object sender) { Enter?.Invoke(sender, EventArgs.Empty); }
		internal void RaiseLeave(object sender) { Leave?.Invoke(sender, EventArgs.Empty); }
		internal void RaiseClick(object sender) { Click?.Invoke(sender, EventArgs.Empty); }
		internal void RaiseDoubleClick(object sender) { DoubleClick?.Invoke(sender, EventArgs.Empty); }
		internal void RaiseKeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(sender, e); }
		internal void RaiseKeyUp(object sender, KeyEventArgs e) { KeyUp?.Invoke(sender, e); }
		internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { KeyPress?.Invoke(sender, e); }
		internal void RaiseMouseDown(object sender, MouseEventArgs e) { MouseDown?.Invoke(sender, e); }
		internal void RaiseMouseUp(object sender, MouseEventArgs e) { MouseUp?.Invoke(sender, e); }
		internal void RaiseValidating(object sender, CancelEventArgs e) { Validating?.Invoke(sender, e); }
	}

	public class RepositoryItemCollection : CollectionBase
	{
		public RepositoryItem this[int index] => (RepositoryItem)List[index];
		public RepositoryItem this[string name] { get { foreach (RepositoryItem r in List) if (r.Name == name) return r; return null; } }
		public int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
		public RepositoryItem Add(string editorTypeName)
		{
			var t = typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorTypeName);
			var r = t == null ? new RepositoryItemTextEdit() : (RepositoryItem)Activator.CreateInstance(t);
			Add(r); return r;
		}
		public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
		public void Remove(RepositoryItem item) { List.Remove(item); }
		public bool Contains(RepositoryItem item) => List.Contains(item);
		public int IndexOf(RepositoryItem item) => List.IndexOf(item);
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public MaskProperties Mask { get; protected set; } = new MaskProperties();
		int maxLength; char passwordChar;
		public int MaxLength { get => maxLength; set { maxLength = value; OnPropertiesChanged(); } }
		public char PasswordChar { get => passwordChar; set { passwordChar = value; OnPropertiesChanged(); } }
		public bool UseSystemPasswordChar { get; set; }
		public CharacterCasing CharacterCasing { get; set; }
		public string NullValuePrompt { get; set; }
		public bool NullValuePromptShowForEmptyValue { get; set; }
		public DefaultBoolean AllowNullInput { get; set; }
		public bool ValidateOnEnterKey { get; set; }
		public bool HideSelection { get; set; } = true;
		public Image ContextImage { get; set; }
		public ContextImageAlignment ContextImageAlignment { get; set; }
		public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
		public HorzAlignment Alignment { get => Appearance.TextOptions.HAlignment; set => Appearance.TextOptions.HAlignment = value; }
		public event SpinEventHandler Spin;
		public event BeforeShowMenuEventHandler BeforeShowMenu;
		internal void RaiseBeforeShowMenu(object sender, BeforeShowMenuEventArgs e) { BeforeShowMenu?.Invoke(sender, e); }
		internal void RaiseSpin(object sender, SpinEventArgs e) { Spin?.Invoke(sender, e); }

		protected override string FormatValue(object value)
		{
			if (Mask.UseMaskAsDisplayFormat && value != null && !(value is DBNull) && !string.IsNullOrEmpty(Mask.EditMask)
				&& (Mask.MaskType == MaskType.Numeric || Mask.MaskType == MaskType.DateTime || Mask.MaskType == MaskType.DateTimeAdvancingCaret)
				&& value is IFormattable f)
				try { return f.ToString(Mask.EditMask, Mask.Culture); } catch (FormatException) { }
			return base.FormatValue(value);
		}

		public override object ParseText(string text)
		{
			var v = base.ParseText(text);
			if (!(v is string s)) return v;
			if (s.Length == 0 && AllowNullInput != DefaultBoolean.False && Mask.MaskType != MaskType.None) return null;
			return Mask.Parse(s);
		}

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (item is RepositoryItemTextEdit t) { Mask.Assign(t.Mask); MaxLength = t.MaxLength; PasswordChar = t.PasswordChar; NullValuePrompt = t.NullValuePrompt; AllowNullInput = t.AllowNullInput; }
		}
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
		public bool WordWrap { get; set; } = true;
		public bool AcceptsReturn { get; set; } = true;
		public bool AcceptsTab { get; set; }
		public override BaseEdit CreateEditor() { var e = new MemoEdit(); e.SetProperties(this); return e; }
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		public RepositoryItemButtonEdit() { Buttons.AddDefault(new EditorButton()); }
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		TextEditStyles textEditStyle;
		public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }
		public BorderStyles ButtonsStyle { get; set; }
		public event ButtonPressedEventHandler ButtonClick, ButtonPressed;
		internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
		internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(sender, e); }
		public override BaseEdit CreateEditor() { var e = new ButtonEdit(); e.SetProperties(this); return e; }
		public override void Assign(RepositoryItem item) { base.Assign(item); if (item is RepositoryItemButtonEdit b) TextEditStyle = b.TextEditStyle; }
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public RepositoryItemPopupBase() { Buttons.Clear(); Buttons.AddDefault(new EditorButton(ButtonPredefines.Combo)); }
		public Size PopupFormSize { get; set; }
		public Size PopupFormMinSize { get; set; }
		public bool ShowPopupCloseButton { get; set; } = true;
		public bool CloseOnOuterMouseClick { get; set; } = true;
		public bool PopupSizeable { get; set; } = true;
		public bool ShowPopupShadow { get; set; } = true;
		public ShowDropDown ShowDropDown { get; set; }
		public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
		public event CancelEventHandler QueryPopUp, QueryCloseUp;
		public event EventHandler Popup;
		public event CloseUpEventHandler CloseUp;
		public event ClosedEventHandler Closed;
		internal void RaiseQueryPopUp(object s, CancelEventArgs e) { QueryPopUp?.Invoke(s, e); }
		internal void RaiseQueryCloseUp(object s, CancelEventArgs e) { QueryCloseUp?.Invoke(s, e); }
		internal void RaisePopup(object s) { Popup?.Invoke(s, EventArgs.Empty); }
		internal void RaiseCloseUp(object s, CloseUpEventArgs e) { CloseUp?.Invoke(s, e); }
		internal void RaiseClosed(object s, ClosedEventArgs e) { Closed?.Invoke(s, e); }
	}

	/// <summary>
	/// CreateEditor is inherited, so this item makes a ButtonEdit, unlike DevExpress, which makes a
	/// TimeEdit.
	/// </summary>
	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

	public class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		public RepositoryItemDateEdit()
		{
			base.Mask = new DateEditMaskProperties();
			Mask.MaskType = MaskType.DateTime; Mask.EditMask = "d"; Mask.UseMaskAsDisplayFormat = false;
			DisplayFormat.FormatType = EditFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = EditFormat.FormatString = "d";
		}
		public new DateEditMaskProperties Mask => (DateEditMaskProperties)base.Mask;
		public System.Globalization.CultureInfo DateTimeMaskCulture { get => Mask.Culture; set => Mask.Culture = value; }
		public object DateTimeMaskManager { get; set; }
		public string EditMask { get => Mask.EditMask; set => Mask.EditMask = value; }
		public object NullDate { get; set; } = DateTime.MinValue;
		public bool ShowToday { get; set; } = true;
		public bool ShowWeekNumbers { get; set; }
		public DateTime MinValue { get; set; } = DateTime.MinValue;
		public DateTime MaxValue { get; set; } = DateTime.MinValue;
		public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
		public override BaseEdit CreateEditor() { var e = new DateEdit(); e.SetProperties(this); return e; }

		/// <summary>
		/// Overrides without calling base, so ParseEditValue handlers never run for date items, and
		/// the mask and its culture are not used. DevExpress raises ParseEditValue for date editors
		/// too.
		/// </summary>
		public override object ParseText(string text)
		{
			if (string.IsNullOrWhiteSpace(text)) return null;
			DateTime d;
			return DateTime.TryParse(text, out d) ? (object)d : null;
		}
		protected override string FormatValue(object value)
		{
			if (value is DateTime d && (d.Equals(NullDate) || d == DateTime.MinValue)) return "";
			return value is DateTime d2 && (DisplayFormat.FormatType == FormatType.None || string.IsNullOrEmpty(DisplayFormat.FormatString))
				? d2.ToShortDateString() : base.FormatValue(value);
		}
	}

	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		public ComboBoxItemCollection Items { get; protected set; } = new ComboBoxItemCollection();
		public bool AutoComplete { get; set; } = true;
		public int DropDownRows { get; set; } = 7;
		public bool Sorted { get; set; }
		public bool ImmediatePopup { get; set; }
		public event EventHandler SelectedIndexChanged, SelectedValueChanged;
		internal void RaiseSelectedIndexChanged(object s) { SelectedIndexChanged?.Invoke(s, EventArgs.Empty); SelectedValueChanged?.Invoke(s, EventArgs.Empty); }
		public override BaseEdit CreateEditor() { var e = new ComboBoxEdit(); e.SetProperties(this); return e; }
		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (item is RepositoryItemComboBox c && c.Items != Items) { Items.Clear(); foreach (var i in c.Items) Items.Add(i); }
		}
	}

	public class RepositoryItemImageComboBox : RepositoryItemComboBox
	{
		public RepositoryItemImageComboBox() { base.Items = new ImageComboBoxItemCollection(); }
		public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)base.Items;
		public object SmallImages { get; set; }
		public object LargeImages { get; set; }
		public HorzAlignment GlyphAlignment { get; set; }
		public override BaseEdit CreateEditor() { var e = new ImageComboBoxEdit(); e.SetProperties(this); return e; }
		protected override string FormatValue(object value) => Items.GetItem(value)?.Description ?? "";   // a value no item has shows nothing

		/// <summary>The value's item's image, from SmallImages (else LargeImages); none for a value no item has.</summary>
		internal override Image GetDisplayImage(object value)
		{
			int i = Items.GetItem(value)?.ImageIndex ?? -1;
			var images = SmallImages ?? LargeImages;
			if (i < 0) return null;
			return images is ImageCollection c ? (i < c.Images.Count ? c.Images[i] : null) : images is ImageList l && i < l.Images.Count ? l.Images[i] : null;
		}
	}

	public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
	{
		object dataSource;
		public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
		string displayMember = "", valueMember = "";
		// the editors show their value anew when the members change (a form sets them after the data source)
		public string DisplayMember { get => displayMember; set { displayMember = value; OnPropertiesChanged(); } }
		public string ValueMember { get => valueMember; set { valueMember = value; OnPropertiesChanged(); } }
		public bool ShowClearButton { get; set; } = true;
		public BestFitMode BestFitMode { get; set; }
		public DefaultBoolean AcceptEditorTextAsNewValue { get; set; }
		public bool ImmediatePopup { get; set; }

		/// <summary>The rows of DataSource (a list, a list source or a DataTable).</summary>
		public IList GetRows()
		{
			var ds = dataSource is IListSource ls ? ls.GetList() : dataSource as IList;
			return ds ?? (dataSource is IEnumerable en ? new ArrayList(CollectionsOf(en)) : new ArrayList());
		}
		static ICollection CollectionsOf(IEnumerable en) { var l = new ArrayList(); foreach (var o in en) l.Add(o); return l; }

		public static object GetMember(object row, string member)
		{
			if (row == null || string.IsNullOrEmpty(member)) return row;
			var p = TypeDescriptor.GetProperties(row).Find(member, true);
			return p == null ? null : p.GetValue(row);
		}

		public object GetRowByKeyValue(object value)
		{
			if (value == null || value is DBNull) return null;
			foreach (var r in GetRows())
			{
				var v = GetMember(r, ValueMember);
				if (Equals(v, value) || (v != null && v.ToString() == value.ToString())) return r;
			}
			return null;
		}

		public object GetKeyValue(object row) => GetMember(row, ValueMember);
		public string GetRowText(object row) => Convert.ToString(GetMember(row, DisplayMember));

		protected override string FormatValue(object value)
		{
			// a value no row holds shows the null text, as an unset one does
			var r = GetRowByKeyValue(value);
			return r != null ? GetRowText(r) : NullText ?? "";
		}
	}

	public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
	{
		public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
		public bool ShowFooter { get; set; } = true;
		public int DropDownRows { get; set; } = 7;
		public override BaseEdit CreateEditor() { var e = new LookUpEdit(); e.SetProperties(this); return e; }
	}

	/// <summary>The grid's part (View, a GridView) is written with XtraGrid, as a partial piece of this class.</summary>
	public partial class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase
	{
		public GridLookUpViewType ViewType { get; set; }
		public bool ShowFooter { get; set; } = true;
	}

	public partial class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
	{
		public override BaseEdit CreateEditor() { var e = new GridLookUpEdit(); e.SetProperties(this); return e; }
	}

	public partial class RepositoryItemSearchLookUpEdit : RepositoryItemGridLookUpEditBase
	{
		public override BaseEdit CreateEditor() { var e = new SearchLookUpEdit(); e.SetProperties(this); return e; }
	}

	public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
	{
		public PopupContainerControl PopupControl { get; set; }
		public event QueryResultValueEventHandler QueryResultValue;
		public event QueryDisplayTextEventHandler QueryDisplayText;
		internal void RaiseQueryResultValue(object s, QueryResultValueEventArgs e) { QueryResultValue?.Invoke(s, e); }
		protected override string FormatValue(object value)
		{
			if (QueryDisplayText != null)
			{
				var e = new QueryDisplayTextEventArgs(value, base.FormatValue(value));
				QueryDisplayText(OwnerEdit ?? (object)this, e);
				return e.DisplayText;
			}
			return base.FormatValue(value);
		}
		public override BaseEdit CreateEditor() { var e = new PopupContainerEdit(); e.SetProperties(this); return e; }
	}

	public class QueryResultValueEventArgs : EventArgs { public object Value { get; set; } }
	public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
	public class QueryDisplayTextEventArgs : EventArgs
	{
		public QueryDisplayTextEventArgs(object value, string text) { EditValue = value; DisplayText = text; }
		public object EditValue { get; }
		public string DisplayText { get; set; }
	}
	public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		string caption = "";
		public string Caption { get => caption; set { caption = value ?? ""; OnPropertiesChanged(); } }
		public CheckStyles CheckStyle { get; set; }
		public int RadioGroupIndex { get; set; } = -1;
		public object ValueChecked { get; set; } = true;
		public object ValueUnchecked { get; set; } = false;
		public object ValueGrayed { get; set; }
		public bool AllowGrayed { get; set; }
		public HorzAlignment GlyphAlignment { get; set; }
		public Image PictureChecked { get; set; }
		public bool AutoWidth { get; set; }
		public StyleIndeterminate NullStyle { get; set; }
		public event EventHandler CheckedChanged, CheckStateChanged;
		internal void RaiseCheckedChanged(object s) { CheckedChanged?.Invoke(s, EventArgs.Empty); CheckStateChanged?.Invoke(s, EventArgs.Empty); }
		public override BaseEdit CreateEditor() { var e = new CheckEdit(); e.SetProperties(this); return e; }
		public CheckState CheckStateOf(object value)
		{
			if (Equals(value, ValueChecked) || (value is bool b && b)) return CheckState.Checked;
			if (value == null || value is DBNull || Equals(value, ValueGrayed)) return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
			return CheckState.Unchecked;
		}
		protected override string FormatValue(object value) => CheckStateOf(value) == CheckState.Checked ? "✓" : "";
		/// <summary>
		/// Leaves out ValueGrayed, RadioGroupIndex, GlyphAlignment, AutoWidth and NullStyle, so a
		/// clone keeps its defaults for them, unlike DevExpress.
		/// </summary>
		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (item is RepositoryItemCheckEdit c) { Caption = c.Caption; CheckStyle = c.CheckStyle; ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked; AllowGrayed = c.AllowGrayed; }
		}
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
		public RadioGroupItemsLayout ItemsLayout { get; set; }
		public RadioItemHorzAlignment ItemHorzAlignment { get; set; }
		public DevExpress.Utils.HorzAlignment GlyphAlignment { get; set; }
		public int Columns { get; set; }
		public bool EnableFocusRect { get; set; }
		public event EventHandler SelectedIndexChanged;
		internal void RaiseSelectedIndexChanged(object s) { SelectedIndexChanged?.Invoke(s, EventArgs.Empty); }
		protected override string FormatValue(object value)
		{
			int i = Items.GetItemIndexByValue(value);
			return i >= 0 ? Items[i].Description : base.FormatValue(value);
		}
		public override BaseEdit CreateEditor() { var e = new RadioGroup(); e.SetProperties(this); return e; }
	}

	public class RepositoryItemPictureEdit : RepositoryItem
	{
		public PictureSizeMode SizeMode { get; set; }
		public double ZoomAccelerationFactor { get; set; } = 1;
		public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
		public PictureStoreMode PictureStoreMode { get; set; }
		public bool ShowMenu { get; set; } = true;
		public override BaseEdit CreateEditor() { var e = new PictureEdit(); e.SetProperties(this); return e; }
	}

	/// <summary>
	/// Neither item overrides CreateEditor, so both make a ButtonEdit rather than an image or memo
	/// popup editor as in DevExpress.
	/// </summary>
	public class RepositoryItemImageEdit : RepositoryItemPopupBase { }
	public class RepositoryItemMemoExEdit : RepositoryItemPopupBase { }

	public class RepositoryItemProgressBar : RepositoryItem
	{
		public int Maximum { get; set; } = 100;
		public int Minimum { get; set; }
		public int Step { get; set; } = 10;
		public bool PercentView { get; set; } = true;
		public bool ShowTitle { get; set; }
		public Color StartColor { get; set; }
		public Color EndColor { get; set; }
		public override BaseEdit CreateEditor() { var e = new ProgressBarControl(); e.SetProperties(this); return e; }
	}

	public class RepositoryItemZoomTrackBar : RepositoryItem
	{
		public int Maximum { get; set; } = 10;
		public int Minimum { get; set; }
		public int SmallChange { get; set; } = 1;
		public int LargeChange { get; set; } = 5;
		public int Middle { get; set; } = 5;
		public ScrollThumbStyle ScrollThumbStyle { get; set; }
		public bool ShowValueToolTip { get; set; }
		public bool HighlightSelectedRange { get; set; }
		public override BaseEdit CreateEditor() { var e = new ZoomTrackBarControl(); e.SetProperties(this); return e; }
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		/// <summary>
		/// Clears all buttons, so this item holds none, unlike DevExpress, whose spin item starts
		/// with an up-down spin button.
		/// </summary>
		public RepositoryItemSpinEdit() { Buttons.Clear(); Mask.MaskType = MaskType.Numeric; Mask.EditMask = "N00"; }
		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
		public decimal Increment { get; set; } = 1;
		public bool IsFloatValue { get; set; } = true;
		public string EditMask { get => Mask.EditMask; set => Mask.EditMask = value; }
		public override BaseEdit CreateEditor() { var e = new SpinEdit(); e.SetProperties(this); return e; }
	}

	/// <summary>
	/// CreateEditor is inherited, giving a ButtonEdit rather than the calculator editor DevExpress
	/// makes.
	/// </summary>
	public class RepositoryItemCalcEdit : RepositoryItemPopupBase { }

	/// <summary>
	/// No CreateEditor here either, so color items make a ButtonEdit, unlike DevExpress, which
	/// makes a color editor.
	/// </summary>
	public class RepositoryItemColorEdit : RepositoryItemPopupBase
	{
		public Color AutomaticColor { get; set; } = Color.Black;
	}
	public class RepositoryItemColorPickEdit : RepositoryItemColorEdit { }

	public class RepositoryItemBreadCrumbEdit : RepositoryItemButtonEdit
	{
		public BreadCrumbNodeCollection Nodes { get; } = new BreadCrumbNodeCollection();
	}

	/// <summary>
	/// CreateEditor falls back to the base, giving a TextEdit, unlike DevExpress, which makes a
	/// rich text editor.
	/// </summary>
	public class RepositoryItemRichTextEdit : RepositoryItem
	{
		public DevExpress.XtraRichEdit.DocumentFormat DocumentFormat { get; set; }
		public int MaxHeight { get; set; }
		public bool ShowCaretInReadOnly { get; set; }
		public RichTextEditExportOptions OptionsExport { get; } = new RichTextEditExportOptions();
	}
	public class RichTextEditExportOptions { public bool ExportPlainText { get; set; } public RtfExportOptions Rtf { get; } = new RtfExportOptions(); }
	public class RtfExportOptions { public bool ExportTheme { get; set; } }
}

namespace DevExpress.XtraRichEdit
{
	public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument, ePub, Doc }
}
