/*
 * Enums for mass-edit citizenship and correction-info handling, each with None as its zero default
 * value.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2022
{
	internal enum MECitizenshipAction
	{
		None,
		SetToValue,
		SetForRussianPassport
	}

	internal enum MECorrInfoAction
	{
		None,
		SetToValue,
		IncreaseCorr
	}
}
