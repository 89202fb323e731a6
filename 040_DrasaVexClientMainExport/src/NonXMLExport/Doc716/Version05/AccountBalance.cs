/*
 * Exposes one account's balance as a money amount for export. Both the balance text and its
 * currency code are read from the 716 export data at this object's index. The balance is added as
 * an attribute after whatever attributes the base amount type adds.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region CorrectableAccountReport_Type.AccountBalance
    public class AccountBalance : MonAmnt_Type
    {
        #region 2.2
        Common.xmlDecimal _accountBalance = null;
        public Common.xmlDecimal accountBalance
        {
            get
            {
                // The balance is built on first read and then cached, so later changes to the
                // export data are not seen by this object.
                if (_accountBalance == null)
                    _accountBalance = setAccBalance();
                return _accountBalance;
            }
        }
        #endregion

        #region attribs
        protected override void fillAttribs()
        {
            base.fillAttribs();
            AddAttrib("AccountBalance", accountBalance, true);
        }
        #endregion

        #region CurrCode
        protected override Common.xmlString setCurrCode()
        {
            // The cast means this element only works over ExportData716; any other ExportData
            // throws InvalidCastException here.
            return Common.xmlString.newString(((ExportData716)_exportData).getAccountBalance_CurrCode(index));
        }
        #endregion

        #region 2.2
        private Common.xmlDecimal setAccBalance()
        {
            string acc = ((ExportData716)_exportData).getAccountBalance(index);
            // The same raw text is passed as both of the first two arguments, together with a
            // two-decimal format pattern.
            return new Common.xmlDecimal(acc, acc, "0.00");
        }
        #endregion

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }

    }
    #endregion
}
