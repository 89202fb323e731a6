/*
 * Text-only element for the reason code: an empty subclass whose behaviour all comes from its base
 * text type.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region ReasonCodeInd
    public class ReasonCodeInd : TextOnlyStringer
    {
        
    }    
    #endregion
}
