/*
 * Declares the correctable pool-report shape and its leaf types. The report's getters return their
 * backing fields as they are and build nothing.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05 {
  using Common;
  
  public class CorrectablePoolReport_Type
  {
    DocSpec _docspec;
    public DocSpec DocSpec { get { return _docspec; } }
    AccountCount _accountcount;
    public AccountCount AccountCount { get { return _accountcount; } }
    AccountPoolReportType _accountpoolreporttype;
    public AccountPoolReportType AccountPoolReportType { get { return _accountpoolreporttype; } }
    PoolBalance _poolbalance;
    public PoolBalance PoolBalance { get { return _poolbalance; } }
  }
  public class DocSpec:DocSpec_Type
  { //corresponds to "stf:DocSpec"
  }
  public class AccountCount:TextOnlyStringer
  { //corresponds to "AccountCount"
  }
  public class AccountPoolReportType:TextOnlyStringer
  { //corresponds to "AccountPoolReportType"
  }
  public class PoolBalance:MonAmnt_Type
  {
    /// <summary>
    /// Returning null means the MonAmnt_Type cache never fills, so each currCode read calls this
    /// again and gets null.
    /// </summary>
    protected override xmlString setCurrCode(){ return null; }
  }
}
