/*
 * Builds an address element from an ExportData716.strAddress handed in through setStrAddress.
 * legalAddressType becomes an attribute, and CountryCode, AddressFree and AddressFix are created
 * lazily from the matching fields of that value. initThis adds CountryCode first, then chooses
 * between the fixed-form and the free-text address by the isFix flag. setStrAddress must run
 * before initThis or any getter, since every getter reads str.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class Address_Type : NoXMLStringer716
    {
        xmlString _legaladdresstype;
        CountryCode _countrycode;
        AddressFree _addressfree;
        AddressFix _addressfix;

        ExportData716.strAddress str;
        public xmlString legalAddressType
        { get { return xmlString.strProp(ref _legaladdresstype, str.legalAddressType); } }
        protected override void fillAttribs()
        {
            AddAttrib("legalAddressType", legalAddressType, false);

        }
        public CountryCode CountryCode
        { get { return factory(ref _countrycode, str.CountryCode); } }
        public AddressFree AddressFree
        { get { return factory(ref _addressfree, str.AddressFree); } }

        public AddressFix AddressFix
        {
            get
            {
                // The callback copies the fixed-address string into the AddressFix. AddressFix
                // splits that string in its own initThis, so strFix has to be set before that
                // runs.
                return factory(
                    ref _addressfix,
                    Data,
                    () =>
                    {
                        _addressfix.strFix = str.AddressFix;
                    }
                    )
;}
        }

        public void setStrAddress(ExportData716.strAddress s)
        {
            str = s;
        }
        bool isFix
        {
            get
            {
                return str.isFix;
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            addSubElement(CountryCode);
            // With a fixed address, AddressFree follows AddressFix only when it has a value.
            // Otherwise AddressFree is added with no check.
            if (isFix)
            {
                addSubElement(AddressFix);

                if (AddressFree.hasValue)
                {
                    addSubElement(AddressFree);
                }
            }
            else
            {
                addSubElement(AddressFree);
            }
        }

    }

    public class CountryCode : CFC { }

    public class AddressFree : TextOnlyStringer
    {
        protected override string TagName { get { return "cfc:" + base.TagName; } }
    }
    public class AddressFix : AddressFix_Type { }
}
