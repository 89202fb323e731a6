using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.QueryRecords.Pfr;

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
