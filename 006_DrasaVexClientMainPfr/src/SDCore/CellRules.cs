/*
 * Cell rule types and options; Enum is pinned at 10, so 9 has no member and the two after it take
 * 11 and 12.
 */
using System;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal enum CellRuleType
	{
		None,
		String,
		Int,
		Money,
		Double,
		Decimal,
		Date,
		Bool,
		RecsList,
		Enum = 10,
		SubRecord,
		RecsChildOiDoc
	}

	[Flags]
	internal enum CellRuleOptions
	{
		None = 0x0000,
		Nullable = 0x0001,
		ConvertZeroToNull = 0x0002
	}
}
