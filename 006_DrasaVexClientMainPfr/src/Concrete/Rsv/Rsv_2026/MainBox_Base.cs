/*
 * Box type for MainRec records, adding nothing to SDBox.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026
{
	class MainBox_Base: SDBox<MainRec>
	{
	}
}
