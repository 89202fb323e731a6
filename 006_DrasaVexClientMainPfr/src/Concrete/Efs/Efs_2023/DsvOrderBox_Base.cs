/*
 * Derives from SDBox over DsvOrderRec and adds no members of its own.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	using DrasaVex.Domain.Enums;
	using Pfr.SDCore;


	internal class DsvOrderBox_Base :
			SDBox<DsvOrderRec>
	{
	}
}
