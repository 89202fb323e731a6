// Stand-in for DevExpress WinForms (not served): text edit masks, written from the callers; typed text is checked and parsed, not masked as typed.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, TimeSpan, Custom }
	public enum AutoCompleteType { Default, None, Strong, Optimistic }

	/// <summary>A date editor's mask: its AutoComplete is set as a flag.</summary>
	public class DateEditMaskProperties : MaskProperties
	{
		public new bool AutoComplete { get => base.AutoComplete != AutoCompleteType.None; set => base.AutoComplete = value ? AutoCompleteType.Default : AutoCompleteType.None; }
	}

	public class MaskProperties
	{
		public MaskType MaskType { get; set; }
		public string EditMask { get; set; } = "";
		public bool UseMaskAsDisplayFormat { get; set; }
		public bool ShowPlaceHolders { get; set; } = true;
		public char PlaceHolder { get; set; } = '_';
		public bool SaveLiteral { get; set; } = true;
		public bool IgnoreMaskBlank { get; set; } = true;
		public AutoCompleteType AutoComplete { get; set; }
		public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;

		public void Assign(MaskProperties m)
		{
			MaskType = m.MaskType; EditMask = m.EditMask; UseMaskAsDisplayFormat = m.UseMaskAsDisplayFormat;
			ShowPlaceHolders = m.ShowPlaceHolders; PlaceHolder = m.PlaceHolder; AutoComplete = m.AutoComplete; Culture = m.Culture;
		}

		/// <summary>The value of typed text: a decimal for numeric masks, a date for date masks, else the text.</summary>
		public object Parse(string text)
		{
			switch (MaskType)
			{
				case MaskType.Numeric:
					if (string.IsNullOrWhiteSpace(text)) return null;
					string t = text.Replace(" ", "").Replace("\u00a0", "").Replace("%", "");
					if (decimal.TryParse(t, NumberStyles.Any, Culture ?? CultureInfo.CurrentCulture, out var d)) return d;
					if (decimal.TryParse(t.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d;
					return null;
				case MaskType.DateTime:
				case MaskType.DateTimeAdvancingCaret:
					if (string.IsNullOrWhiteSpace(text)) return null;
					return DateTime.TryParse(text, Culture ?? CultureInfo.CurrentCulture, DateTimeStyles.None, out var dt) ? (object)dt : null;
				default:
					return text;
			}
		}

		/// <summary>Whether the typed text fits the mask (regular expressions are matched whole; the other kinds parse).</summary>
		public bool IsValid(string text)
		{
			if (string.IsNullOrEmpty(text)) return true;
			switch (MaskType)
			{
				case MaskType.RegEx:
					try { return string.IsNullOrEmpty(EditMask) || Regex.IsMatch(text, "^(?:" + EditMask + ")$"); }
					catch (ArgumentException) { return true; }
				case MaskType.Numeric:
				case MaskType.DateTime:
				case MaskType.DateTimeAdvancingCaret:
					return Parse(text) != null;
				default: return true;
			}
		}
	}
}

namespace DevExpress.Data.Mask
{
	public class RegExpDateTimeMaskManager { }
}
