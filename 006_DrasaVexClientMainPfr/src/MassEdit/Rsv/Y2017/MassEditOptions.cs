/*
 * Enums choosing how a mass edit sets citizenship, handles records with several main codes, and
 * changes correction info, which alone adds FindSuitable.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2017
{
	internal enum MECitizenshipAction
	{
		None,
		SetToValue,
		SetForRussianPassport
	}

	internal enum MEManyMainCodesAction
	{
		None,
		DontChange,
		ChangeFirst,
		ChangeFirstDeleteOthers
	}

	internal enum MECorrInfoAction
	{
		None,
		SetToValue,
		IncreaseCorr,
		FindSuitable
	}
}
