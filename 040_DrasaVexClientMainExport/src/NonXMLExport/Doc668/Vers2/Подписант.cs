/*
 * Describes the signer of a 668 export. Тлф and ПрПодп become attributes, and a ФИО child is
 * always added from the signer name fields of Data. A СвПред child follows only when ПрПодп is
 * "2". Every getter except СвПред falls back to an empty value when Data is null.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers2
{
    public class Подписант : NoXMLStringer668
    {
        private СвПред свПредField;

        private ФИО _ФИО;

        /// <summary>
        /// ФИО
        /// </summary>
        public ФИО ФИО
        {
            get
            {
                // Cached after first access; a null Data at that moment leaves an empty ФИО in
                // place for the life of the object.
                if (_ФИО == null)
                {
                    if (Data == null)
                    {
                        _ФИО = new ФИО("", "", "");
                    }
                    else
                    {
                        _ФИО = new ФИО(Data.ПодписантФамилия, Data.ПодписантИмя, Data.ПодписантОтчество);
                    }
                }
                return _ФИО;
            }
        }

        public СвПред СвПред
        {
            get
            {
                return NoXMLStringer.factory(ref свПредField, Data);
            }
        }

        /// <summary>
        /// Признак подписанта
        /// </summary>
        public string ПрПодп
        {
            get
            {
                if (Data != null)
                {
                    return Data.ПрПодп;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Телефон
        /// </summary>
        public string Тлф
        {
            get
            {
                if (Data != null)
                {
                    return Data.ПодписантТЛФ;
                }
                return string.Empty;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("Тлф", Тлф, false);
            AddAttrib("ПрПодп", ПрПодп);
        }

        protected override void initThis(DrasaVex.Client.Main.Export.NonXMLExport.ExportData exportData)
        {
            base.initThis(exportData);

            addSubElement(ФИО);

            // Literal comparison: only "2" adds СвПред, and any other value, including the empty
            // string from a null Data, adds no representative element.
            if ("2" == ПрПодп)
            {
                addSubElement(СвПред);
            }

        }
    }

}
