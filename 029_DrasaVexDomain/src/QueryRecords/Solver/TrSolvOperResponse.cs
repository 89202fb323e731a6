/*
 * Serializable response: power, a granted flag, and an error caption and message.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class TrSolvOperResponse
	{
	public SolvPower Power;

	public bool IsGranted;
	public string ErrorCaption;
	public string ErrorMessage;
	}

}
