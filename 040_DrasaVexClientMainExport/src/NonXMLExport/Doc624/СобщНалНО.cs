/*
 * Writes the СобщНалНО element. A copy of the 624 data struct is kept, and fillAttribs emits its
 * ДатаСобщ and НомСобщ as required attributes, unescaped. Whether the element is added at all is
 * decided by СвЛицПравДох through activeСобщНалНО().
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624
{
    /// <summary>
    /// Сведения о сообщении, направленном налоговым органом
    /// </summary>
    public class СобщНалНО : NoXMLStringer624
    {
        #region Private Members

        private ExportData624.structСобщНалНО str;

        #endregion Private Members

        #region Public Properties

        public string ДатаСобщ { get { return str.ДатаСобщ; } }

        public string НомСобщ { get { return str.НомСобщ; } }

        #endregion Public Properties

        #region Constructors

        public СобщНалНО(ExportData624.structСобщНалНО str)
        {
            this.str = str;
        }

        #endregion Constructors

        protected override void fillAttribs()
        {
            AddAttrib("ДатаСобщ", ДатаСобщ, true);
            AddAttrib("НомСобщ", НомСобщ, true);
        }
    }
}
