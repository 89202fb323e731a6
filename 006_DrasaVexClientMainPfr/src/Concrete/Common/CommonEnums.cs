/*
 * Declares small value-only enums across several namespaces; code elsewhere switches on them, and
 * member order fixes each underlying integer, starting at zero.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress
{
	internal enum AddrType { Structured, Kladr }
}

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource
{
	/// <summary>Where an exported address comes from.</summary>
	internal enum AddrSource { UsePersonDict, Custom, DontExport }
	/// <summary>
	/// SourceMode has a single member, so its default is also its only value.
	/// </summary>
	internal enum SourceMode { Normal }
}

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common
{
	/// <summary>What the contributions recalculation recomputes.</summary>
	public enum EnRsvRecalcBase { TaxOnly, BaseAndTax, BaseOrTax, All }
}

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
	internal enum EnYesNoAbsent { Absent, Yes, No }
}
