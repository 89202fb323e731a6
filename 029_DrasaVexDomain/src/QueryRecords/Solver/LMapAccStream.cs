/*
 * Serializable description of one AccStream: its ids, nature and name, taxpayer identifiers,
 * category and stream type, two code strings, the last year and month, and its LMapPeriod entries.
 */
using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Solver
{
	using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

[Serializable] public class LMapAccStream
	{
	public Guid AccStreamID;
	public Guid? SubjectID;
	public Guid? TaxpayerID;
	public Guid? MainOrgSubjectID;
	public PersonNature Nature;
	public string AccStreamName;

	public string Inn;
	public string Kpp;
	public TaxPayerTypeEnum Category;
	public string Giin;
	public ReportStreamType AccStreamType;

	public string TaxpayerName;

	public string ContoraCode1;
	public string ContoraCode2;

	public int LastYear;
	public int LastMonth;

	public LMapPeriod[] Periods;
	}

}
