/*
 * Defines the structured address block. AddressFix_Type holds nine address parts (Street,
 * BuildingIdentifier, SuiteIdentifier, FloorIdentifier, DistrictName, POB, PostCode, City and
 * CountrySubentity), each a text-only element behind a read-only property. The part classes add no
 * members to TextOnlyStringer; they exist only as separate types, one per part.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6  //only in 6-th version
{
//<B2N:AddressFix>
//<B2N:Street> &  <B2N:BuildingIdentifier> &  <B2N:SuiteIdentifier> &  <B2N:FloorIdentifier> &  <B2N:DistrictName> &  <B2N:POB> &  <B2N:PostCode> &  <B2N:City>  &  <B2N:CountrySubentity>

  public class AddressFix_Type: NoXMLStringer716
  {
    /// <summary>
    /// Unlike Address_Type, this class overrides neither initThis nor fillAttribs.
    /// </summary>
    private Street _street;
    public Street Street { get { return _street; } }

    private BuildingIdentifier _buildingidentifier;
    public BuildingIdentifier BuildingIdentifier { get { return _buildingidentifier; } }

    private SuiteIdentifier _suiteidentifier;
    public SuiteIdentifier SuiteIdentifier { get { return _suiteidentifier; } }

    private FloorIdentifier _flooridentifier;
    public FloorIdentifier FloorIdentifier { get { return _flooridentifier; } }

    private DistrictName _districtname;
    public DistrictName DistrictName { get { return _districtname; } }

    private POB _pob;
    public POB POB { get { return _pob; } }

    private PostCode _postcode;
    public PostCode PostCode { get { return _postcode; } }

    private City _city;
    public City City { get { return _city; } }

    private CountrySubentity _countrysubentity;
    public CountrySubentity CountrySubentity { get { return _countrysubentity; } }
  }

  public class Street: TextOnlyStringer
  {
  }

  public class BuildingIdentifier: TextOnlyStringer
  {
  }

  public class SuiteIdentifier: TextOnlyStringer
  {
  }

  public class FloorIdentifier: TextOnlyStringer
  {
  }

  public class DistrictName: TextOnlyStringer
  {
  }

  public class POB: TextOnlyStringer
  {
  }

  public class PostCode: TextOnlyStringer
  {
  }

  public class City: TextOnlyStringer
  {
  }

  public class CountrySubentity: TextOnlyStringer
  {
  }
}
