/*
 * Assembles an organisation party from four child elements added in a fixed order: residence
 * country RU, INN, Address and organisation name. INN, Address and name are all built from Data.
 * addressInitializer is passed into factory when Address is first requested, so it should be set
 * before initThis.
 */
using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    /// <summary> Класс "00X_OrganParty_Type" 
    /// </summary>
    public class OrganParty_Type : NoXMLStringer716
    {
        private Action _initAddr;
        public Action addressInitializer { get { return _initAddr; } set { _initAddr = value; } }

        private ResCountryCode _rescountrycode;
        public ResCountryCode ResCountryCode { get { return factory(ref _rescountrycode, "RU"); } }

        private INN _inn;
        public INN INN { get { return factory(ref _inn, Data); } }

        private OrgName _name;
        /// <summary>
        /// Unlike the other children, this builds a new OrgName from Data.getRepFI_Name() on every
        /// read.
        /// </summary>
        public OrgName NameOrg { get { return OrgName.createFormStruct(Data.getRepFI_Name()); } }

        private Address _address;
        public Address Address { get { return factory(ref _address, Data, addressInitializer); } }


        /// <summary>
        /// The base initialisation runs first, then the children are added; their order here is the
        /// order they are registered.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(ResCountryCode);
            addSubElement(INN);
            addSubElement(Address);
            addSubElement(NameOrg);
        }
    }
}
