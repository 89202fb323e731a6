/*
 * Read-only CSLA object holding one address record: country, region and subject codes, zip code,
 * the street-level parts and several ready-made names. Each value sits in a static PropertyInfo
 * field registered with RegisterProperty and is exposed through a getter-only property. The class
 * has no setters, so values arrive when the data portal fetches it through the SQL Server factory
 * named in the ObjectFactory attribute. AddressString is built on every read from City, Street,
 * Building, Block and Apartment with the private prefix helper.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Data;

namespace DrasaVex.Domain.Address.Info
{
    /// <summary>
    /// Описание адреса
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Address.Info.AddressInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class AddressInfo : ReadOnlyBase<AddressInfo>
    {
        /// <summary>
        /// Each registration ties a property to CSLA field storage, and the lambda supplies the
        /// property name, so renaming a public property must keep its registration pointing at it.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        public static readonly PropertyInfo<string> KladrCodeProperty = RegisterProperty<string>(c => c.KladrCode);

        /// <summary>
        /// Nullable, so an address with no country id holds null rather than zero; RegionId below
        /// works the same way.
        /// </summary>
        public static readonly PropertyInfo<int?> CountryIdProperty = RegisterProperty<int?>(c => c.CountryId);

        public static readonly PropertyInfo<string> CountryCodeProperty = RegisterProperty<string>(c => c.CountryCode);

        public static readonly PropertyInfo<string> ZipCodeProperty = RegisterProperty<string>(c => c.ZipCode);

        public static readonly PropertyInfo<int?> RegionIdProperty = RegisterProperty<int?>(c => c.RegionId);

        public static readonly PropertyInfo<string> AreaProperty = RegisterProperty<string>(c => c.Area);

        public static readonly PropertyInfo<string> CityProperty = RegisterProperty<string>(c => c.City);

        public static readonly PropertyInfo<string> LocalityProperty = RegisterProperty<string>(c => c.Locality);

        public static readonly PropertyInfo<string> StreetProperty = RegisterProperty<string>(c => c.Street);

        public static readonly PropertyInfo<string> BuildingProperty = RegisterProperty<string>(c => c.Building);

        public static readonly PropertyInfo<string> BlockProperty = RegisterProperty<string>(c => c.Block);

        public static readonly PropertyInfo<string> ApartmentProperty = RegisterProperty<string>(c => c.Apartment);

        public static readonly PropertyInfo<string> NonStructProperty = RegisterProperty<string>(c => c.NonStruct);

        public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);

        public static readonly PropertyInfo<string> SubjectNameProperty = RegisterProperty<string>(c => c.SubjectName);

        public static readonly PropertyInfo<string> SubjectFullNameProperty = RegisterProperty<string>(c => c.SubjectFullName);

        public static readonly PropertyInfo<string> CodeAndNameProperty = RegisterProperty<string>(c => c.CodeAndName);

        public static readonly PropertyInfo<string> SubjectCodeProperty = RegisterProperty<string>(c => c.SubjectCode);

        public static readonly PropertyInfo<string> NavFullNameProperty = RegisterProperty<string>(c => c.NavFullName);

        public static readonly PropertyInfo<string> CountryCodeAlfa2Property = RegisterProperty<string>(c => c.CountryCodeAlfa2);


        /// <summary>
        /// Joins the label directly to the value, with no space between, when the value has text. A
        /// null or empty value gives an empty string, so its label is dropped too.
        /// </summary>
        private string prefix(string prefix, string str)
        {
            if (!string.IsNullOrEmpty(str))
                return prefix + str;

            return string.Empty;
        }

        /// <summary>
        /// This is not a registered property, so it is rebuilt on each read. Example: City "A",
        /// Street "B", Building "5", Block null, Apartment "12" gives "A ул.B д.5 кв.12". If City
        /// is empty the result starts with a space. Area, Locality, ZipCode and country are not
        /// part of it.
        /// </summary>
        public string AddressString
        {
            get
            {
                return 
                    prefix("", City) +
                    prefix(" ул.", Street) +
                    prefix(" д.", Building) + 
                    prefix(" корп.", Block) + 
                    prefix(" кв.", Apartment);
            }
        }

        public Guid Id
        {
            // ReadProperty skips CSLA read-authorization checks. The other getters use
            // GetProperty, which can be refused by authorization rules.
            get { return ReadProperty(IdProperty); }
        }

        public string KladrCode
        {
            // GetProperty checks read authorization first. The getters that AddressString calls go
            // through it, so a part that is refused and comes back empty is simply left out of
            // that string.
            get { return GetProperty(KladrCodeProperty); }
            
        }

        public int? CountryId
        {
            get { return GetProperty(CountryIdProperty); }
            
        }

        public string CountryCode
        {
            get { return GetProperty(CountryCodeProperty); }
            
        }

        public string ZipCode
        {
            get { return GetProperty(ZipCodeProperty); }
            
        }

        public int? RegionId
        {
            get { return GetProperty(RegionIdProperty); }
            
        }

        public string Area
        {
            get { return GetProperty(AreaProperty); }
            
        }

        public string City
        {
            get { return GetProperty(CityProperty); }
            
        }

        public string Locality
        {
            get { return GetProperty(LocalityProperty); }
            
        }

        public string Street
        {
            get { return GetProperty(StreetProperty); }
            
        }

        public string Building
        {
            get { return GetProperty(BuildingProperty); }
            
        }

        public string Block
        {
            get { return GetProperty(BlockProperty); }
            
        }

        public string Apartment
        {
            get { return GetProperty(ApartmentProperty); }
            
        }

        public string NonStruct
        {
            get { return GetProperty(NonStructProperty); }
            
        }

        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
            
        }

        public string SubjectName
        {
            get { return GetProperty(SubjectNameProperty); }
        }

        public string SubjectFullName
        {
            get { return GetProperty(SubjectFullNameProperty); }
        }

        public string CodeAndName
        {
            get { return GetProperty(CodeAndNameProperty); }
        }

        public string SubjectCode
        {
            get { return GetProperty(SubjectCodeProperty); }
        }

        /// <summary>
        /// Сокращенное полное название
        /// </summary>
        public string NavFullName
        {
            // Stored as its own value and not derived from FullName in this class.
            get { return GetProperty(NavFullNameProperty); }
        }

        /// <summary>
        /// Двухзначный код страны
        /// </summary>
        public string CountryCodeAlfa2
        {
            get { return GetProperty(CountryCodeAlfa2Property); }
        }

       
    }
}
