/*
 * Person name element that reuses NamePerson_Type unchanged, except that it is written under the
 * tag name Name. All splitting and child building come from the base class.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region Person_Name : NamePerson_Type
    /// <summary>
    /// 716.xsd - Person_Name типа NamePerson_Type
    /// 716_Corr.xsd - Person_Name типа NamePerson_Type
    /// </summary>
    public class Person_Name : NamePerson_Type
    {
        protected override string TagName { get { return "Name"; } }
    }
    #endregion
}
