/*
 * Wraps one элементРеестрАВН_9 record and writes its НалБазаИт and КодОпер as attributes, in that
 * order. The constructor only stores the record and builds no child elements. Both getters read
 * the record directly, so the record passed in must not be null.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers2
{
    /// <summary>
    /// Общие сведения по графе 9 таможенной декларации и итоги по разделу 1
    /// </summary>
    public class РеестрАВН_9 : NoXMLStringer668
    {
        private DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.элементРеестрАВН_9 e9;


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
            this.e9 = e9;
        }



        protected override void fillAttribs()
        {
            AddAttrib("НалБазаИт", НалБазаИт);
            AddAttrib("КодОпер", КодОпер);
        }
    }
}
