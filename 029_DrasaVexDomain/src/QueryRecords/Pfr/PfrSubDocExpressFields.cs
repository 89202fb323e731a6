/*
 * Serializable set of a sub-document's quick-access values: names, reporting year and month,
 * correction type, number, three extra strings, identifiers, birth date and document data. The
 * values are reachable both as public fields and through IPfrSubDocExpressFields. Two static
 * helpers compare instances value by value and stop at the first difference.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Interfaces;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

[Serializable] public class PfrSubDocExpressFields : IPfrSubDocExpressFields
	{
	public string Surname;
	public string Name;
	public string Patronymic;
	public int RepYear;
	public int RepMonth;
	public int CorrType;
	public int? Num;
	public string ExData1;
	public string ExData2;
	public string ExData3;
	public string Snils;
	public string Inn;
	public DateTime? BirthDate;
	public int? PaspType;
	public string PaspSeries;
	public string PaspNumber;

	/// <summary>
	/// The explicit implementation keeps the interface properties off the class's public surface.
	/// Each property passes straight through to the field of the same name, so both access paths
	/// read and write one state.
	/// </summary>
	string IPfrSubDocExpressFields.Surname { get { return Surname; } set { Surname = value; } }
	string IPfrSubDocExpressFields.Name { get { return Name; } set { Name = value; } }
	string IPfrSubDocExpressFields.Patronymic { get { return Patronymic; } set { Patronymic = value; } }
	int IPfrSubDocExpressFields.RepYear { get { return RepYear; } set { RepYear = value; } }
	int IPfrSubDocExpressFields.RepMonth { get { return RepMonth; } set { RepMonth = value; } }
	int IPfrSubDocExpressFields.CorrType { get { return CorrType; } set { CorrType = value; } }
	int? IPfrSubDocExpressFields.Num { get { return Num; } set { Num = value; } }
	string IPfrSubDocExpressFields.ExData1 { get { return ExData1; } set { ExData1 = value; } }
	string IPfrSubDocExpressFields.ExData2 { get { return ExData2; } set { ExData2 = value; } }
	string IPfrSubDocExpressFields.ExData3 { get { return ExData3; } set { ExData3 = value; } }
	string IPfrSubDocExpressFields.Snils { get { return Snils; } set { Snils = value; } }
	string IPfrSubDocExpressFields.Inn { get { return Inn; } set { Inn = value; } }
	DateTime? IPfrSubDocExpressFields.BirthDate { get { return BirthDate; } set { BirthDate = value; } }
	int? IPfrSubDocExpressFields.PaspType { get { return PaspType; } set { PaspType = value; } }
	string IPfrSubDocExpressFields.PaspSeries { get { return PaspSeries; } set { PaspSeries = value; } }
	string IPfrSubDocExpressFields.PaspNumber { get { return PaspNumber; } set { PaspNumber = value; } }

	/// <summary>
	/// Strings are compared through Stuff.AreNotEqual, whose own rules decide how null and empty
	/// strings match. Ints, nullable ints and the nullable date use the built-in == and !=
	/// operators.
	/// </summary>
	public static bool AreEqual (
		PfrSubDocExpressFields aValue1,
		PfrSubDocExpressFields aValue2
		)
		{
		// Handles nulls before any field is read. (null, null) returns true and (x, null) returns
		// false, so callers need no null check of their own.
		if (aValue1 == null || aValue2 == null)
			{
			return aValue1 == null && aValue2 == null;
			}
		if (Stuff.AreNotEqual (aValue1.Surname, aValue2.Surname))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.Name, aValue2.Name))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.Patronymic, aValue2.Patronymic))
			{
			return false;
			}
		if (aValue1.RepYear != aValue2.RepYear)
			{
			return false;
			}
		if (aValue1.RepMonth != aValue2.RepMonth)
			{
			return false;
			}
		if (aValue1.CorrType != aValue2.CorrType)
			{
			return false;
			}
		// Nullable comparison is lifted: null equals null, but null differs from any number. So
		// Num null against Num 0 returns false.
		if (aValue1.Num != aValue2.Num)
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.ExData1, aValue2.ExData1))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.ExData2, aValue2.ExData2))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.ExData3, aValue2.ExData3))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.Snils, aValue2.Snils))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.Inn, aValue2.Inn))
			{
			return false;
			}
		// BirthDate follows the same lifted rule. When both dates are present they compare by full
		// DateTime value, so the time of day counts too.
		if (aValue1.BirthDate != aValue2.BirthDate)
			{
			return false;
			}
		if (aValue1.PaspType != aValue2.PaspType)
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.PaspSeries, aValue2.PaspSeries))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.PaspNumber, aValue2.PaspNumber))
			{
			return false;
			}
		return true;
		}
	/// <summary>
	/// When both arguments are PfrSubDocExpressFields, this delegates to AreEqual. Otherwise it
	/// repeats the same checks through the interface properties, so a pair of different
	/// implementations is still compared by value.
	/// </summary>
	public static bool AreEqual_Common (
		IPfrSubDocExpressFields aValue1,
		IPfrSubDocExpressFields aValue2
		)
		{
		PfrSubDocExpressFields xValue1 = aValue1 as PfrSubDocExpressFields;
		PfrSubDocExpressFields xValue2 = aValue2 as PfrSubDocExpressFields;
		if (xValue1 != null && xValue2 != null)
			{
			return AreEqual (xValue1, xValue2);
			}
		// Reached when at least one side is not this class, including the case of this class
		// against null. The null rule matches AreEqual, so (null, null) gives true.
		if (aValue1 == null || aValue2 == null)
			{
			return aValue1 == null && aValue2 == null;
			}
		if (Stuff.AreNotEqual (aValue1.Surname, aValue2.Surname))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.Name, aValue2.Name))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.Patronymic, aValue2.Patronymic))
			{
			return false;
			}
		if (aValue1.RepYear != aValue2.RepYear)
			{
			return false;
			}
		if (aValue1.RepMonth != aValue2.RepMonth)
			{
			return false;
			}
		if (aValue1.CorrType != aValue2.CorrType)
			{
			return false;
			}
		if (aValue1.Num != aValue2.Num)
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.ExData1, aValue2.ExData1))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.ExData2, aValue2.ExData2))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.ExData3, aValue2.ExData3))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.Snils, aValue2.Snils))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.Inn, aValue2.Inn))
			{
			return false;
			}
		if (aValue1.BirthDate != aValue2.BirthDate)
			{
			return false;
			}
		if (aValue1.PaspType != aValue2.PaspType)
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.PaspSeries, aValue2.PaspSeries))
			{
			return false;
			}
		if (Stuff.AreNotEqual (aValue1.PaspNumber, aValue2.PaspNumber))
			{
			return false;
			}
		return true;
		}
	}

}
