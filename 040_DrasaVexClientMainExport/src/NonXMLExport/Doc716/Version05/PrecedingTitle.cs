using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region NamePerson_Type.PrecedingTitle
    /// <summary>
    /// 716.xsd - PrecedingTitle простого типа StringMax140_Type; 
    /// 716_Corr.xsd - PrecedingTitle простого типа StringMax128_Type
    /// </summary>
    public class PrecedingTitle : TextOnlyStringer { }
    #endregion
}
