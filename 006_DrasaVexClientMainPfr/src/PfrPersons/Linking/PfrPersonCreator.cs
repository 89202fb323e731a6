/*
 * Enums for linking a person: the decision taken, which identifying keys matched, and where a new
 * person comes from. Match values are bit flags, so Snils with BirthDate is 0x01 | 0x20 = 0x21.
 */
using System;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
	internal enum EnLinkDecision
	{
		None,
		Link,
		CreateNew,
		DontLink
	}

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
}
