/*
 * Serializable entry of TrSolvSharingResponse.CurrUsersList: a token and a time.
 */
using System;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class TrSolvSharingResponse_UserRec
	{
	public string Token;
	public DateTime Time;
	}

}
