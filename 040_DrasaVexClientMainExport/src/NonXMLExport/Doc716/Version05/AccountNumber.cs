/*
 * Account number element of the correctable account report; all of its behaviour comes unchanged
 * from its base account-number type.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region CorrectableAccountReport_Type.AccountNumber
    public class AccountNumber : FIAccountNumber_Type
    { }
    #endregion

}
