/*
 * Builds a document element as a tree: Документ holds СвНП, Подписант and ДохИнОрг, СвНП holds
 * НПЮЛ, and НПЮЛ may hold СвРеоргЮЛ. Each node's attribute getters read straight from the shared
 * Data object and fall back to string.Empty when Data is null. Each initThis override calls
 * base.initThis before adding children, so children are requested only after the base step has
 * run. Child objects come from factory, which receives the cached field by ref together with Data.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624 {
    public class Документ : NoXMLStringer624 {
        СвНП свНПField;
        Подписант подписантField;
        ДохИнОрг дохИнОргField;
        /// <summary>
        /// The field goes to factory by ref, so factory can store the child it returns in it.
        /// </summary>
        public СвНП СвНП {
            get {
                return factory(ref свНПField, Data);
            }
        }
        public Подписант Подписант {
            get {
                return factory(ref подписантField, Data);
            }
        }
        public ДохИнОрг ДохИнОрг {
            get {
                return factory(ref дохИнОргField, Data);
            }
        }
        public string КНД { 
            get { return Data != null ? Data.КНД : string.Empty; } 
        }
        public string ДатаДок { 
            get { return Data != null ? Data.ДатаДок : string.Empty; } 
        }
        public string Период { 
            get { return Data != null ? Data.Период : string.Empty; } 
        }
        public string ОтчетГод { 
            get { return Data != null ? Data.ОтчетГод : string.Empty; } 
        }//'отчетный год
        public string КодНО { 
            get { return Data != null ? Data.КодНО : string.Empty; } 
        }
        public string НомКорр { 
            get { return Data != null ? Data.НомКорр : string.Empty; } 
        }
        public string ПоМесту { 
            get { return Data != null ? Data.ПоМесту : string.Empty; }
        }

        /// <summary>
        /// All seven attributes are passed with the flag true. Like their getters, each falls back
        /// to an empty string when Data is null.
        /// </summary>
        protected override void fillAttribs() {
            AddAttrib("КНД", КНД, true);
            AddAttrib("ДатаДок", ДатаДок, true);
            AddAttrib("Период", Период, true);
            AddAttrib("ОтчетГод", ОтчетГод, true);
            AddAttrib("КодНО", КодНО, true);
            AddAttrib("НомКорр", НомКорр, true);
            AddAttrib("ПоМесту", ПоМесту, true);
        }
        /// <summary>
        /// Children are added in the order СвНП, Подписант, ДохИнОрг; reordering these calls
        /// changes their order under Документ.
        /// </summary>
        protected override void initThis(ExportData exportData) {
            base.initThis(exportData);
            this.addSubElement(СвНП);
            this.addSubElement(Подписант);
            this.addSubElement(ДохИнОрг);
        }
    }
    
    public class СвНП : NoXMLStringer624 {
        НПЮЛ _нпюл;
        public НПЮЛ НПЮЛ { 
            get { return factory(ref _нпюл, Data); } 
        }
        public string Тлф {
           get { return Data != null ? Data.Тлф : string.Empty; } 
        }
        protected override void fillAttribs() {
            AddAttrib("Тлф", Тлф, false);
        }
        protected override void initThis(ExportData exportData) {
            base.initThis(exportData);
            this.addSubElement(НПЮЛ);
        }
    }
    public class НПЮЛ : NoXMLStringer624 {
        СвРеоргЮЛ свРеоргЮЛField;
        public СвРеоргЮЛ СвРеоргЮЛ {
            get {
                return factory(ref свРеоргЮЛField, Data);
            }
        }
        /// <summary>
        /// Only НаимОрг passes through ecranedString; ИННЮЛ and КПП are copied from Data.ИНН and
        /// Data.КПП as they are.
        /// </summary>
        public string НаимОрг { 
            get { return Data != null ? ecranedString(Data.НаимОрг) : string.Empty; } 
        }
        public string ИННЮЛ { 
            get { return Data != null ? Data.ИНН : string.Empty; } 
        }
        public string КПП { 
            get { return Data != null ? Data.КПП : string.Empty; } 
        }

        protected override void fillAttribs() {
            AddAttrib("НаимОрг", НаимОрг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, true);
            AddAttrib("КПП", КПП, true);
        }
        /// <summary>
        /// СвРеоргЮЛ is added only when Data.ФормРеорг is neither null nor empty. For example, an
        /// empty ФормРеорг leaves НПЮЛ with just its three attributes.
        /// </summary>
        protected override void initThis(ExportData exportData) {
            base.initThis(exportData);
            if (!string.IsNullOrEmpty(Data.ФормРеорг))
                this.addSubElement(СвРеоргЮЛ);
        }
    }
    public class СвРеоргЮЛ : NoXMLStringer624 {
        public string ФормРеорг { 
            get { return Data != null ? Data.ФормРеорг : string.Empty; }
        }
        /// <summary>
        /// ИННЮЛ and КПП here read the Реорг-prefixed fields of Data, not the ИНН and КПП used by
        /// НПЮЛ, so the same attribute names carry different values in the two elements.
        /// </summary>
        public string ИННЮЛ { 
            get { return Data != null ? Data.РеоргИННЮЛ : string.Empty; } 
        }
        public string КПП { 
            get { return Data != null ? Data.РеоргКПП : string.Empty; } 
        }

        protected override void fillAttribs() {
            AddAttrib("ФормРеорг", ФормРеорг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
            AddAttrib("КПП", КПП, false);
        }
    }
}
