/*
 * Serializable entry held in LMapAccStream.Periods: year and period, power and subtype, counts, a
 * closed flag and LMapSpecial entries.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class LMapPeriod
	{
	public int Year;
	public int Period;
	public SolvPower Power;
	public SolvSubType SubType;
	public int Users;
	public int Workers;
	public int KppsCount;

	public bool IsClosed;

	public LMapSpecial[] Specs;
	}

}
