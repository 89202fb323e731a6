/*
 * Builds an address element from an address record passed in through setStrAddress, which must be
 * called before initThis because isFix and the sub-element getters read that record. CountryCode
 * always comes first. A fixed-form address then adds AddressFix, plus AddressFree only when that
 * has a value; otherwise AddressFree alone is added.
 */
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05 {
  using xmlString=Common.xmlString;
  using Enums=DrasaVex.Domain.Enums;
  using static Common.utilsNonXML;
  
  public class Address_Type : NoXMLStringer716
  {
    xmlString _legaladdresstype;
    public xmlString legalAddressType
    {
      get { return strProp(ref _legaladdresstype, str.legalAddressType); }
    }
    protected override void fillAttribs()
    {
      AddAttrib(nameof(legalAddressType), legalAddressType);
    }
    CountryCode _countrycode;
    public CountryCode CountryCode
    {
      get { return factory(ref _countrycode, str.CountryCode); }
    }
    AddressFree _addressfree;
    public AddressFree AddressFree
    {
      get { return factory(ref _addressfree, str.AddressFree); }
    }
    AddressFix _addressfix;
    public AddressFix AddressFix
    {
      get { return factory(ref _addressfix, Data, delegate { _addressfix.strFix=str.AddressFix; }); }
    }
    ExportData716.strAddress str;
    public void setStrAddress(ExportData716.strAddress s)
    {
      str=s;
    }
    bool isFix { get { return str.isFix; } }
    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      addSubElement(CountryCode);
      if(isFix)
      {
        addSubElement(AddressFix);
        if(AddressFree.hasValue)
          addSubElement(AddressFree);
      } else
        addSubElement(AddressFree);
    }
  }

  public class CountryCode:CFC
  { //"cfc:CountryCode\" //RU
  }
  public class AddressFree:TextOnlyStringer
  {
    /// <summary>
    /// Prefixes whatever tag name the base returns with "cfc:".
    /// </summary>
    protected override string TagName { get { return "cfc:"+base.TagName; } }
  }
  public class AddressFix:AddressFix_Type
  { //corresponds to "cfc:AddressFix"
  }
}
