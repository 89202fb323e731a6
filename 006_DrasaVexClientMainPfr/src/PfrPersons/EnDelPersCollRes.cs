/*
 * Choice for deleting persons: none, delete unused ones, or unlink and delete all; not marked
 * Flags.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
	internal enum EnDelPersCollRes
	{
		None = 0x0000,
		DeleteNonUsed = 0x0001,
		UnlinkAndDeleteAll = 0x0002
	}
}
