/*
 * Serializable response: power, a granted flag, current and maximum user counts, and the current
 * users list.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class TrSolvSharingResponse
	{
	public SolvPower Power;

	public bool IsGranted;
	public int CurrUsersCount;
	public int MaxUsersCount;
	public TrSolvSharingResponse_UserRec[] CurrUsersList;
	}

}
