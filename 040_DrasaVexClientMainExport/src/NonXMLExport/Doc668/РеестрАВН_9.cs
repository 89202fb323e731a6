using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    /// <summary>
    /// Реестр покупок и продаж
    /// </summary>
    public class РеестрАВН_9 : NoXMLStringer668
    {
        /// <summary>
        /// The register row this element writes. It is set only by the constructor.
        /// </summary>
        private Data668.ExportData668.элементРеестрАВН_9 e9;

        /// <summary>
        /// Код вида операции
        /// </summary>
        public string КодОпер
        {
            get 
            {
                return e9.КодОпер;
            }
        }

        /// <summary>
        /// Общая налоговая база
        /// </summary>        
        public string НалБазаИт
        {
            get
            {
                return e9.НалБазаИт;
            }
        }

        /// <summary>
        /// Both values are passed with true. НалБазаИт is listed before КодОпер.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("НалБазаИт", НалБазаИт, true);
            AddAttrib("КодОпер", КодОпер, true);
        }

        /// <summary>
        /// Запись реестра АВН
        /// </summary>
        /// <param name="e9"></param>
        public РеестрАВН_9(Data668.ExportData668.элементРеестрАВН_9 e9)
        {
            this.e9 = e9;
        }
    }
}
