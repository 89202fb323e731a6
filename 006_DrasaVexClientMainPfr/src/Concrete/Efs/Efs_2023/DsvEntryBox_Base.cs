/*
 * Box base class closed over DsvEntryRec, with no members of its own.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	#region DsvEntryBox_Base

	internal class DsvEntryBox_Base : SDBox<DsvEntryRec>
	{
	}
	#endregion
}
