/*
 * Non-generic subclass of SDBox<StageRec> that StageBox derives from.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	internal class StageBox_Base : SDBox<StageRec>
	{
		public StageBox_Base()
			: base()
		{ }
	}
}
