/*
 * Writes the individual part of a party record. It emits the taxpayer number attribute and adds a
 * ФИО child built from the record's three name fields.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers5
{
    using global::DrasaVex.Client.Main.Export.NonXMLExport.Common;

    public class СведФЛ : NoXMLStringer668_2
    {
        ExportData668.ОтправительПолучатель op;
        /// <summary>
        /// A new ФИО is built on each access. When the record has no individual data, all three
        /// parts are empty strings.
        /// </summary>
        public DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО ФИО { get { if (!op.СведФЛ.HasValue)return new DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО("", "", ""); return new DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО(op.СведФЛ.Value.Фамилия, op.СведФЛ.Value.Имя, op.СведФЛ.Value.Отчество); } }
        public string ИННФЛ { get { if (!op.СведФЛ.HasValue) return string.Empty; return op.СведФЛ.Value.ИННФЛ; } }
        protected override void fillAttribs() {  AddAttrib("ИННФЛ", ИННФЛ, false); }
        /// <summary>
        /// op is stored before initThis, because initThis reads ФИО, which reads op.
        /// </summary>
        public СведФЛ(ExportData668.ОтправительПолучатель op) { this.op = op; initThis(Data); }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(ФИО);
        }
    }
}
