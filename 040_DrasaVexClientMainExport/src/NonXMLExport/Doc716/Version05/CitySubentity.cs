/*
 * Text-only element with no members of its own; BirthInfo fills it from the third comma-separated
 * field of its birth string.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region BirthInfo.CitySubentity
    public class CitySubentity : TextOnlyStringer
    {
        
    }


    #endregion
}
