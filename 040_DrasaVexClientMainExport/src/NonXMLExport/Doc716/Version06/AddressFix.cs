/*
 * Turns one comma-separated address string, strFix, into nine cfc:-prefixed parts such as street,
 * post code and city. The owner sets strFix, then initThis splits it through initSubs and adds the
 * parts in a fixed order. hasValue reports whether any part was created. CFC supplies the cfc: tag
 * prefix shared by all the part classes.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;


namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class AddressFix_Type : NoXMLStringer716
    {
        protected override string TagName { get { return "cfc:" + base.TagName; } }
        Street _street;
        BuildingIdentifier _buildingidentifier;
        SuiteIdentifier _suiteidentifier;
        FloorIdentifier _flooridentifier;
        DistrictName _districtname;
        POB _pob;
        PostCode _postcode;
        City _city;
        CountrySubentity _countrysubentity;

        public Street Street { get { return _street; } }
        public BuildingIdentifier BuildingIdentifier { get { return _buildingidentifier; } }
        public SuiteIdentifier SuiteIdentifier { get { return _suiteidentifier; } }
        public FloorIdentifier FloorIdentifier { get { return _flooridentifier; } }
        public DistrictName DistrictName { get { return _districtname; } }
        public POB POB { get { return _pob; } }
        public PostCode PostCode { get { return _postcode; } }
        public City City { get { return _city; } }
        public CountrySubentity CountrySubentity { get { return _countrysubentity; } }

        /// <summary>
        /// Must be set before initThis runs, because initSubs reads it and nothing in this class
        /// assigns it.
        /// </summary>
        public string strFix { get; set; }


        void initSubs()
        {
            var g = new DrasaVex.Client.Main.Export.NonXMLExport.Common.utilsNonXML.splitter(strFix, ',');
            thenFactory(ref _street, g[0]);
            thenFactory(ref _buildingidentifier, g[1]);
            thenFactory(ref _suiteidentifier, g[2]);
            thenFactory(ref _flooridentifier, g[3]);
            thenFactory(ref _districtname, g[4]);
            thenFactory(ref _pob, g[5]);
            thenFactory(ref _postcode, g[6]);
            factory(ref _city, g[7]);
            thenFactory(ref _countrysubentity, g[8]);

        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // initSubs must come before the addSubElement calls, because the part fields stay null
            // until it runs.
            initSubs();

            addSubElement(Street);
            addSubElement(BuildingIdentifier);
            addSubElement(SuiteIdentifier);
            addSubElement(FloorIdentifier);
            addSubElement(DistrictName);
            addSubElement(POB);
            addSubElement(PostCode);
            addSubElement(City);
            addSubElement(CountrySubentity);
        }
        /// <summary>
        /// The part fields are assigned only in initSubs, so this is false until initThis has run.
        /// After that it is true if any one of the nine parts was created.
        /// </summary>
        public override bool hasValue
        {
            get
            {
                return
                Street != null
                || BuildingIdentifier != null
                || SuiteIdentifier != null
                || FloorIdentifier != null
                || DistrictName != null
                || POB != null
                || PostCode != null
                || City != null
                || null != CountrySubentity
                ;
            }
        }
    }
    public class CFC : TextOnlyStringer
    {
        /// <summary>
        /// Prefixes the base tag name with cfc:, so every subclass element is written with that
        /// prefix.
        /// </summary>
        protected override string TagName { get { return "cfc:" + base.TagName; } }
    }

    public class City : CFC { }
    public class Street : CFC { }
    public class BuildingIdentifier : CFC { }
    public class SuiteIdentifier : CFC { }
    public class FloorIdentifier : CFC { }
    public class DistrictName : CFC { }
    public class POB : CFC { }
    public class PostCode : CFC { }
    public class CountrySubentity : CFC { }
}
