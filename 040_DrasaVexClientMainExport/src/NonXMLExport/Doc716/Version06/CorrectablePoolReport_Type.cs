/*
 * Declares the pool-report grouping and its leaf types: DocSpec reuses DocSpec_Type, the count and
 * report type are text-only elements, and PoolBalance is a monetary amount.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
	public class CorrectablePoolReport_Type
	{
		private DocSpec _docspec;public DocSpec DocSpec { get { return _docspec; } }
		private AccountCount _accountcount;public AccountCount AccountCount { get { return _accountcount; } }
		private AccountPoolReportType _accountpoolreporttype;public AccountPoolReportType AccountPoolReportType { get { return _accountpoolreporttype; } }
		private PoolBalance _poolbalance;public PoolBalance PoolBalance { get { return _poolbalance; } }
	}
	public class DocSpec : DocSpec_Type { }
	public class AccountCount : TextOnlyStringer { }
	public class AccountPoolReportType : TextOnlyStringer { }
	public class PoolBalance : MonAmnt_Type
	{
		/// <summary>
		/// The override supplies null as the currency code for the pool balance.
		/// </summary>
		protected override Common.xmlString setCurrCode() { return null; }
	}
}
