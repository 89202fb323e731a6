// Stand-in for DevExpress WinForms (not served): editor buttons, item collections, event args and enums, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>
	/// Enums, item and button collections, and event argument types for the editors. The
	/// collections raise Changed after each edit so that owners can refresh. ComboBoxItemCollection
	/// holds that notice back while its lock count is above zero. Value lookups in image combo and
	/// radio group items go through ValueMatch, which treats equal integral numbers and enums as
	/// the same value.
	/// </summary>
	public enum ButtonPredefines { Glyph, Ellipsis, Combo, Delete, OK, Close, Right, Left, Up, Down, Plus, Minus, Undo, Redo, Search, Clear, DropDown, SpinUp, SpinDown }
	[Flags] public enum CheckStyles { Standard = 0, Style1 = 1, Style2 = 2, Style3 = 4, Style4 = 8, Style5 = 16, Style6 = 32, Style7 = 64, Style8 = 128, Style9 = 256, Style10 = 512, Style11 = 1024, Style12 = 2048, Style13 = 4096, Style14 = 8192, Style15 = 16384, Style16 = 32768, Radio = 65536, UserDefined = 131072, Inactive = 262144 }
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
	public enum ShowDropDown { SingleClick, DoubleClick, Never }
	public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }
	public enum CameraMenuItemVisibility { Auto, Enabled, Disabled }
	public enum BestFitMode { None, BestFit, BestFitResizePopup }
	public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
	public enum PictureStoreMode { Default, Image, ByteArray }
	public enum StyleIndeterminate { Grayed, Checked, Unchecked, Inactive }
	public enum PopupCloseMode { Normal, Immediate, Cancel, CloseUpKey, ButtonClick }

	/// <summary>Item values match when equal, or when both are integral numbers or enums of the same number.</summary>
	static class ValueMatch
	{
		public static bool Same(object a, object b)
		{
			if (Equals(a, b)) return true;
			if (a == null || b == null || a is DBNull || b is DBNull) return false;
			return IsIntegral(a) && IsIntegral(b) && Convert.ToInt64(a) == Convert.ToInt64(b);
		}
		static bool IsIntegral(object o) { var t = o.GetType(); if (t.IsEnum) return true; switch (Type.GetTypeCode(t)) { case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: return true; default: return false; } }
	}

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		/// <summary>
		/// The imageLocation, appearance and enableImageTransparency arguments are dropped here,
		/// while the DevExpress EditorButton keeps them on the button.
		/// </summary>
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
			ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
			object tag, SuperToolTip superTip, bool enableImageTransparency)
		{
			Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
			Image = image; Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
		}
		internal EditorButtonCollection Collection;
		internal bool IsDefault;
		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; } = "";
		public int Width { get; set; } = -1;
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public bool IsLeft { get; set; }
		public Image Image { get; set; }
		public KeyShortcut Shortcut { get; set; }
		public string ToolTip { get; set; }
		public object Tag { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public int Index => Collection == null ? -1 : Collection.IndexOf(this);
	}

	public class EditorButtonCollection : CollectionBase
	{
		public event EventHandler Changed;
		public EditorButton this[int index] => (EditorButton)List[index];
		public int Add(EditorButton b) { b.Collection = this; int i = List.Add(b); Changed?.Invoke(this, EventArgs.Empty); return i; }
		/// <summary>Adds buttons; a designer's list replaces the default button a new editor starts with.</summary>
		public void AddRange(EditorButton[] buttons)
		{
			if (List.Count > 0 && ((EditorButton)List[List.Count - 1]).IsDefault) { List.Clear(); }
			foreach (var b in buttons) { b.Collection = this; List.Add(b); }
			Changed?.Invoke(this, EventArgs.Empty);
		}
		internal void AddDefault(EditorButton b) { b.IsDefault = true; Add(b); }
		public void Insert(int index, EditorButton b) { b.Collection = this; List.Insert(index, b); Changed?.Invoke(this, EventArgs.Empty); }
		public void Remove(EditorButton b) { List.Remove(b); Changed?.Invoke(this, EventArgs.Empty); }
		public int IndexOf(EditorButton b) => List.IndexOf(b);
		public bool Contains(EditorButton b) => List.Contains(b);
		protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
		public EditorButton this[ButtonPredefines kind] { get { foreach (EditorButton b in List) if (b.Kind == kind) return b; return null; } }
	}

	/// <summary>Items of a combo box: plain objects, with change notice for the owner.</summary>
	public class ComboBoxItemCollection : CollectionBase
	{
		int lockCount;
		public event EventHandler Changed;
		public object this[int index] { get => List[index]; set { List[index] = value; Notify(); } }
		public int Add(object item) { int i = List.Add(item); Notify(); return i; }
		public void AddRange(IEnumerable items) { lockCount++; foreach (var i in items) List.Add(i); lockCount--; Notify(); }
		public void AddRange(object[] items) { AddRange((IEnumerable)items); }
		public void Insert(int index, object item) { List.Insert(index, item); Notify(); }
		public void Remove(object item) { List.Remove(item); Notify(); }
		public int IndexOf(object item) => List.IndexOf(item);
		public bool Contains(object item) => List.Contains(item);
		public void BeginUpdate() { lockCount++; }
		public void EndUpdate() { lockCount--; Notify(); }
		protected override void OnClearComplete() { Notify(); }
		protected override void OnRemoveComplete(int index, object value) { Notify(); }
		protected void Notify() { if (lockCount == 0) Changed?.Invoke(this, EventArgs.Empty); }
	}

	public class ImageComboBoxItem
	{
		public ImageComboBoxItem() { }
		public ImageComboBoxItem(object value) { Value = value; Description = Convert.ToString(value); }
		public ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
		public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }
		public ImageComboBoxItem(object value, int imageIndex) : this(value) { ImageIndex = imageIndex; }
		public string Description { get; set; }
		public object Value { get; set; }
		public int ImageIndex { get; set; } = -1;
		public override string ToString() => Description;
	}

	public class ImageComboBoxItemCollection : ComboBoxItemCollection
	{
		public new ImageComboBoxItem this[int index] => (ImageComboBoxItem)List[index];
		public void AddRange(ImageComboBoxItem[] items) { base.AddRange(items); }
		public ImageComboBoxItem GetItem(object value)
		{
			foreach (ImageComboBoxItem i in List) if (ValueMatch.Same(i.Value, value)) return i;
			return null;
		}
		public void AddEnum(Type enumType) { foreach (var v in Enum.GetValues(enumType)) Add(new ImageComboBoxItem(v.ToString(), v)); }
		public void AddEnum<T>() { AddEnum(typeof(T)); }
	}

	public class RadioGroupItem
	{
		public RadioGroupItem() { }
		public RadioGroupItem(object value, string description) { Value = value; Description = description; }
		public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
		public RadioGroupItem(object value, string description, bool enabled, object tag) : this(value, description, enabled) { Tag = tag; }
		public object Value { get; set; }
		public string Description { get; set; }
		public bool Enabled { get; set; } = true;
		public object Tag { get; set; }
		public override string ToString() => Description;
	}

	public class RadioGroupItemCollection : CollectionBase
	{
		public event EventHandler Changed;
		public RadioGroupItem this[int index] => (RadioGroupItem)List[index];
		public int Add(RadioGroupItem item) { int i = List.Add(item); Changed?.Invoke(this, EventArgs.Empty); return i; }
		public void AddRange(RadioGroupItem[] items) { foreach (var i in items) List.Add(i); Changed?.Invoke(this, EventArgs.Empty); }
		public int GetItemIndexByValue(object value) { for (int i = 0; i < List.Count; i++) if (ValueMatch.Same(this[i].Value, value)) return i; return -1; }
		public int IndexOf(RadioGroupItem item) => List.IndexOf(item);
		protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
		/// <summary>
		/// BeginUpdate does nothing in this stub, so Add and AddRange still raise Changed at once
		/// inside an update, unlike DevExpress, which holds change notices until the matching
		/// EndUpdate.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() { Changed?.Invoke(this, EventArgs.Empty); }
	}

	public class LookUpColumnInfo
	{
		public LookUpColumnInfo() { }
		public LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
		public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
		public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
		public string FieldName { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
		public bool Visible { get; set; } = true;
	}
	public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
	{
		public LookUpColumnInfo this[string fieldName] => Find(c => c.FieldName == fieldName);
	}

	public class ListBoxItem
	{
		public ListBoxItem() { }
		public ListBoxItem(object value) { Value = value; }
		public ListBoxItem(object value, object tag) { Value = value; Tag = tag; }
		public object Value { get; set; }
		public object Tag { get; set; }
		public override string ToString() => Convert.ToString(Value);
	}

	public class CheckedListBoxItem : ListBoxItem
	{
		public CheckedListBoxItem() { }
		public CheckedListBoxItem(object value) : base(value) { }
		public CheckedListBoxItem(object value, string description) : base(value) { Description = description; }
		public CheckedListBoxItem(object value, bool isChecked) : base(value) { CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
		public CheckedListBoxItem(object value, string description, CheckState state) : this(value, description) { CheckState = state; }
		public string Description { get; set; }
		CheckState state;
		internal CheckedListBoxControl Owner;
		int Index => Owner == null ? -1 : Owner.BaseItems.IndexOf(this);
		/// <summary>In a list, the list's check mark of this item.</summary>
		public CheckState CheckState
		{
			get => Index < 0 ? state : Owner.GetItemCheckState(Index);
			set { state = value; if (Index >= 0) Owner.SetItemCheckState(Index, value); }
		}
		public bool Enabled { get; set; } = true;
		public override string ToString() => Description ?? base.ToString();
	}

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; }
	}
	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
		public ChangingEventArgs(object oldValue, object newValue, bool cancel) : base(cancel) { OldValue = oldValue; NewValue = newValue; }
		public object OldValue { get; }
		public object NewValue { get; set; }
	}
	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public class InvalidValueExceptionEventArgs : EventArgs
	{
		public InvalidValueExceptionEventArgs(string errorText, Exception exception, object value) { ErrorText = errorText; Exception = exception; Value = value; }
		public string ErrorText { get; set; }
		public Exception Exception { get; }
		public object Value { get; }
		public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
	}
	public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

	public class BaseContainerValidateEditorEventArgs : EventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
		public object Value { get; set; }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; }
	}
	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

	public class ItemCheckEventArgs : EventArgs
	{
		public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
		public int Index { get; }
		public CheckState State { get; }
	}
	public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

	public class ItemCheckingEventArgs : CancelEventArgs
	{
		public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
		public int Index { get; }
		public CheckState NewValue { get; set; }
		public CheckState OldValue { get; }
	}
	public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

	public class CustomDisplayTextEventArgs : EventArgs
	{
		public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}
	public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

	public class ConvertEditValueEventArgs : EventArgs
	{
		public ConvertEditValueEventArgs(object value) { Value = value; }
		public object Value { get; set; }
		public bool Handled { get; set; }
	}
	public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

	public class SpinEventArgs : HandledEventArgs
	{
		public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }
		public bool IsSpinUp { get; set; }
	}
	public delegate void SpinEventHandler(object sender, SpinEventArgs e);

	public class BeforeShowMenuEventArgs : EventArgs
	{
		public BeforeShowMenuEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu, Point location) { Menu = menu; Location = location; }
		public DevExpress.Utils.Menu.DXPopupMenu Menu { get; }
		public Point Location { get; }
		public bool RestoreMenu { get; set; }
	}
	public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);

	public class CloseUpEventArgs : EventArgs
	{
		public CloseUpEventArgs(object value, bool accept) { Value = value; AcceptValue = accept; }
		public object Value { get; set; }
		public bool AcceptValue { get; set; }
	}
	public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

	public class ClosedEventArgs : EventArgs
	{
		public ClosedEventArgs(PopupCloseMode mode) { CloseMode = mode; }
		public PopupCloseMode CloseMode { get; }
	}
	public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}
