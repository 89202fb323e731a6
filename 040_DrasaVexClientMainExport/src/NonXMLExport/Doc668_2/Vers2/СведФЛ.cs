/*
 * Writes a natural person's ИННФЛ as an attribute and adds a ФИО child built from the СведФЛ value
 * of an ОтправительПолучатель record. The constructor stores the record and calls initThis at
 * once.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using Он = DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.ОтправительПолучатель;

using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers2
{
    public class СведФЛ : NoXMLStringer668_2
    {
        private DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.ОтправительПолучатель op;

        public ФИО ФИО
        {
            get
            {
                // Not cached: each access creates a new ФИО, so the one added in initThis is a
                // different instance from any read later. An absent СведФЛ gives an empty name.
                if (op.СведФЛ == null)
                {
                    return new ФИО("", "", "");
                }
                return new ФИО(op.СведФЛ.Value.Фамилия, op.СведФЛ.Value.Имя, op.СведФЛ.Value.Отчество);
            }
        }

        public string ИННФЛ
        {
            get
            {
                if (op.СведФЛ == null)
                {
                    return string.Empty;
                }
                return op.СведФЛ.Value.ИННФЛ;
            }
        }


        protected override void fillAttribs()
        {
            AddAttrib("ИННФЛ", ИННФЛ, false);
        }

        public СведФЛ(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.ОтправительПолучатель op)
        {
            this.op = op;
            initThis(Data);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            addSubElement(ФИО);
        }
    }
}
