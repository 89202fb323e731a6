/*
 * Organisation party that emits ResCountryCode, INN, Name and Address children, in that order,
 * when initThis runs. ResCountryCode is always "RU", and INN and Address are built from the shared
 * export Data. Name is rebuilt from Data.getRepFI_Name on each read instead of being kept in a
 * field. addressInitializer is passed to the Address factory, so it must be assigned before
 * initThis.
 */
using System;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class OrganParty_Type : NoXMLStringer716
	{
		private Action _initAddr;
		private ResCountryCode _rescountrycode;
		private INN _inn;
		private OrgName _name;
		private Address _address;

		public Action addressInitializer
		{
			get { return _initAddr; }
			set { _initAddr = value; }
		}

		public ResCountryCode ResCountryCode
		{
			get
			{
				return TextOnlyStringer.factory(ref _rescountrycode, "RU");
			}
		}

		public INN INN
		{
			get
			{
				return factory(ref _inn, Data);
			}
		}

		public OrgName Name
		{
			get
			{
				return OrgName.createFormStruct(Data.getRepFI_Name());
			}
		}

		public Address Address
		{
			get
			{
				return factory(ref _address, Data, addressInitializer);
			}
		}

		protected override void initThis(Client.Main.Export.NonXMLExport.ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement(ResCountryCode);
			addSubElement(INN);
			addSubElement(Name);
			addSubElement(Address);
		}
	}
}
