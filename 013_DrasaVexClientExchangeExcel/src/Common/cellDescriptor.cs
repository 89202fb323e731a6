/*
 * Describes how one Excel column is written: its letter, data key, data type, alignment, wrapping,
 * number mask and an optional value function. The cd factory turns short codes into these settings
 * and fills the defaults from the type. Dates are centred and get a dd.mm.yyyy mask, numbers and
 * integers are right-aligned, and strings are left-aligned and wrapped.
 */
using System;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    public class cellDescriptor
    {
        /// <summary>
        /// Each code may be null. For example, cd("C", "sum", "n") gives column C with type
        /// dtNumber, right alignment, no wrapping and an empty mask.
        /// </summary>
        public static cellDescriptor cd(string c, string ck = null, string t = null, string a = null, string w=null, string m = null, Func<string, string> f = null)
        {
            return new cellDescriptor
                {
                    xlColumn = c,
                    cellKey = ck,
                    datetype = getCellDataType(t),
                    alignment = getAlignment(a,getCellDataType(t)),
                    wordwrap = getWordWrap(w,getCellDataType(t)),
                    mask = getMask(m,getCellDataType(t)),
                    function = f
                };
        }

        private static cellDataType getCellDataType(string t)
        {
            // A missing type means string; case is ignored, and unknown codes also give dtString.
            if (string.IsNullOrEmpty(t)) t = "s";
            switch (t.ToLower())
            {
                case "d": return cellDataType.dtDate;
                case "n": return cellDataType.dtNumber;
                case "i": return cellDataType.dtInteger;
                default: return cellDataType.dtString;
            }
        }

        private static cellAlignment getAlignment(string align, cellDataType dt)
        {
            if (!string.IsNullOrEmpty(align))
            {
                // These codes are case-sensitive, and any other value falls through to the type's
                // default.
                switch (align)
                {
                    case "c": return cellAlignment.alCenter;
                    case "l": return cellAlignment.alLeft;
                    case "r": return cellAlignment.alRight;
                }
            }
            switch (dt)
            {
                case cellDataType.dtDate: return cellAlignment.alCenter;
                case cellDataType.dtNumber: return cellAlignment.alRight;
                case cellDataType.dtInteger: return cellAlignment.alRight;
                default: return cellAlignment.alLeft;
            }
        }

        private static bool getWordWrap(string w, cellDataType dt)
        {
            // Wrapping is on for '1', or for a string column when w is empty; any other w, such as
            // '0', turns it off.
            return ("1".Equals(w) || (cellDataType.dtString == dt && string.IsNullOrEmpty(w)) );
        }

        private static string getMask(string m, cellDataType dt)
        {
            // The backslashes make Excel print the dots literally; types other than date get no
            // mask.
            return (!string.IsNullOrEmpty(m)) ? m :
                (cellDataType.dtDate == dt) ? "dd\\.mm\\.yyyy" : string.Empty;
        }

        public string xlColumn
        {
            get;
            set;
        }

        public cellDataType datetype
        {
            get;
            set;
        }

        public cellAlignment alignment
        {
            get;
            set;
        }

        public string mask
        {
            get;
            set;
        }

        public string cellKey
        {
            get;
            set;
        }

        public Func<string, string> function
        {
            get;
            set;
        }

        public bool wordwrap
        {
            get;
            set;
        }
    }
}
