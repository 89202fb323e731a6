using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region NamePerson_Type.Suffix
    /// <summary>
    /// 716.xsd - Suffix простого типа StringMax65_Type; 
    /// 716_Corr.xsd - Suffix простого типа StringMax32_Type
    /// </summary>
    public class Suffix : TextOnlyStringer { }
    #endregion
}
