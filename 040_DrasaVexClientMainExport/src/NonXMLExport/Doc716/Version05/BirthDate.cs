/*
 * Text-only element for the birth date text, declaring nothing beyond its base type. BirthInfo
 * fills it with a date-formatted string.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region BirthInfo.BirthDate
    public class BirthDate :TextOnlyStringer
    {
        
    }



    #endregion
}
