using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region NamePerson_Type.Title
    /// <summary>
    /// 716.xsd - Title простого типа StringMax140_Type; 
    /// 716_Corr.xsd - Title простого типа StringMax128_Type
    /// </summary>
    public class Title : TextOnlyStringer { }
    #endregion
}
