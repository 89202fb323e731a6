using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;


namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2
{
    /// <summary>
    /// Документ об отгрузке и/или отгрузке и получении товаров
    /// </summary>
    public class Документ : NoXMLStringer668_2
    {
        /// <summary>
        /// Реестр выставленных (полученных) счетов-фактур, выданных чеков
        /// </summary>
        public IEnumerable<РеестрАВН_9> РеестрАВН_9
        {
            // A lazy iterator: every enumeration wraps each register row in a new object, so
            // nothing is cached between reads. When Data is null this getter is not guarded,
            // unlike the string properties below.
            get
            {
                foreach (Data668.ExportData668.элементРеестрАВН_9 ea in Data.РеестрАВН_9)
                {
                    yield return new РеестрАВН_9(ea);
                }
            }
        }

        /// <summary>
        /// Порядковый № обособленного подразделения организации-составителя
        /// (указывается только для обособленных подразделений, для головных (единичных)
        /// предприятий поле не заполняется)
        /// </summary>
        public string Индекс 
        {
            get
            {
                // An empty string is returned for head organisations. The attribute is still
                // passed with true.
                if (Data != null)
                {
                    return Data.Индекс;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Номер корректировки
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

        protected override void fillAttribs()
        {
            AddAttrib("Индекс", Индекс, true);
            AddAttrib("НомКорр", НомКорр, true);
        }

        /// <summary>
        /// Adds one РеестрАВН_9 child per row of Data.РеестрАВН_9, in source order.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements<РеестрАВН_9>(РеестрАВН_9);
        }
    }
}
