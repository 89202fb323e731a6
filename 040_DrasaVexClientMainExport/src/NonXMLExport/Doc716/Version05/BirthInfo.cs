/*
 * Builds the birth information block from one comma-separated string. initByStr splits the string
 * into date, city, city subentity and two country fields, and creates the four child elements from
 * those parts. initThis then registers the children in that order, and adds the country block only
 * when it has a value. hasValue is true as soon as any child exists and has a value.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    public class BirthInfo : NoXMLStringer716
    {
        #region sub elements
        private BirthDate _birthdate;
        private BirthCity _city;
        private CitySubentity _citysubentity;
        private CountryInfo _countryinfo;

        public override bool hasValue
        {
            get
            {
                return (_birthdate != null && _birthdate.hasValue) ||
                    (_city != null && _city.hasValue) ||
                   (_citysubentity != null && _citysubentity.hasValue) ||
                   (_countryinfo != null && _countryinfo.hasValue);
            }
        }

        public BirthDate BirthDate
        { get { return _birthdate;} }
        public BirthCity City
        { get { return _city; } }
        public CitySubentity CitySubentity
        { get { return _citysubentity ; } }
        public CountryInfo CountryInfo
        { get { return _countryinfo; } }
        #endregion

        public void initByStr(string s)
        {
            utilsNonXML.splitter sp = new utilsNonXML.splitter(s, ',');
            // The first field is passed through xmlDate and back to a string before the date
            // element is created; the raw text is not used directly.
            factory(ref _birthdate, new xmlDate(sp[0]).ToString());
            thenFactory(ref _city, sp[1]);
            thenFactory(ref _citysubentity, sp[2]);
            // Parts 3 and 4 go to CountryInfo.initByStr as the country code and the former country
            // name, in that order.
            factory(ref _countryinfo, Data, () => { _countryinfo.initByStr(sp[3], sp[4]); });
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // These getters only return the fields that initByStr set, so initByStr has to run
            // first for any child to exist here.
            addSubElement(BirthDate);
            addSubElement(City);
            addSubElement(CitySubentity);
            addSubElement(HasValue(CountryInfo), CountryInfo);
        }
    }
}
