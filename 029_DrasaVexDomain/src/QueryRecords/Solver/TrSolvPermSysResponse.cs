/*
 * Serializable response: power, an extended power value, and the last year and month.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class TrSolvPermSysResponse
	{
	public SolvPower Power;
	public SolvPermSysPower PowerEx;
	public int LastYear;
	public int LastMonth;
	}

}
