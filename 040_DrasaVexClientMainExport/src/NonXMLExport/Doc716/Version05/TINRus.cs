/*
 * Text-only element with no members of its own; everything, including how its value is written,
 * comes from the base type.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region TINRus
    public class TINRus : TextOnlyStringer
    {
        
    }
    #endregion
}
