using DrasaVex.Client.Common.UI;
using DrasaVex.Client.Main.Common.DataSourcesAccess;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.PublicInterface;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Entities.Pfr;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Extensions;
using DrasaVex.Domain.Repositories;
using DrasaVex.Domain.Repositories.Pfr;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
	/// <summary>
	/// The values look like bits, but there is no Flags attribute, so a combined value has no name
	/// of its own.
	/// </summary>
	internal enum EnDelPersCollRes
	{
		None = 0x0000,
		DeleteNonUsed = 0x0001,
		UnlinkAndDeleteAll = 0x0002
	}
}
