/*
 * Builds the address element. It has a legalAddressType attribute passed with flag false, a
 * CountryCode child that is always added, and either the structured AddressFix or the free-text
 * AddressFree. The choice between them comes from the strAddress stored by setStrAddress.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6  //only in 6-th version
{
//<B2N:Address legalAddressType = "xnl:NameOfAddress_Type" & AccountHolder_OECD-01-01.xsd

//<B2N:CountryCode> &  option <B2N:AddressFix> | <B2N:AddressFree>

  public class Address_Type: NoXMLStringer716
  {
    private xmlString _legaladdresstype;
  	public xmlString legalAddressType { get { return _legaladdresstype; } }

    protected override void fillAttribs()
    {
      AddAttrib<xmlString>("legalAddressType", legalAddressType, false);
    }

    private CountryCode _countrycode;
    public CountryCode CountryCode { get { return _countrycode; } }
    
    private AddressFix _addressfix;
    public AddressFix AddressFix { get { return _addressfix; } }
    
    private AddressFree _addressfree;
    public AddressFree AddressFree { get { return _addressfree; } }

    private ExportData716.strAddress str;
    /// <summary>
    /// Call this before initThis, because isFix reads the stored strAddress.
    /// </summary>
    public void setStrAddress(ExportData716.strAddress s) { str = s; }

    private bool isFix { get { return str.isFix; } }

    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      
      addSubElement<CountryCode>(CountryCode);

      // A fixed address gets AddressFix, plus AddressFree only when AddressFree has a value. A
      // non-fixed address gets AddressFree alone, whether or not it has a value.
      if (isFix)
      {
        addSubElement<AddressFix>(AddressFix);
        if (AddressFree.hasValue)
        {
          addSubElement<AddressFree>(AddressFree);
        }
      }
      else
      {
        addSubElement<AddressFree>(AddressFree);
      }
    }

  }

  public class CountryCode: TextOnlyStringer
  {
  }

  public class AddressFix: AddressFix_Type
  {
  }

  public class AddressFree: TextOnlyStringer
  {
  }


}
