// Stand-in for DevExpress WinForms (not served): appearance objects, written from the callers; WinForms draws.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { True, False, Default }
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, Wrap, NoWrap }
	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
	public enum HKeyPrefix { Default, None, Show, Hide }
	public enum FormatType { None, Numeric, DateTime, Custom }
	public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

	public class AppearanceOptions
	{
		internal Action Changed;
		bool useFont, useForeColor, useBackColor, useTextOptions, useBorderColor, useImage;
		public bool UseFont { get { return useFont; } set { useFont = value; Changed?.Invoke(); } }
		public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; Changed?.Invoke(); } }
		public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; Changed?.Invoke(); } }
		public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; Changed?.Invoke(); } }
		/// <summary>
		/// Unlike the options above, UseBorderColor and UseImage raise no Changed. DevExpress
		/// raises Changed for every option.
		/// </summary>
		public bool UseBorderColor { get { return useBorderColor; } set { useBorderColor = value; } }
		public bool UseImage { get { return useImage; } set { useImage = value; } }
		public bool UseImageAlign { get; set; }
	}

	public class TextOptions
	{
		internal Action Changed;
		HorzAlignment h; VertAlignment v; WordWrap w; Trimming t;
		public HorzAlignment HAlignment { get { return h; } set { h = value; Changed?.Invoke(); } }
		public VertAlignment VAlignment { get { return v; } set { v = value; Changed?.Invoke(); } }
		public WordWrap WordWrap { get { return w; } set { w = value; Changed?.Invoke(); } }
		public Trimming Trimming { get { return t; } set { t = value; Changed?.Invoke(); } }
		public HKeyPrefix HotkeyPrefix { get; set; }
		public bool RightToLeft { get; set; }
		public static StringFormat DefaultStringFormat { get { return new StringFormat(); } }

		public StringFormat GetStringFormat()
		{
			var f = new StringFormat();
			f.Alignment = h == HorzAlignment.Center ? StringAlignment.Center : h == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
			f.LineAlignment = v == VertAlignment.Top ? StringAlignment.Near : v == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
			if (w != WordWrap.Wrap) f.FormatFlags |= StringFormatFlags.NoWrap;
			// Only the wrap choice and Word trimming reach the StringFormat. The other Trimming
			// values and HotkeyPrefix leave the defaults of StringFormat, whereas DevExpress maps
			// them all.
			if (t == Trimming.Word) f.Trimming = StringTrimming.Word;
			return f;
		}

		public ContentAlignment ToContentAlignment()
		{
			int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
			int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
			return (ContentAlignment)(1 << (row * 4 + col));
		}

		public HorizontalAlignment ToHorizontalAlignment()
		{
			return h == HorzAlignment.Center ? HorizontalAlignment.Center : h == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
		}
	}

	/// <summary>Colours, font and text options of a part of a control; owners apply them on Changed.</summary>
	public class AppearanceObject : IDisposable
	{
		Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
		Font font;
		public event EventHandler Changed;
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();

		public AppearanceObject() { Options.Changed = TextOptions.Changed = OnChanged; }
		public AppearanceObject(object owner) : this() { }
		public AppearanceObject(AppearanceDefault d) : this() { if (d == null) return; if (!d.ForeColor.IsEmpty) ForeColor = d.ForeColor; if (!d.BackColor.IsEmpty) BackColor = d.BackColor; if (d.Font != null) Font = d.Font; }
		public AppearanceObject(AppearanceObject source) : this() { if (source != null) Assign(source); }

		protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

		public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
		public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; Options.UseFont = value != null; } }
		public Image Image { get; set; }
		public object ImageList { get; set; }
		public int ImageIndex { get; set; } = -1;
		public void FillRectangle(Drawing.GraphicsCache cache, Rectangle bounds) { using (var b = new SolidBrush(backColor.IsEmpty ? SystemColors.Window : backColor)) cache.Graphics.FillRectangle(b, bounds); }
		public Brush GetForeBrush(Drawing.GraphicsCache cache) => new SolidBrush(GetForeColor());
		public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;
		public float FontSizeDelta { get; set; }
		public FontStyle FontStyleDelta { get; set; }

		public void Assign(AppearanceObject source)
		{
			backColor = source.backColor; backColor2 = source.backColor2; foreColor = source.foreColor;
			borderColor = source.borderColor; font = source.font; Image = source.Image;
			Options.UseFont = source.Options.UseFont; Options.UseForeColor = source.Options.UseForeColor;
			Options.UseBackColor = source.Options.UseBackColor; Options.UseBorderColor = source.Options.UseBorderColor;
			Options.UseImage = source.Options.UseImage; Options.UseTextOptions = source.Options.UseTextOptions;
			TextOptions.HAlignment = source.TextOptions.HAlignment; TextOptions.VAlignment = source.TextOptions.VAlignment;
			TextOptions.WordWrap = source.TextOptions.WordWrap; TextOptions.Trimming = source.TextOptions.Trimming;
			OnChanged();
		}

		public void Reset()
		{
			// Trimming, HotkeyPrefix, RightToLeft, UseBorderColor, UseImage, ImageAlign and the
			// image list settings survive this Reset. DevExpress restores every property to its
			// default.
			backColor = backColor2 = foreColor = borderColor = Color.Empty; font = null; Image = null;
			Options.UseFont = Options.UseForeColor = Options.UseBackColor = Options.UseTextOptions = false;
			TextOptions.HAlignment = HorzAlignment.Default; TextOptions.VAlignment = VertAlignment.Default;
			TextOptions.WordWrap = WordWrap.Default;
		}

		public object Clone() { return new AppearanceObject(this); }

		public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }
		public StringFormat GetStringFormat(TextOptions defaults) { return Options.UseTextOptions || defaults == null ? TextOptions.GetStringFormat() : defaults.GetStringFormat(); }
		public SizeF CalcTextSize(Drawing.GraphicsCache cache, StringFormat format, string text, int width)
		{
			return cache.Graphics.MeasureString(text ?? "", Font, width > 0 ? width : int.MaxValue, format);
		}
		public Font GetFont() { return Font; }
		public Color GetForeColor() { return foreColor.IsEmpty ? SystemColors.ControlText : foreColor; }

		public Size CalcTextSizeInt(Graphics g, string text, int width)
		{
			return Size.Ceiling(g.MeasureString(text ?? "", Font, width > 0 ? width : int.MaxValue, GetStringFormat()));
		}

		public SizeF CalcTextSize(Graphics g, string text, int width)
		{
			return g.MeasureString(text ?? "", Font, width > 0 ? width : int.MaxValue, GetStringFormat());
		}

		public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
		{
			using (var b = new SolidBrush(GetForeColor())) cache.Graphics.DrawString(text, Font, b, bounds, GetStringFormat());
		}

		public void DrawBackground(Drawing.GraphicsCache cache, Rectangle bounds)
		{
			if (backColor.IsEmpty) return;
			using (var b = new SolidBrush(backColor)) cache.Graphics.FillRectangle(b, bounds);
		}

		/// <summary>Applies the set parts of this appearance to a WinForms control.</summary>
		public void ApplyTo(Control c)
		{
			if (c == null) return;
			if (Options.UseFont && font != null) c.Font = font;
			if (Options.UseForeColor && !foreColor.IsEmpty) c.ForeColor = foreColor;
			if (Options.UseBackColor && !backColor.IsEmpty) try { c.BackColor = backColor; } catch (ArgumentException) { }
			if (Options.UseTextOptions)
			{
				if (c is Label l) l.TextAlign = TextOptions.ToContentAlignment();
				else if (c is ButtonBase bb) bb.TextAlign = TextOptions.ToContentAlignment();
				else if (c is TextBox tb) tb.TextAlign = TextOptions.ToHorizontalAlignment();
			}
		}

		public void Dispose() { }
	}

	public class SerializableAppearanceObject : AppearanceObject
	{
		public SerializableAppearanceObject() { }
	}

	public class AppearanceDefault
	{
		public Color ForeColor, BackColor, BorderColor;
		public Font Font;
		public HorzAlignment HAlignment;
		public AppearanceDefault() { }
		public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
		public AppearanceDefault(Color foreColor, Color backColor, HorzAlignment h) : this(foreColor, backColor) { HAlignment = h; }
		public Color BackColor2;
		public System.Drawing.Drawing2D.LinearGradientMode GradientMode;
		public AppearanceDefault(Color foreColor, Color backColor, Color borderColor, Color backColor2, System.Drawing.Drawing2D.LinearGradientMode mode) : this(foreColor, backColor) { BorderColor = borderColor; BackColor2 = backColor2; GradientMode = mode; }
	}

	public class FormatInfo
	{
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; } = "";
		public IFormatProvider Format { get; set; }

		public string GetDisplayText(object value)
		{
			if (value == null || value is DBNull) return "";
			if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
			try
			{
				string fs = FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
				return string.Format(Format, fs, value);
			}
			catch (FormatException) { return Convert.ToString(value); }
		}

		public void Assign(FormatInfo info) { FormatType = info.FormatType; FormatString = info.FormatString; Format = info.Format; }
	}
}
