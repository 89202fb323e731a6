/*
 * Plain holder for one pattern item. B2Pattern fills the attribute-backed fields and FontStyle,
 * while KeyCell, PatternKey, ReadOnly and CheckBool are not set there.
 */
using System.Drawing;

namespace DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern
{
    public class B2PatternItem
    {
        public string ValueType;
        public string Desc;
        public string Format;
        public string DictKey;
        public string DictPreview;
        public string DictSet;

        public string KeyCell;
        public string PatternKey;

        public FontStyle[] FontStyle;
        public bool ReadOnly;
        public string Check;
        public bool CheckBool;
    }
}
