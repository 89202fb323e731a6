/*
 * Box type for MainRec records that adds nothing to SDBox.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
	using DrasaVex.Client.Main.Pfr.SDCore;

	internal class MainBox_Base : SDBox<MainRec>
	{
	}
}
