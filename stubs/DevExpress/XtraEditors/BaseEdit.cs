// Stand-in for DevExpress WinForms (not served): editors with EditValue, each hosting the nearest WinForms control; written from the callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
	public interface IStyleController { AppearanceObject Appearance { get; } }

	public class StyleController : Component, IStyleController
	{
		public StyleController() { }
		public StyleController(IContainer c) { c?.Add(this); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
	}

	/// <summary>Common base of the editors and panels: look-and-feel, style controller and tips.</summary>
	public class BaseControl : Control
	{
		string toolTip;
		static readonly ToolTip tips = new ToolTip();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public IStyleController StyleController { get; set; }
		public string ToolTip { get => toolTip; set { toolTip = value; SetTip(this, value); } }
		public SuperToolTip SuperTip { get; set; }
		public ToolTipController ToolTipController { get; set; }
		internal static void SetTip(Control c, string text) { tips.SetToolTip(c, text); foreach (Control ch in c.Controls) tips.SetToolTip(ch, text); }
		// An editor's Text may be null (e.g. an empty SNILS editor's): the window gets no caption then, where Mono's X11 window creation throws on a null one.
		protected override CreateParams CreateParams { get { var p = base.CreateParams; if (p.Caption == null) p.Caption = string.Empty; return p; } }
	}


	/// <summary>An editor: Properties (a repository item) and EditValue; the hosted WinForms control shows the value.</summary>
	public class BaseEdit : BaseControl, ISupportInitialize
	{
		public virtual void BeginInit() { }
		public virtual void EndInit() { OnPropertiesChanged(properties, EventArgs.Empty); }
		RepositoryItem properties;
		object editValue;
		protected bool updating;
		protected Control inner;

		public BaseEdit()
		{
			SetStyle(ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
			SetProperties(CreateRepositoryItem());
			DataBindings.CollectionChanged += (s, e) => { if (e.Action == CollectionChangeAction.Add && e.Element is Binding b) b.Parse += ParseEmptyToNull; };
		}

		/// <summary>An empty editor writes null to a nullable data member and "" to a string one, as its EditValue is (Mono's Binding would
		/// write DBNull, which such a member refuses).</summary>
		static void ParseEmptyToNull(object sender, ConvertEventArgs e)
		{
			if ((e.Value == null || e.Value == DBNull.Value) && e.DesiredType != null && Nullable.GetUnderlyingType(e.DesiredType) != null) e.Value = null;
			else if (e.Value == DBNull.Value && e.DesiredType == typeof(string)) e.Value = "";
		}

		protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItem Properties => properties;

		/// <summary>Makes this editor show and raise a (shared) repository item, as a grid cell's editor does.</summary>
		public void SetProperties(RepositoryItem item)
		{
			if (properties != null) { properties.PropertiesChanged -= OnPropertiesChanged; properties.Appearance.Changed -= OnPropertiesChanged; }
			properties = item;
			item.OwnerEdit = this;
			item.PropertiesChanged += OnPropertiesChanged;
			item.Appearance.Changed += OnPropertiesChanged;
			OnPropertiesChanged(item, EventArgs.Empty);
		}

		protected virtual void OnPropertiesChanged(object sender, EventArgs e)
		{
			if (inner == null) return;
			properties.Appearance.ApplyTo(inner);
			if (properties.Appearance.Options.UseBackColor) try { BackColor = properties.Appearance.BackColor; } catch (ArgumentException) { }
			ApplyReadOnly(properties.ReadOnly);
		}

		protected virtual void ApplyReadOnly(bool readOnly) { }

		/// <summary>Puts the WinForms control that shows the value inside this editor and routes its input events here.</summary>
		protected void Host(Control c)
		{
			inner = c;
			c.Dock = DockStyle.Fill;
			Controls.Add(c);
			c.KeyDown += (s, e) => OnKeyDown(e);
			c.KeyUp += (s, e) => OnKeyUp(e);
			c.KeyPress += (s, e) => OnKeyPress(e);
			c.MouseDown += (s, e) => OnMouseDown(Relay(c, e));
			c.MouseUp += (s, e) => OnMouseUp(Relay(c, e));
			c.MouseMove += (s, e) => OnMouseMove(Relay(c, e));
			c.MouseWheel += (s, e) => OnMouseWheel(Relay(c, e));
			c.Click += (s, e) => OnClick(e);
			c.DoubleClick += (s, e) => OnDoubleClick(e);
			c.MouseEnter += (s, e) => OnMouseEnter(e);
			c.MouseLeave += (s, e) => OnMouseLeave(e);
			OnPropertiesChanged(properties, EventArgs.Empty);
		}

		MouseEventArgs Relay(Control c, MouseEventArgs e)
		{
			var p = PointToClient(c.PointToScreen(e.Location));
			return new DXMouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
		}

		// Mono lays out docked children of a plain Control only once it exists.
		protected override void OnCreateControl() { base.OnCreateControl(); PerformLayout(); }
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (inner != null && inner.CanFocus && !inner.Focused) inner.Focus(); }
		public override bool Focused => base.Focused || (inner != null && inner.ContainsFocus);

		[Bindable(true)]
		public virtual object EditValue
		{
			get => editValue;
			set => SetEditValue(value, false);
		}

		public object OldEditValue { get; private set; }
		public bool IsModified { get; set; }
		public bool EnterMoveNextControl { get; set; }
		public object MenuManager { get; set; }
		public string ErrorText { get; set; }
		public bool ReadOnly { get => properties.ReadOnly; set => properties.ReadOnly = value; }
		public virtual bool IsNullValue(object v) => v == null || v is DBNull;
		public bool IsEmptyValue => IsEmpty(EditValue);
		bool IsEmpty(object v) => IsNullValue(v) || (v is string s && s.Length == 0);

		/// <summary>Sets the value, raising EditValueChanging (may cancel) and EditValueChanged; fromUser keeps the typed text.</summary>
		protected internal bool SetEditValue(object value, bool fromUser)
		{
			if (Equals(editValue, value)) return true;
			// A DBNull over an empty value changes nothing: Mono's binding, which pushes DBNull for a null and, unlike the framework's,
			// reads the control back while it pushes, would write DBNull into a string member. Any other value the program sets is held.
			if (!fromUser && value is DBNull && IsEmpty(editValue)) return true;
			var ch = new ChangingEventArgs(editValue, value);
			OnEditValueChanging(ch);
			if (ch.Cancel) { if (fromUser) UpdateDisplay(); return false; }
			OldEditValue = editValue;
			editValue = ch.NewValue;
			if (fromUser) IsModified = true;
			if (!fromUser || !Equals(ch.NewValue, value)) UpdateDisplay();
			OnEditValueChanged();
			return true;
		}

		/// <summary>Shows EditValue in the hosted control.</summary>
		protected virtual void UpdateDisplay() { }

		public event ChangingEventHandler EditValueChanging;
		public event EventHandler EditValueChanged;
		public event InvalidValueExceptionEventHandler InvalidValue;
		public event ConvertEditValueEventHandler FormatEditValue;
		public event ConvertEditValueEventHandler ParseEditValue;
		public event CustomDisplayTextEventHandler CustomDisplayText;

		protected virtual void OnEditValueChanging(ChangingEventArgs e)
		{
			EditValueChanging?.Invoke(this, e);
			if (!e.Cancel) properties.RaiseEditValueChanging(this, e);
		}

		protected virtual void OnEditValueChanged()
		{
			EditValueChanged?.Invoke(this, EventArgs.Empty);
			properties.RaiseEditValueChanged(this);
		}

		public virtual string GetDisplayText(object value) => properties.GetDisplayText(value);
		public virtual string DisplayText => GetDisplayText(EditValue);

		/// <summary>Checks the shown text; a failure raises InvalidValue and, by default, shows its text.</summary>
		public virtual bool DoValidate()
		{
			var ce = new CancelEventArgs();
			properties.RaiseValidating(this, ce);
			string error = ce.Cancel ? (ErrorText ?? "Invalid value") : ValidateText();
			if (error == null) return true;
			var e = new InvalidValueExceptionEventArgs(error, null, EditValue);
			InvalidValue?.Invoke(this, e);
			if (e.ExceptionMode == ExceptionMode.DisplayError) BaseControl.SetTip(this, e.ErrorText);
			return e.ExceptionMode == ExceptionMode.Ignore || e.ExceptionMode == ExceptionMode.NoAction;
		}

		protected virtual string ValidateText() => null;

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			if (!e.Cancel && !DoValidate()) e.Cancel = true;
		}

		protected override void OnEnter(EventArgs e) { base.OnEnter(e); properties.RaiseEnter(this); }
		protected override void OnLeave(EventArgs e) { base.OnLeave(e); properties.RaiseLeave(this); }
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!e.Handled) properties.RaiseKeyDown(this, e);
			if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null) { Parent.SelectNextControl(this, true, true, true, true); e.Handled = true; }
		}
		protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); properties.RaiseKeyUp(this, e); }
		protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); properties.RaiseKeyPress(this, e); }
		protected override void OnClick(EventArgs e) { base.OnClick(e); properties.RaiseClick(this); }
		protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); properties.RaiseDoubleClick(this); }
		protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); properties.RaiseMouseDown(this, e); }
		protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); properties.RaiseMouseUp(this, e); }
		protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); ToolTipController?.ProcessMouseMove(this, e.Location, this); }
		protected virtual bool AllowSmartMouseWheel => true;

		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); }
		public void Reset() { EditValue = null; }
		public virtual void SelectAll() { }
		public BaseEditViewInfo GetViewInfo() => CreateViewInfo();
		protected virtual BaseEditViewInfo CreateViewInfo() => new BaseEditViewInfo(this);
		public Size CalcBestSize() => GetPreferredSize(Size.Empty);
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public class BaseEditViewInfo
	{
		public BaseEditViewInfo(BaseEdit edit) { Edit = edit; }
		public BaseEdit Edit { get; }
		Rectangle? bounds;
		public Rectangle Bounds { get => bounds ?? Edit?.ClientRectangle ?? Rectangle.Empty; set => bounds = value; }
		public string DisplayText { get; set; }
		public override string ToString() => DisplayText ?? base.ToString();
		public AppearanceObject PaintAppearance => Edit.Properties.Appearance;
		public void CalcViewInfo(Graphics g) { }
		public void CalcViewInfo() { }
	}
	public class TextEditViewInfo : BaseEditViewInfo
	{
		public TextEditViewInfo(BaseEdit edit) : base(edit) { ContextImage = (edit.Properties as RepositoryItemTextEdit)?.ContextImage; }
		public Image ContextImage { get; set; }
		public Rectangle ContextImageBounds { get; set; }
		public Rectangle MaskBoxRect => Edit.ClientRectangle;
	}
	public class ButtonEditViewInfo : TextEditViewInfo { public ButtonEditViewInfo(BaseEdit edit) : base(edit) { } public Rectangle FocusRect => Rectangle.Inflate(Bounds, -1, -1); }
	public class MemoEditViewInfo : TextEditViewInfo { public MemoEditViewInfo(BaseEdit edit) : base(edit) { } }
}
