// Stand-in for DevExpress WinForms (not served): text editors over a WinForms TextBox, written from the callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
	/// <summary>The TextBox inside a text editor.</summary>
	public class TextBoxMaskBox : TextBox
	{
		public string MaskBoxText { get => Text; set => Text = value; }
		public int MaskBoxSelectionStart { get => SelectionStart; set => SelectionStart = value; }
		public int MaskBoxSelectionLength { get => SelectionLength; set => SelectionLength = value; }
		public string MaskBoxSelectedText { get => SelectedText; set => SelectedText = value; }
		public void MaskBoxSelectAll() { SelectAll(); }
		internal TextEdit Owner;
		/// <summary>Whether the text matches the editor's mask.</summary>
		public bool IsMatch => Owner == null || Owner.Properties.Mask.IsValid(Text);
	}

	public class TextEdit : BaseEdit
	{
		readonly TextBoxMaskBox box;

		public TextEdit()
		{
			box = CreateMaskBox();
			box.Owner = this;
			box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Host(box);
			box.TextChanged += (s, e) => { if (!updating) OnTextTyped(); };
			box.Leave += (s, e) => { if (!updating && EditValue != null) UpdateDisplay(); };
			box.ContextMenuStrip = new ContextMenuStrip();
			box.ContextMenuStrip.Opening += (s, e) => { e.Cancel = true; var p = box.PointToClient(Control.MousePosition); BeginInvoke((Action)(() => ShowEditMenu(p))); };
			Size = new Size(100, 20);
		}

		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
		protected virtual TextBoxMaskBox CreateMaskBox() => new TextBoxMaskBox();
		public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
		public TextBoxMaskBox MaskBox => box;

		protected virtual void OnTextTyped()
		{
			base.OnTextChanged(EventArgs.Empty);
			if (Properties.Mask.MaskType == MaskType.None || Properties.Mask.IsValid(box.Text)) SetEditValue(Properties.ParseText(box.Text), true);
		}

		protected override void UpdateDisplay()
		{
			updating = true;
			try { box.Text = box.Focused ? EditText(EditValue) : GetDisplayText(EditValue); }
			finally { updating = false; }
		}

		/// <summary>The text shown while editing: EditFormat, else the plain value.</summary>
		protected virtual string EditText(object value)
		{
			if (value == null || value is DBNull) return "";
			if (Properties.EditFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(Properties.EditFormat.FormatString)) return Properties.EditFormat.GetDisplayText(value);
			if (value is DateTime d) return d.ToShortDateString();
			return Convert.ToString(value);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (!Properties.DisplayFormat.FormatString.Equals("") || Properties.Mask.UseMaskAsDisplayFormat) UpdateDisplay();
		}

		protected override void OnPropertiesChanged(object sender, EventArgs e)
		{
			base.OnPropertiesChanged(sender, e);
			var p = Properties;
			if (box == null) return;
			box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
			if (p.PasswordChar != '\0') box.PasswordChar = p.PasswordChar;
			box.UseSystemPasswordChar = p.UseSystemPasswordChar;
			box.CharacterCasing = p.CharacterCasing;
			box.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			if (p.Appearance.Options.UseTextOptions) box.TextAlign = p.Appearance.TextOptions.ToHorizontalAlignment();
		}

		protected override void ApplyReadOnly(bool readOnly) { box.ReadOnly = readOnly; }

		protected override string ValidateText() => Properties.Mask.IsValid(box.Text) ? null : "Invalid value";

		public override string Text { get => box.Text; set { box.Text = value; } }
		public string SelectedText { get => box.SelectedText; set => box.SelectedText = value; }
		public int SelectionStart { get => box.SelectionStart; set => box.SelectionStart = value; }
		public int SelectionLength { get => box.SelectionLength; set => box.SelectionLength = value; }
		public override void SelectAll() { box.SelectAll(); }
		public void DeselectAll() { box.DeselectAll(); }
		public void Paste() { box.Paste(); }
		public void Copy() { box.Copy(); }
		public void Cut() { box.Cut(); }
		public void Undo() { box.Undo(); }
		public void Select(int start, int length) { box.Select(start, length); }
		public void ScrollToCaret() { box.ScrollToCaret(); }
		public int TextLength => box.TextLength;

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (Properties.AllowMouseWheel && AllowSmartMouseWheel && !ReadOnly && e.Delta != 0) DoSpin(e.Delta > 0);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!e.Handled && !ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && e.Modifiers == Keys.None && SpinsOnArrows) { DoSpin(e.KeyCode == Keys.Up); e.Handled = true; }
		}

		/// <summary>The right-click menu (cut, copy, paste, delete, select all) as BeforeShowMenu handlers leave it.</summary>
		void ShowEditMenu(Point p)
		{
			var menu = new DevExpress.Utils.Menu.DXPopupMenu();
			bool ro = ReadOnly || box.ReadOnly, sel = box.SelectionLength > 0;
			// The menu has cut, copy, paste, delete and select all but no Undo item, unlike the
			// DevExpress text editor's default menu, which also offers Undo.
			menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Вырезать", (s, e) => box.Cut()) { Enabled = !ro && sel });
			menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Копировать", (s, e) => box.Copy()) { Enabled = sel });
			menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Вставить", (s, e) => box.Paste()) { Enabled = !ro && Clipboard.ContainsText() });
			menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Удалить", (s, e) => box.SelectedText = "") { Enabled = !ro && sel });
			menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Выделить всё", (s, e) => box.SelectAll()) { BeginGroup = true });
			var ev = new BeforeShowMenuEventArgs(menu, p);
			Properties.RaiseBeforeShowMenu(this, ev);
			if (menu.Items.Count > 0) menu.ShowAt(box, p);
		}

		protected virtual bool SpinsOnArrows => false;
		void DoSpin(bool up) { var e = new SpinEventArgs(up); OnSpin(e); }
		protected virtual void OnSpin(SpinEventArgs e) { Properties.RaiseSpin(this, e); }

		protected override BaseEditViewInfo CreateViewInfo() => new TextEditViewInfo(this);
		public new TextEditViewInfo GetViewInfo() => (TextEditViewInfo)CreateViewInfo();

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (Properties.AutoHeight && !(this is MemoEdit)) Height = box.PreferredHeight;
		}
	}

	public class MemoEdit : TextEdit
	{
		public MemoEdit() { Size = new Size(100, 96); }
		protected override TextBoxMaskBox CreateMaskBox() => new TextBoxMaskBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, WordWrap = true };
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();
		public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
		protected override void OnPropertiesChanged(object sender, EventArgs e)
		{
			base.OnPropertiesChanged(sender, e);
			if (!(base.Properties is RepositoryItemMemoEdit p) || MaskBox == null) return;
			MaskBox.ScrollBars = p.ScrollBars; MaskBox.WordWrap = p.WordWrap; MaskBox.AcceptsReturn = p.AcceptsReturn; MaskBox.AcceptsTab = p.AcceptsTab;
		}
		public string[] Lines { get => MaskBox.Lines; set => MaskBox.Lines = value; }
		protected override BaseEditViewInfo CreateViewInfo() => new MemoEditViewInfo(this);
		public new MemoEditViewInfo GetViewInfo() => (MemoEditViewInfo)CreateViewInfo();
	}

	/// <summary>A text editor with buttons at its side; a click raises ButtonClick.</summary>
	public class ButtonEdit : TextEdit
	{
		readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };

		public ButtonEdit()
		{
			Controls.Add(buttons);
			buttons.SendToBack();
			Properties.Buttons.Changed += (s, e) => BuildButtons();
			BuildButtons();
		}

		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
		public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

		protected override void OnPropertiesChanged(object sender, EventArgs e)
		{
			base.OnPropertiesChanged(sender, e);
			if (base.Properties is RepositoryItemButtonEdit p)
			{
				p.Buttons.Changed -= ButtonsChanged; p.Buttons.Changed += ButtonsChanged;
				BuildButtons();
				// An editor whose style is HideTextEditor only gets a read-only box here, while
				// DevExpress hides the text box for that style.
				if (MaskBox != null) MaskBox.ReadOnly = p.ReadOnly || p.TextEditStyle != TextEditStyles.Standard;
			}
		}

		void ButtonsChanged(object s, EventArgs e) { BuildButtons(); }

		protected override void ApplyReadOnly(bool readOnly)
		{
			base.ApplyReadOnly(readOnly || (base.Properties is RepositoryItemButtonEdit p && p.TextEditStyle != TextEditStyles.Standard));
		}

		void BuildButtons()
		{
			if (buttons == null || !(base.Properties is RepositoryItemButtonEdit p)) return;
			buttons.Controls.Clear();
			foreach (EditorButton b in p.Buttons)
			{
				if (!b.Visible) continue;
				var btn = new EditorButtonControl(b) { Enabled = b.Enabled, Width = b.Width > 0 ? b.Width : 18, Height = 20, Margin = Padding.Empty, TabStop = false };
				btn.Click += (s, e) => PerformClick(b);
				if (!string.IsNullOrEmpty(b.ToolTip)) BaseControl.SetTip(btn, b.ToolTip);
				buttons.Controls.Add(btn);
			}
		}

		public event ButtonPressedEventHandler ButtonClick, ButtonPressed;

		public void PerformClick(EditorButton button)
		{
			if (button == null || !Enabled) return;
			var e = new ButtonPressedEventArgs(button);
			OnButtonPressed(e);
			OnClickButton(e);
		}

		protected virtual void OnButtonPressed(ButtonPressedEventArgs e) { ButtonPressed?.Invoke(this, e); Properties.RaiseButtonPressed(this, e); }
		protected virtual void OnClickButton(ButtonPressedEventArgs e) { ButtonClick?.Invoke(this, e); Properties.RaiseButtonClick(this, e); }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor && e.Button == MouseButtons.Left) OnTextAreaClick();
		}
		protected virtual void OnTextAreaClick() { }
		protected override BaseEditViewInfo CreateViewInfo() => new ButtonEditViewInfo(this);
		public new ButtonEditViewInfo GetViewInfo() => (ButtonEditViewInfo)CreateViewInfo();
	}

	/// <summary>The WinForms button showing an EditorButton: its caption or image, else a glyph for its kind.</summary>
	class EditorButtonControl : Button
	{
		readonly EditorButton button;
		public EditorButtonControl(EditorButton b) { button = b; Text = b.Caption; Image = b.Image; }
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!string.IsNullOrEmpty(button.Caption) || button.Image != null) return;
			var r = ClientRectangle;
			var k = button.Kind;
			if (k == ButtonPredefines.Combo || k == ButtonPredefines.DropDown || k == ButtonPredefines.Down || k == ButtonPredefines.SpinDown || k == ButtonPredefines.Up || k == ButtonPredefines.SpinUp)
			{
				int cx = r.Width / 2, cy = r.Height / 2;
				var pts = k == ButtonPredefines.Up || k == ButtonPredefines.SpinUp ? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 2) } : new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
				using (var br = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText)) e.Graphics.FillPolygon(br, pts);
				return;
			}
			string t = k == ButtonPredefines.Delete || k == ButtonPredefines.Close || k == ButtonPredefines.Clear ? "x" : k == ButtonPredefines.Plus ? "+" : k == ButtonPredefines.Minus ? "-" : k == ButtonPredefines.OK ? "OK" : "...";
			TextRenderer.DrawText(e.Graphics, t, Font, r, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}

	/// <summary>A button editor whose drop-down button opens a popup control under it.</summary>
	public class PopupBaseEdit : ButtonEdit
	{
		ToolStripDropDown dropDown;
		Control popupContent;

		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupBase();
		public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
		public bool IsPopupOpen => dropDown != null && dropDown.Visible;
		public event CancelEventHandler QueryPopUp, QueryCloseUp;
		public event EventHandler Popup;
		public event CloseUpEventHandler CloseUp;
		public event ClosedEventHandler Closed;

		protected override void OnClickButton(ButtonPressedEventArgs e)
		{
			base.OnClickButton(e);
			if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown) { if (IsPopupOpen) ClosePopup(); else ShowPopup(); }
		}

		protected override void OnTextAreaClick() { if (Properties.ShowDropDown != ShowDropDown.Never && !IsPopupOpen) ShowPopup(); }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled) return;
			if ((e.KeyCode == Keys.Down && e.Alt) || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; }
			else if (e.KeyCode == Keys.Escape && IsPopupOpen) { CancelPopup(); e.Handled = true; }
		}

		/// <summary>The control shown in the popup; built each time it opens.</summary>
		protected virtual Control CreatePopupControl() => null;
		/// <summary>The value the popup holds when it closes with acceptance.</summary>
		protected virtual object GetPopupValue(Control popup) => EditValue;

		public virtual void ShowPopup()
		{
			if (IsPopupOpen || (ReadOnly && Properties.AllowDropDownWhenReadOnly != DefaultBoolean.True) || !Enabled) return;
			var ce = new CancelEventArgs();
			QueryPopUp?.Invoke(this, ce); Properties.RaiseQueryPopUp(this, ce);
			if (ce.Cancel) return;
			popupContent = CreatePopupControl();
			if (popupContent == null) return;
			if (!(popupContent is PopupContainerControl)) popupContent.Font = Font;
			var size = Properties.PopupFormSize;
			if (size.Width <= 0) size.Width = Math.Max(Width, popupContent.Width);
			if (size.Height <= 0) size.Height = popupContent.Height > 0 ? popupContent.Height : 200;
			popupContent.Size = size;
			var host = new ToolStripControlHost(popupContent) { AutoSize = false, Size = size, Margin = Padding.Empty, Padding = Padding.Empty };
			dropDown = new ToolStripDropDown { AutoClose = Properties.CloseOnOuterMouseClick, Padding = Padding.Empty };
			dropDown.Items.Add(host);
			dropDown.Closed += (s, e) => OnPopupClosed();
			dropDown.Show(this, new Point(0, Height));
			popupContent.Focus();
			Popup?.Invoke(this, EventArgs.Empty); Properties.RaisePopup(this);
		}

		bool accept;
		/// <summary>Closes the popup, taking its value.</summary>
		public virtual void ClosePopup() { if (!IsPopupOpen) return; accept = true; CloseDropDown(); }
		public void CancelPopup() { if (!IsPopupOpen) return; accept = false; CloseDropDown(); }

		void CloseDropDown()
		{
			var ce = new CancelEventArgs();
			QueryCloseUp?.Invoke(this, ce); Properties.RaiseQueryCloseUp(this, ce);
			if (ce.Cancel) return;
			dropDown.Close();
		}

		void OnPopupClosed()
		{
			var content = popupContent;
			var dd = dropDown;
			dropDown = null; popupContent = null;
			var e = new CloseUpEventArgs(accept ? GetPopupValue(content) : EditValue, accept);
			CloseUp?.Invoke(this, e); Properties.RaiseCloseUp(this, e);
			// a pick shows its value's text at once (the box showed it only once the focus left)
			if (e.AcceptValue && SetEditValue(e.Value, true)) UpdateDisplay();
			var ce = new ClosedEventArgs(accept ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
			Closed?.Invoke(this, ce); Properties.RaiseClosed(this, ce);
			accept = false;
			// the drop-down is not disposed: Mono's modal loop of an open dialog may still reach its handle
			if (dd != null) dd.Items.Clear();
			Focus();
		}
	}

	public class DateEdit : PopupBaseEdit
	{
		public DateEdit() { Size = new Size(100, 20); }
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
		public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

		public DateTime DateTime
		{
			get => EditValue is DateTime d ? d : Properties.NullDate is DateTime n ? n : DateTime.MinValue;
			set => EditValue = value;
		}

		protected override Control CreatePopupControl()
		{
			// A WinForms MonthCalendar stands in for the DevExpress calendar. That calendar has
			// its own Today and Clear buttons, which are not built here. A date outside the
			// MonthCalendar's range is not selected.
			var cal = new MonthCalendar { MaxSelectionCount = 1, ShowToday = Properties.ShowToday, ShowWeekNumbers = Properties.ShowWeekNumbers };
			if (EditValue is DateTime d && d > cal.MinDate && d < cal.MaxDate) cal.SetDate(d);
			cal.DateSelected += (s, e) => ClosePopup();
			cal.Size = cal.GetPreferredSize(Size.Empty);
			return cal;
		}

		protected override object GetPopupValue(Control popup) => popup is MonthCalendar c ? (object)c.SelectionStart.Date : EditValue;
		protected override bool SpinsOnArrows => false;
	}

	public class ComboBoxEdit : PopupBaseEdit
	{
		int selectedIndex = -1;
		public ComboBoxEdit() { HookItems(); }
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();
		public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

		void HookItems() { Properties.Items.Changed -= ItemsChanged; Properties.Items.Changed += ItemsChanged; }
		void ItemsChanged(object s, EventArgs e) { SyncIndex(); }
		protected override void OnPropertiesChanged(object sender, EventArgs e) { base.OnPropertiesChanged(sender, e); if (base.Properties is RepositoryItemComboBox) HookItems(); }

		public event EventHandler SelectedIndexChanged, SelectedValueChanged;

		public int SelectedIndex
		{
			get => selectedIndex;
			set { if (value < -1 || value >= Properties.Items.Count) value = -1; EditValue = value < 0 ? null : ItemValue(Properties.Items[value]); }
		}

		public object SelectedItem
		{
			get => selectedIndex < 0 ? null : Properties.Items[selectedIndex];
			set { int i = Properties.Items.IndexOf(value); if (i >= 0) SelectedIndex = i; else EditValue = value; }
		}

		protected virtual object ItemValue(object item) => item;

		protected virtual int FindIndex(object value)
		{
			for (int i = 0; i < Properties.Items.Count; i++)
			{
				var v = ItemValue(Properties.Items[i]);
				if (Equals(v, value) || (v != null && value != null && v.ToString() == value.ToString())) return i;
			}
			return -1;
		}

		void SyncIndex()
		{
			int i = FindIndex(EditValue);
			if (i == selectedIndex) return;
			selectedIndex = i;
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			SelectedValueChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseSelectedIndexChanged(this);
		}

		protected override void OnEditValueChanged() { SyncIndex(); base.OnEditValueChanged(); }

		protected override Control CreatePopupControl()
		{
			var list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
			foreach (var i in Properties.Items) list.Items.Add(i);
			list.SelectedIndex = selectedIndex;
			int rows = Math.Max(1, Math.Min(Properties.DropDownRows, Properties.Items.Count));
			list.Height = rows * list.ItemHeight + 4;
			list.Click += (s, e) => ClosePopup();
			list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ClosePopup(); };
			return list;
		}

		protected override object GetPopupValue(Control popup) => popup is ListBox l && l.SelectedIndex >= 0 ? ItemValue(Properties.Items[l.SelectedIndex]) : EditValue;

		protected override void OnTextTyped()
		{
			if (Properties.TextEditStyle == TextEditStyles.Standard) base.OnTextTyped();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || IsPopupOpen || ReadOnly || e.Modifiers != Keys.None) return;
			if (e.KeyCode == Keys.Down && selectedIndex < Properties.Items.Count - 1) { SelectedIndex = selectedIndex + 1; e.Handled = true; }
			else if (e.KeyCode == Keys.Up && selectedIndex > 0) { SelectedIndex = selectedIndex - 1; e.Handled = true; }
		}
	}

	public class ImageComboBoxEdit : ComboBoxEdit
	{
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemImageComboBox();
		public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
		/// <summary>
		/// The popup ListBox shows items as text only, with no image, while the DevExpress image
		/// combo box draws each item's image.
		/// </summary>
		protected override object ItemValue(object item) => item is ImageComboBoxItem i ? i.Value : item;
	}

	/// <summary>A lookup editor: EditValue is a ValueMember value of a DataSource row; the row's DisplayMember is shown.</summary>
	public class LookUpEditBase : PopupBaseEdit
	{
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEditBase();
		public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;

		public object GetSelectedDataRow() => Properties.GetRowByKeyValue(EditValue);
		// the rows or members set after the value (a form fills the lookup later) show the value's row text
		protected override void OnPropertiesChanged(object sender, EventArgs e) { base.OnPropertiesChanged(sender, e); if (MaskBox != null) UpdateDisplay(); }
		public object ItemIndex { get { int i = Properties.GetRows().IndexOf(GetSelectedDataRow()); return i; } }

		protected override void OnTextTyped()
		{
			if (Properties.TextEditStyle != TextEditStyles.Standard) return;
			base.OnTextChanged(EventArgs.Empty);
			string t = MaskBox.Text;
			foreach (var r in Properties.GetRows())
				if (string.Equals(Properties.GetRowText(r), t, StringComparison.CurrentCultureIgnoreCase)) { SetEditValue(Properties.GetKeyValue(r), true); return; }
			if (t.Length == 0) SetEditValue(null, true);
		}

		protected override Control CreatePopupControl()
		{
			var list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
			var rows = Properties.GetRows();
			foreach (var r in rows) list.Items.Add(new RowItem(r, PopupRowText(r)));
			var sel = GetSelectedDataRow();
			if (sel != null) list.SelectedIndex = rows.IndexOf(sel);
			// The list is capped at ten rows here, while the DevExpress lookup sizes its drop-down
			// by its DropDownRows setting.
			list.Height = Math.Max(1, Math.Min(10, rows.Count)) * list.ItemHeight + 4;
			list.Click += (s, e) => ClosePopup();
			list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ClosePopup(); };
			return list;
		}

		protected virtual string PopupRowText(object row) => Properties.GetRowText(row);

		protected override object GetPopupValue(Control popup) => popup is ListBox l && l.SelectedItem is RowItem ri ? Properties.GetKeyValue(ri.Row) : EditValue;

		class RowItem
		{
			public RowItem(object row, string text) { Row = row; Text = text; }
			public object Row; public string Text;
			public override string ToString() => Text;
		}
	}

	public class LookUpEdit : LookUpEditBase
	{
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();
		public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
		/// <summary>
		/// The DevExpress lookup popup is a grid with a column for each visible column and a header
		/// row. Here each row is one ListBox line, with the visible columns' values joined by two
		/// spaces and no header.
		/// </summary>
		protected override string PopupRowText(object row)
		{
			if (Properties.Columns.Count == 0) return base.PopupRowText(row);
			var parts = new System.Collections.Generic.List<string>();
			foreach (var c in Properties.Columns) if (c.Visible) parts.Add(Convert.ToString(RepositoryItemLookUpEditBase.GetMember(row, c.FieldName)));
			return string.Join("  ", parts);
		}
	}

	/// <summary>A lookup whose popup is a grid view (Properties.View, from the XtraGrid piece); a list shows the rows meanwhile.</summary>
	public partial class GridLookUpEditBase : LookUpEditBase
	{
		/// <summary>Set by the XtraGrid piece: the grid shown as popup, and the key value chosen in it.</summary>
		internal static Func<GridLookUpEditBase, Control> GridPopup;
		internal static Func<GridLookUpEditBase, Control, object> GridPopupValue;
		protected override Control CreatePopupControl() => GridPopup?.Invoke(this) ?? base.CreatePopupControl();
		protected override object GetPopupValue(Control popup) => GridPopupValue != null && !(popup is ListBox) ? GridPopupValue(this, popup) : base.GetPopupValue(popup);
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemGridLookUpEditBase();
		public new RepositoryItemGridLookUpEditBase Properties => (RepositoryItemGridLookUpEditBase)base.Properties;
	}

	public partial class GridLookUpEdit : GridLookUpEditBase
	{
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemGridLookUpEdit();
		public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
	}

	public partial class SearchLookUpEdit : GridLookUpEditBase
	{
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSearchLookUpEdit();
		public new RepositoryItemSearchLookUpEdit Properties => (RepositoryItemSearchLookUpEdit)base.Properties;
	}

	/// <summary>An editor whose popup is a PopupContainerControl the form designs.</summary>
	public class PopupContainerEdit : PopupBaseEdit
	{
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupContainerEdit();
		public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;

		protected override Control CreatePopupControl()
		{
			var c = Properties.PopupControl;
			if (c == null) return null;
			c.OwnerEdit = this;
			c.Parent?.Controls.Remove(c);
			// The popup shows the control at its location: the designer's place on the form is outside it.
			c.Location = Point.Empty;
			c.Visible = true;
			return c;
		}

		protected override object GetPopupValue(Control popup)
		{
			var e = new QueryResultValueEventArgs { Value = EditValue };
			Properties.RaiseQueryResultValue(this, e);
			return e.Value;
		}
	}

	public class PopupContainerControl : PanelControl
	{
		public PopupContainerEdit OwnerEdit { get; internal set; }
		public PopupContainerControl() { Visible = false; }
	}

	public class SpinEdit : ButtonEdit
	{
		/// <summary>
		/// Clearing the buttons leaves the editor with no spin buttons, unlike the DevExpress
		/// SpinEdit, which shows up and down buttons. Here the value spins only by mouse wheel and
		/// the Up and Down keys.
		/// </summary>
		public SpinEdit() { Properties.Buttons.Clear(); }
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();
		public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

		public decimal Value
		{
			get { try { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); } catch (FormatException) { return 0m; } }
			set => EditValue = Clamp(value);
		}

		decimal Clamp(decimal v)
		{
			if (Properties.MaxValue != 0 || Properties.MinValue != 0) v = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v));
			return Properties.IsFloatValue ? v : Math.Round(v);
		}

		public override object EditValue { get => base.EditValue; set => base.EditValue = value is string s ? Properties.Mask.Parse(s) : value; }
		protected override bool SpinsOnArrows => true;
		protected override void OnSpin(SpinEventArgs e) { base.OnSpin(e); if (!e.Handled) Value += e.IsSpinUp ? Properties.Increment : -Properties.Increment; }
		public event EventHandler ValueChanged;
		protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>
	/// No popup control is built, so CreatePopupControl gives null and ShowPopup returns without
	/// opening anything. The DevExpress CalcEdit drops down a calculator instead.
	/// </summary>
	public class CalcEdit : PopupBaseEdit
	{
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCalcEdit();
		public decimal Value { get => EditValue == null ? 0m : Convert.ToDecimal(EditValue); set => EditValue = value; }
	}

	/// <summary>A colour editor: the drop-down button opens a colour dialog.</summary>
	public class ColorPickEdit : PopupBaseEdit
	{
		public ColorPickEdit() { Properties.TextEditStyle = TextEditStyles.DisableTextEditor; }
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemColorPickEdit();
		public new RepositoryItemColorPickEdit Properties => (RepositoryItemColorPickEdit)base.Properties;
		public Color Color { get => EditValue is Color c ? c : Color.Empty; set => EditValue = value; }
		/// <summary>
		/// This stub opens the system colour dialog modally in place of the DevExpress drop-down
		/// colour palette. Because base ShowPopup is not called, QueryPopUp, Popup, CloseUp and
		/// Closed are never raised. A pick is stored only when the dialog returns OK.
		/// </summary>
		public override void ShowPopup()
		{
			using (var d = new ColorDialog { Color = Color })
				if (d.ShowDialog(FindForm()) == DialogResult.OK) SetEditValue(d.Color, true);
		}
		protected override void UpdateDisplay() { base.UpdateDisplay(); MaskBox.BackColor = Color.IsEmpty ? SystemColors.Window : Color; }
		public override string GetDisplayText(object value) => value is Color c ? (c.IsNamedColor ? c.Name : $"{c.R}, {c.G}, {c.B}") : "";
	}

	public class BreadCrumbNode
	{
		public BreadCrumbNode() { }
		public BreadCrumbNode(string caption, object value) { Caption = caption; Value = value; }
		public string Caption { get; set; }
		public object Value { get; set; }
		public BreadCrumbNodeCollection ChildNodes { get; } = new BreadCrumbNodeCollection();
	}
	public class BreadCrumbNodeCollection : CollectionBase
	{
		public BreadCrumbNode this[int i] => (BreadCrumbNode)List[i];
		public int Add(BreadCrumbNode n) => List.Add(n);
		public void AddRange(BreadCrumbNode[] nodes) { foreach (var n in nodes) List.Add(n); }
	}
}
