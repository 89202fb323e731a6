/*
 * Text-only element for the city of birth. Its one change from the base text type is that it is
 * written under the tag name City.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region BirthInfo.BirthCity
    public class BirthCity : TextOnlyStringer
    {
        
        protected override string TagName { get { return "City"; } }

    }

    #endregion

}
