/*
 * Turns ExportData716 values into prefixed tags. DocSpec_Type pulls a strDocSpec through a
 * delegate and emits DocTypeIndic, DocRefId and, when НомКорр is not "0", CorrDocRefId, all with
 * the "stf:" prefix. AddressFix_Type splits a comma-separated address string into nine "cfc:"
 * elements in a fixed order. Each class must be configured, through getDocSpec or strFix, before
 * initThis runs, because initialization reads that input at once.
 */
using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    public class NoXMLStringer716 : NoXMLStringer
    {
        /// <summary>
        /// Hides the base Data with a typed view; the as cast gives null when the export data is
        /// not an ExportData716, and code reading Data.НомКорр would then throw.
        /// </summary>
        protected internal new ExportData716 Data { get { return _exportData as ExportData716; } }
        //
    }
    #region  [спец.тэги]
    //
    public class DocSpec_Type : NoXMLStringer716
    {
        /// <summary>
        /// Must be assigned before initThis. It is invoked once there and its result is cached in
        /// _ds, so the properties below return that snapshot.
        /// </summary>
        public Func<ExportData716.strDocSpec> getDocSpec;
        //
        private DocTypeIndic _doctypeindic;
        private DocRefId _docrefid;
        private CorrDocRefId _corrdocrefid;
        private ExportData716.strDocSpec _ds;
        //
        public DocTypeIndic DocTypeIndic { get { return TextOnlyStringer.factory(ref _doctypeindic, _ds.DocTypeIndic); } }
        public DocRefId DocRefId { get { return TextOnlyStringer.factory(ref _docrefid, _ds.DocRefId); } }
        public CorrDocRefId CorrDocRefId { get { return TextOnlyStringer.factory(ref _corrdocrefid, _ds.CorrDocRefId); } }
        //
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            _ds = getDocSpec();
            addSubElement(this.DocTypeIndic);
            addSubElement(this.DocRefId);
            // The correction reference is added only under the same "0" test that makes
            // docSpecReportingFI and docSpecAccReport blank the value; it is passed as a condition
            // plus a lambda.
            addSubElement(Data.НомКорр != "0", ()=> CorrDocRefId);
        }
    }
    //
    //  stf:DocTypeIndic
    public class STF : TextOnlyStringer
    {
        //
        protected override string TagName { get { return "stf:" + base.TagName; } }
    }
    //
    public class DocTypeIndic : STF { }
	//
	public class DocRefId : STF { }
	//
	public class CorrDocRefId : STF { }
	//
	public class AddressFix_Type : NoXMLStringer716
	{
		private Street _street;
		private BuildingIdentifier _buildingidentifier;
		private SuiteIdentifier _suiteidentifier;
		private FloorIdentifier _flooridentifier;
		private DistrictName _districtname;
		private POB _pob;
		private PostCode _postcode;
		private City _city;
		private CountrySubentity _countrysubentity;
		//
		protected override string TagName { get { return "cfc:" + base.TagName; } }
		//
		public Street Street { get { return _street; } }
		public BuildingIdentifier BuildingIdentifier { get { return _buildingidentifier; } }
		public SuiteIdentifier SuiteIdentifier { get { return _suiteidentifier; } }
		public FloorIdentifier FloorIdentifier { get { return _flooridentifier; } }
		public DistrictName DistrictName { get { return _districtname; } }
		public POB POB { get { return _pob; } }
		public PostCode PostCode { get { return _postcode; } }
		public City City { get { return _city; } }
		public CountrySubentity CountrySubentity { get { return _countrysubentity; } }
		//
		public String strFix { get;  set;}
		//
        void initSubs()
        {
            // strFix is split on ',' and the parts are taken by position, index 0 for Street
            // through index 8 for CountrySubentity, in the order listed below. An empty slot keeps
            // the later parts at their positions.
            var spl = new utilsNonXML.splitter( strFix, ',');
            //cfc:Street cfc:BuildingIdentifier cfc:SuiteIdentifier cfc:FloorIdentifier cfc:DistrictName cfc:POB cfc:PostCode cfc:City cfc:CountrySubentity 
            TextOnlyStringer.thenFactory(ref _street, spl[0]);
            TextOnlyStringer.thenFactory(ref _buildingidentifier, spl[1]);
            TextOnlyStringer.thenFactory(ref _suiteidentifier, spl[2]);
            TextOnlyStringer.thenFactory(ref _flooridentifier, spl[3]);
            TextOnlyStringer.thenFactory(ref _districtname, spl[4]);
            TextOnlyStringer.thenFactory(ref _pob, spl[5]);
            TextOnlyStringer.thenFactory(ref _postcode, spl[6]);
            TextOnlyStringer.factory(ref _city, spl[7]);
            TextOnlyStringer.thenFactory(ref _countrysubentity, spl[8]);
        }
		/// <summary>
		/// initSubs must run before the adds, because the properties only return the fields it
		/// fills; elements are added in the same nine-part order as the split.
		/// </summary>
		protected override void initThis(ExportData exportData)
		{
		    base.initThis( exportData);
			initSubs();
            addSubElement(this.Street);
            addSubElement(this.BuildingIdentifier);
            addSubElement(this.SuiteIdentifier);
            addSubElement(this.FloorIdentifier);
            addSubElement(this.DistrictName);
            addSubElement(this.POB);
            addSubElement(this.PostCode);
            addSubElement(this.City);
            addSubElement(this.CountrySubentity);
		}
        /// <summary>
        /// True when initSubs set at least one sub-element field, so it is meaningful only after
        /// initThis.
        /// </summary>
        public override bool hasValue { get { return
                this.Street != null
                || this.BuildingIdentifier != null
                || this.SuiteIdentifier != null
                || this.FloorIdentifier != null
                || this.DistrictName != null
                || this.POB != null
                || this.PostCode != null
                || this.City != null
                || null != this.CountrySubentity
            ; } }
	}
	//
	public class CFC : TextOnlyStringer
	{
		//
		protected override string TagName { get { return "cfc:" + base.TagName;} }
	}
	//
	public class City : CFC { }
	//
	public class Street : CFC { }
	/// <summary>
	/// Empty subclasses: each one only inherits the "cfc:" prefix that CFC adds to base.TagName.
	/// </summary>
	public class BuildingIdentifier : CFC { }
	public class SuiteIdentifier : CFC { }
	public class FloorIdentifier : CFC { }
	public class DistrictName : CFC { }
	public class POB : CFC { }
	public class PostCode : CFC { }
	//
	public class CountrySubentity : CFC { }
    //
    #endregion

}
