/*
 * Describes sheets and cell formatting for spreadsheet export. A sheet descriptor holds a sheet's
 * name, start column and row range. Font, fill and border classes compare by value. A cell style
 * is matched on type, alignment, wrapping and number mask. SheetCellStyles keeps the master styles
 * it is given and, on the first read of Styles, passes each one through its Styler's cs method,
 * then caches the result for later reads.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel
{

    public struct sheetDescriptor
    {
        public string Name;
        public char startColumn;
        public int startRowNo;
        public string tag;
        public int lastRowNo;

        /// <summary>
        /// Row numbers are one-based: a start row of 0 or below falls back to 1, so
        /// sheetDescriptor("Data") starts at A1, while aStartRowNo 5 gives row 5. The last row is
        /// stored unchanged, including the default 0.
        /// </summary>
        public sheetDescriptor(string Name, char aStartColumn = 'A', int aStartRowNo = 0, int aLastRowNo = 0, string tag = null)
        {
            this.Name = Name;
            startRowNo = 1;
            this.tag = tag;
            startColumn = aStartColumn;
            if ( aStartRowNo > 0 )
            {
                startRowNo = aStartRowNo;
            }
            lastRowNo = aLastRowNo;
        }
    }

    public class cellFont
    {
        public int size;
        public string color;
        public bool bold;

        public override bool Equals(object obj)
        {
            var cf = obj as cellFont;
            // Colors may be null; two null colors count as equal.
            return null != cf && cf.size == size && string.Equals(cf.color, color) && cf.bold == bold;
        }
    }

    public class cellFill
    {
        public string color;

        public override bool Equals(object obj)
        {
            var cf = obj as cellFill;
            return null != cf && string.Equals(cf.color, color);
        }
    }

    public class cellBorder
    {
        public bool left;
        public bool right;
        public bool top;
        public bool bottom;

        public override bool Equals(object obj)
        {
            var cb = obj as cellBorder;
            return null != cb && cb.left == left && cb.right == right && cb.top == top && cb.bottom == bottom;
        }
    }

    public struct cellStyle
    {
        public string colCode;
        public uint idx;
        public cellDataType type;
        public cellAlignment alignment;
        public string mask;
        public bool wordwrap;

        /// <summary>
        /// Two styles match when data type, alignment, word wrap and mask agree; colCode and idx
        /// are ignored, so styles for different columns can compare equal.
        /// </summary>
        public bool isEq(cellStyle cs)
        {
            return type == cs.type && alignment == cs.alignment && wordwrap == cs.wordwrap && mask == cs.mask;
        }

        /// <summary>
        /// True for a mask with eight decimal places, for example "0.00000000"; a null mask gives
        /// false.
        /// </summary>
        public bool isDecimal8 { get { return null != mask && mask.EndsWith(".00000000"); } }
    }

    public class SheetCellStyles
    {
        private readonly cellStyle[] masterStyles;
        public readonly string sheetName;
        public readonly Styler styler;
        private cellStyle[] _styles = null;

        public cellStyle[] Styles
        {
            get
            {
                if ( null == _styles )
                {
                    // Built once and reused, so the master styles are mapped through the styler
                    // only on the first read.
                    _styles = masterStyles.Select(masterCellStyle => styler.cs(masterCellStyle)).ToArray();
                }
                return _styles;
            }
        }

        public SheetCellStyles(Styler owner, string sheetName, IEnumerable<cellStyle> styles)
        {
            styler = owner;
            this.sheetName = sheetName;
            masterStyles = styles.ToArray();
        }

        public bool hasStyles() { return null != masterStyles && masterStyles.Any(); }
    }
}
