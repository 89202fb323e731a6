/*
 * Enums choosing how a mass edit treats citizenship and correction info; None, the zero value, is
 * each enum's default.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2015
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
