/*
 * Account holder element for this report version. It adds nothing to its base type, and its init
 * override only forwards to the base.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region CorrectableAccountReport_Type.AccountHolder
    public class AccountHolder : AccountHolder_Type
    {
        #region 19
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }
        #endregion
    }
    #endregion
}
