/*
 * Defines three element classes on NoXMLStringer624 that each only supply attributes: every
 * fillAttribs override hands each value to AddAttrib under its attribute name, in a fixed order
 * and with a boolean flag. АдрРФ is filled through settable properties. УдЛичнФЛ and типДокПдтвМН
 * take their values once in the constructor and expose them read-only. None of them calls
 * addSubElement here.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624 {
    /// <summary>
    /// Every property is a plain get/set over its own field with no default, so any address part
    /// left unset reaches AddAttrib as null.
    /// </summary>
    public class АдрРФ : NoXMLStringer624 {
        private string индекс;
        public string Индекс{
            get{ return индекс;}
            set{ индекс= value;}
        }
        private string кодРегион;
        public string КодРегион {
            get { return кодРегион; }
            set { кодРегион = value; }
        }
        private string район;
        public string Район {
            get { return район; }
            set { район = value; }
        }
        private string город;
        public string Город {
            get { return город; }
            set { город = value; }
        }
        private string населПункт;
        public string НаселПункт {
            get { return населПункт; }
            set { населПункт = value; }
        }
        private string улица;
        public string Улица {
            get { return улица; }
            set { улица = value; }
        }
        private string дом;
        public string Дом {
            get { return дом; }
            set { дом = value; }
        }
        private string корпус;
        public string Корпус {
            get { return корпус; }
            set { корпус = value; }
        }
        private string кварт;
        public string Кварт {
            get { return кварт; }
            set { кварт = value; }
        }
        /// <summary>
        /// КодРегион is the only attribute passed with the flag true; the other eight use false.
        /// The call order fixes the order in which the attributes are added.
        /// </summary>
        protected override void fillAttribs() {
            AddAttrib("Индекс", Индекс, false);
            AddAttrib("КодРегион", КодРегион, true);
            AddAttrib("Район", Район, false);
            AddAttrib("Город", Город, false);
            AddAttrib("НаселПункт", НаселПункт, false);
            AddAttrib("Улица", Улица, false);
            AddAttrib("Дом", Дом, false);
            AddAttrib("Корпус", Корпус, false);
            AddAttrib("Кварт", Кварт, false);
        }
    }
    /// <summary>
    /// The fields start as string.Empty, but the constructor overwrites all three, so a null
    /// argument reaches AddAttrib as null. All three attributes carry the flag true.
    /// </summary>
    public class УдЛичнФЛ : NoXMLStringer624 {
        string кодВидДок = string.Empty;
        string серНомДок = string.Empty;
        string датаДок = string.Empty;

        public string КодВидДок {
            get { return кодВидДок; }
        }
        public string СерНомДок {
            get { return серНомДок; }
        }
        public string ДатаДок {
            get { return датаДок; }
        }

        public УдЛичнФЛ(string КодВидДок, string СерНомДок, string ДатаДок) {
            кодВидДок = КодВидДок;
            серНомДок = СерНомДок;
            датаДок = ДатаДок;
        }

        protected override void fillAttribs() {
            AddAttrib("КодВидДок", КодВидДок, true);
            AddAttrib("СерНомДок", СерНомДок, true);
            AddAttrib("ДатаДок", ДатаДок, true);
        }
    }
    /// <summary>
    /// Unlike ДатаДок and ОКСМ, НомДок runs the stored number through ecranedString on every read.
    /// fillAttribs therefore receives the converted text while the field keeps the raw constructor
    /// value.
    /// </summary>
    public class типДокПдтвМН : NoXMLStringer624 {
        private string датаДок = string.Empty;
        private string номДок = string.Empty;
        public string ДатаДок {
            get { return датаДок; }
        }
        public string НомДок {
            get { return ecranedString(номДок); }
        }
        private string _ОКСМ = string.Empty;
        public string ОКСМ {
            get { return _ОКСМ; }
        }
        public типДокПдтвМН(string ДатаДок, string НомДок, string ОКСМ) {
            датаДок = ДатаДок;
            номДок = НомДок;
            _ОКСМ = ОКСМ;
        }
        protected override void fillAttribs() {
            AddAttrib("ДатаДок", ДатаДок, true);
            AddAttrib("НомДок", НомДок, true);
            AddAttrib("ОКСМ", ОКСМ, true);
        }
    }
}
