/*
 * Defines the record behind the address-source box, with an enum property for the source choice
 * and a custom address subrecord. Both are registered with display captions. A static constructor
 * maps them to PfrKey cells: SourceType as an enum rule and CustomAddress as a subrecord rule.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource
{
	internal class Rec_Rus : SDChildRecord<Rec_Rus>
	{
		#region SourceType

		private AddrSource fSourceType;

		public static OiPropertyInfo<AddrSource> PSourceType = RegisterProperty<AddrSource>(x => x.SourceType, "Источник сведений об адресе");

		public AddrSource SourceType
		{
			get { return GetProperty(PSourceType, ref fSourceType); }
			set { SetProperty(PSourceType, ref fSourceType, value); }
		}

		#endregion

		#region CustomAddress

		private PfrAddress.Rec fCustomAddress;

		public static OiPropertyInfo<PfrAddress.Rec> PCustomAddress = RegisterSubRecord<PfrAddress.Rec>(x => x.CustomAddress, "Адрес");

		/// <summary>
		/// It has no setter: the subrecord is obtained through GetSubRecord and is edited in place.
		/// </summary>
		public PfrAddress.Rec CustomAddress
		{
			get { return GetSubRecord(PCustomAddress, ref fCustomAddress); }
		}

		#endregion

		#region GetCellRules

		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>
			{
				Rule_Enum<AddrSource>(PSourceType, PfrKey.RusAddrSrcSourceType, CellRuleOptions.None),
				Rule_SubRec<PfrAddress.Rec>(PCustomAddress, PfrKey.RusAddrSrcCustomAddress),
			};
		}

		#endregion

		/// <summary>
		/// This runs once before the type is first used, so the cell rules are in place before any
		/// instance is used.
		/// </summary>
		static Rec_Rus()
		{
			SetCellRules(GetCellRules());
		}
	}
}
