/*
 * Builds the signer element. Подписант always adds a ФИО child, and adds СвПред only when ПрПодп
 * is "2"; both read their values from the shared Data object.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624 {
    public class Подписант : NoXMLStringer624 {
        СвПред свПредField;
        ФИО _ФИО;
        /// <summary>
        /// ФИО is built once and cached. With null Data it gets three empty strings; otherwise it
        /// gets the three Подписант name fields of Data.
        /// </summary>
        public ФИО ФИО {
            get {
                if(_ФИО == null) {
                    if(Data == null)
                        _ФИО = new ФИО(string.Empty, string.Empty, string.Empty);
                    else
                        _ФИО = new ФИО( Data.ПодписантФамилия, Data.ПодписантИмя, Data.ПодписантОтчество);
                }
                return _ФИО;
            }
        }
        public СвПред СвПред {
            get {
                return factory(ref свПредField, Data);
            }
        }
        public string ПрПодп { 
            get { return Data.ПрПодп; }
        }

        protected override void fillAttribs() {
            AddAttrib("ПрПодп", ПрПодп, true);
        }
        protected override void initThis(ExportData exportData) {
            base.initThis(exportData);
            this.addSubElement(ФИО);
            // The literal is on the left of a string ==, so a null ПрПодп simply compares false
            // and no СвПред is added.
            if ("2" == ПрПодп)
                this.addSubElement(СвПред);
        }
    }
    public class СвПред : NoXMLStringer624 {
        public string НаимДок {
            get { return ecranedString(Data.ПредставительНаимДок); }
        }
        public string НаимОрг {
            get { return ecranedString(Data.ПредставительНаимОрг); }
        }
        /// <summary>
        /// НаимОрг is added before НаимДок and with the flag false; both values pass through
        /// ecranedString.
        /// </summary>
        protected override void fillAttribs() {
            AddAttrib("НаимОрг", НаимОрг, false);
            AddAttrib("НаимДок", НаимДок, true);
        }
    }
}
