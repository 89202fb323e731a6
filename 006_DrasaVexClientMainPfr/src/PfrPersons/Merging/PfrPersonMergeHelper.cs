/*
 * Enums used when merging persons: the link decision, a bit set of matched keys, the source of a
 * new person, a severity scale, the person fields involved, and whether a field holds one or
 * several values.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Merging
{
	internal enum EnLinkDecision
	{
		None,
		Link,
		CreateNew,
		DontLink
	}

	/// <summary>
	/// Bit flags, so one value records every matched key: Snils, Inn and BirthDate together give
	/// 0x01 | 0x02 | 0x20 = 0x23.
	/// </summary>
	[Flags]
	internal enum EnLinkMatch
	{
		None = 0x0000,
		Snils = 0x0001,
		Inn = 0x0002,
		Passport = 0x0004,
		FioStrict = 0x0008,
		FioNonStrict = 0x0010,
		BirthDate = 0x0020
	}

	internal enum EnLinkNewSource
	{
		None,
		FileList,
		CustomRecord
	}

	/// <summary>
	/// уровень соответствия (тяжести)
	/// </summary>
	internal enum EnLinkSeverity
	{
		None,

		OK,

		LightWarning,

		Warning,

		HeavyWarning,

		Bad,
	}

	/// <summary>
	/// One member per person field, grouped as name, identifiers, birth details, contacts,
	/// residency, passport and addresses; None is zero.
	/// </summary>
	internal enum EnMergeField
	{
		None,
		Surname,
		Name,
		Patronymic,
		TabNumber,
		Snils,
		Inn,
		ForeignInn,
		DismissDate,
		BirthDate,
		BirthPlaceType,
		BirthCountry,
		BirthRegion,
		BirthDistrict,
		BirthCity,
		Gender,
		CitizenshipCountry,
		IsActualAddress,
		Phone,
		HomePhone,
		WorkPhone,
		ResidentStatus,
		ForeignCountry,
		ForeignAddress,
		PaspType,
		PaspSeries,
		PaspNumber,
		PaspDate,
		PaspOrg,
		RegAddress,
		ActualAddress
	}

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
		Multi
	}
}
