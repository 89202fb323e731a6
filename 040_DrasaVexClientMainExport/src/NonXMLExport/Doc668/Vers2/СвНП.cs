/*
 * Emits the taxpayer block, whose only content is one nested element chosen in initThis. It is the
 * individual-person block when Data.этоФизлицо() is true and the legal-entity block otherwise.
 * Each candidate is obtained through factory with its own backing field, and only the chosen one
 * is ever requested.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers2
{
    /// <summary>
    /// Сведения о налогоплательщике
    /// </summary>
    public class СвНП : NoXMLStringer668
    {
        private НПФЛ _НПФЛ;
        private НПЮЛ _НПЮЛ;

        /// <summary>
        /// Сведения о налогоплательщике-физическом лице
        /// </summary>
        private НПФЛ НПФЛ
        {
            get { return factory<НПФЛ>(ref _НПФЛ, Data); }
        }

        /// <summary>
        /// Сведения о налогоплательщике-юридическом лице
        /// </summary>
        private НПЮЛ НПЮЛ
        {
            get { return factory<НПЮЛ>(ref _НПЮЛ, Data); }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            if (Data.этоФизлицо())
            {
                addSubElement<НПФЛ>(НПФЛ);
            }
            else
            {
                addSubElement<НПЮЛ>(НПЮЛ);
            }
        }
    }
}
