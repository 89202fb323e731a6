using DrasaVex.Client.Main.Pfr.SDCore;


namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
	/// <summary>
	/// Бокс строк MainRec.
	/// </summary>
	class MainBox_Base : SDBox<MainRec>
	{
	}
}
