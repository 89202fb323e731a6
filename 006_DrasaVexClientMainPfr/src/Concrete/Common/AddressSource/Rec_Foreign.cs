/*
 * Holds one foreign address source entry as three mapped properties: source type, country and
 * free-text address. Each property reads and writes through its registered descriptor, and the
 * static constructor installs the property-to-cell rules once for the whole type.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource
{
	using System.Collections.Generic;
	using DrasaVex.Client.Main.Pfr.SDCore;
	using DrasaVex.Domain.Enums;

	internal class Rec_Foreign : SDChildRecord<Rec_Foreign>
	{
		#region -- SourceType --

		private AddrSource fSourceType;
		public static OiPropertyInfo<AddrSource> PSourceType = RegisterProperty(x => x.SourceType, "Источник сведений об адресе");
		public AddrSource SourceType
		{
			get { return GetProperty(PSourceType, ref fSourceType); }
			set { SetProperty(PSourceType, ref fSourceType, value); }
		}
		#endregion
		#region -- CountryID --

		private int? fCountryID;
		public static OiPropertyInfo<int?> PCountryID = RegisterProperty(x => x.CountryID, "Страна");
		public int? CountryID
		{
			get { return GetProperty(PCountryID, ref fCountryID); }
			set { SetProperty(PCountryID, ref fCountryID, value); }
		}
		#endregion
		#region -- NonStruct --

		private string fNonStruct;
		public static OiPropertyInfo<string> PNonStruct = RegisterProperty(x => x.NonStruct, "Адрес");
		public string NonStruct
		{
			get { return GetProperty(PNonStruct, ref fNonStruct); }
			set { SetProperty(PNonStruct, ref fNonStruct, value); }
		}
		#endregion

		/// <summary>
		/// Static field initializers run before this body, so the descriptors that GetCellRules
		/// reads are already registered here.
		/// </summary>
		static Rec_Foreign()
		{
			SDRecordBase<Rec_Foreign>.SetCellRules(GetCellRules());
		}

		protected static List<PropertyToCellRule> GetCellRules()
		{
			// CountryID is the only rule marked Nullable, matching its int? type; NonStruct takes
			// the default options.
			return new List<PropertyToCellRule>
			{
				Rule_Enum<AddrSource>		(PSourceType,	PfrKey.FgnAddrSrcSourceType,		CellRuleOptions.None),
				Rule_Int					(PCountryID,	PfrKey.FgnAddrSrcCountryID,		CellRuleOptions.Nullable),
				Rule_String					(PNonStruct,	PfrKey.FgnAddrSrcNonStruct),
			};
		}
	}
}
