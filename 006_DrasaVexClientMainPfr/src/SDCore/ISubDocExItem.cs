/*
 * Extends the base item with list data: name parts, report year and month, correction type,
 * optional number, three extra data strings, and person identifiers, birth date and passport.
 */
using System;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal interface ISubDocExItem : ISubDocBaseItem
	{
		string Surname { get; }
		string Name { get; }
		string Patronymic { get; }
		short RepYear { get; }
		sbyte RepMonth { get; }
		PfrCorrType CorrType { get; }
		int? Num { get; }
		string ExData1 { get; }
		string ExData2 { get; }
		string ExData3 { get; }
		string Snils { get; }
		string Inn { get; }
		DateTime? BirthDate { get; }
		int? PaspType { get; }
		string PaspSeries { get; }
		string PaspNumber { get; }
	}
}
