/*
 * Wraps one элементРеестрАВН_9 record of the 668_2 export: НалБазаИт and КодОпер become
 * attributes, and the constructor immediately builds one СведАВН child per item in the record's
 * СведенияАВН.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers2
{
    /// <summary>
    /// Общие сведения по графе 9 таможенной декларации и итоги по разделу 1
    /// </summary>
    public class РеестрАВН_9 : NoXMLStringer668_2
    {
        private DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.элементРеестрАВН_9 e9;
        private IEnumerable<СведАВН> сведАВН;

        public IEnumerable<СведАВН> СведАВН
        {
            get
            {
                // Each enumeration creates new СведАВН objects, and every СведАВН constructor
                // builds its own party and route subtree, so enumerating twice does that work
                // twice.
                foreach (var a in e9.СведенияАВН )
                {
                    yield return new СведАВН(a);
                }
            }

        }

        public string КодОпер
        {
            get
            {
                return e9.КодОпер;
            }
        }

        public string НалБазаИт
        {
            get
            {
                return e9.НалБазаИт;
            }
        }

        public РеестрАВН_9(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.элементРеестрАВН_9 e9)
        {
            // The record must be stored before initThis, which enumerates СведАВН and so reads e9.
            this.e9 = e9;
            initThis(Data);
        }

        protected override void initThis(DrasaVex.Client.Main.Export.NonXMLExport.ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements(СведАВН);
        }

        protected override void fillAttribs()
        {
            AddAttrib("НалБазаИт", НалБазаИт);
            AddAttrib("КодОпер", КодОпер);
        }
    }
}
