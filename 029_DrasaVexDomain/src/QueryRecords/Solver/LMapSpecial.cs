/*
 * Serializable entry of LMapPeriod.Specs: type, subtype, user count and free-text AddInfo.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class LMapSpecial
	{
	public LMapSpecType Type;
	public SolvSubType SubType;
	public int Users;
	public string AddInfo;
	}

}
