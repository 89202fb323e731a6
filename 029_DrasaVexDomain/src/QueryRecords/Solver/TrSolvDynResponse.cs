/*
 * Serializable response carrying a power value, row and sheet limits with their error messages,
 * and spec entries.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class TrSolvDynResponse
	{
	public SolvPower Power;

	public int RowsLimit;
	public int SheetsLimit;

	public string RowsErrorMessage;
	public string SheetsErrorMessage;

	public TrSolvDynSpecResponse[] Specs;
	}

}
