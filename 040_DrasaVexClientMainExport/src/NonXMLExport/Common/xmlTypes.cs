/*
 * Wraps a raw string value and formats it for output in ToString. xmlString escapes XML special
 * characters, and xmlDate and xmlDateTime convert to ISO-style text. xmlDecimal and xmlInteger
 * normalise numbers or fall back to a default when empty, xmlBoolean lowercases a parsed boolean,
 * and xmlYear passes through four-digit years. Text that cannot be parsed is generally returned as
 * stored. The static *Prop helpers create a wrapper into a ref field only while that field is
 * null, so the first value assigned wins and later calls return the cached object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using DrasaVex.Core;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder2;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Common {
	public  class xmlValue {

		protected string _value;

		public xmlValue(string value){
			// A null input is stored as "", so isEmpty and the ToString overrides see an empty
			// string instead of null.
			_value = value ?? string.Empty;
		}

		public string Value
		{
			get { return _value; }
		}

		public bool isEmpty
		{
			get { return string.IsNullOrEmpty(_value); }
		}
	}

	public class xmlString: xmlValue {
		private int? _minLength;
		private int? _maxLength;
		private int? _length;
		private string _pattern;
		
		private IList<string> _en;
		public IList<string> enumeration {
			get{
				// The list is created on first access and then reused.
				return this._en ?? (this._en = new List<string>());
			}
		}

		public override string ToString() {
			if (!string.IsNullOrEmpty(_value)) {
				// & is replaced first. Otherwise the & in the entities produced by the later
				// replacements would be escaped a second time. For example, a<b becomes a&lt;b.
				return _value.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("'", "&apos;").Replace("<", "&lt;").Replace(">","&gt;");
			}
			return _value;
		}

		public xmlString(string value): base(value) {}

		/// <summary>
		/// The length limits, pattern and enumeration are only stored. The ToString shown here does
		/// not check them.
		/// </summary>
		public static xmlString createString(string value
		                                     , int? minLength = null
		                                     , int? maxLength = null
		                                     , int? length = null
		                                     , string pattern = null
		                                     , params string[] enumeration){
			var str = new xmlString(value);
			str._minLength = minLength;
			str._maxLength = maxLength;
			str._length = length;
			str._pattern = pattern;
			// With no enumeration arguments the params array is empty, not null. Null arrives only
			// if null is passed explicitly.
			if(enumeration != null)
				enumeration.ForEach(p => str.enumeration.Add(p));
			return str;
		}

		/// <summary>
		/// If str already exists, value is ignored and the existing object is returned unchanged.
		/// </summary>
		public static xmlString strProp(ref xmlString str, string value){
			if(str == null)
				str = new xmlString(value);
			return str;
		}
		
		/// <summary>
		/// Unlike strProp, this creates nothing when value is null or empty, so str can stay null
		/// and null is returned.
		/// </summary>
		public static xmlString thenStrProp(ref xmlString str, string value){
			if(str == null && !string.IsNullOrEmpty(value))
				str = new xmlString(value);
			return str;
		}

		/// <summary>
		/// Each read returns a new instance.
		/// </summary>
		public static xmlString empty
		{
			get { return new xmlString(string.Empty); }
		}
		
		public static xmlString newString(string s){
			return new xmlString(s);
		}
	}

	public class xmlDate: xmlValue {

		private string expFormat;

		public xmlDate(string date): this(date, "dd.MM.yyyy") {}
		public xmlDate(string date, string expectingFormat): base(date){
			expFormat = expectingFormat;
		}

		public override string ToString() {
			if (!string.IsNullOrEmpty(_value)) {
				try {
					// Only the first ten characters are parsed, so a time part after the date is
					// dropped. Text that does not match expFormat is returned as stored, because
					// the exception is swallowed.
					DateTime dt = utilsNonXML.getDate(_value.Length > 10 ? _value.Substring(0, 10) : _value, expFormat);
					// The converted text replaces _value. A later ToString call then tries
					// expFormat on the yyyy-MM-dd text, which fails with the default format, and
					// returns it unchanged.
					_value = dt.ToString("yyyy-MM-dd");
				}
				catch (Exception) {
				}
			}
			return _value;
		}

		public static xmlDate dateProp(ref xmlDate dt, string value){
			if(dt == null)
				dt = new xmlDate(value);
			return dt;
		}
	}

	public class xmlDateTime: xmlValue {

		public xmlDateTime(string dateTime): base(dateTime){}

		public override string ToString() {
			DateTime dt;
			// Parsing uses B2Culture.ClientCulture, and a success rewrites _value as date, T, and
			// a 24-hour time.
			if (string.Empty != _value && DateTime.TryParse(_value, B2Culture.ClientCulture, DateTimeStyles.None, out dt)) {
				_value = dt.ToString("yyyy-MM-dd") + "T" + dt.ToString("HH:mm:ss");
			}
			return _value;
		}
	}

	public class xmlDefValue: xmlValue {

		protected string _defValue = string.Empty;
		
		public xmlDefValue(string value, string defValue): base(value){
			_defValue = defValue;
		}
	}

	public class xmlDecimal: xmlDefValue {
		string _format;

		public xmlDecimal(string value, string defValue = "0.00", string format = "0.00"):
		base(substComma(value), defValue){
			_format = format;
		}

		private static string substComma(string value){
			if(!string.IsNullOrEmpty(value) && value.Contains(','))
				return value.Replace(',', '.');
			return value;
		}

		public override string ToString() {
			if (!string.IsNullOrEmpty(_value)) {
				double d = 0;
				// The current-culture parse is tried first and ClientCulture second. Output always
				// uses _format and ClientCulture, so with the default format 12.3 becomes 12.30,
				// written with that culture's decimal separator.
				if (double.TryParse(_value, out d) || double.TryParse(_value, NumberStyles.Float, B2Culture.ClientCulture, out d))
					return d.ToString(_format, B2Culture.ClientCulture);
				return _value;
			}
			// An empty value prints the default, which is "0.00" unless the constructor was given
			// another.
			return _defValue;
		}

		public static xmlDecimal dcmProp(ref xmlDecimal dcm, string value){
			if(dcm == null)
				dcm = new xmlDecimal(value);
			return dcm;
		}
	}

	public class xmlInteger: xmlDefValue {

		public xmlInteger(string value, string defValue = "0"):
		base(value, defValue) {}

		public xmlInteger(int value): base(value.ToString(), "0") { }

		public override string ToString() {
			if (!string.IsNullOrEmpty(_value)) {
				int i = 0;
				// A parsable value is printed in canonical form, so "007" prints "7". Unparsable
				// text is printed as stored.
				if (int.TryParse(_value, out i))
					return i.ToString();
				return _value;
			}
			return _defValue;
		}

		public static xmlInteger intProp(ref xmlInteger intg, string value){
			if(intg == null)
				intg = new xmlInteger(value);
			return intg;
		}
	}


	public class xmlPositiveInteger : xmlInteger {

		/// <summary>
		/// Behaves like xmlInteger except that an empty value prints "1".
		/// </summary>
		public xmlPositiveInteger(string value, string defValue = "1"): base(value, defValue) { }

		public override string ToString(){
			return base.ToString();
		}

		/// <summary>
		/// new hides xmlInteger.intProp, so calling through the derived type creates an
		/// xmlPositiveInteger.
		/// </summary>
		public static new xmlPositiveInteger intProp(ref xmlPositiveInteger intg, string value){
			if(intg == null)
				intg = new xmlPositiveInteger(value);
			return intg;
		}
	}

	public class xmlBoolean: xmlValue {

		bool _b;
		bool hasValue;

		public xmlBoolean(string value): base(value) {
			// bool.TryParse accepts "true" and "false" in any case. Anything else leaves hasValue
			// false, and ToString then returns the raw text.
			hasValue = bool.TryParse(_value, out _b);
		}

		public bool boolValue{
			get { return _b; }
		}

		public override string ToString() {
			if (hasValue)
				return boolValue.ToString().ToLower();
			return _value;
		}

		public static xmlBoolean intProp(ref xmlBoolean intg, string value){
			if(intg == null)
				intg = new xmlBoolean(value);
			return intg;
		}
		
		/// <summary>
		/// value.ToString() gives "True" or "False", which the constructor parses back, so ToString
		/// prints "true" or "false".
		/// </summary>
		public static xmlBoolean boolProp(ref xmlBoolean booltg, bool value){
			if(booltg == null)
				booltg = new xmlBoolean(value.ToString());
			return booltg;
		}
	}

	public class xmlYear: xmlValue {

		public xmlYear(string value): base(value) {
		}

		public override string ToString() {
			int i = 0;
			if (!string.IsNullOrEmpty(_value) && int.TryParse(_value, out i)) {
				// Only values from 1000 to 9999 are rewritten from the parsed number. Anything
				// else, such as "0999", which parses to 999, is returned as stored.
				if(i>999 && i<10000){
					return i.ToString();
				}
			}
			return _value;
		}

		public static xmlYear intProp(ref xmlYear gYear, string value){
			if(gYear == null)
				gYear = new xmlYear(value);
			return gYear;
		}
	}
}
