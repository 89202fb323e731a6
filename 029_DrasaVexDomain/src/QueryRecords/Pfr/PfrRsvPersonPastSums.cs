/*
 * Serializable container of two arrays of sums keyed by Code. TMainItem entries carry fees, civil
 * fees, bases and tax, while TAddItem entries carry only Fees and Tax.
 */
using System;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

[Serializable] public class PfrRsvPersonPastSums
	{
	public PfrRsvPersonPastSums.TMainItem[] MainItems;
	public PfrRsvPersonPastSums.TAddItem[] AddItems;

		[Serializable] public class TMainItem
			{
			public string Code;
			public decimal Fees;
			public decimal CivilFees;
			public decimal Base;
			public decimal CivilBase;
			public decimal Tax;
			}

		[Serializable] public class TAddItem
			{
			public string Code;
			public decimal Fees;
			public decimal Tax;
			}
	}

}
