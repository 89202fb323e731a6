/*
 * Builds an address element with a legalAddressType attribute, a CountryCode child and either a
 * fixed or a free-text address, all taken from an ExportData716.strAddress record supplied through
 * setStrAddress. The record must be set before initThis and before any property is read, because
 * each property reads from it.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{

    public class Address_Type : NoXMLStringer716
    {
        xmlString _legaladdresstype = null;
        public   xmlString legalAddressType { get { return xmlString.strProp(ref _legaladdresstype, str.legalAddressType); } }
        protected override void fillAttribs()
        {
            AddAttrib<xmlString>("legalAddressType", legalAddressType, false);
        }

        CountryCode           _countrycode    =null;
        AddressFree           _addressfree    =null;
        AddressFix _addressfix =null;
        ExportData716.strAddress str;

        public CountryCode           CountryCode    {get{return factory<CountryCode        >(ref _countrycode   , str.CountryCode   );}}
        public AddressFree           AddressFree    {get{return factory<AddressFree        >(ref _addressfree   , str.AddressFree   );}}
        /// <summary>
        /// AddressFix is created from Data, and the callback copies the record's AddressFix string
        /// into strFix, which AddressFix_Type later splits by commas.
        /// </summary>
        public AddressFix            AddressFix     {get{return factory<AddressFix         >(ref _addressfix    , Data, () => {_addressfix.strFix = str.AddressFix;});}}

        /// <summary>
        /// CrsBody_Type calls this from ReportingFI's addressInitializer with Data.repFiAddr().
        /// </summary>
        public void setStrAddress(ExportData716.strAddress s)
        {
            str = s;
        }

        bool isFix { get { return str.isFix; } }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement<CountryCode>(CountryCode);
            // A fixed address adds AddressFix and then AddressFree only if it has a value;
            // otherwise AddressFree is added on its own and the AddressFix property is not read.
            if (isFix)
            {
                addSubElement<AddressFix>(AddressFix);
                if (AddressFree.hasValue)
                    addSubElement<AddressFree>(AddressFree);
            }
            else
                addSubElement<AddressFree>(AddressFree);
        }

    }

    public class CountryCode: CFC
    { }
    /// <summary>
    /// Free-text address; it adds the cfc prefix itself rather than through CFC.
    /// </summary>
    public class AddressFree:TextOnlyStringer
    {
        protected override string TagName
        {
            get { return "cfc:" + base.TagName; }
        }
    }
    public class AddressFix : AddressFix_Type
    { }
}
