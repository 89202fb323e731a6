/*
 * Writes the СвНП element, which holds either the НПФЛ or the НПЮЛ child, never both; each child
 * is created lazily through factory.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668
{
    public class СвНП : NoXMLStringer668
    {
        private НПФЛ _НПФЛ;
        private НПЮЛ _НПЮЛ;

        private НПФЛ НПФЛ
        {
            get
            {
               return factory(ref _НПФЛ, Data);
            }
        }
        
        private НПЮЛ НПЮЛ
        {
            get
            {
                return factory(ref _НПЮЛ, Data);
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Data.этоФизлицо() chooses the child, and the getter for the other child is not
            // called.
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
