/*
 * Emits the representative block with two attributes, the authorising document name and the
 * organisation name. Both are read from Data on each access and passed through ecranedString. The
 * signer block attaches this element only when its ПрПодп is "2".
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    /// <summary>
    /// Сведения о представителе
    /// </summary>
    public class СвПред : NoXMLStringer668
    {
        private string наимДокField;
        private string наимОргField;

        /// <summary>
        /// Наименование документа, подтверждающего полномочия представителя
        /// </summary>
        public string НаимДок
        {
            get { return ecranedString(Data.ПредставительНаимДок); }
        }
        
        /// <summary>
        /// Данные организации представителя
        /// </summary>
        public string НаимОрг
        {
            get { return ecranedString(Data.ПредставительНаимОрг); }
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимДок", НаимДок, true);
            // НаимОрг is passed with false, while НаимДок above is passed with true.
            AddAttrib("НаимОрг", НаимОрг, false);
        }
    }
}
