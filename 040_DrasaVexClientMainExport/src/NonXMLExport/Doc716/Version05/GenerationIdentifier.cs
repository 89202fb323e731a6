using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region NamePerson_Type.GenerationIdentifier
    /// <summary>
    /// 716.xsd - GenerationIdentifier простого типа StringMax20_Type; 
    /// 716_Corr.xsd - GenerationIdentifier простого типа StringMax16_Type
    /// </summary>
    public class GenerationIdentifier : TextOnlyStringer { }
    #endregion
}
