/*
 * Shared element types for this format: a money amount whose currency attribute comes from a
 * subclass, an organisation name with its naming attributes, and a tax-identifier element built
 * from an ExportData716 TIN record passed to its constructor. The TIN element writes the record's
 * fields as attributes and adds at most one RequestOffshoreResult child.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05 {
  using Common;
  
  public abstract class MonAmnt_Type:TextOnlyStringerIndexed
  {
    xmlString _currcode;
    protected abstract xmlString setCurrCode();
    public xmlString currCode
    { get { if(_currcode==null)  _currcode=setCurrCode(); return _currcode;   } }
    protected override void fillAttribs()
    {
      AddAttrib(nameof(currCode), currCode,true);
    }
  }

  public class NameOrganisation_Type:TextOnlyStringer
  {
    xmlString _nametype
    , _translittype
    , _nameenteng
    , _nameenttranslit
    ;
    public xmlString nameType{ get { return _nametype; } }
    public xmlString TranslitType { get { return _translittype; } }
    public xmlString NameEntEng { get { return _nameenteng; } }
    public xmlString NameEntTranslit { get { return _nameenttranslit; } }
    
    protected override void fillAttribs()
    {
      AddAttrib(nameof(nameType),nameType);
      // TranslitType is the only name attribute passed with the third flag.
      AddAttrib(nameof(TranslitType),TranslitType,true);
      AddAttrib(nameof(NameEntEng),NameEntEng);
      AddAttrib(nameof(NameEntTranslit),NameEntTranslit);
    }
  }

  public class TIN_Type : NoXMLStringer716
  {
    ExportData716.strTIN_Type tt;

    public TIN_Type(ExportData716.strTIN_Type t)
    {
      tt=t;
      addSubElements(RequestOffshoreResults);
    }

    xmlString _issuedby
    , _typeidn
    , _reasoncodeind
    , _reasondescription
    , _resIndiciaInd
    , _requestResult
    , _tin
    ;
    public xmlString issuedBy {get{return strProp(ref _issuedby, tt.issuedBy); } }
    public xmlString TypeIdn { get{return strProp(ref _typeidn, tt.TypeIdn); } }
    public xmlString ReasonCodeInd{ get { return strProp(ref _reasoncodeind, tt.ReasonCodeInd); } }
    public xmlString ReasonDescription=>strProp(ref _reasondescription, tt.ReasonDescription);
    public  xmlString ResIndiciaInd=> strProp(ref _resIndiciaInd, tt.ResIndiciaInd);
    public  xmlString RequestResult=> strProp(ref _requestResult, tt.RequestResult);
    /// <summary>
    /// Taken from the record's tinType and written under the attribute name "TIN" rather than the
    /// property name.
    /// </summary>
    public xmlString fTIN=> strProp(ref _tin, tt.tinType);
    protected override void fillAttribs()
    {
      AddAttrib("TIN",fTIN,true);
      AddAttrib("TypeIdn",TypeIdn);
      AddAttrib("issuedBy",issuedBy);
      AddAttrib(nameof(ReasonCodeInd), ReasonCodeInd);
      AddAttrib(nameof(ReasonDescription),ReasonDescription);
      AddAttrib(nameof(ResIndiciaInd),ResIndiciaInd,true);
      AddAttrib(nameof(RequestResult),RequestResult);
    }
    
    public IEnumerable<RequestOffshoreResult> RequestOffshoreResults
    {
      get
      {
        // Yields zero or one element, and one only when the record's value is non-null and
        // non-empty. Each enumeration builds a new instance from a null tmp.
        if(!string.IsNullOrEmpty(tt.RequestOffshoreResult)){
          RequestOffshoreResult tmp=null;
          yield return factory(ref tmp, tt.RequestOffshoreResult);
        }
      }
    }
    
    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      addSubElements(RequestOffshoreResults);
    }
  }

  public class RequestOffshoreResult:TextOnlyStringer
  { //corresponds to "RequestOffshoreResult".
  }
}
