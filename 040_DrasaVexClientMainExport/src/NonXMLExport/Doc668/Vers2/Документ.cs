/*
 * Builds the document element of the Vers2 export: read-only properties pull header codes from
 * Data and fillAttribs writes them as attributes. initThis runs the base initialisation and then
 * attaches the taxpayer block, the signer block and one registry entry per item of
 * Data.РеестрАВН_9, each held in its own backing field. НаимРеестрАВН_9 is the only settable
 * value. It starts empty, and the Vers2 Файл assigns it the FileName of subfile 0. It must be set
 * before fillAttribs runs if it is to appear among the attributes.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers2
{
    /// <summary>
    /// Состав и структура документа
    /// </summary>
    public class Документ : NoXMLStringer668
    {
        /// <summary>
        /// Starts as an empty string, so reading НаимРеестрАВН_9 before any assignment yields
        /// empty, not null.
        /// </summary>
        private string _наимРеестрАВН_9 = string.Empty;

        private СвНП свНПField;
        private Подписант подписантField;
        private РеестрАВН_9[] реестрАВН_9Field;

        private РеестрАВН_9[] РеестрАВН_9
        {
            get 
            {
                // Built on first read and cached, so later reads return the same array even if
                // Data.РеестрАВН_9 changes afterwards. The array length is the list's Count, and
                // ii fills it in enumeration order; for example, three source items fill slots 0,
                // 1 and 2.
                if (реестрАВН_9Field == null)
                {
                    int ii = 0;
                    реестрАВН_9Field = new РеестрАВН_9[Data.РеестрАВН_9.Count];
                    foreach (Data668.ExportData668.элементРеестрАВН_9 ea in Data.РеестрАВН_9)
                    {
                        реестрАВН_9Field[ii++] = new РеестрАВН_9(ea);
                    }
                }
                return реестрАВН_9Field; 
            }
        }

        private СвНП СвНП
        {
            get { return factory<СвНП>(ref свНПField, Data); }
        }

        private Подписант Подписант
        {
            get { return factory<Подписант>(ref подписантField, Data); }
        }

        /// <summary>
        /// Код формы по КНД
        /// </summary>
        public string КНД 
        {
            get 
            {
                // Each header getter falls back to an empty string only when Data itself is null;
                // a null value inside Data is returned as is.
                if (Data != null)
                {
                    return Data.КНД;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Дата представления документа
        /// </summary>
        public string ДатаДок 
        {
            get 
            {
                if (Data != null)
                {
                    return Data.ДатаДок;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Код налогового органа, в который представляется Реестр выставленных (полученных) счетов-фактур, выданных чеков
        /// </summary>
        public string КодНО 
        {
            get 
            {
                if (Data != null)
                {
                    return Data.КодНО;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Код периода
        /// </summary>
        public string Период 
        {
            get 
            {
                if (Data != null)
                {
                    return Data.Период;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Отчетный год
        /// </summary>
        public string ОтчетГод 
        {
            get 
            {
                if (Data != null)
                {
                    return Data.ОтчетГод;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Имя файла
        /// </summary>
        public string ИмяФайлНДС 
        {
            get 
            {
                if (Data != null)
                {
                    return Data.ИмяФайлНДС;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Номер корректирования
        /// </summary>
        public string НомКорр 
        {
            get 
            {
                if (Data != null)
                {
                    return Data.НомКорр;
                }
                return string.Empty;
            }
        }

        public string НаимРеестрАВН_9
        {
            get { return _наимРеестрАВН_9; }
            set { _наимРеестрАВН_9 = value; }
        }

        protected override void fillAttribs()
        {
            AddAttrib("КНД", КНД, true);
            AddAttrib("ДатаДок", ДатаДок, true);
            AddAttrib("КодНО", КодНО, true);
            AddAttrib("Период", Период, true);
            AddAttrib("ОтчетГод", ОтчетГод, true);
            // Only the file name and the registry name go through ecranedString; the other header
            // values are passed as read.
            AddAttrib("ИмяФайлНДС", ecranedString(ИмяФайлНДС), true);
            AddAttrib("НомКорр", НомКорр, true);
            AddAttrib("НаимРеестрАВН_9", ecranedString(НаимРеестрАВН_9), true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Sub-elements are attached after base.initThis, in this sequence: taxpayer, signer,
            // then every registry entry.
            addSubElement<СвНП>(СвНП);
            addSubElement<Подписант>(Подписант);
            addSubElements<РеестрАВН_9>(РеестрАВН_9);
        }
    }
}
