/*
 * Plain holder for the pattern-level settings that B2Pattern reads from attributes; WidthScale
 * stays null when the attribute is absent or unparseable.
 */
using System;

namespace DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern
{
    public class B2PatternHeader
    {
        public string Key;
        public String Title;
        public String Note;
        public Double? WidthScale;
        public String Delimiter;
        public String AltDelimiter;
        public String Change;
        public String OnlyOne;
        public Boolean NotEmptyItem;
        public Boolean Dynamic;
    }
}
