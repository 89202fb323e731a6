/*
 * Writes the НПФЛ element, with ИННФЛ as a required attribute and a ФИО child built from Data's
 * sender surname, name and patronymic fields.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    public class НПФЛ : NoXMLStringer668
    {

        private DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО _ФИО;

        public DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО ФИО
        {
            get
            {
                // Built once and cached. Without Data, all three name parts are empty strings, so
                // the ФИО child is still added.
                if (_ФИО == null)
                {
                    if (Data == null)
                        _ФИО = new DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО("","","");
                    else
                        _ФИО = new DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО(Data.отправительФамимлия, Data.отправительИмя, Data.отправительОтчество);
                }
                return _ФИО;
            }
        }

        public string ИННФЛ { 
            get 
            {
                if (Data == null)
                    return string.Empty;
                // The same Data.ИНН value is written by НПЮЛ as ИННЮЛ.
                return Data.ИНН;
            } 
        }

        protected override void fillAttribs()
        {
            AddAttrib("ИННФЛ", ИННФЛ, true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement<DrasaVex.Client.Main.Export.NonXMLExport.Common.ФИО>(ФИО);
        }
    }
}
