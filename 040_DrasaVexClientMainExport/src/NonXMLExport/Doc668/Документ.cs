/*
 * Builds the Документ element of the 668 file. Header attributes come straight from Data and fall
 * back to empty strings when Data is null. initThis adds СвНП, Подписант and one РеестрАВН_9
 * element per register entry; each is created lazily and kept in a field. НаимРеестрАВН_9 starts
 * empty and is set from outside: Файл fills it with the first subfile's name once that subfile is
 * added.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    public class Документ : NoXMLStringer668
    {
        private СвНП свНПField;
        private Подписант подписантField;
        private РеестрАВН_9[] реестрАВН_9Field;
        private string _наимРеестрАВН_9 = string.Empty;

        /// <summary>
        /// Built once from Data.РеестрАВН_9 in the same order. Entries added to the data after the
        /// first read are not picked up.
        /// </summary>
        private РеестрАВН_9[] РеестрАВН_9
        {
            get
            {
                if (реестрАВН_9Field == null)
                {
                    int i = 0;
                    реестрАВН_9Field = new РеестрАВН_9[Data.РеестрАВН_9.Count];
                    foreach (var el in Data.РеестрАВН_9)
                    {
                        реестрАВН_9Field[i++] = new РеестрАВН_9(el);
                    }
                }

                return реестрАВН_9Field;
            }
        }
        private СвНП СвНП
        {
            get
            {
                return factory(ref свНПField, Data);
            }
        }
        private Подписант Подписант
        {
            get
            {
                return factory(ref подписантField, Data);
            }
        }
        public string КНД {
            get {
                if (Data != null)
                    return Data.КНД;
                return string.Empty;
            }
        }
        public string ДатаДок {
            get {
                if (Data != null)
                    return Data.ДатаДок;
                return string.Empty;
            }
        }
        public string КодНО {
            get {
                if (Data != null)
                    return Data.КодНО;
                return string.Empty;
            }
        }
        public string Период {
            get {
                if (Data != null)
                    return Data.Период;
                return string.Empty;
            }
        }
        public string ОтчетГод {
            get {
                if(Data != null)
                    return Data.ОтчетГод;
                return string.Empty;
            }
        }
        public string ИмяФайлНДС {
            get {
                if(Data != null)
                    return Data.ИмяФайлНДС;
                return string.Empty;
            }
        }
        public string НомКорр {
            get {
                if(Data != null)
                    return Data.НомКорр;
                return string.Empty;
            }
        }
        /// <summary>
        /// Settable so that Файл can store the first subfile's name here. It stays an empty string
        /// until that happens.
        /// </summary>
        public string НаимРеестрАВН_9 {
            get
            {
                return _наимРеестрАВН_9;
            }
            set
            {
                _наимРеестрАВН_9 = value;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("КНД", КНД, true);
            AddAttrib("ДатаДок", ДатаДок, true);
            AddAttrib("КодНО", КодНО, true);
            AddAttrib("Период", Период, true);
            AddAttrib("ОтчетГод", ОтчетГод, true);
            // Only the file name and the register name are escaped here; the other header values
            // are written exactly as Data returns them.
            AddAttrib("ИмяФайлНДС", ecranedString(ИмяФайлНДС), true);
            AddAttrib("НомКорр", НомКорр, true);
            AddAttrib("НаимРеестрАВН_9", ecranedString(НаимРеестрАВН_9), true);
        }

        protected override void initThis(ExportData exportData)
        {
            // Base initialisation runs first, because the sub-element getters below read Data.
            base.initThis(exportData);
            addSubElement<СвНП>(СвНП);
            addSubElement<Подписант>(Подписант);
            addSubElements<РеестрАВН_9>(РеестрАВН_9);
        }
    }
}
