/*
 * Static helpers that read a named attribute of an XElement, mapping a missing attribute to null
 * (or to false) instead of throwing.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace DrasaVex.Client.Main.ViewModel.Parsing.Utils
{
    public class GetAttribute
    {
        /// <summary>
        /// Returns the raw text, so a present but empty attribute gives "" rather than null.
        /// </summary>
        public static string GetStringAttribute(XElement el, string name)
        {
            if (el.Attribute(name) != null)
            {
                return el.Attribute(name).Value;
            }
            return null;
        }
        /// <summary>
        /// Text that fails to parse, such as "1,5" or an empty value, also gives null.
        /// </summary>
        public static double? GetDoubleAttribute(XElement el, string name)
        {
            if (el.Attribute(name) != null)
            {
                double v;
                // TryParse uses the invariant culture, so the decimal separator is always a point.
                if (double.TryParse(el.Attribute(name).Value,
                                    NumberStyles.Float, CultureInfo.InvariantCulture,
                                    out v))
                {
                    return v;
                }
            }
            return null;
        }
        /// <summary>
        /// Only the exact text "1" counts as true; "true", " 1" or any other value gives false.
        /// </summary>
        public static bool GetBoolAttribute(XElement el, string name)
        {
            return el.Attribute(name) != null &&
                   el.Attribute(name).Value == "1";
        }
        /// <summary>
        /// Uses the default TryParse, so the current culture applies; values outside -32768..32767
        /// give null.
        /// </summary>
        public static short? GetShortAttribute(XElement el, string name)
        {
            if (el.Attribute(name) != null)
            {
                short v;
                if (short.TryParse(el.Attribute(name).Value,
                                   out v))
                {
                    return v;
                }
            }
            return null;
        }
    }
}
