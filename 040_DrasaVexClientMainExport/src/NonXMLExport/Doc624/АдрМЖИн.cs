using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624
{
    /// <summary>
    /// Foreign residence address given as a country code plus free text. Like the other free-text
    /// fields here, the text is escaped.
    /// </summary>
    public class АдрМЖИн : NoXMLStringer624
    {
        private string оКСМ;

        [xmlAttribute("050000100039", true)]
        public string ОКСМ { get { return оКСМ; } }

        private string адрИн;

        [xmlAttribute("050000100038", true)]
        public string АдрИн { get { return ecranedString(адрИн); } }


        public АдрМЖИн(string ОКСМ, string АдрИн)
        {
            оКСМ = ОКСМ;
            адрИн = АдрИн;
        }

        /// <summary>
        /// Both attributes are required. The caller adds this element only when both are non-empty.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("ОКСМ", ОКСМ, true);
            AddAttrib("АдрИн", АдрИн, true);
        }
    }
}
