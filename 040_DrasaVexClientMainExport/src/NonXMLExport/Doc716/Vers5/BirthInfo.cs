/*
 * Holds birth details as read-only groups. BirthInfo exposes the birth date, city, city subentity
 * and country info. CountryInfo pairs a country code with a former country name. Neither group
 * registers attributes or sub-elements here, and the leaf types are text-only elements.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class BirthInfo
    {
        BirthDate _birthdate;
        City _city;
        CitySubentity _citysubentity;
        CountryInfo _countryinfo;
        public BirthDate BirthDate { get { return _birthdate; } }
        public City City { get { return _city; } }
        public CitySubentity CitySubentity { get { return _citysubentity; } }
        public CountryInfo CountryInfo { get { return _countryinfo; } }
    }
    public class BirthDate : TextOnlyStringer { }
    public class CitySubentity : TextOnlyStringer { }

    public class CountryInfo
    {
        CountryCode _countrycode;
        FormerCountryName _formercountryname;
        public CountryCode CountryCode { get { return _countrycode; } }
        public FormerCountryName FormerCountryName { get { return _formercountryname; } }
    }
    public class FormerCountryName : TextOnlyStringer { }

}
