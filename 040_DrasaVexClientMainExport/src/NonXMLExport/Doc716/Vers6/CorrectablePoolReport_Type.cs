/*
 * Pool report holding a document spec, an account count, a pool report type and a pool balance.
 * PoolBalance derives from MonAmnt_Type and so carries a currCode attribute. AccountCount and
 * AccountPoolReportType are plain text elements.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:CorrectablePoolReport>
//<B2N:DocSpec> & B2N:AccountCount> &  <B2N:AccountPoolReportType> &  <B2N:PoolBalance>

  public class CorrectablePoolReport_Type
  {
    private DocSpec _docspec;
  	public DocSpec DocSpec { get { return _docspec; } }

    private AccountCount _accountcount;
    public AccountCount AccountCount { get { return _accountcount; } }

    private AccountPoolReportType _accountpoolreporttype;
    public AccountPoolReportType AccountPoolReportType { get { return _accountpoolreporttype; } }

    private PoolBalance _poolbalance;
    public PoolBalance PoolBalance { get { return _poolbalance; } }
  }

  public class DocSpec: DocSpec_Type
  {
  }

  public class AccountCount: TextOnlyStringer
  {
  }

  public class AccountPoolReportType: TextOnlyStringer
  {
  }

  public class PoolBalance: MonAmnt_Type
  {
  }
}
