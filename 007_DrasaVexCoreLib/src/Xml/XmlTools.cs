/*
 * Loads XDocument files and reads typed values from XElement attributes and child elements. Both
 * OpenXDocument overloads build an XmlReader from CreateSafeReaderSettings, run the load inside
 * Stuff.SafeIO and return null plus a message on failure. Most getters follow one pattern: a null
 * element or a missing attribute or child yields a fallback (a default, null or false), and
 * otherwise the text goes to a Stable parser. Date getters go through StrToDate_ByXmlDateFormat
 * and ParseXsdDateTime. GetPath and GetNodePostionString describe where a node sits, and
 * XmlEncodingToSystemEncoding maps an encoding label to an Encoding.
 */
using System;
using System.Xml;
using System.Xml.Linq;

namespace DrasaVex.CoreLib.Xml
{
	public static class XmlTools
	{
		/// <summary>
		/// Same as the overload below with LoadOptions.None, so the reader drops whitespace and no
		/// line info is kept; on any failure the result is null and rErrorMessage holds the reason.
		/// </summary>
		public static XDocument OpenXDocument(string aFileName, out string rErrorMessage)
		{
			rErrorMessage = null;
			XDocument dXDoc = null;
			try
			{
				// dXDoc is captured and assigned inside the lambda, so it is only meaningful when
				// Stuff.SafeIO returns true; on false the message SafeIO wrote into rErrorMessage
				// is returned with null.
				if (!Stuff.SafeIO(() =>
				{
					using (XmlReader reader = XmlReader.Create(aFileName, CreateSafeReaderSettings(LoadOptions.None)))
					{
						dXDoc = XDocument.Load(reader, LoadOptions.None);
					}
				}, out rErrorMessage)) { return null; }
			}
			catch (XmlException e)
			{
				// An XmlException reaching this catch replaces any message with the prefixed
				// parser text, and the caller still gets null.
				rErrorMessage = "Ошибка XML: " + e.Message;
				return null;
			}
			return dXDoc;
		}

		/// <summary>
		/// aLoadOptions goes both to the reader settings and to XDocument.Load; for example
		/// SetLineInfo must be passed here for GetNodePostionString to return anything later.
		/// </summary>
		public static XDocument OpenXDocument(string aFileName, LoadOptions aLoadOptions, out string rErrorMessage)
		{
			rErrorMessage = null;
			XDocument dXDoc = null;
			try
			{
				if (!Stuff.SafeIO(() =>
				{
					using (XmlReader reader = XmlReader.Create(aFileName, CreateSafeReaderSettings(aLoadOptions)))
					{
						dXDoc = XDocument.Load(reader, aLoadOptions);
					}
				}, out rErrorMessage)) { return null; }
			}
			catch (XmlException e)
			{
				rErrorMessage = "Ошибка XML: " + e.Message;
				return null;
			}
			return dXDoc;
		}

		private static XmlReaderSettings CreateSafeReaderSettings(LoadOptions aLoadOptions)
		{
			var settings = new XmlReaderSettings();
			// DTDs are parsed, but with XmlResolver null no external DTD or entity is fetched, and
			// entity expansion is capped at 10,000,000 characters.
			settings.DtdProcessing = DtdProcessing.Parse;
			settings.XmlResolver = null;
			settings.MaxCharactersFromEntities = 10000000;
			// Whitespace is ignored unless PreserveWhitespace is set, so the default overload
			// yields documents without whitespace-only text nodes.
			settings.IgnoreWhitespace = (aLoadOptions & LoadOptions.PreserveWhitespace) == 0;
			return settings;
		}

		/// <summary>
		/// Грамотная работа с атрибутами элементов XElement.
		/// Аргументы - имя атрибута (если это префикс, то без :) и значение по умолчанию, если нет такого атрибута.
		/// Если мы ожидаем наличия определённого атрибута - используем вызов без значения по умолчанию и обрабатываем
		/// тот случай, когда его не оказалось. Значение по умолчанию используем в тех случаях где не важно есть ли оно или
		/// нет, а обрабатывать для нас нет радости.
		/// </summary>
		public static bool HasAttribute(this XElement aElement, string aAttrName)
		{
			// aElement is dereferenced directly, so it must not be null here, unlike the getters
			// below, which return their fallback for a null element.
			return (aElement.Attribute(aAttrName) != null);
		}

		/// <summary>
		/// A missing attribute gives aDefault, but a present empty attribute gives its empty value,
		/// so the two cases differ only when aDefault is not empty.
		/// </summary>
		public static string StringAttribute(this XElement aElement, string aAttrName, string aDefault = "")
		{
			if (aElement == null) { return aDefault; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return aDefault; }
			return attr.Value;
		}

		public static int IntAttribute(this XElement aElement, string aAttrName, int aDefault = 0)
		{
			if (aElement == null) { return aDefault; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return aDefault; }

			// The default is handed to Stable.StrToInt as well, so text that parser rejects also
			// ends up as aDefault rather than throwing.
			return Stable.StrToInt(attr.Value, aDefault);
		}

		/// <summary>
		/// Null covers a null element, a missing attribute and whatever Stable.StrToNuInt returns
		/// for the text.
		/// </summary>
		public static int? NuIntAttribute(this XElement aElement, string aAttrName)
		{
			if (aElement == null) { return null; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return null; }

			return Stable.StrToNuInt(attr.Value);
		}

		public static decimal DecimalAttribute(this XElement aElement, string aAttrName, decimal aDefault = 0m)
		{
			if (aElement == null) { return aDefault; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return aDefault; }

			return Stable.StrToDecimal(attr.Value, aDefault);
		}

		public static decimal? NuDecimalAttribute(this XElement aElement, string aAttrName)
		{
			if (aElement == null) { return null; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return null; }

			return Stable.StrToNuDecimal(attr.Value);
		}

		/// <summary>
		/// Money values are read exactly like decimals; no rounding or scale is applied here.
		/// </summary>
		public static decimal MoneyAttribute(this XElement aElement, string aAttrName, decimal aDefault = 0m)
		{
			return aElement.DecimalAttribute(aAttrName, aDefault);
		}

		public static decimal? NuMoneyAttribute(this XElement aElement, string aAttrName)
		{
			return aElement.NuDecimalAttribute(aAttrName);
		}

		/// <summary>
		/// Returns true for any present attribute, including an empty one; on false rResult is the
		/// empty string.
		/// </summary>
		public static bool TryStringAttribute(this XElement aElement, string aAttrName, out string rResult)
		{
			if (aElement == null) { rResult = ""; return false; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { rResult = ""; return false; }

			rResult = attr.Value;
			return true;
		}

		/// <summary>
		/// Returns true whenever the attribute exists, even if its text is not a number, in which
		/// case rResult is the parser's fallback aDefault; on false rResult is 0, not aDefault.
		/// </summary>
		public static bool TryIntAttribute(this XElement aElement, string aAttrName, out int rResult, int aDefault = 0)
		{
			if (aElement == null) { rResult = 0; return false; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { rResult = 0; return false; }

			rResult = Stable.StrToInt(attr.Value, aDefault);
			return true;
		}

		public static bool BoolAttribute(this XElement aElement, string aAttrName, bool aDefault = false)
		{
			if (aElement == null) { return aDefault; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return aDefault; }

			// Matching is case-insensitive, so "TRUE" and "False" are recognised; "0" and "false"
			// return false even when aDefault is true.
			switch (attr.Value.XToLowerInvariant())
			{
				case "1":
				case "true":
					return true;

				case "0":
				case "false":
					return false;
			}
			// Other text counts as true only if Stable.StableToInt reads it as positive, e.g. "2";
			// "-1" or text it cannot read falls to aDefault.
			if (Stable.StableToInt(attr.Value, 0) > 0) { return true; }

			return aDefault;
		}

		/// <summary>
		/// Same rules as BoolAttribute, except that unrecognised or non-positive text gives null
		/// instead of a default.
		/// </summary>
		public static bool? NuBoolAttribute(this XElement aElement, string aAttrName)
		{
			if (aElement == null) { return null; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return null; }

			switch (attr.Value.XToLowerInvariant())
			{
				case "1":
				case "true":
					return true;

				case "0":
				case "false":
					return false;
			}
			if (Stable.StableToInt(attr.Value, 0) > 0) { return true; }

			return null;
		}

		public static DateTime? DateAttribute(this XElement aElement, string aAttrName)
		{
			if (aElement == null) { return null; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return null; }

			// Without a format argument the value always goes through Stable.StableToDate, the
			// parser also used for the Russian format.
			return Stable.StableToDate(attr.Value);
		}

		public static DateTime? DateAttribute(this XElement aElement, string aAttrName, XmlDateFormat aStdFormat)
		{
			if (aElement == null) { return null; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return null; }

			return StrToDate_ByXmlDateFormat(attr.Value, aStdFormat);
		}

		/// <summary>
		/// Empty input gives null before any parser runs; XmlDateFormat.SimpleDate equals YmdDefis
		/// and takes the same branch.
		/// </summary>
		public static DateTime? StrToDate_ByXmlDateFormat(string aValue, XmlDateFormat aStdFormat)
		{
			if (Stuff.IsNullOrEmpty(aValue)) { return null; }

			switch (aStdFormat)
			{
				case XmlDateFormat.Russian:
					return Stable.StableToDate(aValue);

				case XmlDateFormat.YmdDefis:
					return Stable.StrToDate_Ymd(aValue);

				case XmlDateFormat.XsdDateTime:
					return ParseXsdDateTime(aValue);
			}
			// Enum values outside the three cases fall back to the Russian-format parser.
			return Stable.StableToDate(aValue);
		}

		/// <summary>
		/// Простая версия в атрибуте вида major.minor.<br/>
		/// major: версия до точки.<br/>
		/// minor: версия после точки, 0 если нет точки.<br/>
		/// aMinorRequired==false: после точки может и не быть цифры (тогда minor возвращается 0).
		/// </summary>
		public static bool TryVersionAttribute(this XElement aElement, string aAttrName, out int rMajor, out int rMinor, bool aMinorRequired = true)
		{
			// Outputs are zeroed first so every early false return leaves 0 and 0.
			rMajor = 0;
			rMinor = 0;
			if (aElement == null) { return false; }

			XAttribute attr = aElement.Attribute(aAttrName);
			if (attr == null) { return false; }

			string version = attr.Value.XTrim();
			if (Stuff.IsNullOrEmpty(version)) { return false; }

			string low, high;
			// When the trimmed text is not split at a '.', the whole text is taken as the major
			// number; e.g. "3" with aMinorRequired false gives 3 and 0.
			if (!Stuff.SplitTwoTokens(version, '.', out low, out high, false))
			{
				if (aMinorRequired) { return false; }
				if (!Stable.TryStrToInt(version, out rMajor)) { return false; }

				rMinor = 0;
				return true;
			}

			// With a split both parts must parse as integers, e.g. "3.7" gives 3 and 7, while
			// "3.x" returns false.
			if (!Stable.TryStrToInt(low, out rMajor)) { return false; }
			if (!Stable.TryStrToInt(high, out rMinor)) { return false; }

			return true;
		}

		/// <summary>
		/// Грамотная работа с элементами XElement (как обычно с простыми типами данных).
		/// Аргументы - имя элемента (если это префикс, то без :) и значение по умолчанию, если нет такого элемента.
		/// Если мы ожидаем наличия определённого элемента - используем вызов без значения по умолчанию и обрабатываем
		/// тот случай, когда его не оказалось. Значение по умолчанию используем в тех случаях где не важно есть ли оно или
		/// нет, а обрабатывать для нас нет радости.
		/// </summary>
		public static bool HasElement(this XElement aParent, XName aNodeName)
		{
			// Like HasAttribute, aParent is dereferenced without a null check.
			return (aParent.Element(aNodeName) != null);
		}

		public static string StringElement(this XElement aParent, XName aElementName, string aDefault = "")
		{
			if (aParent == null) { return aDefault; }

			XElement elem = aParent.Element(aElementName);
			if (elem == null) { return aDefault; }
			// XElement.Value joins the text of all descendant text nodes, so a child with nested
			// elements returns their combined text.
			return elem.Value;
		}

		public static int IntElement(this XElement aParent, XName aElementName, int aDefault = 0)
		{
			if (aParent == null) { return aDefault; }

			XElement elem = aParent.Element(aElementName);
			if (elem == null) { return aDefault; }

			// Child values use the same Stable parsers and fallback rules as the matching
			// attribute getters.
			return Stable.StrToInt(elem.Value, aDefault);
		}

		public static int? NuIntElement(this XElement aParent, XName aElementName)
		{
			if (aParent == null) { return null; }

			XElement elem = aParent.Element(aElementName);
			if (elem == null) { return null; }

			return Stable.StrToNuInt(elem.Value);
		}

		public static decimal DecimalElement(this XElement aParent, XName aElementName, decimal aDefault = 0m)
		{
			if (aParent == null) { return aDefault; }

			XElement elem = aParent.Element(aElementName);
			if (elem == null) { return aDefault; }

			return Stable.StrToDecimal(elem.Value, aDefault);
		}

		public static decimal? NuDecimalElement(this XElement aParent, XName aElementName)
		{
			if (aParent == null) { return null; }

			XElement elem = aParent.Element(aElementName);
			if (elem == null) { return null; }

			return Stable.StrToNuDecimal(elem.Value);
		}

		public static DateTime? DateElement(this XElement aParent, XName aElementName)
		{
			if (aParent == null) { return null; }

			XElement elem = aParent.Element(aElementName);
			if (elem == null) { return null; }

			return Stable.StableToDate(elem.Value);
		}

		public static DateTime? DateElement(this XElement aParent, XName aElementName, XmlDateFormat aStdFormat)
		{
			if (aParent == null) { return null; }

			XElement elem = aParent.Element(aElementName);
			if (elem == null) { return null; }

			return StrToDate_ByXmlDateFormat(elem.Value, aStdFormat);
		}

		/// <summary>
		/// The format is picked by length: 10 characters such as "2007-05-19" go to the Y-m-d
		/// parser, and 19 characters such as "2007-05-19T00:00:00" must match the pattern without
		/// offset.
		/// </summary>
		public static DateTime? ParseXsdDateTime(string aString)
		{
			if (Stuff.IsNullOrEmpty(aString)) { return null; }

			if (aString.Length == 10) { return Stable.StrToDate_Ymd(aString); }

			DateTime dt;
			if (aString.Length == 19)
			{
				// A 19-character string that fails this pattern returns null; it is not retried
				// with the offset pattern.
				if (DateTime.TryParseExact(aString, "yyyy-MM-ddTHH:mm:ss", Stable.Culture, System.Globalization.DateTimeStyles.None, out dt)) { return dt; }
			}
			else if (DateTime.TryParseExact(aString, "yyyy-MM-ddTHH:mm:sszzz", Stable.Culture, System.Globalization.DateTimeStyles.None, out dt)) { return dt; }

			// Any other length is tried with a numeric offset, e.g. "2007-05-19T00:00:00+03:00";
			// with DateTimeStyles.None .NET converts such a value to local time.
			return null;
		}

		public static string GetPath(this XElement aNode)
		{
			if (aNode == null) { return null; }

			// XName.ToString puts a namespace in braces before the local name, so namespaced
			// elements show as {uri}name in the path.
			string path = aNode.Name.ToString();
			XElement l = aNode;
			// Walks up to the root, prepending each ancestor, so a b element under a under root
			// gives root/a/b.
			while (l.Parent != null)
			{
				l = l.Parent;
				path = l.Name + "/" + path;
			}
			return path;
		}

		public static string GetNodePostionString(this XObject aNode, bool aLowerCase = false)
		{
			if (aNode == null) { return null; }

			// Line info exists only when the document was loaded with LoadOptions.SetLineInfo;
			// otherwise null is returned.
			var nodeInfo = aNode as IXmlLineInfo;
			if (nodeInfo == null) { return null; }

			if (!nodeInfo.HasLineInfo()) { return null; }
			if ((nodeInfo.LineNumber == 0) && (nodeInfo.LinePosition == 0)) { return null; }

			return aLowerCase
				? "строка " + nodeInfo.LineNumber + ", позиция " + nodeInfo.LinePosition + "."
				: "Строка " + nodeInfo.LineNumber + ", позиция " + nodeInfo.LinePosition + ".";
		}

		/// <summary>
		/// Maps an XML encoding label to an Encoding; matching ignores case and also accepts
		/// several non-standard aliases.
		/// </summary>
		public static System.Text.Encoding XmlEncodingToSystemEncoding(string aValue, System.Text.Encoding aDefault = null)
		{
			//https://www.iana.org/assignments/character-sets/character-sets.xhtml?&page=2
			//https://www.iana.org/assignments/character-sets/ianacharsetmib.xhtml

			switch (aValue.ToLowerInvariant())
			{
				case "utf-8":
					return Stuff.UTF8WithoutBom;

				case "windows-1251":
					return Stuff.Windows1251;

				// This label is resolved through an explicit code page number instead of its name.
				case "koi-8r":
					return System.Text.Encoding.GetEncoding(20866);

				case "cp1251": //non-standard
				case "x-cp1251": //non-standard
					return Stuff.Windows1251;

				case "utf8": //non-standard
				case "unicode-1-1-utf-8": //non-standard
					return Stuff.UTF8WithoutBom;

				case "utf-16":
					return System.Text.Encoding.Unicode;

				case "utf-16le":
					return System.Text.Encoding.Unicode;

				case "utf-16be":
					return System.Text.Encoding.BigEndianUnicode;

				default:
					// Unlisted labels are passed to Encoding.GetEncoding; an unknown name raises
					// ArgumentException, handled below.
					try { return System.Text.Encoding.GetEncoding(aValue); }
					catch (ArgumentException)
					{
						// An unknown name gives aDefault if supplied, otherwise UTF-8 without a
						// byte order mark.
						if (aDefault != null) { return aDefault; }
						return Stuff.UTF8WithoutBom;
					}
			}
		}
	}
}
