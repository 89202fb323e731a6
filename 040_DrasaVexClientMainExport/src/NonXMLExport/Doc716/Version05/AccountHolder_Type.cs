/*
 * Builds the account-holder element for the holder at position index. initThis adds either an
 * individual part or an organisation part, depending on what the export data reports for that
 * index. It then adds a due-diligence third-party flag, and adds the per-row third-party info
 * parts only when that flag's text is "1". Child parts receive their index, and rowIndex for info
 * rows, through the delegate passed to factory.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05 {
  using Common;

  public class AccountHolder_Type:NoXMLStringer716Indexed
  {
    Organisation _organisation;
    public Organisation Organisation {
      get {
        // The field is cleared before factory so the call starts from null rather than from an
        // earlier instance; AcctHolderType and Individual use the same pattern.
        _organisation=null;
        return factory(ref _organisation, Data, delegate{ _organisation.index=index;});
      }
    }
    AcctHolderType _acctholdertype;
    public AcctHolderType AcctHolderType
    {
      get
      {
        _acctholdertype=null;
        return factory(ref _acctholdertype, Data.getAcctHolderType(index));
      }
    }
    AccountHolder_Individual _individual;
    public AccountHolder_Individual Individual {
      get{ _individual=null;
        return  factory(ref _individual, Data, delegate{ _individual.index=index;}); }
    }
    DueDilThirdParty _dueDilThirdParty;
    public  DueDilThirdParty DueDilThirdParty {
      // Unlike the getters above, this keeps the first instance, so the two reads in initThis see
      // the same object.
      get { return _dueDilThirdParty??factory(ref _dueDilThirdParty, getDDTP(index)); }
    }
    string getDDTP(int index){
      var tmp=Data.getDueDilThirdParty(index);
      // Null or empty data becomes "0", so the check against "1" in initThis fails and no info
      // rows are added.
      if(!string.IsNullOrEmpty(tmp)) return tmp;
      else return "0";
    }
    
    DueDilThirdPartyInfo _dueDilThirdPartyInfo;
    public IEnumerable<DueDilThirdPartyInfo> DueDilThirdPartyInfos
    {
      get
      {
        // The loop runs lazily as the caller enumerates. Each row reuses the shared field, cleared
        // first, and sets its own rowIndex.
        foreach(var rowIndex in Data.getDueDilThirdPartyInfos(index)){
            _dueDilThirdPartyInfo=null;
            factory(ref _dueDilThirdPartyInfo
              , Data, delegate { _dueDilThirdPartyInfo.index=index; _dueDilThirdPartyInfo.rowIndex=rowIndex; }
            );
            yield return _dueDilThirdPartyInfo;
        }
      }
    }
    xmlString _reportingPersonCode;
    public xmlString ReportingPersonCode
    {
      get
      {
        return  strProp(ref _reportingPersonCode, Data.getReportingPersonCode(index) );
      }
    }
    protected override void fillAttribs()
    {
    AddAttrib(nameof(ReportingPersonCode),ReportingPersonCode,true);
    }
    bool isIndividual()
    {
      return Data.accountHolderIsIndividual(index);
    }
    protected override void initThis(ExportData exportData){
      base.initThis(exportData);
      if(isIndividual())
        addSubElement(Individual);
      else 
        addSubElement(Organisation);
      addSubElement(DueDilThirdParty);
      if("1" == DueDilThirdParty.text)
        addSubElements(DueDilThirdPartyInfos);
    }
  }

  public class DueDilThirdParty:TextOnlyStringer
  {
  }
}
