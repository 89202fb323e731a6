/*
 * Extends the name source with birth date, passport type, series and number, resident status and
 * citizenship id; nullable types let each be absent.
 */
using System;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal interface ISDPersonLinkSource : ISDPersonFioSource
	{
		DateTime? PersonBirthDate { get; }
		int? PersonPassportCertType { get; }
		string PersonPassportSeries { get; }
		string PersonPassportNumber { get; }
		string PersonPassportSeriesAndNumber { get; }
		PfrResidentStatus? PersonResidentStatus { get; }
		int? PersonCitizenshipID { get; }
	}
}
