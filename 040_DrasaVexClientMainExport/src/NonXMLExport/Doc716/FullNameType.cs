using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    /// <summary>
    /// Определяет тип BirthInfo: содержит данные о дате и месте рождения физического лица.
    /// </summary>
    public class BirthInfo : NoXMLStringer716
    {
        private BirthDate _birthdate;
        private BirthCity _city;
        private CitySubentity _citysubentity;
        private CountryInfo _countryinfo;

        #region NoXML716stringersImplementation
        /// <summary>
        /// True if any part that was built holds a value; parts not yet built count as empty.
        /// </summary>
        public override bool hasValue
        {
            get
            {

                if (_birthdate != null && _birthdate.hasValue)
                    return true;
                if (_city != null && _city.hasValue)
                    return true;
                if (_citysubentity != null && _citysubentity.hasValue)
                    return true;
                if (_countryinfo != null && _countryinfo.hasValue)
                    return true;

                return false;
            }
        }
        #endregion

        public BirthDate BirthDate
        {
            get { return _birthdate; }
        }

        public BirthCity City
        {
            get { return _city; }
        }

        public CitySubentity CitySubentity
        {
            get { return _citysubentity; }
        }

        public CountryInfo CountryInfo
        {
            get { return _countryinfo; }
        }

        /// <summary>
        /// Comma-separated fields: 0 birth date, 1 city, 2 city subentity, 3 country code, 4 former
        /// country name.
        /// </summary>
        public void initByStr(string s)
        {
            utilsNonXML.splitter B = new utilsNonXML.splitter(s, ',');
            this.initInner(B);
        }

        void initInner(utilsNonXML.splitter B)
        {
            // The raw date field goes through xmlDate, and the element is always created, unlike
            // city and subentity, which are created only when their field is non-empty.
            var birthDate = new xmlDate(B[0]).ToString();
            TextOnlyStringer.factory<BirthDate>(ref _birthdate, birthDate);
            TextOnlyStringer.thenFactory<BirthCity>(ref _city, B[1]);
            TextOnlyStringer.thenFactory<CitySubentity>(ref _citysubentity, B[2]);
            NoXMLStringer.factory<CountryInfo>(ref _countryinfo, Data,
               delegate
               {
                   _countryinfo.initByStr(B[3], B[4]);
               });
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            addSubElement<BirthDate>(BirthDate);
            addSubElement<BirthCity>(City);
            addSubElement<CitySubentity>(CitySubentity);
            // CountryInfo is added only when it has a value, so an empty country entry produces no
            // element.
            addSubElement<CountryInfo>(HasValue(CountryInfo), CountryInfo);
        }
   }

    /// <summary>
    /// Определяет тип NameRus: содержит фамилию, имя и отчество в атрибутах.
    /// </summary>
    public class NameRus : NoXMLStringer716
    {
        private xmlString _lastname;
        private xmlString _firstname;
        private xmlString _middlename;

        public xmlString LastName { get { return _lastname; } }
        public xmlString FirstName { get { return _firstname; } }
        public xmlString MiddleName { get { return _middlename; } }

        protected override void fillAttribs()
        {
            AddAttrib<xmlString>(/* schema attrib name */"LastName", LastName, required: true);
            AddAttrib<xmlString>(/* schema attrib name */"FirstName", FirstName, required: true);
            AddAttrib<xmlString>(/* schema attrib name */"MiddleName", MiddleName, required: false);
        }

        /// <summary>
        /// Field order in the string is last name, first name, middle name; the middle name is set
        /// only when non-empty.
        /// </summary>
        public void initByString(string s)
        {
            utilsNonXML.splitter A = new utilsNonXML.splitter(s, ',');
            xmlString.strProp(ref _firstname, A[1]);
            xmlString.strProp(ref _lastname, A[0]);
            xmlString.thenStrProp(ref _middlename, A[2]);
        }
    }


    public class TIN : Doc716.TIN_Type
    {
        public TIN(ExportData716.strTIN_Type t) : base(t) { }
    }
    /// <summary>
    /// Определяет тип Address: содержит данные об адресе.
    /// </summary>
    public class Address : Address_Type
    {

    }

    /// <summary>
    /// Определяет тип BirthCity: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class BirthCity : TextOnlyStringer
    {
        protected override string TagName
        {
            get { return /* type name */"City"; }
        }
    }

    /// <summary>
    /// Определяет тип BirthDate: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class BirthDate : TextOnlyStringer
    {

    }

    /// <summary>
    /// Определяет тип CitySubentity: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class CitySubentity : TextOnlyStringer
    {

    }

    /// <summary>
    /// Определяет тип CountryInfo: содержит имя тега и Whitespaces в одну строку.
    /// Инициализируется двумя строками: кодом страны и прежним названием страны.
    /// CountryCode записывается, если он не пуст; иначе записывается FormerCountryName.
    /// </summary>
    public class CountryInfo : NoXMLStringer716
    {
        private CountryInfo_CountryCode _countrycode;
        private FormerCountryName _formercountryname;

        public CountryInfo_CountryCode CountryCode
        {
            get { return _countrycode; }
        }

        public FormerCountryName FormerCountryName
        {
            get { return _formercountryname; }
        }

        #region NoXML716stringersImplementation
        public override bool hasValue
        {
            get
            {
                return 
                    NoXMLStringer.HasValue(_countrycode) ||
                    NoXMLStringer.HasValue(_formercountryname);
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            // At most one child is written: the country code when present, otherwise the former
            // country name, which may itself be empty.
            if (CountryCode != null && CountryCode.hasValue)
                addSubElement<CountryInfo_CountryCode>(this.CountryCode);
            else
                addSubElement<FormerCountryName>(FormerCountryName);
        }

        public void initByStr(string CountryCode, string FormerCountryName)
        {
            // Both elements are always created, even from empty strings; hasValue then decides
            // which one is written.
            TextOnlyStringer.factory<CountryInfo_CountryCode>(ref _countrycode, CountryCode);
            TextOnlyStringer.factory<FormerCountryName>(ref _formercountryname, FormerCountryName);
    }
        #endregion
    }

    /// <summary>
    /// Определяет тип CountryInfo_CountryCode: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class CountryInfo_CountryCode : TextOnlyStringer
    {
        protected override string TagName
        {
            get { return /* type name */"CountryCode"; }
        }
    }

    /// <summary>
    /// Определяет тип FormerCountryName: содержит имя тега и PCDATA атрибута в одну строку.
    /// </summary>
    public class FormerCountryName : TextOnlyStringer
    {

    }
}
