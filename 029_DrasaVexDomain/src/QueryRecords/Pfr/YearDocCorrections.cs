using System;
using System.Collections.Generic;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

	//
	// Информация о документах-корректировках, содержащих записи сведений ПФР, связанных
	// с тем или иным ОС, за определенный год.
	//
[Serializable] public class YearDocCorrections
	{
		//
		// Отчетный год.
		//
	public int Year;

		//
		// Перечень периодов.
		//
	public List<PeriodDocCorrections> Periods;
	}

	//
	// Информация о документах-корректировках, содержащих записи сведений ПФР, связанных
	// с тем или иным ОС, за определенный период.
	//
[Serializable] public class PeriodDocCorrections
	{
		//
		// Ид. периода.
		//
	public Guid PeriodID;

		//
		// Идентификатор месяца.
		//
	public B2WMonth MonthID;

	/// <summary>
	/// Documents going backward from the period, the counterpart of ForwardDocs.
	/// </summary>
	public List<DocCorrectionInfo> BackwardDocs;

		//
		// Перечень документов и корректировок (по порядку увеличения номера корректировки до предельного [включительно]).
		//
	public List<DocCorrectionInfo> ForwardDocs;
	}

	//
	// Информация о документе или корректировке.
	//
[Serializable] public class DocCorrectionInfo
	{
		//
		// Ид. документа первичного учета.
		//
	public Guid DocID;

		//
		// Имя хранилища документа первичного учета, где он лежит либо был найден.
		//
	public string DbNo;

		//
		// Ид. формы документа первичного учета.
		//
	public Guid FormID;

		//
		// Номер формы документа первичного учета.
		//
	public int FormNum;

		//
		// Признак корректировки (0 - документ, иначе - корректировка).
		//
	public int CorrectionNum;

	/// <summary>
	/// CorrectionNum 0 means the original document; any positive value is a correction. Negative
	/// values also count as not a correction.
	/// </summary>
	public bool IsCorrection ()
		{
		return CorrectionNum > 0;
		}
	}

}
