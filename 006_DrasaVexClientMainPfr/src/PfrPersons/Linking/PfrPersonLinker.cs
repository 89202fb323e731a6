using DrasaVex.Client.Common.UI;
using DrasaVex.Client.Main.Common.DataSourcesAccess;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.PublicInterface;
using DrasaVex.Client.Main.Module.PublicInterface.VmDlgs;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.SDCore.NDFL;
using DrasaVex.Client.Main.Pfr.VM.PfrPersons.Linkers;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Entities.RefBooks;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Extensions;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Repositories;
using DrasaVex.Domain.Repositories.Pfr;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
	/// <summary>
	/// уровень соответствия (тяжести)
	/// </summary>
	internal enum EnLinkSeverity
	{
		/// <summary>
		/// Members are declared from least to most severe, so their numbers rise with severity.
		/// Reordering them would change any comparison of the values.
		/// </summary>
		None,

		OK,

		LightWarning,

		Warning,

		HeavyWarning,

		Bad,
	}

	/// <summary>
	/// OneOrNulls exists only in this copy; the enum of the same name in the merging namespace
	/// lacks it.
	/// </summary>
	internal enum EnMultiFlag
	{
		None,
		/// <summary>
		/// только одно непустое значение
		/// </summary>
		One,
		/// <summary>
		/// это уже множество
		/// </summary>
		Multi,
		/// <summary>
		/// ноль или одно
		/// </summary>
		OneOrNulls
	}

	/// <summary>
	/// причина почему нельзя привязать
	/// </summary>
	internal enum EnLinkBadReason
	{
		/// <summary>
		/// None is the zero value, meaning no reason is set.
		/// </summary>
		None,
		NoKeyForLink,
		AmbiguityOnSnilsInn,
		BadSnilsInn,
		NoCandidate
	}
}
