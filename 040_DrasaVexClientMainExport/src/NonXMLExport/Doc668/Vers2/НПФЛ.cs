/*
 * Supplies the natural-person part of a 668 export: ИННФЛ is written as an attribute, and a ФИО
 * child element is built from the sender surname, given name and patronymic held in Data. Both
 * read Data and fall back to empty values when Data is null.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers2
{
    /// <summary>
    /// Сведения о физ.лице, являющемся ИНО
    /// </summary>
    public class НПФЛ : NoXMLStringer668
    {
        private ФИО _ФИО;

        /// <summary>
        /// ФИО
        /// </summary>
        public ФИО ФИО
        {
            get
            {
                // Built once and cached: if Data is still null on first access, the empty ФИО is
                // kept even after Data is set later.
                if (_ФИО == null)
                {
                    if (Data == null)
                    {
                        _ФИО = new ФИО("", "", "");
                    }
                    else
                    {
                        _ФИО = new ФИО(Data.отправительФамимлия, Data.отправительИмя, Data.отправительОтчество);
                    }
                }
                return _ФИО;
            }
        }

        /// <summary>
        /// ИНН для ФЛ
        /// </summary>
        public string ИННФЛ
        {
            get
            {
                if (Data == null)
                {
                    return string.Empty;
                }
                return Data.ИНН;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("ИННФЛ", ИННФЛ);
        }

        protected override void initThis(DrasaVex.Client.Main.Export.NonXMLExport.ExportData exportData)
        {
            base.initThis(exportData);

            addSubElement(ФИО);
        }
    }
}
