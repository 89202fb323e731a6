/*
 * Describes a country by either a current country code or a former country name. initByStr creates
 * both text children from the two strings it is given, and hasValue is true when either child has
 * a value. initThis adds only one of the two children.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region CountryInfo
    public class CountryInfo : NoXMLStringer716
    {
        private CountryInfo_CountryCode _countrycode;
        private FormerCountryName _formercountryname;

        #region subelements
        
        #region 1. CountryCode
        public CountryInfo_CountryCode CountryCode
        { get { return _countrycode; } }
        #endregion

        #region 2. FormerCountryName
        public FormerCountryName FormerCountryName
        { get { return _formercountryname; } }
        #endregion
        #endregion

        public override bool hasValue
        {
            get
            {
                return HasValue(_countrycode) || HasValue(_formercountryname);
            }
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // When both values are filled, only the code is written. When the code is missing or
            // empty, FormerCountryName is added whatever its own state.
            if (CountryCode != null && CountryCode.hasValue)
                addSubElement(CountryCode);
            else addSubElement(FormerCountryName);
        }

        public void initByStr(string CountryCode, string FormerCountryName)
        {
            factory(ref _countrycode, CountryCode);
            factory(ref _formercountryname, FormerCountryName);
        }
    }
    #endregion

    #region CountryInfo.CountryCode
    public class CountryInfo_CountryCode : TextOnlyStringer
    {
        /// <summary>
        /// Overrides the tag so this child is written as CountryCode.
        /// </summary>
        protected override string TagName { get { return "CountryCode"; } }
    }
    #endregion

    #region CountryInfo.FormerCountryName
    public class FormerCountryName : TextOnlyStringer
    {

    }
    #endregion
}
