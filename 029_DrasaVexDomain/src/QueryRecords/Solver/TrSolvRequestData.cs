/*
 * Serializable request naming a document, stream, period and template, plus a token, an operation,
 * and a sheet, row and column position.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class TrSolvRequestData
	{
	public Guid DocID;
	public Guid AccStreamID;
	public Guid PeriodID;
	public int PeriodYear;
	public B2WMonth PeriodMonthID;
	public Guid TemplateID;
	public Guid TemplTypeID;

	public string UToken;

	public SolvOperation Operation;
	public int Sheet;
	public int Row;
	public int Col;
	}

}
