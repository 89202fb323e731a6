/*
 * Serializable response: an error message, power and subtype, and UsersCount, WorkersCount and
 * KppsCount.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class TrSolvResponse
	{
	public string ErrorMessage;
	public SolvPower Power;
	public SolvSubType SubType;
	public int UsersCount;
	public int WorkersCount;
	public int KppsCount;
	}

}
