/*
 * Choices for how mass editing sets citizenship and treats several main codes; None is the zero
 * default.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2025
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
}
