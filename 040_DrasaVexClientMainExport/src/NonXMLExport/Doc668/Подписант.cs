/*
 * Emits the signer block: a phone attribute, a signer-flag attribute, a nested name element, and a
 * representative element only when ПрПодп is "2". Values come from Data, with empty-string
 * fallbacks when Data is null.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    /// <summary>
    /// Сведения о подписанте
    /// </summary>
    public class Подписант : NoXMLStringer668
    {
        private СвПред свПредField;
        private ФИО _ФИО;

        /// <summary>
        /// Ф.И.О. подписанта
        /// </summary>
        public ФИО ФИО
        {
            get 
            {
                // Built on first access only and cached in _ФИО. With a null Data all three name
                // parts are empty strings; otherwise they are the signer's surname, first name and
                // patronymic from Data, in that order.
                if (_ФИО == null)
                {
                    if (Data == null)
                    {
                        _ФИО = new ФИО("", "", "");
                    }
                    else
                    {
                        _ФИО = new ФИО(
                            Data.ПодписантФамилия,
                            Data.ПодписантИмя,
                            Data.ПодписантОтчество);
                    }
                }
                return _ФИО;
            }
        }

        /// <summary>
        /// Сведения о представителе
        /// </summary>
        public СвПред СвПред
        {
            get { return factory<СвПред>(ref свПредField, Data); }
        }

        /// <summary>
        /// Признак лица, подписавшего документ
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
        /// Телефон подписанта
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
            AddAttrib("ПрПодп", ПрПодп, true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement<ФИО>(ФИО);
            // This compares string values, so any other ПрПодп, including the empty string
            // returned when Data is null, leaves the representative element out.
            if ("2" == ПрПодп)
            {
                addSubElement<СвПред>(СвПред);
            }
        }
    }
}
