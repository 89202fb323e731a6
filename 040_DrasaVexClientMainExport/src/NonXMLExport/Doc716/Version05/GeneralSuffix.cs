using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region NamePerson_Type.GeneralSuffix
    /// <summary>
    /// 716.xsd - GeneralSuffix простого типа StringMax30_Type; 
    ///  716_Corr.xsd - GeneralSuffix простого типа StringMax24_Type
    /// </summary>
    public class GeneralSuffix : TextOnlyStringer { }
    #endregion
}
