/*
 * Each AddRec row holds one tariff code with three monthly payout and contribution amounts, plus
 * past-period totals. It also exposes year-to-date sums derived from those amounts. The static
 * constructor registers a descriptor for every property, maps the stored ones to PfrKey cells, and
 * links the derived sums to the values they add up. An instance reaches its RootRec two levels up
 * for the report start date. RecalcTax overwrites all tax amounts from the payouts, using a rate
 * looked up by code and year.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{
	/// <summary>
	/// Each stored value follows one pattern: a private backing field, a static descriptor, and an
	/// accessor that routes reads and writes through GetProperty and SetProperty with that
	/// descriptor.
	/// </summary>
	internal class AddRec :
		SDChildRecord<AddRec>,
		IFieldsHasheable
	{
	#region Code

	private string fCode;

	/// <summary>
	/// Descriptors stay null until the static constructor assigns them, so nothing may use them
	/// before the type is initialised.
	/// </summary>
	public static OiPropertyInfo<string> PCode;

	public string Code
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return GetProperty(PCode, ref fCode);
		}
		[System.Diagnostics.DebuggerStepThrough]
		set
		{
			SetProperty(PCode, ref fCode, value);
		}
	}
	#endregion

	#region Fees1

	private decimal fFees1;

	public static OiPropertyInfo<decimal> PFees1;

	public decimal Fees1
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return GetProperty(PFees1, ref fFees1);
		}
		[System.Diagnostics.DebuggerStepThrough]
		set
		{
			SetProperty(PFees1, ref fFees1, value);
		}
	}
	#endregion

	#region Fees2

	private decimal fFees2;

	public static OiPropertyInfo<decimal> PFees2;

	public decimal Fees2
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return GetProperty(PFees2, ref fFees2);
		}
		[System.Diagnostics.DebuggerStepThrough]
		set
		{
			SetProperty(PFees2, ref fFees2, value);
		}
	}
	#endregion

	#region Fees3

	private decimal fFees3;

	public static OiPropertyInfo<decimal> PFees3;

	public decimal Fees3
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return GetProperty(PFees3, ref fFees3);
		}
		[System.Diagnostics.DebuggerStepThrough]
		set
		{
			SetProperty(PFees3, ref fFees3, value);
		}
	}
	#endregion

	#region Tax1

	private decimal fTax1;

	public static OiPropertyInfo<decimal> PTax1;

	public decimal Tax1
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return GetProperty(PTax1, ref fTax1);
		}
		[System.Diagnostics.DebuggerStepThrough]
		set
		{
			SetProperty(PTax1, ref fTax1, value);
		}
	}
	#endregion

	#region Tax2

	private decimal fTax2;

	public static OiPropertyInfo<decimal> PTax2;

	public decimal Tax2
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return GetProperty(PTax2, ref fTax2);
		}
		[System.Diagnostics.DebuggerStepThrough]
		set
		{
			SetProperty(PTax2, ref fTax2, value);
		}
	}
	#endregion

	#region Tax3

	private decimal fTax3;

	public static OiPropertyInfo<decimal> PTax3;

	public decimal Tax3
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return GetProperty(PTax3, ref fTax3);
		}
		[System.Diagnostics.DebuggerStepThrough]
		set
		{
			SetProperty(PTax3, ref fTax3, value);
		}
	}

	/// <summary>
	/// Maps the nine stored properties to their PfrKey cells; the two year-to-date sums get no rule
	/// because they have no backing field and are computed on read.
	/// </summary>
	protected static List<PropertyToCellRule> GetCellRules()
	{
		return new List<PropertyToCellRule>
		{
			Rule_String(PCode, PfrKey.RsvAddCode),
			Rule_Decimal(PFees1, PfrKey.RsvAddFees1, CellRuleOptions.None),
			Rule_Decimal(PFees2, PfrKey.RsvAddFees2, CellRuleOptions.None),
			Rule_Decimal(PFees3, PfrKey.RsvAddFees3, CellRuleOptions.None),
			Rule_Decimal(PTax1, PfrKey.RsvAddTax1, CellRuleOptions.None),
			Rule_Decimal(PTax2, PfrKey.RsvAddTax2, CellRuleOptions.None),
			Rule_Decimal(PTax3, PfrKey.RsvAddTax3, CellRuleOptions.None),
			Rule_Decimal(PFeesPast, PfrKey.RsvAddFeesPast, CellRuleOptions.None),
			Rule_Decimal(PTaxPast, PfrKey.RsvAddTaxPast, CellRuleOptions.None)
		};
	}
	#endregion

	#region AssignFrom

	/// <summary>
	/// Copies the backing fields directly rather than through the setters, after the base class has
	/// copied its own state; past-period amounts are copied along with the monthly ones.
	/// </summary>
	public override void AssignFrom(AddRec aSrc)
	{
		base.AssignFrom(aSrc);

		fCode = aSrc.fCode;
		fFees1 = aSrc.fFees1;
		fFees2 = aSrc.fFees2;
		fFees3 = aSrc.fFees3;
		fTax1 = aSrc.fTax1;
		fTax2 = aSrc.fTax2;
		fTax3 = aSrc.fTax3;
		fFeesPast = aSrc.fFeesPast;
		fTaxPast = aSrc.fTaxPast;
	}
	#endregion

	#region BuildDependencies

	/// <summary>
	/// Ties each derived total's descriptor to the four stored properties that its getter adds up,
	/// so a new summand in AllYearFees or AllYearTax needs a matching registration here.
	/// </summary>
	protected static void BuildDependencies()
	{
		RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees1);
		RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees2);
		RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFees3);
		RegisterDependency_OnChangeMasterProperty(PAllYearFees, PFeesPast);

		RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax1);
		RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax2);
		RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTax3);
		RegisterDependency_OnChangeMasterProperty(PAllYearTax, PTaxPast);
	}
	#endregion

	#region static GetCellRules

	/// <summary>
	/// Order matters: the descriptors must exist before GetCellRules and BuildDependencies read
	/// them, or those calls would receive null descriptors.
	/// </summary>
	static AddRec()
	{
		PCode = RegisterProperty(_ => _.Code, "Код тарифа");
		PFees1 = RegisterProperty(_ => _.Fees1, "Сумма выплат, 1-й месяц");
		PFees2 = RegisterProperty(_ => _.Fees2, "Сумма выплат, 2-й месяц");
		PFees3 = RegisterProperty(_ => _.Fees3, "Сумма выплат, 3-й месяц");
		PTax1 = RegisterProperty(_ => _.Tax1, "Сумма исчисленных страховых взносов, 1-й месяц");
		PTax2 = RegisterProperty(_ => _.Tax2, "Сумма исчисленных страховых взносов, 2-й месяц");
		PTax3 = RegisterProperty(_ => _.Tax3, "Сумма исчисленных страховых взносов, 3-й месяц");
		PFeesPast = RegisterProperty(_ => _.FeesPast, "Сумма выплат, всего за прошлые периоды");
		PTaxPast = RegisterProperty(_ => _.TaxPast, "Сумма исчисленных страховых взносов, всего за прошлые периоды");
		PAllYearFees = RegisterProperty(_ => _.AllYearFees, "Сумма выплат, всего с начала года");
		PAllYearTax = RegisterProperty(_ => _.AllYearTax, "Сумма исчисленных страховых взносов, всего с начала года");

		SetCellRules(GetCellRules());

		BuildDependencies();
	}
	#endregion

	#region GetRootRec

	/// <summary>
	/// The record sits two levels below its root, so the grandparent is cast to RootRec; a detached
	/// record yields null, and a grandparent of another type would throw InvalidCastException.
	/// </summary>
	public RootRec GetRootRec()
	{
		if (Parent != null)
			return (RootRec)(object)Parent.Parent;
		return null;
	}
	#endregion

	#region ReportBegDate

	/// <summary>
	/// A record not attached to a root falls back to today's date instead of failing.
	/// </summary>
	public DateTime ReportBegDate
	{
		get
		{
			var root = GetRootRec();
			if (root != null)
				return root.ReportBegDate;
			return DateTime.Today;
		}
	}
	#endregion

	#region FeesPast

	private decimal fFeesPast;

	public static OiPropertyInfo<decimal> PFeesPast;

	public decimal FeesPast
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return GetProperty(PFeesPast, ref fFeesPast);
		}
		[System.Diagnostics.DebuggerStepThrough]
		set
		{
			SetProperty(PFeesPast, ref fFeesPast, value);
		}
	}
	#endregion

	#region TaxPast

	private decimal fTaxPast;

	public static OiPropertyInfo<decimal> PTaxPast;

	public decimal TaxPast
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return GetProperty(PTaxPast, ref fTaxPast);
		}
		[System.Diagnostics.DebuggerStepThrough]
		set
		{
			SetProperty(PTaxPast, ref fTaxPast, value);
		}
	}
	#endregion

	#region AllYearFees

	/// <summary>
	/// There is no backing field; the descriptor only serves dependency registration, while the
	/// value comes from the getter below.
	/// </summary>
	public static OiPropertyInfo<decimal> PAllYearFees;

	public decimal AllYearFees
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			// For example, Fees1=100, Fees2=200, Fees3=0 and FeesPast=50 give 350.
			return Fees1 + Fees2 + Fees3 + FeesPast;
		}
	}
	#endregion

	#region AllYearTax

	public static OiPropertyInfo<decimal> PAllYearTax;

	public decimal AllYearTax
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return Tax1 + Tax2 + Tax3 + TaxPast;
		}
	}
	#endregion

	#region GetFees

	/// <summary>
	/// aMonth is the month within the quarter, 1 to 3; any other value returns 0 rather than
	/// throwing.
	/// </summary>
	public decimal GetFees(int aMonth)
	{
		switch (aMonth)
		{
			case 1:
				return Fees1;
			case 2:
				return Fees2;
			case 3:
				return Fees3;
		}

		return 0;
	}
	#endregion

	#region SetFees

	/// <summary>
	/// A month outside 1 to 3 is ignored and nothing is written.
	/// </summary>
	public void SetFees(int aMonth, decimal aValue)
	{
		switch (aMonth)
		{
			case 1:
				Fees1 = aValue;
				break;
			case 2:
				Fees2 = aValue;
				break;
			case 3:
				Fees3 = aValue;
				break;
		}
	}
	#endregion

	#region GetTax

	/// <summary>
	/// Same month mapping as GetFees: 1 to 3 select Tax1 to Tax3, and other values give 0.
	/// </summary>
	public decimal GetTax(int aMonth)
	{
		switch (aMonth)
		{
			case 1:
				return Tax1;
			case 2:
				return Tax2;
			case 3:
				return Tax3;
		}

		return 0;
	}
	#endregion

	#region SetTax

	/// <summary>
	/// As with SetFees, an out-of-range month leaves every tax value unchanged.
	/// </summary>
	public void SetTax(int aMonth, decimal aValue)
	{
		switch (aMonth)
		{
			case 1:
				Tax1 = aValue;
				break;
			case 2:
				Tax2 = aValue;
				break;
			case 3:
				Tax3 = aValue;
				break;
		}
	}
	#endregion

	#region IsMonthContainsOnlyZeroSums

	/// <summary>
	/// Both payout and contribution must be zero for the month to count as empty; a month outside 1
	/// to 3 counts as empty and returns true.
	/// </summary>
	public bool IsMonthContainsOnlyZeroSums(int aMonth)
	{
		switch (aMonth)
		{
			case 1:
				return Fees1 == 0 && Tax1 == 0;
			case 2:
				return Fees2 == 0 && Tax2 == 0;
			case 3:
				return Fees3 == 0 && Tax3 == 0;
		}

		return true;
	}
	#endregion

	#region RecalcTax

	/// <summary>
	/// If no tariff exists for this Code and aYear, the rate stays 0 and is still passed on to the
	/// calculation.
	/// </summary>
	public void RecalcTax(int aYear)
	{
		decimal rate = 0;
		PfrRatesDicts.AddTariffInfo tariff = PfrRatesDicts.GetAddTariff(Code, aYear);
		if (tariff != null)
			rate = tariff.Rate;
		decimal tax1, tax2, tax3, taxPast;
		// All four tax results come from the single shared calculation and are assigned through
		// the setters, so earlier tax values are always replaced, including TaxPast.
		PfrUtils.CalculateMonthCharges(Fees1, Fees2, Fees3, FeesPast, rate, out tax1, out tax2, out tax3, out taxPast);
		Tax1 = tax1;
		Tax2 = tax2;
		Tax3 = tax3;
		TaxPast = taxPast;
	}
	#endregion

	#region IFieldsHasheable Members

	/// <summary>
	/// Feeds Code and the six monthly amounts to the hasher; FeesPast, TaxPast and the derived
	/// totals are not added, so changing them alone leaves this record's contribution to the hash
	/// unchanged.
	/// </summary>
	void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
	{
		aHasher.Add(Code);
		aHasher.Add(Fees1);
		aHasher.Add(Fees2);
		aHasher.Add(Fees3);
		aHasher.Add(Tax1);
		aHasher.Add(Tax2);
		aHasher.Add(Tax3);
	}
	#endregion
	}
}
