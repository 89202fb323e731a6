/*
 * Renders an object tree as lines of XML-like text, one tag per line, yielded lazily. Subclasses
 * override fillAttribs to add attributes through AddAttrib and register child elements through
 * addSubElement or toSequence. Print then yields either an opening tag, every child's lines and a
 * closing tag, or a single self-closing tag when nothing was registered. Attributes are collected
 * once, the first time a tag is rendered, and cached for later prints. The static factory helpers
 * create objects lazily through ref parameters and hand them their ExportData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using noXML = DrasaVex.Client.Main.Export.NonXMLExport.Common;
using NLog;

namespace DrasaVex.Client.Main.Export.NonXMLExport
{
    public class NoXMLStringer
    {
        private IList<AttributeInfo> _attribs;
        private IList<ElementInfo<NoXMLStringer>> _subelements;
        protected ExportData _exportData;

        /// <summary>
        /// Runs as a deferred iterator, so printThis and the subelement list are read only when
        /// enumeration starts, and children must already be registered by then.
        /// </summary>
        public virtual IEnumerable<string> Print(LineCounter lc)
        {
            bool bPrintThis = printThis;

            if (bPrintThis)
            {
                var subs = subelements;

                if (subs != null && subs.Any())
                {
                    // Rendering the opening tag is what first builds the attribute list through
                    // fillAttribs.
                    yield return tagOpen(lc);
                    foreach (var se in subs)
                    {
                        foreach (var l in se.PrintElement(lc))
                            yield return l;
                    }
                    // Closing tags do not advance the line counter; only opening and self-closing
                    // tags do.
                    yield return tagClose;
                }
                else
                    yield return asOneElement(lc);
            }
            yield break;
        }

        /// <summary>
        /// Emits a bare self-closing tag with no attributes; for example, "Foo" yields
        /// "&lt;Foo/&gt;" and counts one line.
        /// </summary>
        public string Print(LineCounter lc, string tagName)
        {
            LineCounter.inc(lc);
            return string.Format("<{0}/>", tagName);
        }

        protected virtual bool printThis
        {
            get { return true; }
        }

        protected virtual string TagName
        {
            // Defaults to the runtime class name, so a subclass named Person renders as "<Person
            // .../>" unless it overrides this.
            get { return GetType().Name; }
        }

        protected string tagOpen(LineCounter lc)
        {
            LineCounter.inc(lc);
            return string.Format("<{0}{1}>", TagName, extractAttribs());
        }

        protected string tagClose
        {
            get { return string.Format("</{0}>", TagName); }
        }

        public IList<T> getLstAttributes<T>(Type t) where T : System.Attribute
        {
            T[] attributes = (T[])Attribute.GetCustomAttributes(t, typeof(T));

            // Returns null rather than an empty list when the type carries no attribute of type T.
            if (attributes != null && attributes.Length > 0)
            {
                List<T> result = attributes.ToList();

                return result;
                
            }
            else
                return null;

         
        }

        /// <summary>
        /// One rendered attribute; when requared is false and value is null or empty, the attribute
        /// is left out of the tag.
        /// </summary>
        struct AttributeInfo
        {
            public string name;
            public string value;
            public bool requared;
            public AttributeInfo(string name, string value, bool requared = true)
            {
                this.name = name;
                this.value = value;
                this.requared = requared;
            }
        }

        private string extractAttribs()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var a in attribs)
            {
                // For example, name "id" with an empty value renders as ` id=""` when required,
                // and as nothing when not. Values are written as given, so any escaping must
                // already be done by ecranedString.
                sb = sb.AppendFormat(string.IsNullOrEmpty(a.value) && !a.requared ? "" : " {0}=\"{1}\"", a.name, a.value);
            }
            return sb.ToString();
        }

        protected internal string asOneElement(LineCounter lc)
        {
            LineCounter.inc(lc);
            return string.Format("<{0}{1}/>", TagName, extractAttribs());
        }

        /// <summary>
        /// fillAttribs runs once per instance; later renders reuse the cached list, so attribute
        /// values reflect the object's state at its first render.
        /// </summary>
        private IList<AttributeInfo> attribs
        {
            get
            {
                if (_attribs == null)
                {
                    _attribs = new List<AttributeInfo>();
                    fillAttribs();
                }
                return _attribs;
            }
        }

        /// <summary>
        /// Используем для типов без priority
        /// </summary>
        /// <param name="required">параметр для указания о том, что мы можем передать в метод null вместо осмысленного значения Value поля Attribute</param>
        protected void AddAttrib<T>(string key, T value, bool required = true) where T :noXML.xmlValue
        {
            // A null typed value becomes an empty string, which with required false means the
            // attribute is omitted.
            _attribs.Add(new AttributeInfo(key, value == null ? "" : value.ToString(), required));
        }

        /// <summary>
        /// Writes to _attribs directly, so it must be called from fillAttribs, after the attribs
        /// getter has created the list. A null value with required true renders as `key=""`.
        /// </summary>
        protected void AddAttrib(string key, string value, bool required = true)
        {
            _attribs.Add(new AttributeInfo(key, value, required));
        }

        /// <summary>
        /// Используем для строкового типа с priority
        /// </summary>
        /// <param name="defValue">значение по умолчанию</param>  
        /// <param name="required">параметр для указания о том, что мы можем передать в метод null вместо осмысленного значения Value поля Attribute</param>
        protected void AddAttrib(string key, string value, string defValue, bool required = true)
        {
            // The default replaces an empty value only when required; for example, null with
            // defValue "RU" gives "RU" if required, but stays null and is omitted if not.
            _attribs.Add(new AttributeInfo(key, required && string.IsNullOrEmpty(value) ? defValue : value , required));
        }

        protected virtual void fillAttribs()
        { }

        /// <summary>
        /// Holds exactly one source of children, set by whichever constructor was used.
        /// </summary>
        protected class ElementInfo<E> where E : NoXMLStringer
        {
            public E element = null;
            public E[] elements;
            public IEnumerable<E> enElements;

            public ElementInfo(E element)
            {
                this.element = element;
            }

            public ElementInfo(E[] elements)
            {
                this.elements = elements;
            }

            public ElementInfo(IEnumerable<E> elements)
            {
                enElements = elements;
            }

            public IEnumerable<string> PrintElement(LineCounter _lineCtr)
            {
                // A sequence takes precedence over a single element. Null entries inside it are
                // skipped.
                IEnumerable<E> q = enElements ?? elements ?? null;
                if (q != null)
                {
                    foreach (E el in q)
                    {
                        if (el != null)
                        {
                            foreach (string line in el.Print(_lineCtr))
                            {
                                yield return line;
                            }
                        }
                    }
                }
                else if (element != null)
                {
                    foreach (string line in element.Print(_lineCtr))
                    {
                        yield return line;
                    }
                }

                yield break;
            }
        }

        /// <summary>
        /// Created on first use, so an object with no registered children keeps an empty list and
        /// prints as a self-closing tag.
        /// </summary>
        private IList<ElementInfo<NoXMLStringer>> subelements
        {
            get
            {
                if (_subelements == null)
                {
                    _subelements = new List<ElementInfo<NoXMLStringer>>();
                }
                return _subelements;
            }
        }

        /// <summary>
        /// Null elements are ignored, so optional children can be passed without checks.
        /// </summary>
        protected void addSubElement<T>(T element) where T : NoXMLStringer
        {
            if (element != null)
            {
                subelements.Add(new ElementInfo<NoXMLStringer>(element));
            }
        }

        protected void addSubElement<T>(bool term, T element) where T : NoXMLStringer
        {
            if (term)
                addSubElement(element);

        }

        /// <summary>
        /// The factory runs only when termWhen is true, so the child is never built when the
        /// condition fails.
        /// </summary>
        protected void addSubElement<T>(bool termWhen, Func<T> then) where T : NoXMLStringer
        {
            if (termWhen)
                addSubElement(then());

        }

        protected void addSubElements<T>(T[] elements) where T : NoXMLStringer
        {
            if (elements != null)
            {
                // Array covariance turns T[] into NoXMLStringer[], which selects the array
                // constructor. An empty array still counts as a child, so Print emits an open and
                // close pair with nothing between them instead of a self-closing tag.
                subelements.Add(new ElementInfo<NoXMLStringer>(elements));
            }
        }

        protected void addSubElements<T>(IEnumerable<T> elements) where T : NoXMLStringer
        {
            if (elements != null)
            {
                // The sequence is stored, not copied. A deferred query is therefore evaluated when
                // Print runs, and again on each Print.
                subelements.Add(new ElementInfo<NoXMLStringer>(elements));
            }
        }

        /// <summary>
        /// Same as addSubElement; both names lead to the one list of children.
        /// </summary>
        protected void toSequence<T>(T element) where T : NoXMLStringer
        {
            addSubElement(element);
        }

        protected void toSequence<T>(bool term, T element) where T : NoXMLStringer
        {
            if (term)
                addSubElement(element);

        }

        protected void toSequence<T>(T[] elements) where T : NoXMLStringer
        {
            if (elements != null)
            {
                subelements.Add(new ElementInfo<NoXMLStringer>(elements));
            }
        }

        protected void toSequence<T>(IEnumerable<T> elements) where T : NoXMLStringer
        {
            if (elements != null)
            {
                subelements.Add(new ElementInfo<NoXMLStringer>(elements));
            }
        }

        protected void toSequence<T>(bool term,IEnumerable<T> elements) where T : NoXMLStringer
        {
            if (term && elements != null)
            {
                subelements.Add(new ElementInfo<NoXMLStringer>(elements));
            }
        }

        protected internal static T factory<T>(ref T property, string text) where T : TextOnlyStringer, new()
            => TextOnlyStringer.factory(ref property, text);

        protected internal static T thenFactory<T>(ref T property, string text) where T : TextOnlyStringer, new()
            => TextOnlyStringer.thenFactory(ref property, text);

        protected static noXML.xmlString strProp(ref noXML.xmlString str, string value) => noXML.xmlString.strProp(ref str, value);
        protected static noXML.xmlString thenStrProp(ref noXML.xmlString str, string value) => noXML.xmlString.thenStrProp(ref str, value);
        protected internal static T factory<T>(ref T property, params string[] initVals) where T : NameInfo, new()
            => NameInfo.factory(ref property, initVals);
        protected internal static T thenFactory<T>(ref T property, params string[] initVals) where T : NameInfo, new()
            => NameInfo.thenFactory(ref property, initVals);

        /// <summary>
        /// Creates and initialises the object only when the reference is null. An existing object
        /// is returned unchanged, even if different exportData is passed.
        /// </summary>
        protected internal static T factory<T>(ref T property, ExportData exportData) where T : NoXMLStringer, new()
        {
            if (property == null)
            {
                property = new T();
                property.initThis(exportData);
            }
            return property;
        }

        /// <summary>
        /// afterCreation runs after construction but before initThis, so initThis sees whatever
        /// that callback set up.
        /// </summary>
        protected internal static T factory<T>(ref T property, ExportData exportData, Action afterCreation) where T : NoXMLStringer, new()
        {
            if (property == null)
            {
                property = new T();
                if (afterCreation != null)
                    afterCreation();
                property.initThis(exportData);
            }
            return property;
        }

        /// <summary>
        /// A null argument keeps any ExportData already stored.
        /// </summary>
        protected virtual void initThis(ExportData exportData)
        {
            if (exportData != null)
                _exportData = exportData;
        }

        protected static string ecranedString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            else
                return str.
                Replace("&", "&amp;").
                Replace("\"", "&quot;").
                Replace("'", "&apos;").
                Replace("<", "&lt;").
                Replace(">", "&gt;");
        }

        protected static string strSelector(bool yes, string s1, string s2)
        {
            return yes ? s1 : s2;
        }

        /// <summary>
        /// Normalises integer text using the current culture: "007" becomes "7", " 42 " becomes
        /// "42", an empty string becomes defaultResult, and unparsable text such as "abc" is
        /// returned unchanged.
        /// </summary>
        protected static string toInteger(string str, string defaultResult = "0")
        {
            if (string.IsNullOrEmpty(str))
                return defaultResult;

            int val;
            if(int.TryParse(str, out val))
                return val.ToString();
            else return str;
        }

        protected static string toDecimal(string str, string defaultResult = "0.00")
        {
            if (string.IsNullOrEmpty(str))
                return defaultResult;
            double val;
            // The current culture is tried first, so its separators win, with the invariant
            // culture as a fallback. "G" drops trailing zeros, so "2.50" is output as "2.5".
            if (double.TryParse(str, out val) || double.TryParse(str, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val))
                return val.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
            else
                return str;
        }


        /// <summary>
        /// With an empty source and positive minOccurs, it yields minOccurs items built from
        /// default(T), which is null for reference types, so itemFactory must accept that. For
        /// example, an empty list with minOccurs 1 still produces one element.
        /// </summary>
        protected static IEnumerable<R> enumerator<R, T>( IEnumerable<T> source, Func<T, R> itemFactory, int minOccurs = 1)
        {
            if (minOccurs <= 0
                || source.Any())
            {
                foreach (T item in source)
                    yield return itemFactory(item);
            }
            else
            {
                for (int i = 0; i < minOccurs; i++)
                    yield return itemFactory(default(T));
            }

        }

        /// <summary>
        /// Returns the first stringer that satisfies Term, or null if none does.
        /// </summary>
        public T Choice<T>(Func<T, bool> Term, params T[] stringers) where T : NoXMLStringer
        {
            T result =  (from T item in stringers
                    where Term(item)
                    select item).FirstOrDefault<T>();
            return result;

        }

        #region производное от NoXMLExport.Common

        protected noXML.xmlString xs(string s)
        {
            return noXML.xmlString.newString(s);
        }

        protected noXML.xmlString newString(string s)
        {
            return noXML.xmlString.newString(s);
        }

        protected noXML.xmlString newString(ref noXML.xmlString str, string s)
        {
            return noXML.xmlString.strProp(ref str, s);
        }

        protected noXML.xmlInteger xint(string s)
        {
            return new noXML.xmlInteger(s, "0");
        }

        /// <summary>
        /// Returns null for empty, unparsable, out-of-range or zero input; "0" gives null and "15"
        /// gives xint("15").
        /// </summary>
        protected noXML.xmlInteger xIntNullIfZero(string s)
        {
            long l;
            if (!string.IsNullOrEmpty(s) && long.TryParse(s, out l) && l != 0)
            {
                return xint(s);
            }

            return null;
        }

        protected noXML.xmlDecimal xDec(string s, string format = "0.00")
        {
            return new noXML.xmlDecimal(s, "0.00", format);
        }

        /// <summary>
        /// Parses with the current culture and then the invariant culture; "0.00" gives null, while
        /// "3.5" is passed on with the requested format.
        /// </summary>
        protected noXML.xmlDecimal xDecNullIfZero(string s, string format = "0.00")
        {
            decimal d;
            if (!string.IsNullOrEmpty(s)
                && (decimal.TryParse(s, out d) || decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d))
                && d != 0)
            {
                return xDec(s, format);
            }

            return null;
        }
        #endregion производное от NoXMLExport.Common

        /// <summary>
        /// Subclasses can override this to report emptiness. HasValue below also treats a null
        /// reference as having no value.
        /// </summary>
        public virtual bool hasValue
        {
            get { return true; }
        }

        public static bool HasValue(NoXMLStringer x)
        {
            return x != null && x.hasValue;
        }

        /// <summary>
        /// Each instance gets its logger from NLog under this class's name.
        /// </summary>
        protected readonly Logger _logger = LogManager.GetCurrentClassLogger();
    }


}
