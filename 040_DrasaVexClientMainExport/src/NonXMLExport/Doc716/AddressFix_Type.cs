/*
 * Builds a fixed-format address element from strFix, a comma-separated string whose nine positions
 * map, in order, to Street, BuildingIdentifier, SuiteIdentifier, FloorIdentifier, DistrictName,
 * POB, PostCode, City and CountrySubentity. initThis first creates the sub-elements from the split
 * string and then registers them in that same order. The element and its parts carry a "cfc:"
 * prefix on their tag names, which CFC supplies for the parts. hasValue reports whether any part
 * was created.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
    using DrasaVex.Client.Main.Export.NonXMLExport.Common;

    public class AddressFix_Type : NoXMLStringer716
    {
        protected override string TagName
        {
            get { return "cfc:" + base.TagName; }
        }

        Street                 _street                =null;
        BuildingIdentifier     _buildingidentifier    =null;
        SuiteIdentifier        _suiteidentifier       =null;
        FloorIdentifier        _flooridentifier       =null;
        DistrictName           _districtname          =null;
        POB                    _pob                   =null;
        PostCode               _postcode              =null;
        City                   _city                  =null;
        CountrySubentity       _countrysubentity      =null;

        public Street             Street            {get{return _street            ;}}
        public BuildingIdentifier BuildingIdentifier{get{return _buildingidentifier;}}
        public SuiteIdentifier    SuiteIdentifier   {get{return _suiteidentifier   ;}}
        public FloorIdentifier    FloorIdentifier   {get{return _flooridentifier   ;}}
        public DistrictName       DistrictName      {get{return _districtname      ;}}
        public POB                POB               {get{return _pob               ;}}
        public PostCode           PostCode          {get{return _postcode          ;}}
        public City               City              {get{return _city              ;}}
        public CountrySubentity   CountrySubentity  {get{return _countrysubentity  ;}}

        /// <summary>
        /// Must be assigned before initThis runs, since initSubs splits it; Address_Type assigns it
        /// in the callback it passes to factory.
        /// </summary>
        public string strFix { get; set; }

        void initSubs()
        {
            // Fields are taken by position, so with strFix "S,12" sp[0] "S" feeds Street and sp[1]
            // "12" feeds BuildingIdentifier.
            DrasaVex.Client.Main.Export.NonXMLExport.Common.utilsNonXML.splitter sp = new utilsNonXML.splitter(strFix, ',');
            thenFactory<Street             >(ref _street            , sp[0]);
            thenFactory<BuildingIdentifier >(ref _buildingidentifier, sp[1]);
            thenFactory<SuiteIdentifier    >(ref _suiteidentifier   , sp[2]);
            thenFactory<FloorIdentifier    >(ref _flooridentifier   , sp[3]);
            thenFactory<DistrictName       >(ref _districtname      , sp[4]);
            thenFactory<POB                >(ref _pob               , sp[5]);
            thenFactory<PostCode           >(ref _postcode          , sp[6]);
            // City is the only part created through factory; the other eight use thenFactory.
            factory<City                   >(ref _city              , sp[7]);
            thenFactory<CountrySubentity   >(ref _countrysubentity  , sp[8]);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // initSubs must come before the addSubElement calls, which read the fields it fills.
            initSubs();
            addSubElement<Street>              (Street            );
            addSubElement<BuildingIdentifier>  (BuildingIdentifier);
            addSubElement<SuiteIdentifier>     (SuiteIdentifier   );
            addSubElement<FloorIdentifier>     (FloorIdentifier   );
            addSubElement<DistrictName>        (DistrictName      );
            addSubElement<POB>                 (POB               );
            addSubElement<PostCode>            (PostCode          );
            addSubElement<City>                (City              );
            addSubElement<CountrySubentity>    (CountrySubentity  );
        }

        public override bool hasValue
        {
            get
            {
                // True when at least one of the nine parts is non-null; it reads the fields that
                // initSubs fills, so before initThis has run it reports false.
                return
                   Street              != null ||
                   BuildingIdentifier  != null ||
                   SuiteIdentifier     != null ||
                   FloorIdentifier     != null ||
                   DistrictName        != null ||
                   POB                 != null ||
                   PostCode            != null ||
                   City                != null ||
                   null                != CountrySubentity ;
            }
        }

    }

    /// <summary>
    /// Base for address parts whose tag names get the cfc prefix; the nine part classes below and
    /// CountryCode in Address_Type derive from it.
    /// </summary>
    public class CFC: TextOnlyStringer
    {
        protected override string TagName
        {
            get { return "cfc:" + base.TagName; }
        }
    }
    public class City: CFC
    { }
    public class Street: CFC
    { }
    public class BuildingIdentifier:CFC
    { }
    public class SuiteIdentifier:CFC
    { }
    public class FloorIdentifier:CFC
    { }
    public class DistrictName:CFC
    { }
    public class POB:CFC
    { }
    public class PostCode:CFC
    { }
    public class CountrySubentity:CFC
    { }

}
